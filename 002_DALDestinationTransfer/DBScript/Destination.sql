-- Destination (portal) database schema and the settings the jobs read.

CREATE TABLE [dbo].[AC_Authority] (
    [AuthoritySerial] INT NOT NULL PRIMARY KEY,
    [AuthorityCode] INT NULL
)
GO
CREATE TABLE [dbo].[Airlines] (
    [AirlineCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [ChildFullTicketPrice] FLOAT NULL,
    [ChildOneTicketPrice] FLOAT NULL,
    [FullTicketPrice] FLOAT NULL,
    [InfantFullTicketPrice] FLOAT NULL,
    [InfantOneTicketPrice] FLOAT NULL,
    [Name] NVARCHAR(250) NULL,
    [OneTicketPrice] FLOAT NULL,
    [RecordAddBy] NVARCHAR(250) NULL,
    [RecordAddDate] DATETIME NULL,
    [RecordChangeDate] DATETIME NULL,
    [RecordLastChangeBy] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[AirlinesCompany] (
    [AirlinesCompanyCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[AirTicketCondition] (
    [AirTicketConditionCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [ForReturnTicketOnly] BIT NULL,
    [Name] NVARCHAR(250) NULL,
    [ShowInRetrieveRequestReport] BIT NULL
)
GO
CREATE TABLE [dbo].[AirTicketDue] (
    [EmployeeCode] INT NOT NULL PRIMARY KEY,
    [AirlineCode] INT NULL
)
GO
CREATE TABLE [dbo].[Banks] (
    [BankCode] INT IDENTITY(1,1) PRIMARY KEY,
    [AccountNumber] NVARCHAR(50) NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [BankNet] FLOAT NULL,
    [CompanyCode] NVARCHAR(50) NULL,
    [CurrencyCode] TINYINT NULL,
    [Name] NVARCHAR(250) NULL,
    [NetSalariesAccount] NVARCHAR(250) NULL,
    [Stop] BIT NULL,
    [StringNet] NVARCHAR(250) NULL,
    [ArbStringNet] NVARCHAR(250) NULL,
    [Branch] NVARCHAR(250) NULL,
    [ExportFileType] TINYINT NULL,
    [CompanyAddress] NVARCHAR(250) NULL,
    [BankAddress] NVARCHAR(250) NULL,
    [EmployeesCountDigits] INT NULL,
    [TotalAmountFormat] NVARCHAR(250) NULL,
    [BankShortName] NVARCHAR(250) NULL,
    [AccountNumber2] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Basis] (
    [BandCode] INT NOT NULL PRIMARY KEY,
    [AccountCode] NVARCHAR(50) NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Basic] BIT NULL,
    [BelongTaxs] BIT NULL,
    [CollectIn] INT NULL,
    [CollectInEx] INT NULL,
    [CollectInWithReg] INT NULL,
    [CostCenter] NVARCHAR(250) NULL,
    [Daily] BIT NULL,
    [DayRate] BIT NULL,
    [Factor] FLOAT NULL,
    [Free12] BIT NULL,
    [Hide] BIT NULL,
    [HideInRegister] BIT NULL,
    [Insurable] NVARCHAR(250) NULL,
    [Mandatory] BIT NULL,
    [Mandatory_E] BIT NULL,
    [MonthlyAudit] BIT NULL,
    [Name] NVARCHAR(250) NULL,
    [OutOfJv] BIT NULL,
    [OutofTotal] BIT NULL,
    [PaySlipBox] INT NULL,
    [ServReturn] BIT NULL,
    [SortWithReg] INT NULL,
    [SystemEffect] INT NULL,
    [TaxFree] FLOAT NULL,
    [TaxFreePer] FLOAT NULL,
    [TaxSheetCode] TINYINT NULL,
    [Taxable] BIT NULL,
    [Used] BIT NULL,
    [offset] BIT NULL,
    [Effect] BIT NULL,
    [DeductInNoneWorkDaye] BIT NULL,
    [DayRateNumber] TINYINT NULL,
    [DayRate2] BIT NULL,
    [DayRate3] BIT NULL,
    [SPayrollSheet] TINYINT NULL,
    [DeductInSameBandinAbsentDays] BIT NULL,
    [BelongToAbsentDays] BIT NULL,
    [MainSalaresTypeCode] TINYINT NULL,
    [SCSpecialFactor] TINYINT NULL,
    [RegisterSheet1Code] TINYINT NULL,
    [OutofTotalInSalariesRegister] BIT NULL,
    [SCExtras] BIT NULL,
    [RegisterGross] BIT NULL,
    [OutofGrossUp] BIT NULL,
    [BonusSystemOnly] BIT NULL,
    [DayFromBand] TINYINT NULL,
    [DeductInOtherBandinAbsentDays] BIT NULL,
    [GrossUpasSpecialBand] BIT NULL,
    [OutofStandardNet] BIT NULL,
    [FixedTransactionPoll] BIT NULL,
    [ShowinBankletter] BIT NULL,
    [Closed] BIT NULL,
    [SeparateTaxableIfCalculatedByDays] BIT NULL,
    [SeparateResultToAnotherBand] BIT NULL,
    [AnotherBandCode] INT NULL,
    [SCSpecialPayCode] INT NULL,
    [DayRate4] BIT NULL,
    [DayRate5] BIT NULL,
    [DayRate6] BIT NULL,
    [DayRate7] BIT NULL,
    [DayRate8] BIT NULL,
    [DayRate9] BIT NULL,
    [DayRate10] BIT NULL,
    [DayRate11] BIT NULL,
    [DayRate12] BIT NULL,
    [DayRate13] BIT NULL,
    [DayRate14] BIT NULL,
    [DayRate15] BIT NULL,
    [ShowInConsolidatedScreen] BIT NULL,
    [SeparateResultToAnotherPaycodeAccordToSC] BIT NULL,
    [OutOfFixedTransaction] BIT NULL,
    [RepeatInCalculate] BIT NULL,
    [InsideBasePayCodeOfRepeatCalculate] BIT NULL,
    [InsideMinimumIncome] BIT NULL,
    [NotApplicableToChange] BIT NULL,
    [SystemTypeCode] SMALLINT NULL,
    [SystemPayCode] INT NULL,
    [MandatoryCalculateType] NVARCHAR(250) NULL,
    [MaximumCalculatedAmount] FLOAT NULL,
    [TerminalAwardApplicable] BIT NULL,
    [DayRate1] BIT NULL,
    [AlarmIfAmountMoreThan] FLOAT NULL,
    [Group1] BIT NULL,
    [Group2] BIT NULL,
    [Group3] BIT NULL,
    [Group4] BIT NULL,
    [Group5] BIT NULL,
    [Group6] BIT NULL,
    [Group7] BIT NULL,
    [Group8] BIT NULL,
    [Group9] BIT NULL,
    [Group10] BIT NULL,
    [Group11] BIT NULL,
    [Group12] BIT NULL,
    [Group13] BIT NULL,
    [Group14] BIT NULL,
    [Group15] BIT NULL,
    [NoneWowkDaysBandCode] INT NULL,
    [SName] NVARCHAR(250) NULL,
    [SArabicName] NVARCHAR(250) NULL,
    [Package] BIT NULL,
    [DayRateFactor1] FLOAT NULL,
    [DayRateFactor2] FLOAT NULL,
    [DayRateFactor3] FLOAT NULL,
    [DayRateFactor4] FLOAT NULL,
    [DayRateFactor5] FLOAT NULL,
    [DayRateFactor6] FLOAT NULL,
    [DayRateFactor7] FLOAT NULL,
    [DayRateFactor8] FLOAT NULL,
    [DayRateFactor9] FLOAT NULL,
    [DayRateFactor10] FLOAT NULL,
    [DayRateFactor11] FLOAT NULL,
    [DayRateFactor12] FLOAT NULL,
    [DayRateFactor13] FLOAT NULL,
    [DayRateFactor14] FLOAT NULL,
    [DayRateFactor15] FLOAT NULL,
    [ShowEmployeeCodeAtJV] BIT NULL,
    [TempValue] FLOAT NULL,
    [EffectInFixedTransactionPoll] BIT NULL,
    [WDName] NVARCHAR(250) NULL,
    [DeductInSameBandinUnpaidDays] BIT NULL,
    [DeductInSameBandinSickDays] BIT NULL,
    [DeductInSameBandinPenaltyDays] BIT NULL,
    [DeductInSameBandinOtherDays] BIT NULL,
    [SameBandAbsent] INT NULL,
    [SameBandUnpaid] INT NULL,
    [SameBandSick] INT NULL,
    [SameBandPenalty] INT NULL,
    [SameBandOthers] INT NULL,
    [NameInJv] NVARCHAR(250) NULL,
    [AllocationByLocation] BIT NULL
)
GO
CREATE TABLE [dbo].[Budget] (
    [PositionCode] NVARCHAR(50) NULL,
    [SectionCode] NVARCHAR(50) NULL,
    [SerialAuto] INT IDENTITY(1,1) PRIMARY KEY,
    [ACCHours] NVARCHAR(250) NULL,
    [Acc] NVARCHAR(250) NULL,
    [Actual] INT NULL,
    [ActualForeigner] FLOAT NULL,
    [ActualLocal] FLOAT NULL,
    [Budget] INT NULL,
    [BudgetForeigner] FLOAT NULL,
    [BudgetLocal] FLOAT NULL,
    [Cagual_Actual] INT NULL,
    [Center] NVARCHAR(250) NULL,
    [PYear] INT NULL,
    [Period] TINYINT NULL,
    [Budget1] INT NULL
)
GO
CREATE TABLE [dbo].[ChartOfAccounts] (
    [AccountCode] INT NOT NULL PRIMARY KEY,
    [Account_Type] TINYINT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Closed] BIT NULL,
    [CostCenterType] INT NULL,
    [MyFather] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[ChartOfCostCenters] (
    [CostCenterId] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Closed] BIT NULL,
    [CostCenterLevel] INT NULL,
    [MyFather] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Cities] (
    [Serial] INT IDENTITY(1,1) PRIMARY KEY,
    [CityCode] INT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [BusDirectionCode] TINYINT NULL,
    [Name] NVARCHAR(250) NULL,
    [OutofBusSystem] BIT NULL,
    [Transportation2] BIT NULL,
    [TransportationAllowance] FLOAT NULL
)
GO
CREATE TABLE [dbo].[Closing] (
    [PYear] INT NULL,
    [period] TINYINT NULL,
    [CloseDate] DATETIME NULL
)
GO
CREATE TABLE [dbo].[ConfigParameter] (
    [ConfigKey] NVARCHAR(250) NOT NULL PRIMARY KEY,
    [ConfigValue] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Contract] (
    [ContractCode] INT IDENTITY(1,1) PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Closed] BIT NULL,
    [ContractGroupCode] INT NULL,
    [FixedTerm] BIT NULL,
    [Name] NVARCHAR(250) NULL,
    [Period] TINYINT NULL,
    [Probation] FLOAT NULL,
    [ProbationDurationByDays] INT NULL,
    [WDName] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[CostCenter] (
    [CostCenter] NVARCHAR(250) NOT NULL PRIMARY KEY,
    [Name] NVARCHAR(250) NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [ManagerCode] INT NULL
)
GO
CREATE TABLE [dbo].[Courses] (
    [CourseCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [CourseTypeCode] INT NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[CoursesPlanning] (
    [GroupNumber] INT NOT NULL PRIMARY KEY,
    [Cost] FLOAT NULL,
    [CourseCode] INT NULL,
    [DataTo] DATETIME NULL,
    [DataToHijri] NVARCHAR(50) NULL,
    [Datafrom] DATETIME NULL,
    [DatafromHijri] NVARCHAR(50) NULL,
    [DaysCount] FLOAT NULL,
    [EmployeesCount] INT NULL,
    [RefundMonths] INT NULL,
    [TotalHours] FLOAT NULL,
    [TrainingPlace] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[CoursesTypes] (
    [CourseTypeCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Currencies] (
    [Serial] INT IDENTITY(1,1) PRIMARY KEY,
    [CurrencyCode] INT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[CurrenciesRates] (
    [CurrencyCode] TINYINT NULL,
    [PYear] SMALLINT NULL,
    [Period] TINYINT NULL,
    [SerialAuto] INT IDENTITY(1,1) PRIMARY KEY,
    [Rate] FLOAT NULL,
    [RecordAddBy] NVARCHAR(250) NULL,
    [RecordAddDate] DATETIME NULL,
    [RecordChangeDate] DATETIME NULL,
    [RecordLastChangeBy] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Departments] (
    [DepartmentCode] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [Closed] INT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [DivisionCode] NVARCHAR(50) NULL,
    [ManagerCode] INT NULL,
    [Name] NVARCHAR(250) NULL,
    [TempSort] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Divisions] (
    [DivisionCode] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [closed] INT NULL,
    [AccountantCode] INT NULL,
    [AccountsPayable1Code] INT NULL,
    [AccountsPayable2Code] INT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [ChiefAccountantCode] INT NULL,
    [DirectorOfHumanResourcesCode] INT NULL,
    [FatherCode] NVARCHAR(50) NULL,
    [FinancialControlerCode] INT NULL,
    [GeneralManagerCode] INT NULL,
    [GovernmentRelationsOfficer] INT NULL,
    [HRManagerCode] INT NULL,
    [ManagerCode] INT NULL,
    [MandatoryLocation] SMALLINT NULL,
    [Name] NVARCHAR(250) NULL,
    [PayrollCode] INT NULL,
    [PersonalManagerCode] INT NULL
)
GO
CREATE TABLE [dbo].[DocumentsTypes] (
    [Serial] INT IDENTITY(1,1) PRIMARY KEY,
    [DocumentTypeCode] INT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[EmailTemplate] (
    [EmailTemplateCode] INT NOT NULL PRIMARY KEY,
    [Body] NVARCHAR(MAX) NULL,
    [EmailTemplateTypeCode] INT NULL,
    [IsDefault] BIT NULL,
    [MessageTemplate] NVARCHAR(MAX) NULL,
    [Subject] NVARCHAR(250) NULL,
    [SubjectAppendCode] INT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[EmployeeCriminalInvestigation] (
    [EmployeeCode] INT NOT NULL PRIMARY KEY,
    [CardNumber] NVARCHAR(50) NULL,
    [ExpireDate] DATETIME NULL,
    [ExpireDateHijri] NVARCHAR(50) NULL,
    [IssueDate] DATETIME NULL,
    [IssueDateHijri] NVARCHAR(50) NULL,
    [IssuePlace] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[EmployeeDrivingLicence] (
    [EmployeeCode] INT NOT NULL PRIMARY KEY,
    [DrivingLicenceDistrict] NVARCHAR(250) NULL,
    [DrivingLicenceExpireDate] DATETIME NULL,
    [DrivingLicenceExpireDateHijri] NVARCHAR(50) NULL,
    [DrivingLicenceIssueDate] DATETIME NULL,
    [DrivingLicenceIssueDateHijri] NVARCHAR(50) NULL,
    [DrivingLicenceNumber] NVARCHAR(50) NULL,
    [DrivingLicenceTypeCode] INT NULL
)
GO
CREATE TABLE [dbo].[EmployeeEducationData] (
    [EmployeeCode] INT NOT NULL PRIMARY KEY,
    [EducationDescription] NVARCHAR(250) NULL,
    [FacultyCode] INT NULL,
    [GradeCode] INT NULL,
    [QualificationCode] INT NULL,
    [SpecializationCode] INT NULL,
    [UniversityCode] INT NULL,
    [gradeYear] INT NULL
)
GO
CREATE TABLE [dbo].[EmployeeGrades] (
    [EmployeeGradeCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Closed] BIT NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[EmployeeLaborOffice] (
    [EmployeeCode] INT NOT NULL PRIMARY KEY,
    [EstablishmentCode] INT NULL,
    [JobCode] INT NULL,
    [LaborOfficeExist] BIT NULL,
    [LaborOfficeNumber] NVARCHAR(50) NULL,
    [MDT] DATETIME NULL,
    [NationalityStandardCode] INT NULL
)
GO
CREATE TABLE [dbo].[Employees] (
    [EmployeeCode] INT NOT NULL PRIMARY KEY,
    [LevelCode] INT NULL,
    [LocationCode] INT NULL,
    [SectionCode] NVARCHAR(50) NULL,
    [Active] TINYINT NULL,
    [ArabicFullAddress] NVARCHAR(250) NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Area] NVARCHAR(250) NULL,
    [BankAccountNumber] NVARCHAR(50) NULL,
    [BankCode] TINYINT NULL,
    [BasicSalary] FLOAT NULL,
    [BirthDate] DATETIME NULL,
    [BirthDateHijri] NVARCHAR(50) NULL,
    [CityCode] INT NULL,
    [ContractCode] TINYINT NULL,
    [ContractDate] DATETIME NULL,
    [ContractDateHijri] NVARCHAR(50) NULL,
    [ContractExpireDate] DATETIME NULL,
    [ContractExpireDateHijri] NVARCHAR(50) NULL,
    [CostCenter] NVARCHAR(250) NULL,
    [CurrencyCode] TINYINT NULL,
    [DepartmentCode] NVARCHAR(50) NULL,
    [DivisionCode] NVARCHAR(50) NULL,
    [EMail] NVARCHAR(250) NULL,
    [EmployeeGradeCode] INT NULL,
    [EmployeeType] TINYINT NULL,
    [EngFullAddress] NVARCHAR(250) NULL,
    [ExperienceDate] DATETIME NULL,
    [ExperienceDateHijri] NVARCHAR(50) NULL,
    [GeneralTypeCode] TINYINT NULL,
    [HRStatusCode] INT NULL,
    [Hirable] BIT NULL,
    [HiringDate] DATETIME NULL,
    [HiringDateHijri] NVARCHAR(50) NULL,
    [IDTypeCode] TINYINT NULL,
    [IDpolice_station] NVARCHAR(250) NULL,
    [IdCityCode] INT NULL,
    [IdExpireDate] DATETIME NULL,
    [IdIssueDate] DATETIME NULL,
    [IdIssueFrom] NVARCHAR(250) NULL,
    [IdIssueFromArabic] NVARCHAR(250) NULL,
    [IdNumber] NVARCHAR(50) NULL,
    [InsuranceCode] TINYINT NULL,
    [InsuranceNumber] FLOAT NULL,
    [LokerNumber] FLOAT NULL,
    [MDT] DATETIME NULL,
    [MaritalCode] TINYINT NULL,
    [Mobile] NVARCHAR(50) NULL,
    [Name] NVARCHAR(250) NULL,
    [NationalityCode] TINYINT NULL,
    [New] BIT NULL,
    [NextWageReviewDate] DATETIME NULL,
    [OldFullAddress] NVARCHAR(250) NULL,
    [Org4Code] NVARCHAR(50) NULL,
    [Org5Code] NVARCHAR(50) NULL,
    [Org6Code] NVARCHAR(50) NULL,
    [Org7Code] NVARCHAR(50) NULL,
    [Org8Code] NVARCHAR(50) NULL,
    [Org9Code] NVARCHAR(50) NULL,
    [OutofattendanceMachine] BIT NULL,
    [PayStatusCode] INT NULL,
    [Police_Station] NVARCHAR(250) NULL,
    [PositionCode] NVARCHAR(50) NULL,
    [PostingRecordDate] DATETIME NULL,
    [ProbationDate] DATETIME NULL,
    [ProbationDateHijri] NVARCHAR(50) NULL,
    [ProjectCode] INT NULL,
    [ReligionCode] TINYINT NULL,
    [ResignationCode] TINYINT NULL,
    [ResignationComment] NVARCHAR(250) NULL,
    [ResignationDate] DATETIME NULL,
    [ResignationDateHijri] NVARCHAR(50) NULL,
    [ResignationPostingDate] DATETIME NULL,
    [ResignationPostingDateHijri] NVARCHAR(50) NULL,
    [RestaurantCode] TINYINT NULL,
    [Security] TINYINT NULL,
    [Sex] BIT NULL,
    [SpecialID] NVARCHAR(250) NULL,
    [Telephone] NVARCHAR(50) NULL,
    [TempValue] FLOAT NULL,
    [TotalSalary] FLOAT NULL,
    [WorkHoures] FLOAT NULL,
    [AttendWorkingHours] FLOAT NULL,
    [KeepHimActiveForOneMonth] BIT NULL,
    [ShortName] NVARCHAR(250) NULL,
    [ShortNameAr] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[EmployeesData] (
    [EmployeeCode] INT NOT NULL PRIMARY KEY,
    [AgeDay] INT NULL,
    [AgeMonth] INT NULL,
    [AgeNumber] REAL NULL,
    [AgeText] NVARCHAR(250) NULL,
    [AgeYear] INT NULL,
    [EstimatedEndDateOfService] DATETIME NULL,
    [MDT] DATETIME NULL,
    [OfficePlace] NVARCHAR(250) NULL,
    [PrefixTypeCode] INT NULL
)
GO
CREATE TABLE [dbo].[EmployeesExtend] (
    [EmployeeExtendCode] INT NOT NULL PRIMARY KEY,
    [DefaultShiftCode] NVARCHAR(50) NULL,
    [EMail2] NVARCHAR(250) NULL,
    [ExtensionNumber] NVARCHAR(50) NULL,
    [HeHasNoRightToReceiveTheSalaryReceipt] BIT NULL,
    [LastStartDate] DATETIME NULL,
    [LastStartDateHijri] NVARCHAR(50) NULL,
    [ManagerCode] INT NULL,
    [ManagerCode2] INT NULL,
    [OutOfTimePenaltiesActions] BIT NULL,
    [PassportExpireDate] DATETIME NULL,
    [PassportIssueDate] DATETIME NULL,
    [PassportNumber] NVARCHAR(50) NULL,
    [ResidenceExpireDate] DATETIME NULL,
    [ResidenceExpireDateHijri] NVARCHAR(50) NULL,
    [ResidenceJob] NVARCHAR(250) NULL,
    [ResidenceNumber] NVARCHAR(50) NULL,
    [StandardNet] FLOAT NULL,
    [TimeScheduleTypeCode] INT NULL
)
GO
CREATE TABLE [dbo].[EmployeesSubContracts] (
    [Serial] INT NOT NULL PRIMARY KEY,
    [Amount] FLOAT NULL,
    [AssignmentTitle] NVARCHAR(250) NULL,
    [BandCode] INT NULL,
    [Closed] BIT NULL,
    [CostCenter] NVARCHAR(250) NULL,
    [CurrencyCode] TINYINT NULL,
    [EmployeeCode] INT NULL,
    [LocalAmount] FLOAT NULL,
    [ManagerCode] INT NULL,
    [SectionCode] NVARCHAR(50) NULL,
    [SubContractCode] TINYINT NULL,
    [SubContractDate] DATETIME NULL,
    [SubContractDateHijri] NVARCHAR(50) NULL,
    [SubContractExpireDate] DATETIME NULL,
    [SubContractExpireDateHijri] NVARCHAR(50) NULL,
    [SubContractGroupCode] INT NULL,
    [SubContractPositionCode] NVARCHAR(50) NULL
)
GO
CREATE TABLE [dbo].[Establishments] (
    [EstablishmentCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [EstablishmenNumber] NVARCHAR(50) NULL,
    [FoundationCode] INT NULL,
    [MDT] DATETIME NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Foundations] (
    [FoundationCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [FullAddress] NVARCHAR(250) NULL,
    [FullAddressArabic] NVARCHAR(250) NULL,
    [InteriorMinistryNumber] NVARCHAR(50) NULL,
    [LaborMinistryNumber] NVARCHAR(50) NULL,
    [MDT] DATETIME NULL,
    [Name] NVARCHAR(250) NULL,
    [PhoneNumber] NVARCHAR(50) NULL
)
GO
CREATE TABLE [dbo].[GeneralTypes] (
    [GeneralTypeCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [ManagerCode] INT NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[HealthCard] (
    [EmployeeCode] INT NOT NULL PRIMARY KEY,
    [CardNumber] NVARCHAR(50) NULL,
    [EndTrainingDate] DATETIME NULL,
    [EndTrainingDateHijri] NVARCHAR(50) NULL,
    [ExpireDate] DATETIME NULL,
    [ExpireDateHijri] NVARCHAR(50) NULL,
    [InvoiceDate] DATETIME NULL,
    [InvoiceDateHijri] NVARCHAR(50) NULL,
    [InvoiceNumber] NVARCHAR(50) NULL,
    [IssueDate] DATETIME NULL,
    [IssueDateHijri] NVARCHAR(50) NULL,
    [IssuePlace] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[HealthInsuranceTypes] (
    [HealthInsuranceTypeCode] INT IDENTITY(1,1) PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Closed] BIT NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[HolidaysMap] (
    [DayDate] DATETIME NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [DayDateHijri] NVARCHAR(50) NULL,
    [MyYear] INT NULL,
    [Name] NVARCHAR(250) NULL,
    [OnlyReligionCode] TINYINT NULL,
    [Type] TINYINT NULL
)
GO
CREATE TABLE [dbo].[HousingBuildings] (
    [BuildingCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[HousingTransaction] (
    [Serial] INT IDENTITY(1,1) PRIMARY KEY,
    [PayrollSerial] INT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [BuildingCode] NVARCHAR(50) NULL,
    [EmployeeCode] INT NULL,
    [HousingDate] DATETIME NULL,
    [HousingTypeCode] INT NULL,
    [Name] NVARCHAR(250) NULL,
    [Position] NVARCHAR(250) NULL,
    [RoomNumber] NVARCHAR(50) NULL
)
GO
CREATE TABLE [dbo].[HousingTypes] (
    [HousingTypeCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[HRStatus] (
    [HRStatusCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [HRActive] BIT NULL,
    [Name] NVARCHAR(250) NULL,
    [OutOfAttendanceMachine] BIT NULL,
    [OutOfAttendanceSystem] BIT NULL,
    [OutOfCount] BIT NULL,
    [PayStatusCode] INT NULL,
    [StatusProcedureCode] INT NULL,
    [TerminatedProcedure] BIT NULL
)
GO
CREATE TABLE [dbo].[IDTypes] (
    [IDTypeCode] TINYINT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Installment] (
    [Serial] INT NOT NULL PRIMARY KEY,
    [AddBy] NVARCHAR(250) NULL,
    [AddDate] DATETIME NULL,
    [Approved] BIT NULL,
    [BandCode] INT NULL,
    [CalculateNumber] INT NULL,
    [ChangeDate] DATETIME NULL,
    [Closed] BIT NULL,
    [Comment] NVARCHAR(250) NULL,
    [Count] FLOAT NULL,
    [CurrencyCode] TINYINT NULL,
    [EmployeeCode] INT NULL,
    [Imported] BIT NULL,
    [InstallmentDate] DATETIME NULL,
    [InstallmentDateHijri] NVARCHAR(50) NULL,
    [LastChangeBy] NVARCHAR(250) NULL,
    [MonthRate] FLOAT NULL,
    [NotPaid] FLOAT NULL,
    [PYear] INT NULL,
    [Paid] FLOAT NULL,
    [Period] TINYINT NULL,
    [RequestSerialLink] INT NULL,
    [StartPeriod] TINYINT NULL,
    [Total] FLOAT NULL,
    [TotalSuspended] FLOAT NULL
)
GO
CREATE TABLE [dbo].[InstallmentDetails] (
    [Serial] INT NULL,
    [Amount] FLOAT NULL,
    [CalculateNumber] INT NULL,
    [Closed] BIT NULL,
    [LinkSerial] INT NULL,
    [ManualPayment] BIT NULL,
    [MyYear] INT NULL,
    [PaymentComment] NVARCHAR(250) NULL,
    [PaymentDate] DATETIME NULL,
    [PaymentDateHijri] NVARCHAR(50) NULL,
    [Period] TINYINT NULL,
    [Remnant] FLOAT NULL,
    [Suspended] BIT NULL
)
GO
CREATE TABLE [dbo].[InsuranceTypes] (
    [InsuranceCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Area] NVARCHAR(250) NULL,
    [AsBe] NVARCHAR(250) NULL,
    [BC] FLOAT NULL,
    [BCOpen] FLOAT NULL,
    [BE] FLOAT NULL,
    [BEOpen] FLOAT NULL,
    [BMAX] FLOAT NULL,
    [BMAXOpen] FLOAT NULL,
    [BuildingNumber] NVARCHAR(50) NULL,
    [City] NVARCHAR(250) NULL,
    [CompanyName] NVARCHAR(250) NULL,
    [Confess] NVARCHAR(250) NULL,
    [HrManager] NVARCHAR(250) NULL,
    [InsuranceForm] TINYINT NULL,
    [Insurnumber] NVARCHAR(50) NULL,
    [LowStatus] NVARCHAR(250) NULL,
    [MandatoryNationality] TINYINT NULL,
    [MedicalBasicCompany] FLOAT NULL,
    [MedicalBasicEmployee] FLOAT NULL,
    [MedicalVariableCompany] FLOAT NULL,
    [MedicalVariableEmployee] FLOAT NULL,
    [MinimumBasic] FLOAT NULL,
    [MinimumDaysToCalculateInCaseOfResignation] INT NULL,
    [MinimumTotalInsurance] FLOAT NULL,
    [MyDate] DATETIME NULL,
    [Name] NVARCHAR(250) NULL,
    [Office] NVARCHAR(250) NULL,
    [PensionCompany] FLOAT NULL,
    [PensionEmployee] FLOAT NULL,
    [PercentOfPool] FLOAT NULL,
    [PercentOfSC] FLOAT NULL,
    [RiskCompany] FLOAT NULL,
    [RiskEmployee] FLOAT NULL,
    [Section] NVARCHAR(250) NULL,
    [StreetName] NVARCHAR(250) NULL,
    [SupportCompany] FLOAT NULL,
    [SupportEmployee] FLOAT NULL,
    [VC] FLOAT NULL,
    [VCOpen] FLOAT NULL,
    [VE] FLOAT NULL,
    [VEOpen] FLOAT NULL,
    [VMAX] FLOAT NULL,
    [VMAXOpen] FLOAT NULL,
    [Village] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Insurer] (
    [InsurerCode] INT IDENTITY(1,1) PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[INV_ItemCategories] (
    [CategoryCode] INT IDENTITY(1,1) PRIMARY KEY,
    [CategoryNumber] NVARCHAR(50) NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Closed] INT NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[INV_Items] (
    [ItemCode] INT IDENTITY(1,1) PRIMARY KEY,
    [ItemNumber] NVARCHAR(50) NULL,
    [Alternative_Code] NVARCHAR(50) NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [CategoryCode] NVARCHAR(50) NULL,
    [ItemTypeCode] INT NULL,
    [Name] NVARCHAR(250) NULL,
    [UnitCode] INT NULL
)
GO
CREATE TABLE [dbo].[INV_ItemTypes] (
    [ItemTypeCode] INT IDENTITY(1,1) PRIMARY KEY,
    [ItemTypeNumber] INT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[INV_ItemUnits] (
    [UnitCode] INT IDENTITY(1,1) PRIMARY KEY,
    [UnitNumber] INT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[INV_StoreItemsData] (
    [StoreItemCode] INT IDENTITY(1,1) PRIMARY KEY,
    [ItemCode] INT NULL,
    [StoreCode] INT NULL,
    [ActualBalance] FLOAT NULL,
    [AverageCost] FLOAT NULL,
    [BeginningBlaance] FLOAT NULL,
    [BeginningCost] FLOAT NULL,
    [Closed] BIT NULL,
    [Expire_Date] DATETIME NULL,
    [LastCost] FLOAT NULL,
    [Maximum] FLOAT NULL,
    [Minimum] FLOAT NULL,
    [NegativeBalances] BIT NULL,
    [PriceCode] NVARCHAR(50) NULL,
    [Reorder] FLOAT NULL,
    [Reserved] FLOAT NULL,
    [SaleCommission] FLOAT NULL,
    [SalesPrice1] FLOAT NULL,
    [SalesPrice2] FLOAT NULL,
    [SalesPrice3] FLOAT NULL,
    [SalesPrice4] FLOAT NULL,
    [ShelfLocation] NVARCHAR(250) NULL,
    [Stopped] BIT NULL,
    [TaxExemption] BIT NULL,
    [UseBackOrder] BIT NULL
)
GO
CREATE TABLE [dbo].[INV_Stores] (
    [StoreCode] INT IDENTITY(1,1) PRIMARY KEY,
    [StoreNumber] NVARCHAR(50) NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Closed] BIT NULL,
    [GLAccount] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[LeaveTransaction] (
    [EmployeeCode] INT NULL,
    [Serial] FLOAT NULL,
    [AddBy] NVARCHAR(250) NULL,
    [AddDate] DATETIME NULL,
    [ChangeDate] DATETIME NULL,
    [Comment] NVARCHAR(250) NULL,
    [DaysCount] DECIMAL(18,3) NULL,
    [FCClosed] BIT NULL,
    [FromDate] DATETIME NULL,
    [FromDateHijri] NVARCHAR(50) NULL,
    [LastChangeBy] NVARCHAR(250) NULL,
    [MainType] TINYINT NULL,
    [RequiredReturnNotification] BIT NULL,
    [Return] BIT NULL,
    [ToDate] DATETIME NULL,
    [ToDateHijri] NVARCHAR(50) NULL,
    [VacationCode] TINYINT NULL,
    [VacationRequestSerial] FLOAT NULL,
    [VacationStatusCode] INT NULL,
    [Abbreviation] NVARCHAR(50) NULL
)
GO
CREATE TABLE [dbo].[Levels] (
    [LevelCode] TINYINT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Location] (
    [LocationCode] TINYINT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [ManagerCode] INT NULL,
    [Name] NVARCHAR(250) NULL,
    [IsMain] BIT NULL
)
GO
CREATE TABLE [dbo].[MarineCertificate] (
    [EmployeeCode] INT NOT NULL PRIMARY KEY,
    [CardNumber] NVARCHAR(50) NULL,
    [ExpireDate] DATETIME NULL,
    [ExpireDateHijri] NVARCHAR(50) NULL,
    [IssueDate] DATETIME NULL,
    [IssueDateHijri] NVARCHAR(50) NULL,
    [IssuePlace] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[MaritalStatus] (
    [Serial] INT IDENTITY(1,1) PRIMARY KEY,
    [MaritalCode] TINYINT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Military] (
    [Serial] INT IDENTITY(1,1) PRIMARY KEY,
    [MilitaryCode] INT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Nationality] (
    [Serial] INT IDENTITY(1,1) PRIMARY KEY,
    [NationalityCode] TINYINT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL,
    [NationalityType] INT NULL
)
GO
CREATE TABLE [dbo].[Offset12] (
    [ID] INT NOT NULL PRIMARY KEY,
    [PYear] INT NULL,
    [PerForG] FLOAT NULL,
    [PerForNG] FLOAT NULL,
    [Period] TINYINT NULL,
    [TotalGuestSalary] FLOAT NULL,
    [TotalNonGuestSalary] FLOAT NULL,
    [Way] TINYINT NULL
)
GO
CREATE TABLE [dbo].[Org4] (
    [Org4Code] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [Org4GroupCode] INT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Closed] BIT NULL,
    [FatherCode] NVARCHAR(50) NULL,
    [ManagerCode] INT NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Org5] (
    [Org5Code] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [Org5GroupCode] INT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Closed] BIT NULL,
    [FatherCode] NVARCHAR(50) NULL,
    [ManagerCode] INT NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Org6] (
    [Org6Code] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [Org6GroupCode] INT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Closed] BIT NULL,
    [FatherCode] NVARCHAR(50) NULL,
    [ManagerCode] INT NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Org7] (
    [Org7Code] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [Org7GroupCode] INT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Closed] BIT NULL,
    [FatherCode] NVARCHAR(50) NULL,
    [ManagerCode] INT NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Penalties] (
    [Serial] INT NOT NULL PRIMARY KEY,
    [PenaltyCode] INT NULL,
    [Amount] FLOAT NULL,
    [Closed] BIT NULL,
    [Date] DATETIME NULL,
    [EmployeeCode] INT NULL,
    [ExpirationDate] DATETIME NULL,
    [Once] NVARCHAR(250) NULL,
    [PYear] INT NULL,
    [Period] INT NULL
)
GO
CREATE TABLE [dbo].[PenaltiesList] (
    [PenaltyCode] INT IDENTITY(1,1) PRIMARY KEY,
    [Amount1] DECIMAL(18,3) NULL,
    [Amount2] DECIMAL(18,3) NULL,
    [Amount3] DECIMAL(18,3) NULL,
    [Amount4] DECIMAL(18,3) NULL,
    [AmountValue] FLOAT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Closed] BIT NULL,
    [Name] NVARCHAR(250) NULL,
    [PenaltyCategoryCode] INT NULL
)
GO
CREATE TABLE [dbo].[PenaltyCategories] (
    [PenaltyCategoryCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Closed] BIT NULL,
    [MDT] DATETIME NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Positions] (
    [PositionCode] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [CentralCode] NVARCHAR(50) NULL,
    [LevelCode] TINYINT NULL,
    [MaximumSalary] FLOAT NULL,
    [MinimumSalary] FLOAT NULL,
    [Name] NVARCHAR(250) NULL,
    [PositionGroupCode] INT NULL
)
GO
CREATE TABLE [dbo].[PositionsGroups] (
    [PositionGroupCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[PrefixTypes] (
    [PrefixTypeCode] INT NOT NULL PRIMARY KEY,
    [Closed] INT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL,
    [OnlyFor] TINYINT NULL,
    [ShortArabicName] NVARCHAR(250) NULL,
    [ShortName] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Projects] (
    [ProjectCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Closed] BIT NULL,
    [ManagerCode] INT NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[PromotionReasons] (
    [PromotionReasonCode] INT IDENTITY(1,1) PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL,
    [SocialIncrease] BIT NULL
)
GO
CREATE TABLE [dbo].[Promotions] (
    [Serial] REAL NOT NULL PRIMARY KEY,
    [PromotionReasonCode] INT NULL,
    [BAnnual] REAL NULL,
    [BDayOff] REAL NULL,
    [BHolidays] REAL NULL,
    [ChangeTypeCode] INT NULL,
    [Closed] BIT NULL,
    [Comment] NVARCHAR(250) NULL,
    [CurrencyCode] TINYINT NULL,
    [DepartmentalApproved] BIT NULL,
    [DepartmentalProgressNumber] INT NULL,
    [EmployeeCode] INT NULL,
    [Fixedinsurance] REAL NULL,
    [IncreasesAmount] REAL NULL,
    [IncreasesCurrencyAmount] REAL NULL,
    [IndemnityAmount] REAL NULL,
    [LocationApproved] BIT NULL,
    [LocationApprovedProgressNumber] INT NULL,
    [MDT] DATETIME NULL,
    [NewBasicCurrency] REAL NULL,
    [NewBasicSalary] REAL NULL,
    [NewEmployeeGradeCode] INT NULL,
    [NewExSalary] REAL NULL,
    [NewLevel] TINYINT NULL,
    [NewLocation] TINYINT NULL,
    [NewPosition] NVARCHAR(250) NULL,
    [NewProjectCode] INT NULL,
    [NewSalary] REAL NULL,
    [NewSection] NVARCHAR(250) NULL,
    [Newguest] TINYINT NULL,
    [OldBasicCurrency] REAL NULL,
    [OldBasicSalary] REAL NULL,
    [OldEmployeeGradeCode] INT NULL,
    [OldExSalary] REAL NULL,
    [OldLevel] TINYINT NULL,
    [OldLocation] TINYINT NULL,
    [OldPosition] NVARCHAR(250) NULL,
    [OldProjectCode] INT NULL,
    [OldSalary] REAL NULL,
    [OldSection] NVARCHAR(250) NULL,
    [Oldguest] TINYINT NULL,
    [PositingDate] DATETIME NULL,
    [PositingDateHijri] NVARCHAR(50) NULL,
    [PromotionDate] DATETIME NULL,
    [PromotionDateHijri] NVARCHAR(50) NULL,
    [RecordAddBy] NVARCHAR(250) NULL,
    [RecordAddDate] DATETIME NULL,
    [RecordChangeDate] DATETIME NULL,
    [RecordLastChangeBy] NVARCHAR(250) NULL,
    [SalaryApproved] BIT NULL,
    [SystemType] INT NULL,
    [VacationsAmount] REAL NULL
)
GO
CREATE TABLE [dbo].[Relatives] (
    [SerialAuto] INT IDENTITY(1,1) PRIMARY KEY,
    [EmployeeCode] INT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [MedicalCardNumber] NVARCHAR(50) NULL,
    [MedicalExpireDate] DATETIME NULL,
    [MedicalExpireDateHijri] NVARCHAR(50) NULL,
    [MedicalIssueDate] DATETIME NULL,
    [MedicalIssueDateHijri] NVARCHAR(50) NULL,
    [MedicalIssuePlace] NVARCHAR(250) NULL,
    [MedicalTypeCode] INT NULL,
    [Name] NVARCHAR(250) NULL,
    [RelativeBirthDate] DATETIME NULL,
    [RelativeBirthDateHijri] NVARCHAR(50) NULL,
    [RelativeTypeCode] INT NULL,
    [Serial] INT NULL
)
GO
CREATE TABLE [dbo].[RelativeTypes] (
    [RelativeTypeCode] INT IDENTITY(1,1) PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Religion] (
    [ReligionCode] INT IDENTITY(1,1) PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[RequiredDocuments] (
    [EmployeeCode] INT NULL,
    [RequiredDocumentTypeCode] INT NULL,
    [DocumentState] INT NULL,
    [RecordAddBy] NVARCHAR(250) NULL,
    [RecordAddDate] DATETIME NULL,
    [RecordChangeDate] DATETIME NULL,
    [RecordLastChangeBy] NVARCHAR(250) NULL,
    [Serial] INT NULL
)
GO
CREATE TABLE [dbo].[RequiredDocumentsTypes] (
    [RequiredDocumentTypeCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[RescueCertificate] (
    [EmployeeCode] INT NOT NULL PRIMARY KEY,
    [CardNumber] NVARCHAR(50) NULL,
    [ExpireDate] DATETIME NULL,
    [ExpireDateHijri] NVARCHAR(50) NULL,
    [IssueDate] DATETIME NULL,
    [IssueDateHijri] NVARCHAR(50) NULL,
    [IssuePlace] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[ResidenceTypes] (
    [ResidenceCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[ResignationReasons] (
    [ResignationCode] TINYINT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [GeneralTerminatedCode] INT NULL,
    [Name] NVARCHAR(250) NULL,
    [NotCalculatedWithTurnover] BIT NULL
)
GO
CREATE TABLE [dbo].[ResultNetExtension] (
    [EmployeeCode] INT NULL,
    [PYear] SMALLINT NULL,
    [Period] TINYINT NULL,
    [CurrShare1] FLOAT NULL,
    [CurrShare2] FLOAT NULL,
    [CurrShare3] FLOAT NULL,
    [CurrShare4] FLOAT NULL,
    [Frozen] BIT NULL,
    [LEShare1] FLOAT NULL,
    [LEShare2] FLOAT NULL,
    [LEShare3] FLOAT NULL,
    [LEShare4] FLOAT NULL,
    [LocalNet1] FLOAT NULL,
    [LocalNet2] FLOAT NULL,
    [LocalNet3] FLOAT NULL,
    [LocalNet4] FLOAT NULL,
    [Net1] FLOAT NULL,
    [Net2] FLOAT NULL,
    [Net3] FLOAT NULL,
    [Net4] FLOAT NULL,
    [StringA1] NVARCHAR(250) NULL,
    [StringA2] NVARCHAR(250) NULL,
    [StringA3] NVARCHAR(250) NULL,
    [StringA4] NVARCHAR(250) NULL,
    [StringE1] NVARCHAR(250) NULL,
    [StringE2] NVARCHAR(250) NULL,
    [StringE3] NVARCHAR(250) NULL,
    [StringE4] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[Salary_Details] (
    [BandCode] INT NULL,
    [EmployeeCode] INT NULL,
    [Amount] FLOAT NULL,
    [AmountAcc] FLOAT NULL,
    [ArabicAmount] NVARCHAR(250) NULL,
    [CalculateNumber] INT NULL,
    [CurrencyAmount] FLOAT NULL,
    [CurrencyAmountAcc] FLOAT NULL,
    [CurrencyCode] TINYINT NULL,
    [EnglishAmount] NVARCHAR(250) NULL,
    [SpecialCostCenter] NVARCHAR(250) NULL,
    [TempChangeValue] FLOAT NULL
)
GO
CREATE TABLE [dbo].[SaveAirTicket] (
    [EmployeeCode] INT NULL,
    [PYear] SMALLINT NULL,
    [Period] TINYINT NULL,
    [AdultCloseAmount] FLOAT NULL,
    [AdultCloseCount] FLOAT NULL,
    [AdultTakenCount] FLOAT NULL,
    [ChildCloseAmount] FLOAT NULL,
    [ChildCloseCount] FLOAT NULL,
    [ChildTakenCount] FLOAT NULL,
    [InfantCloseAmount] FLOAT NULL,
    [InfantCloseCount] FLOAT NULL,
    [InfantTakenCount] FLOAT NULL,
    [MonthNumber] INT NULL
)
GO
CREATE TABLE [dbo].[Sections] (
    [SectionCode] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [Closed] BIT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [CentralCode] NVARCHAR(50) NULL,
    [DepartmentCode] NVARCHAR(50) NULL,
    [ManagerCode] INT NULL,
    [ManagerCode2] INT NULL,
    [Name] NVARCHAR(250) NULL,
    [SectionGroupCode] INT NULL
)
GO
CREATE TABLE [dbo].[SectionsClose] (
    [PYear] INT NULL,
    [Period] TINYINT NULL,
    [SectionCode] INT NULL,
    [Close] BIT NULL,
    [ExtraClosed] BIT NULL,
    [Overtime] BIT NULL,
    [Temporary] BIT NULL
)
GO
CREATE TABLE [dbo].[SectionsGroups] (
    [SectionGroupCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[SecurityGroup] (
    [IsDefault] BIT NULL,
    [SecurityGroupCode] INT NULL
)
GO
CREATE TABLE [dbo].[SecurityGroupGeneralTypes] (
    [GeneralTypeCode] INT NULL,
    [SecurityGroupCode] INT NULL
)
GO
CREATE TABLE [dbo].[SecurityGrouplevels] (
    [LevelCode] INT NULL,
    [SecurityGroupCode] INT NULL
)
GO
CREATE TABLE [dbo].[SecurityUser] (
    [SecurityUserCode] INT IDENTITY(1,1) PRIMARY KEY,
    [EmployeeCode] INT NULL,
    [IsActive] BIT NULL,
    [UserName] NVARCHAR(250) NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL,
    [IsAdmin] BIT NULL,
    [IsEditable] BIT NULL,
    [Lang] NVARCHAR(50) NULL,
    [Password] NVARCHAR(250) NULL,
    [RecieveEmailNotifications] BIT NULL,
    [SecurityGroupCode] INT NULL,
    [Skin] NVARCHAR(50) NULL,
    [MobileLang] NVARCHAR(50) NULL,
    [RandomPasswordStatus] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[SecurityUserAuthority] (
    [SecurityUserAuthorityCode] INT IDENTITY(1,1) PRIMARY KEY,
    [AuthorityCode] INT NULL,
    [SecurityUserCode] INT NULL
)
GO
CREATE TABLE [dbo].[SecurityUserEmployee] (
    [SecurityUserEmployeeCode] INT IDENTITY(1,1) PRIMARY KEY,
    [EmployeeCode] INT NULL,
    [SecurityUserCode] INT NULL,
    [FullOption] BIT NULL,
    [LocationCode] TINYINT NULL
)
GO
CREATE TABLE [dbo].[SecurityUserFavoriteMenu] (
    [SecurityUserCode] INT NULL
)
GO
CREATE TABLE [dbo].[SecurityUserLocation] (
    [SecurityUserCode] INT NULL,
    [LocationCode] TINYINT NULL
)
GO
CREATE TABLE [dbo].[SecurityUserSection] (
    [SecurityUserSectionCode] INT IDENTITY(1,1) PRIMARY KEY,
    [Salaries] BIT NULL,
    [SectionCode] NVARCHAR(50) NULL,
    [SecurityUserCode] INT NULL,
    [LocationCode] INT NULL,
    [FullOption] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[ShiftSection] (
    [SectionCode] NVARCHAR(50) NULL,
    [ShiftCode] INT NULL,
    [MDT] DATETIME NULL
)
GO
CREATE TABLE [dbo].[ShiftsTypes] (
    [ShiftCode] INT NOT NULL PRIMARY KEY,
    [WorkingHours] FLOAT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [CalculateExtraHoursWayCode] TINYINT NULL,
    [Closed] BIT NULL,
    [ExtendToNextDay] BIT NULL,
    [IgnoreShort] INT NULL,
    [Name] NVARCHAR(250) NULL,
    [Over] INT NULL,
    [ShiftColor] FLOAT NULL,
    [ShiftTimeFrom] NVARCHAR(250) NULL,
    [ShiftTimeFrom2] NVARCHAR(250) NULL,
    [ShiftTimeTo] NVARCHAR(250) NULL,
    [ShiftTimeTo2] NVARCHAR(250) NULL,
    [ShiftTimeTypeCode] TINYINT NULL,
    [Short] INT NULL,
    [SplitShift] BIT NULL,
    [TimeRuleCode] INT NULL
)
GO
CREATE TABLE [dbo].[SkillTestCertificate] (
    [EmployeeCode] INT NOT NULL PRIMARY KEY,
    [CardNumber] NVARCHAR(50) NULL,
    [ExpireDate] DATETIME NULL,
    [ExpireDateHijri] NVARCHAR(50) NULL,
    [IssueDate] DATETIME NULL,
    [IssueDateHijri] NVARCHAR(50) NULL,
    [IssuePlace] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[SocialInsurance] (
    [EmployeeCode] INT NOT NULL PRIMARY KEY,
    [BasicCompanyShare] FLOAT NULL,
    [BasicEmployeeShare] FLOAT NULL,
    [InsuranceDate] DATETIME NULL,
    [InsuranceDateHijri] NVARCHAR(50) NULL,
    [MaxBasic] FLOAT NULL,
    [MaxVariable] FLOAT NULL,
    [VariableCompanyShare] FLOAT NULL,
    [VariableEmployeeShare] FLOAT NULL,
    [Pension] FLOAT NULL
)
GO
CREATE TABLE [dbo].[StaffRooms] (
    [RoomNumber] INT NOT NULL PRIMARY KEY,
    [BuildingCode] NVARCHAR(50) NULL
)
GO
CREATE TABLE [dbo].[SubContractGroups] (
    [SubContractGroupCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Closed] BIT NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[TimeAttendanceEvaluationMonthly] (
    [EmployeeCode] INT NULL,
    [PYear] INT NULL,
    [Period] INT NULL,
    [ActionDate] DATETIME NULL,
    [ActionDateHijri] NVARCHAR(50) NULL,
    [Exemption] TINYINT NULL,
    [NotesNumber] NVARCHAR(50) NULL,
    [NotesText] NVARCHAR(250) NULL,
    [Points] FLOAT NULL,
    [ReasonCode] INT NULL
)
GO
CREATE TABLE [dbo].[TimeAttendanceEvaluationYealy] (
    [EmployeeCode] INT NULL,
    [PYear] INT NULL,
    [Period] INT NULL,
    [ActionDate] DATETIME NULL,
    [ActionDateHijri] NVARCHAR(50) NULL,
    [Exemption] TINYINT NULL,
    [NotesNumber] NVARCHAR(50) NULL,
    [NotesText] NVARCHAR(250) NULL,
    [Points] FLOAT NULL,
    [ReasonCode] INT NULL
)
GO
CREATE TABLE [dbo].[TimeCheckInOutPureData] (
    [SerialAuto] INT NOT NULL PRIMARY KEY,
    [AddBy] NVARCHAR(250) NULL,
    [AddDate] DATETIME NULL,
    [CHECKTIMEText] NVARCHAR(250) NULL,
    [ChangeDate] DATETIME NULL,
    [ConvertedLineLogInToOutNextDay] BIT NULL,
    [EmployeeCode] INT NULL,
    [Ignored] BIT NULL,
    [InOut] NVARCHAR(250) NULL,
    [LastChangeBy] NVARCHAR(250) NULL,
    [MachineEmployeeCode] NVARCHAR(50) NULL,
    [MachineNumber] NVARCHAR(50) NULL,
    [MyDate] DATETIME NULL,
    [MyDateHijri] NVARCHAR(50) NULL,
    [MyTime] NVARCHAR(50) NULL,
    [OriginalInOut] NVARCHAR(250) NULL,
    [OtherType] NVARCHAR(250) NULL,
    [SureDate] DATETIME NULL,
    [WithDeductDays] FLOAT NULL
)
GO
CREATE TABLE [dbo].[TimePermissions] (
    [MySerial] INT NOT NULL PRIMARY KEY,
    [AddBy] NVARCHAR(250) NULL,
    [AddDate] DATETIME NULL,
    [Approved1] TINYINT NULL,
    [Approved1Comment] NVARCHAR(250) NULL,
    [Approved1Date] DATETIME NULL,
    [Approved1UserFullName] NVARCHAR(250) NULL,
    [Approved2] TINYINT NULL,
    [Approved2Comment] NVARCHAR(250) NULL,
    [Approved2Date] DATETIME NULL,
    [Approved2UserFullName] NVARCHAR(250) NULL,
    [ChangeDate] DATETIME NULL,
    [Closed] BIT NULL,
    [ComeLateOrOutEarly] TINYINT NULL,
    [CurrentBalance] FLOAT NULL,
    [EmployeeCode] INT NULL,
    [EquivalentDate] DATETIME NULL,
    [InsteadOfTimeSignCode] TINYINT NULL,
    [LastChangeBy] NVARCHAR(250) NULL,
    [MainType] TINYINT NULL,
    [NewBalance] FLOAT NULL,
    [PYear] SMALLINT NULL,
    [PartCode] TINYINT NULL,
    [Period] TINYINT NULL,
    [PermissionsDate] DATETIME NULL,
    [PermissionsDateHijri] NVARCHAR(50) NULL,
    [Reason] NVARCHAR(250) NULL,
    [Status] INT NULL,
    [TimeFrom] NVARCHAR(250) NULL,
    [TimePermissionCode] TINYINT NULL,
    [TimeTo] NVARCHAR(250) NULL,
    [TotalMinutes] INT NULL,
    [TotalMinutesActual] INT NULL,
    [WebLinkSerial] INT NULL
)
GO
CREATE TABLE [dbo].[TimePermissionsKinds] (
    [ComeLateOrOutEarly] TINYINT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[TimePermissionsTypes] (
    [TimePermissionCode] TINYINT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Closed] BIT NULL,
    [DepartmentInterfaceAvailable] BIT NULL,
    [MandatoryComeLateOrOutEarly] TINYINT NULL,
    [MaximumCountPerDay] INT NULL,
    [MaximumCountPerMonth] INT NULL,
    [MaximumCountPerMonthActionCode] INT NULL,
    [MaximumMinutes] INT NULL,
    [MaximumMinutesPerMonth] INT NULL,
    [MinimumMinutes] INT NULL,
    [Name] NVARCHAR(250) NULL,
    [PrintStatus] INT NULL,
    [RequiredHRApproval] TINYINT NULL,
    [RequiredRelatedDate] BIT NULL,
    [SalariesAffectionDays] FLOAT NULL,
    [SalaryPayCode] INT NULL,
    [TimePermissionsSystemTypeCode] INT NULL,
    [VacationAffectionCode] INT NULL,
    [YealyEvaluationPoint] FLOAT NULL
)
GO
CREATE TABLE [dbo].[TimeScheduleTypes] (
    [TimeScheduleTypeCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [DayoffNumber1] TINYINT NULL,
    [DayoffNumber2] TINYINT NULL,
    [Name] NVARCHAR(250) NULL,
    [OutOfAutomaticSetWeekendDayInAttendanceSheet] BIT NULL
)
GO
CREATE TABLE [dbo].[TimeSheet] (
    [EmployeeCode] INT NULL,
    [PYear] INT NULL,
    [Period] INT NULL,
    [01] NVARCHAR(250) NULL,
    [02] NVARCHAR(250) NULL,
    [03] NVARCHAR(250) NULL,
    [04] NVARCHAR(250) NULL,
    [05] NVARCHAR(250) NULL,
    [06] NVARCHAR(250) NULL,
    [07] NVARCHAR(250) NULL,
    [08] NVARCHAR(250) NULL,
    [09] NVARCHAR(250) NULL,
    [10] NVARCHAR(250) NULL,
    [11] NVARCHAR(250) NULL,
    [12] NVARCHAR(250) NULL,
    [13] NVARCHAR(250) NULL,
    [14] NVARCHAR(250) NULL,
    [15] NVARCHAR(250) NULL,
    [16] NVARCHAR(250) NULL,
    [17] NVARCHAR(250) NULL,
    [18] NVARCHAR(250) NULL,
    [19] NVARCHAR(250) NULL,
    [20] NVARCHAR(250) NULL,
    [21] NVARCHAR(250) NULL,
    [22] NVARCHAR(250) NULL,
    [23] NVARCHAR(250) NULL,
    [24] NVARCHAR(250) NULL,
    [25] NVARCHAR(250) NULL,
    [26] NVARCHAR(250) NULL,
    [27] NVARCHAR(250) NULL,
    [28] NVARCHAR(250) NULL,
    [29] NVARCHAR(250) NULL,
    [30] NVARCHAR(250) NULL,
    [31] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[VacationCalculationWays] (
    [VacationCalcCode] TINYINT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [LessThanTen] FLOAT NULL,
    [Name] NVARCHAR(250) NULL,
    [MoreThanTenOr50] FLOAT NULL,
    [Dayoff] FLOAT NULL,
    [TakeHoliday] BIT NULL,
    [HolidayAccordToCalendar] BIT NULL,
    [DayoffAccordToCalendar] BIT NULL,
    [CalculateAccord] TINYINT NULL,
    [Discount6Month] BIT NULL,
    [BalnceVactionInScreenAnnualOnly] BIT NULL,
    [CalculateDueAndConsumptionBetweenStartAndEndofContract] BIT NULL,
    [StartContract] BIT NULL,
    [EndContract] BIT NULL,
    [IgnoreAnyConsumption] BIT NULL,
    [RemoveAnyDayoffBalanceAfterCloseMonth] BIT NULL,
    [RemoveAnyHolidayBalanceAfterCloseMonth] BIT NULL,
    [Months1] FLOAT NULL,
    [Months2] FLOAT NULL,
    [Months3] FLOAT NULL,
    [Months4] FLOAT NULL,
    [Months5] FLOAT NULL,
    [DueA1] FLOAT NULL,
    [DueA2] FLOAT NULL,
    [DueA3] FLOAT NULL,
    [DueA4] FLOAT NULL,
    [DueA5] FLOAT NULL,
    [DueB1] FLOAT NULL,
    [DueB2] FLOAT NULL,
    [DueB3] FLOAT NULL,
    [DueB4] FLOAT NULL,
    [DueB5] FLOAT NULL,
    [DistantAreaBalance] FLOAT NULL,
    [PostAnnualConsumeToDayoff] BIT NULL,
    [DayoffMinimum] FLOAT NULL,
    [PostingBalanceToNextYearAnnual] BIT NULL,
    [PostingBalanceToNextYearDayoff] BIT NULL,
    [PostingBalanceToNextYearHolidays] BIT NULL,
    [HolidaysBalanceAlwaysZero] BIT NULL,
    [BalnceVactionInScreen] BIT NULL,
    [AnnualPostingTo] TINYINT NULL,
    [DayoffPostingTo] TINYINT NULL,
    [HolidaysPostingTo] TINYINT NULL,
    [RemoveAnyDayoffBalanceAfterCloseMonthDaysCount] INT NULL,
    [DayoffFactorNonConsumption] FLOAT NULL,
    [HolidayFactorNonConsumption] FLOAT NULL,
    [ConsumptionTheHolidaysCorrespondHolidayDate] BIT NULL,
    [ConsumptionTheDayoffCorrespondDayoffDate] BIT NULL,
    [DistributionByDays] BIT NULL,
    [DropDayoffBalanceDueInCaseOfCameDuringAnotherVacation] BIT NULL
)
GO
CREATE TABLE [dbo].[VacationDue] (
    [EmployeeCode] INT NULL,
    [PYear] INT NULL,
    [Annual01] FLOAT NULL,
    [Annual02] FLOAT NULL,
    [Annual03] FLOAT NULL,
    [Annual04] FLOAT NULL,
    [Annual05] FLOAT NULL,
    [Annual06] FLOAT NULL,
    [Annual07] FLOAT NULL,
    [Annual08] FLOAT NULL,
    [Annual09] FLOAT NULL,
    [Annual10] FLOAT NULL,
    [Annual11] FLOAT NULL,
    [Annual12] FLOAT NULL,
    [AnnualBalance01] FLOAT NULL,
    [AnnualBalance02] FLOAT NULL,
    [AnnualBalance03] FLOAT NULL,
    [AnnualBalance04] FLOAT NULL,
    [AnnualBalance05] FLOAT NULL,
    [AnnualBalance06] FLOAT NULL,
    [AnnualBalance07] FLOAT NULL,
    [AnnualBalance08] FLOAT NULL,
    [AnnualBalance09] FLOAT NULL,
    [AnnualBalance10] FLOAT NULL,
    [AnnualBalance11] FLOAT NULL,
    [AnnualBalance12] FLOAT NULL,
    [ConsumeAnnual01] FLOAT NULL,
    [ConsumeAnnual02] FLOAT NULL,
    [ConsumeAnnual03] FLOAT NULL,
    [ConsumeAnnual04] FLOAT NULL,
    [ConsumeAnnual05] FLOAT NULL,
    [ConsumeAnnual06] FLOAT NULL,
    [ConsumeAnnual07] FLOAT NULL,
    [ConsumeAnnual08] FLOAT NULL,
    [ConsumeAnnual09] FLOAT NULL,
    [ConsumeAnnual10] FLOAT NULL,
    [ConsumeAnnual11] FLOAT NULL,
    [ConsumeAnnual12] FLOAT NULL,
    [ConsumeDayoff01] FLOAT NULL,
    [ConsumeDayoff02] FLOAT NULL,
    [ConsumeDayoff03] FLOAT NULL,
    [ConsumeDayoff04] FLOAT NULL,
    [ConsumeDayoff05] FLOAT NULL,
    [ConsumeDayoff06] FLOAT NULL,
    [ConsumeDayoff07] FLOAT NULL,
    [ConsumeDayoff08] FLOAT NULL,
    [ConsumeDayoff09] FLOAT NULL,
    [ConsumeDayoff10] FLOAT NULL,
    [ConsumeDayoff11] FLOAT NULL,
    [ConsumeDayoff12] FLOAT NULL,
    [ConsumeHoliday01] FLOAT NULL,
    [ConsumeHoliday02] FLOAT NULL,
    [ConsumeHoliday03] FLOAT NULL,
    [ConsumeHoliday04] FLOAT NULL,
    [ConsumeHoliday05] FLOAT NULL,
    [ConsumeHoliday06] FLOAT NULL,
    [ConsumeHoliday07] FLOAT NULL,
    [ConsumeHoliday08] FLOAT NULL,
    [ConsumeHoliday09] FLOAT NULL,
    [ConsumeHoliday10] FLOAT NULL,
    [ConsumeHoliday11] FLOAT NULL,
    [ConsumeHoliday12] FLOAT NULL,
    [Dayoff01] FLOAT NULL,
    [Dayoff02] FLOAT NULL,
    [Dayoff03] FLOAT NULL,
    [Dayoff04] FLOAT NULL,
    [Dayoff05] FLOAT NULL,
    [Dayoff06] FLOAT NULL,
    [Dayoff07] FLOAT NULL,
    [Dayoff08] FLOAT NULL,
    [Dayoff09] FLOAT NULL,
    [Dayoff10] FLOAT NULL,
    [Dayoff11] FLOAT NULL,
    [Dayoff12] FLOAT NULL,
    [DayoffBalance01] FLOAT NULL,
    [DayoffBalance02] FLOAT NULL,
    [DayoffBalance03] FLOAT NULL,
    [DayoffBalance04] FLOAT NULL,
    [DayoffBalance05] FLOAT NULL,
    [DayoffBalance06] FLOAT NULL,
    [DayoffBalance07] FLOAT NULL,
    [DayoffBalance08] FLOAT NULL,
    [DayoffBalance09] FLOAT NULL,
    [DayoffBalance10] FLOAT NULL,
    [DayoffBalance11] FLOAT NULL,
    [DayoffBalance12] FLOAT NULL,
    [DiscountAnnual01] FLOAT NULL,
    [DiscountAnnual02] FLOAT NULL,
    [DiscountAnnual03] FLOAT NULL,
    [DiscountAnnual04] FLOAT NULL,
    [DiscountAnnual05] FLOAT NULL,
    [DiscountAnnual06] FLOAT NULL,
    [DiscountAnnual07] FLOAT NULL,
    [DiscountAnnual08] FLOAT NULL,
    [DiscountAnnual09] FLOAT NULL,
    [DiscountAnnual10] FLOAT NULL,
    [DiscountAnnual11] FLOAT NULL,
    [DiscountAnnual12] FLOAT NULL,
    [DiscountDayoff01] FLOAT NULL,
    [DiscountDayoff02] FLOAT NULL,
    [DiscountDayoff03] FLOAT NULL,
    [DiscountDayoff04] FLOAT NULL,
    [DiscountDayoff05] FLOAT NULL,
    [DiscountDayoff06] FLOAT NULL,
    [DiscountDayoff07] FLOAT NULL,
    [DiscountDayoff08] FLOAT NULL,
    [DiscountDayoff09] FLOAT NULL,
    [DiscountDayoff10] FLOAT NULL,
    [DiscountDayoff11] FLOAT NULL,
    [DiscountDayoff12] FLOAT NULL,
    [DiscountHoliday01] FLOAT NULL,
    [DiscountHoliday02] FLOAT NULL,
    [DiscountHoliday03] FLOAT NULL,
    [DiscountHoliday04] FLOAT NULL,
    [DiscountHoliday05] FLOAT NULL,
    [DiscountHoliday06] FLOAT NULL,
    [DiscountHoliday07] FLOAT NULL,
    [DiscountHoliday08] FLOAT NULL,
    [DiscountHoliday09] FLOAT NULL,
    [DiscountHoliday10] FLOAT NULL,
    [DiscountHoliday11] FLOAT NULL,
    [DiscountHoliday12] FLOAT NULL,
    [FourthBalance01] FLOAT NULL,
    [FourthBalance02] FLOAT NULL,
    [FourthBalance03] FLOAT NULL,
    [FourthBalance04] FLOAT NULL,
    [FourthBalance05] FLOAT NULL,
    [FourthBalance06] FLOAT NULL,
    [FourthBalance07] FLOAT NULL,
    [FourthBalance08] FLOAT NULL,
    [FourthBalance09] FLOAT NULL,
    [FourthBalance10] FLOAT NULL,
    [FourthBalance11] FLOAT NULL,
    [FourthBalance12] FLOAT NULL,
    [Holiday01] FLOAT NULL,
    [Holiday02] FLOAT NULL,
    [Holiday03] FLOAT NULL,
    [Holiday04] FLOAT NULL,
    [Holiday05] FLOAT NULL,
    [Holiday06] FLOAT NULL,
    [Holiday07] FLOAT NULL,
    [Holiday08] FLOAT NULL,
    [Holiday09] FLOAT NULL,
    [Holiday10] FLOAT NULL,
    [Holiday11] FLOAT NULL,
    [Holiday12] FLOAT NULL,
    [HolidayBalance01] FLOAT NULL,
    [HolidayBalance02] FLOAT NULL,
    [HolidayBalance03] FLOAT NULL,
    [HolidayBalance04] FLOAT NULL,
    [HolidayBalance05] FLOAT NULL,
    [HolidayBalance06] FLOAT NULL,
    [HolidayBalance07] FLOAT NULL,
    [HolidayBalance08] FLOAT NULL,
    [HolidayBalance09] FLOAT NULL,
    [HolidayBalance10] FLOAT NULL,
    [HolidayBalance11] FLOAT NULL,
    [HolidayBalance12] FLOAT NULL,
    [Open_Balanc] FLOAT NULL,
    [PYB2] FLOAT NULL,
    [PYB3] FLOAT NULL,
    [PYB4] FLOAT NULL
)
GO
CREATE TABLE [dbo].[VacationsBalances] (
    [EmployeeCode] INT NULL,
    [PYear] INT NULL,
    [Period] TINYINT NULL,
    [BAnnual] FLOAT NULL,
    [BDayOff] FLOAT NULL,
    [BHolidays] FLOAT NULL,
    [BOther] FLOAT NULL,
    [CAnnual] FLOAT NULL,
    [CDayOff] FLOAT NULL,
    [CHolidays] FLOAT NULL,
    [COther] FLOAT NULL,
    [DisAnnual] FLOAT NULL,
    [DisDayOff] FLOAT NULL,
    [DisHolidays] FLOAT NULL,
    [DisOther] FLOAT NULL,
    [DueAnnual] FLOAT NULL,
    [DueDayOff] FLOAT NULL,
    [DueHolidays] FLOAT NULL,
    [DueOther] FLOAT NULL,
    [PAnnual] FLOAT NULL,
    [PDayOff] FLOAT NULL,
    [PHolidays] FLOAT NULL,
    [POther] FLOAT NULL,
    [TAnnual] FLOAT NULL,
    [TDayOff] FLOAT NULL,
    [THolidays] FLOAT NULL,
    [TOther] FLOAT NULL
)
GO
CREATE TABLE [dbo].[VacationType] (
    [VacationCode] INT IDENTITY(1,1) PRIMARY KEY,
    [Abbreviation] NVARCHAR(50) NULL,
    [AnnalLessenDue] BIT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [AttachedFileMandatory] BIT NULL,
    [AutomaticPenalty] FLOAT NULL,
    [BandCode] INT NULL,
    [BonusEffect] BIT NULL,
    [ByRequest] TINYINT NULL,
    [Closed] BIT NULL,
    [ConnectWithBus] BIT NULL,
    [DayoffLessenDue] BIT NULL,
    [DeductH] BIT NULL,
    [FinanceEffect] BIT NULL,
    [FixedNumberOfDays] FLOAT NULL,
    [HidInDiscrepancy] BIT NULL,
    [HidinAttendanceSystem] BIT NULL,
    [HolidayLessenDue] BIT NULL,
    [MYColor] FLOAT NULL,
    [MandatoryComment] BIT NULL,
    [MaximumDaysConsumedPerYear] FLOAT NULL,
    [Name] NVARCHAR(250) NULL,
    [OutofHolidayPayment] BIT NULL,
    [Present] BIT NULL,
    [RequestSystem] BIT NULL,
    [TheMaximumNumberOfDaysAtATime] FLOAT NULL,
    [TheMinimumNumberOfDaysAtATime] FLOAT NULL,
    [TransportationAllowance] BIT NULL,
    [VacationCollectCode] TINYINT NULL,
    [discount] TINYINT NULL,
    [AccountHours] NVARCHAR(250) NULL,
    [AnnalLessenInCaseMoreDays] FLOAT NULL,
    [ConvertToPresentLetterInAttendanceSystem] BIT NULL,
    [DayoffLessenInCaseMoreDays] FLOAT NULL,
    [DeductThisDaysInEndOfServiceReward] BIT NULL,
    [DeductThisDaysInEndOfVacationBalance] BIT NULL,
    [DeductThisDaysWithPayWayByDays] BIT NULL,
    [DeductionDays] FLOAT NULL,
    [DropHolidayBalance] BIT NULL,
    [ExceptionDaysPerYear] INT NULL,
    [FlexibleTimeTaken] BIT NULL,
    [ForShowOnlyInAttendanceSystem] BIT NULL,
    [HidInAttendanceSystemTemporary] BIT NULL,
    [HidingInLeavesView] BIT NULL,
    [HolidayLessenInCaseMoreDays] FLOAT NULL,
    [OutOfImportAttendanceSheet] BIT NULL,
    [OutOfTotalAvailableHours] BIT NULL,
    [VirtualWorkingHours] BIT NULL,
    [WDName] NVARCHAR(250) NULL,
    [YealyEvaluationExemption] INT NULL,
    [YealyEvaluationPoint] FLOAT NULL
)
GO
CREATE TABLE [dbo].[WF_AirTicketOffer] (
    [AdultPrice] FLOAT NULL,
    [AirTicketRequestCode] INT NULL,
    [AirlinesCompanyCode] INT NULL,
    [BackFromDate] DATETIME NULL,
    [BackFromDateHijri] NVARCHAR(50) NULL,
    [BackToDate] DATETIME NULL,
    [BackToDateHijri] NVARCHAR(50) NULL,
    [ChildPrice] FLOAT NULL,
    [GoingFromDate] DATETIME NULL,
    [GoingFromDateHijri] NVARCHAR(50) NULL,
    [GoingToDate] DATETIME NULL,
    [GoingToDateHijri] NVARCHAR(50) NULL,
    [InfantPrice] FLOAT NULL,
    [IsSelected] BIT NULL
)
GO
CREATE TABLE [dbo].[WF_AirTicketRequest] (
    [AdultsCount] INT NULL,
    [AirTicketConditionCode] INT NULL,
    [AmountAgreement] FLOAT NULL,
    [AmountBalance] FLOAT NULL,
    [BackAirlineCode] INT NULL,
    [CancelRequestNumber] INT NULL,
    [ChildrensCount] INT NULL,
    [Closed] BIT NULL,
    [Comment] NVARCHAR(250) NULL,
    [CreatedBy] INT NULL,
    [CreationDate] DATETIME NULL,
    [CreationDateHijri] NVARCHAR(50) NULL,
    [DepartmentApproval] TINYINT NULL,
    [EmployeeCode] INT NULL,
    [GoingAirlineCode] INT NULL,
    [InfantsCount] INT NULL,
    [IsVoucher] BIT NULL,
    [MainType] TINYINT NULL,
    [ModificationDate] DATETIME NULL,
    [ModificationDateHijri] NVARCHAR(50) NULL,
    [ModifiedBy] INT NULL,
    [PYear] SMALLINT NULL,
    [PaymentPeriod] TINYINT NULL,
    [PaymentYear] SMALLINT NULL,
    [Period] TINYINT NULL,
    [TicketFromDate] DATETIME NULL,
    [TicketFromDateHijri] NVARCHAR(50) NULL,
    [TicketToDate] DATETIME NULL,
    [TicketToDateHijri] NVARCHAR(50) NULL,
    [TrackCode] INT NULL,
    [AirTicketRequestCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_AssignmentRequests] (
    [Amount] DECIMAL(18,3) NULL,
    [BandCode] INT NULL,
    [ContractEndDate] DATETIME NULL,
    [ContractStartDate] DATETIME NULL,
    [CostCenter] NVARCHAR(250) NULL,
    [CurrencyCode] TINYINT NULL,
    [PositionCode] NVARCHAR(50) NULL,
    [ProjectCode] INT NULL,
    [SalaryPayWayCode] TINYINT NULL,
    [SectionCode] NVARCHAR(50) NULL,
    [SubContractCode] TINYINT NULL,
    [MasterRequestCode] INT NULL,
    [Notes] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[WF_BackToWorkRequest] (
    [BackToWorkDate] DATETIME NULL,
    [BackToWorkDateHijri] NVARCHAR(50) NULL,
    [CreationDate] DATETIME NULL,
    [Notes] NVARCHAR(250) NULL,
    [MasterRequestCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_BonusesRequest] (
    [BonusAmount] INT NULL,
    [IsFromAppraisal] BIT NULL,
    [BonusTypeCode] INT NULL,
    [MasterRequestCode] INT NULL,
    [BonusMonth] TINYINT NULL,
    [BonusYear] INT NULL
)
GO
CREATE TABLE [dbo].[WF_BonusType] (
    [BandCode] INT NULL,
    [BonusTypeCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_ChangeEmployeeDataRequest] (
    [EmployeeDataTypeCode] INT NULL,
    [NewValue] NVARCHAR(250) NULL,
    [OldValue] NVARCHAR(250) NULL,
    [MasterRequestCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_CompensationAllowanceTypes] (
    [CompensationAllowanceTypeCode] INT NOT NULL PRIMARY KEY,
    [VacationType] INT NULL,
    [ShiftCode] INT NULL,
    [NoDaysAllowedUseBalance] FLOAT NULL,
    [ItemNumber] INT NULL,
    [CalculationNumber] TINYINT NULL,
    [OverTimeBandCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_CompensationRequestFinalDayRestSignature] (
    [Approved] BIT NULL,
    [CompensationRequestForADayOfRestId] INT NULL,
    [CompensationBalanceAfterFactor] FLOAT NULL,
    [CompensationMoneyAfterFactor] FLOAT NULL,
    [CompensationOverTimeAfterFactor] FLOAT NULL,
    [StepNumber] INT NULL
)
GO
CREATE TABLE [dbo].[WF_CompensationRequestForADayOfRest] (
    [AddDateHijri] NVARCHAR(50) NULL,
    [AllowanceType] INT NULL,
    [CancelRequestNumber] BIGINT NULL,
    [Closed] BIT NULL,
    [CompensationAllowanceTypeCode] INT NULL,
    [CompensationRequestForADayOfRestId] BIGINT NULL,
    [CostCenter] NVARCHAR(250) NULL,
    [DepartmentApproval] TINYINT NULL,
    [EmployeeCode] INT NULL,
    [Factor] FLOAT NULL,
    [FactorTypeCode] TINYINT NULL,
    [FinalApproval] TINYINT NULL,
    [FinalApprovalDate] DATETIME NULL,
    [FinalApprovalDateHijri] NVARCHAR(50) NULL,
    [FinalApprovalTrackCode] INT NULL,
    [FinalCompensationDayAfterFactor] FLOAT NULL,
    [HRApproval] TINYINT NULL,
    [HRApprovalComment] NVARCHAR(250) NULL,
    [HRApprovalDate] DATETIME NULL,
    [HRApprovalDateHijri] NVARCHAR(50) NULL,
    [HRApprovalUserId] INT NULL,
    [ItemNumber] INT NULL,
    [MainType] TINYINT NULL,
    [PYear] SMALLINT NULL,
    [Period] TINYINT NULL,
    [RecordAddBy] INT NULL,
    [RecordAddDate] DATETIME NULL,
    [RecordChangeDate] DATETIME NULL,
    [RecordLastChangeBy] INT NULL,
    [RequesStatus] TINYINT NULL,
    [RequestDate] DATETIME NULL,
    [RequestDateHijri] NVARCHAR(50) NULL,
    [RequestReason] NVARCHAR(250) NULL,
    [TrackCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_EmployeeDataType] (
    [EmployeeDataTypeCode] INT NOT NULL PRIMARY KEY,
    [ColumnName] NVARCHAR(250) NULL,
    [DataType] TINYINT NULL,
    [IsFromEmployeeExtend] BIT NULL
)
GO
CREATE TABLE [dbo].[WF_EmployeeTrack] (
    [EmployeeId] INT NULL,
    [RequestTypeId] INT NULL,
    [TrackId] INT NULL
)
GO
CREATE TABLE [dbo].[WF_FactorType] (
    [FactorTypeCode] INT NOT NULL PRIMARY KEY,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[WF_FingerPrintRequest] (
    [AddDateHijri] NVARCHAR(50) NULL,
    [CancelRequestNumber] BIGINT NULL,
    [Closed] BIT NULL,
    [DepartmentApproval] TINYINT NULL,
    [Direction] TINYINT NULL,
    [EmployeeId] INT NULL,
    [FingerAreaCheckPointLogCode] INT NULL,
    [FingerPrintRequestId] BIGINT NULL,
    [MainType] TINYINT NULL,
    [Notes] NVARCHAR(250) NULL,
    [RecordAddBy] INT NULL,
    [RecordAddDate] DATETIME NULL,
    [RecordChangeDate] DATETIME NULL,
    [RecordLastChangeBy] INT NULL,
    [RequesStatus] TINYINT NULL,
    [RequestDate] DATETIME NULL,
    [RequestDateHijri] NVARCHAR(50) NULL,
    [RequestTime] TIME NULL,
    [TrackCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_LoanRequest] (
    [AddDateHijri] NVARCHAR(50) NULL,
    [CancelRequestNumber] BIGINT NULL,
    [Closed] BIT NULL,
    [DepartmentApproval] TINYINT NULL,
    [EmployeeId] INT NULL,
    [HRApproval] TINYINT NULL,
    [HRApprovalComment] NVARCHAR(250) NULL,
    [HRApprovalDate] DATETIME NULL,
    [HRApprovalDateHijri] NVARCHAR(50) NULL,
    [HRApprovalUserId] INT NULL,
    [IsSplitLoan] BIT NULL,
    [LoanAmount] FLOAT NULL,
    [LoanArabicAmount] NVARCHAR(250) NULL,
    [LoanEnglishAmount] NVARCHAR(250) NULL,
    [LoanRequestId] BIGINT NULL,
    [MainType] TINYINT NULL,
    [NumberOfInstallments] FLOAT NULL,
    [RecordAddBy] INT NULL,
    [RecordAddDate] DATETIME NULL,
    [RecordChangeDate] DATETIME NULL,
    [RecordLastChangeBy] INT NULL,
    [RequesStatus] TINYINT NULL,
    [RequestDate] DATETIME NULL,
    [RequestDateHijri] NVARCHAR(50) NULL,
    [RequestReason] NVARCHAR(250) NULL,
    [TrackCode] INT NULL,
    [LoanBandCode] INT NULL,
    [LoanTypeCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_LoanRequestSplitDetail] (
    [LoanRequestId] INT NOT NULL PRIMARY KEY,
    [CalculateNumber] INT NULL,
    [InstallmentsCount] INT NULL,
    [LoanPercentage] FLOAT NULL,
    [PYear] INT NULL,
    [Period] INT NULL
)
GO
CREATE TABLE [dbo].[WF_LoanType] (
    [LoanTypeCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_MasterRequests] (
    [CancelRequestNumber] INT NULL,
    [Canceled] BIT NULL,
    [DepartmentApproval] BIT NULL,
    [EmployeeCode] INT NULL,
    [RequestDate] DATETIME NULL,
    [RequestDateHijri] NVARCHAR(50) NULL,
    [MasterRequestCode] INT NULL,
    [RequestTypeCode] INT NULL,
    [IsSynced] BIT NULL,
    [TrackCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_MissionPlace] (
    [MissionPlaceCode] INT NOT NULL PRIMARY KEY,
    [BandCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_MissionPlaceLevel] (
    [Amount] INT NULL,
    [LevelCode] INT NULL,
    [MissionPlaceCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_MonthlyEffectsRequest] (
    [Amount] INT NULL,
    [BandCode] INT NULL,
    [CalculatedByCode] INT NULL,
    [ClosingNumber] TINYINT NULL,
    [CostCenter] NVARCHAR(250) NULL,
    [CurrencyCode] TINYINT NULL,
    [IsFixed] BIT NULL,
    [PYear] INT NULL,
    [Period] INT NULL,
    [MasterRequestCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_NewHireRequest] (
    [AirTicketAdultCount] INT NULL,
    [AirTicketChildCount] INT NULL,
    [AirTicketForEveryYearCode] INT NULL,
    [AirTicketInfantCount] INT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [BasicMaxLimit] DECIMAL(18,3) NULL,
    [BirthCityCode] INT NULL,
    [BirthDate] DATETIME NULL,
    [BirthDateHijri] NVARCHAR(50) NULL,
    [BirthDestination] NVARCHAR(250) NULL,
    [BirthDestinationArabic] NVARCHAR(250) NULL,
    [CancelRequestNumber] INT NULL,
    [CardNumber] NVARCHAR(50) NULL,
    [CertificationNumber] NVARCHAR(50) NULL,
    [CityCode] INT NULL,
    [ClassTypeCode] INT NULL,
    [Closed] BIT NULL,
    [CompanyBasic] DECIMAL(18,3) NULL,
    [CompanyTotal] DECIMAL(18,3) NULL,
    [CompanyVariable] DECIMAL(18,3) NULL,
    [ContractCode] TINYINT NULL,
    [ContractDate] DATETIME NULL,
    [ContractDateHijri] NVARCHAR(50) NULL,
    [ContractEndDate] DATETIME NULL,
    [ContractEndDateHijri] NVARCHAR(50) NULL,
    [CreatedBy] INT NULL,
    [CreationDate] DATETIME NULL,
    [CreationDateHijri] NVARCHAR(50) NULL,
    [CubeCardNo] NVARCHAR(250) NULL,
    [CubeIssueDate] DATETIME NULL,
    [CubeIssuePlace] NVARCHAR(250) NULL,
    [CubeSavedDate] DATETIME NULL,
    [CurrencyCode] TINYINT NULL,
    [CurrentAddress] NVARCHAR(250) NULL,
    [CurrentAddressAr] NVARCHAR(250) NULL,
    [DepartmentApproval] TINYINT NULL,
    [DepartmentCode] NVARCHAR(50) NULL,
    [DestinationAirlineCode] INT NULL,
    [District] NVARCHAR(250) NULL,
    [DivisionCode] NVARCHAR(50) NULL,
    [EducationAllowanceAmount] FLOAT NULL,
    [Email] NVARCHAR(250) NULL,
    [EmployeeBasic] DECIMAL(18,3) NULL,
    [EmployeeCode] INT NULL,
    [EmployeeImage] NVARCHAR(250) NULL,
    [EmployeeTotal] DECIMAL(18,3) NULL,
    [EmployeeVariable] DECIMAL(18,3) NULL,
    [EmploymentStatusCode] INT NULL,
    [EntryDate] DATETIME NULL,
    [EntryDateHijri] NVARCHAR(50) NULL,
    [EntryNumber] NVARCHAR(50) NULL,
    [EntryPort] NVARCHAR(250) NULL,
    [EstablishmentCode] INT NULL,
    [ExpireDate] DATETIME NULL,
    [ExpireDateHijri] NVARCHAR(50) NULL,
    [ForeignerUserCode] INT NULL,
    [GenderCode] TINYINT NULL,
    [GeneralTypeCode] TINYINT NULL,
    [HRApproval] BIT NULL,
    [HRApprovalComment] NVARCHAR(250) NULL,
    [HRApprovalDate] DATETIME NULL,
    [HRApprovalDateHijri] NVARCHAR(50) NULL,
    [HRApprovalUserCode] INT NULL,
    [HRStatusCode] INT NULL,
    [HealthInsuranceTypeCode] NVARCHAR(50) NULL,
    [HiringDate] DATETIME NULL,
    [HiringDateHijri] NVARCHAR(50) NULL,
    [HousingAmount] FLOAT NULL,
    [IDAddress] NVARCHAR(250) NULL,
    [IDCityCode] INT NULL,
    [IDPoliceStation] NVARCHAR(250) NULL,
    [IDTypeCode] TINYINT NULL,
    [IdExpireDate] DATETIME NULL,
    [IdExpireDateHijri] NVARCHAR(50) NULL,
    [IdIssueDate] DATETIME NULL,
    [IdIssueDateHijri] NVARCHAR(50) NULL,
    [IdIssueFrom] NVARCHAR(250) NULL,
    [IdIssueFromArabic] NVARCHAR(250) NULL,
    [IdNumber] NVARCHAR(50) NULL,
    [InsuranceCode] TINYINT NULL,
    [InsuranceDate] DATETIME NULL,
    [InsuranceDateHijri] NVARCHAR(50) NULL,
    [InsuranceNumber] NVARCHAR(50) NULL,
    [InsurerCode] INT NULL,
    [IssueDate] DATETIME NULL,
    [IssueDateHijri] NVARCHAR(50) NULL,
    [IssuePlace] NVARCHAR(250) NULL,
    [LevelCode] TINYINT NULL,
    [LocationCode] TINYINT NULL,
    [MainType] TINYINT NULL,
    [MaritalCode] TINYINT NULL,
    [MilitaryCityCode] INT NULL,
    [MilitaryCode] TINYINT NULL,
    [MilitaryDate] DATETIME NULL,
    [MilitaryExpireDate] DATETIME NULL,
    [Mobile] NVARCHAR(50) NULL,
    [ModificationDate] DATETIME NULL,
    [ModificationDateHijri] NVARCHAR(50) NULL,
    [ModifiedBy] INT NULL,
    [Name] NVARCHAR(250) NULL,
    [NationalityCode] TINYINT NULL,
    [NewHireRequestCode] INT NULL,
    [NoEligibleDependent] INT NULL,
    [OvertimeEligibility] BIT NULL,
    [PassportExpireDate] DATETIME NULL,
    [PassportExpireDateHijri] NVARCHAR(50) NULL,
    [PassportIssueDate] DATETIME NULL,
    [PassportIssueDateHijri] NVARCHAR(50) NULL,
    [PassportIssueFromAR] NVARCHAR(250) NULL,
    [PassportIssueFromEN] NVARCHAR(250) NULL,
    [PassportNumber] NVARCHAR(50) NULL,
    [PositionCode] NVARCHAR(50) NULL,
    [ProbationEndDate] DATETIME NULL,
    [ProbationEndDateHijri] NVARCHAR(50) NULL,
    [ReligionCode] INT NULL,
    [ResidenceCode] INT NULL,
    [ResidenceExpireDate] DATETIME NULL,
    [ResidenceExpireDateHijri] NVARCHAR(50) NULL,
    [ResidenceIssueDate] DATETIME NULL,
    [ResidenceIssueDateHijri] NVARCHAR(50) NULL,
    [ResidenceJob] NVARCHAR(250) NULL,
    [ResidenceNumber] NVARCHAR(50) NULL,
    [ResidenceSource] NVARCHAR(250) NULL,
    [SectionCode] NVARCHAR(50) NULL,
    [SecurityLevel] TINYINT NULL,
    [StandbyExpireDate] DATETIME NULL,
    [TicketReservationTypeCode] INT NULL,
    [TicketTypeCode] INT NULL,
    [TotalSalary] DECIMAL(18,3) NULL,
    [TotalSalaryLocal] DECIMAL(18,3) NULL,
    [TrackCode] INT NULL,
    [VacationCalcCode] TINYINT NULL,
    [VariableMaxLimit] DECIMAL(18,3) NULL,
    [VisaNumber] NVARCHAR(50) NULL
)
GO
CREATE TABLE [dbo].[WF_NewJobRequest] (
    [Arabic_Name] NVARCHAR(250) NULL,
    [EmployeeGradeCode] INT NULL,
    [LevelCode] TINYINT NULL,
    [Name] NVARCHAR(250) NULL,
    [SectionCode] NVARCHAR(50) NULL,
    [MasterRequestCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_OtherEmployeeTrack] (
    [EmployeeId] INT NULL,
    [OtherCode] INT NULL,
    [RequestTypeId] INT NULL,
    [TrackId] INT NULL
)
GO
CREATE TABLE [dbo].[WF_OverTimeRequest] (
    [AddDateHijri] NVARCHAR(50) NULL,
    [CancelRequestNumber] BIGINT NULL,
    [Closed] BIT NULL,
    [DepartmentApproval] TINYINT NULL,
    [EmployeeId] INT NULL,
    [FinalCost] FLOAT NULL,
    [FinalMinutes] FLOAT NULL,
    [FinalMinutesAfterFactor] FLOAT NULL,
    [HRApproval] TINYINT NULL,
    [HRApprovalComment] NVARCHAR(250) NULL,
    [HRApprovalDate] DATETIME NULL,
    [HRApprovalDateHijri] NVARCHAR(50) NULL,
    [HRApprovalUserId] INT NULL,
    [MainType] TINYINT NULL,
    [OverTimeRequestId] BIGINT NULL,
    [OvertimeTypeCode] INT NULL,
    [PYear] SMALLINT NULL,
    [Period] TINYINT NULL,
    [RecordAddBy] INT NULL,
    [RecordAddDate] DATETIME NULL,
    [RecordChangeDate] DATETIME NULL,
    [RecordLastChangeBy] INT NULL,
    [RequesStatus] TINYINT NULL,
    [RequestDate] DATETIME NULL,
    [RequestDateHijri] NVARCHAR(50) NULL,
    [RequestDateTo] DATETIME NULL,
    [RequestReason] NVARCHAR(250) NULL,
    [TimeFrom] TIME NULL,
    [TimeTo] TIME NULL,
    [TrackCode] INT NULL,
    [Cost] FLOAT NULL,
    [MinutesCount] FLOAT NULL,
    [MinutesCountAfterFactor] FLOAT NULL,
    [CostCenter] NVARCHAR(250) NULL,
    [FinalApproval] TINYINT NULL,
    [OvertimeEffectCode] INT NULL,
    [SecondVacationDate] DATETIME NULL,
    [VacationCode] TINYINT NULL,
    [VacationDate] DATETIME NULL,
    [SectionCode] NVARCHAR(50) NULL,
    [FileName] NVARCHAR(250) NULL,
    [IsNextDay] BIT NULL,
    [EventName] NVARCHAR(250) NULL,
    [EventTypeCode] INT NULL,
    [EventLocation] NVARCHAR(250) NULL,
    [GuestCount] SMALLINT NULL,
    [ExpectedRevenue] DECIMAL(18,3) NULL,
    [RequiredHours] SMALLINT NULL,
    [RequiredStaffCount] SMALLINT NULL,
    [HoursCountAfterFactor] FLOAT NULL,
    [HoursCount] FLOAT NULL,
    [FinalApprovalTrackCode] INT NULL,
    [FinalApprovalDate] DATETIME NULL,
    [FinalApprovalDateHijri] NVARCHAR(50) NULL,
    [RequestDateToHijri] NVARCHAR(50) NULL
)
GO
CREATE TABLE [dbo].[WF_OverTimeRequestFinalSignature] (
    [ActualMinutes] FLOAT NULL,
    [ActualMinutesEvening] NVARCHAR(250) NULL,
    [ActualMinutesMorning] NVARCHAR(250) NULL,
    [OverTimeRequestFinalSignatureId] INT NULL,
    [OverTimeRequestId] INT NULL
)
GO
CREATE TABLE [dbo].[WF_OverTimeSymphonyRequest] (
    [OverTimeRequestId] BIGINT NULL,
    [EmployeeId] INT NULL,
    [RecordAddBy] INT NULL,
    [RecordAddDate] DATETIME NULL,
    [DepartmentApproval] TINYINT NULL,
    [HRApproval] TINYINT NULL,
    [HRApprovalUserId] INT NULL,
    [HRApprovalDate] DATETIME NULL,
    [HRApprovalComment] NVARCHAR(250) NULL,
    [RequesStatus] TINYINT NULL,
    [CancelRequestNumber] BIGINT NULL,
    [AddDateHijri] NVARCHAR(50) NULL,
    [HRApprovalDateHijri] NVARCHAR(50) NULL,
    [TrackCode] INT NULL,
    [RequestReason] NVARCHAR(250) NULL,
    [RequestDate] DATETIME NULL,
    [MinutesCount] FLOAT NULL,
    [RecordLastChangeBy] INT NULL,
    [RecordChangeDate] DATETIME NULL,
    [Closed] BIT NULL,
    [RequestDateHijri] NVARCHAR(50) NULL,
    [PYear] SMALLINT NULL,
    [Period] TINYINT NULL,
    [MainType] TINYINT NULL,
    [SectionCode] NVARCHAR(50) NULL,
    [TimeFrom] TIME NULL,
    [TimeTo] TIME NULL,
    [OvertimeTypeCode] INT NULL,
    [MinutesCountAfterFactor] FLOAT NULL,
    [Cost] FLOAT NULL,
    [FileName] NVARCHAR(250) NULL,
    [IsNextDay] BIT NULL,
    [EventName] NVARCHAR(250) NULL,
    [EventTypeCode] INT NULL,
    [EventLocation] NVARCHAR(250) NULL,
    [GuestCount] SMALLINT NULL,
    [ExpectedRevenue] DECIMAL(18,3) NULL,
    [RequiredHours] FLOAT NULL,
    [RequiredStaffCount] SMALLINT NULL,
    [HoursCountAfterFactor] FLOAT NULL,
    [HoursCount] FLOAT NULL,
    [SectionCodeRequest] NVARCHAR(250) NULL,
    [RequestTypeCode] INT NULL,
    [PositionCode] NVARCHAR(50) NULL,
    [GenderCode] INT NULL,
    [UnitNumber] FLOAT NULL
)
GO
CREATE TABLE [dbo].[WF_OvertimeType] (
    [OvertimeTypeCode] INT NOT NULL PRIMARY KEY,
    [BalanceFactor] NVARCHAR(250) NULL,
    [BandCode] INT NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [Factor] FLOAT NULL,
    [Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[WF_PenaltyRequest] (
    [PenaltyRequestCode] INT NULL,
    [EmployeeCode] INT NULL,
    [PenaltyDate] DATETIME NULL,
    [PenaltyDateHijri] NVARCHAR(50) NULL,
    [PenaltyCode] SMALLINT NULL,
    [Comment] NVARCHAR(250) NULL,
    [TrackCode] INT NULL,
    [DepartmentApproval] TINYINT NULL,
    [CancelRequestNumber] INT NULL,
    [HRApproval] TINYINT NULL,
    [HRApprovalUserCode] INT NULL,
    [HRApprovalDate] DATETIME NULL,
    [HRApprovalComment] NVARCHAR(250) NULL,
    [HRApprovalDateHijri] NVARCHAR(50) NULL,
    [CreatedBy] INT NULL,
    [CreationDate] DATETIME NULL,
    [CreationDateHijri] NVARCHAR(50) NULL,
    [Closed] BIT NULL,
    [MainType] TINYINT NULL,
    [ModifiedBy] INT NULL,
    [ModificationDate] DATETIME NULL,
    [ModificationDateHijri] NVARCHAR(50) NULL,
    [PenaltyRepeat] INT NULL,
    [DiscountByDay] DECIMAL(18,3) NULL,
    [DiscountByValue] DECIMAL(18,3) NULL,
    [MovePenaltyToNextMonth] BIT NULL,
    [DiscountByDayNextMonth] DECIMAL(18,3) NULL,
    [DiscountByValueNextMonth] DECIMAL(18,3) NULL,
    [Amount] DECIMAL(18,3) NULL,
    [Month] INT NULL,
    [Year] INT NULL,
    [MDT] DATETIME NULL
)
GO
CREATE TABLE [dbo].[WF_PermissionRequest] (
    [PermissionRequestId] BIGINT IDENTITY(1,1) PRIMARY KEY,
    [AddBy] INT NULL,
    [AddDate] DATETIME NULL,
    [AddDateHijri] NVARCHAR(50) NULL,
    [CancelRequestNumber] BIGINT NULL,
    [ChangeDate] DATETIME NULL,
    [Closed] BIT NULL,
    [ComeLateOrOutEarly] TINYINT NULL,
    [CurrentBalance] FLOAT NULL,
    [DepartmentApproval] TINYINT NULL,
    [EmployeeId] INT NULL,
    [EquivalentDate] DATETIME NULL,
    [HRApproval] TINYINT NULL,
    [HRApprovalComment] NVARCHAR(250) NULL,
    [HRApprovalDate] DATETIME NULL,
    [HRApprovalDateHijri] NVARCHAR(50) NULL,
    [HRApprovalUserId] INT NULL,
    [InsteadTimeSignCode] INT NULL,
    [LastChangeBy] INT NULL,
    [MainType] TINYINT NULL,
    [NewBalance] FLOAT NULL,
    [PYear] SMALLINT NULL,
    [PartShiftNo] TINYINT NULL,
    [Period] TINYINT NULL,
    [PermissionsDate] DATETIME NULL,
    [PermissionsDateHijri] NVARCHAR(50) NULL,
    [Reason] NVARCHAR(250) NULL,
    [Status] TINYINT NULL,
    [TimeFrom] TIME NULL,
    [TimePermissionCode] TINYINT NULL,
    [TimeTo] TIME NULL,
    [TotalMinutes] INT NULL,
    [TotalMinutesActual] INT NULL,
    [TrackCode] INT NULL,
    [IsNextDay] BIT NULL,
    [AttachementFilePath] NVARCHAR(250) NULL,
    [MissionPlaceCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_PromotionRequest] (
    [CancelRequestNumber] INT NULL,
    [Closed] BIT NULL,
    [CurrentPositionCode] NVARCHAR(50) NULL,
    [DepartmentApproval] BIT NULL,
    [DepartmentCode] NVARCHAR(50) NULL,
    [DivisionCode] NVARCHAR(50) NULL,
    [EffectDate] DATETIME NULL,
    [EffectDateHijri] NVARCHAR(50) NULL,
    [EmployeeCode] INT NULL,
    [HRApproval] BIT NULL,
    [LevelCode] TINYINT NULL,
    [LocationCode] TINYINT NULL,
    [OldDepartmentCode] NVARCHAR(50) NULL,
    [OldDivisionCode] NVARCHAR(50) NULL,
    [OldLevelCode] TINYINT NULL,
    [OldLocationCode] TINYINT NULL,
    [OldSectionCode] NVARCHAR(50) NULL,
    [PositionCode] NVARCHAR(50) NULL,
    [PromotionReasonCode] TINYINT NULL,
    [PromotionRequestCode] INT NULL,
    [SectionCode] NVARCHAR(50) NULL
)
GO
CREATE TABLE [dbo].[WF_PromotionRequestDetail] (
    [PromotionRequestCode] INT NOT NULL PRIMARY KEY,
    [BandCode] INT NULL,
    [NewAmount] DECIMAL(18,3) NULL,
    [OldAmount] DECIMAL(18,3) NULL
)
GO
CREATE TABLE [dbo].[WF_RenewContractRequests] (
    [MasterRequestCode] INT NULL,
    [ContractCode] INT NULL,
    [ContractFromDate] DATETIME NULL,
    [ContractToDate] DATETIME NULL
)
GO
CREATE TABLE [dbo].[WF_ResignationRequest] (
    [AttachementFilePath] NVARCHAR(250) NULL,
    [CancelRequestNumber] INT NULL,
    [Closed] BIT NULL,
    [Comment] NVARCHAR(250) NULL,
    [CreatedBy] INT NULL,
    [CreationDate] DATETIME NULL,
    [CreationDateHijri] NVARCHAR(50) NULL,
    [DepartmentApproval] TINYINT NULL,
    [EmployeeCode] INT NULL,
    [HRApproval] TINYINT NULL,
    [HRApprovalComment] NVARCHAR(250) NULL,
    [HRApprovalDate] DATETIME NULL,
    [HRApprovalDateHijri] NVARCHAR(50) NULL,
    [HRApprovalUserCode] INT NULL,
    [MainType] TINYINT NULL,
    [ModificationDate] DATETIME NULL,
    [ModificationDateHijri] NVARCHAR(50) NULL,
    [ModifiedBy] INT NULL,
    [PostingDate] DATETIME NULL,
    [PostingDateHijri] NVARCHAR(50) NULL,
    [ResignationCode] TINYINT NULL,
    [ResignationDate] DATETIME NULL,
    [ResignationDateHijri] NVARCHAR(50) NULL,
    [ResignationRequestCode] INT NULL,
    [TrackCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_ResignationRequestSignature] (
    [Approved] INT NULL,
    [ResignationRequestCode] INT NULL,
    [SignatureComment] NVARCHAR(250) NULL,
    [SignatureDate] DATETIME NULL,
    [SignatureDateHijri] NVARCHAR(50) NULL,
    [SignatureTime] NVARCHAR(50) NULL,
    [StepNumber] INT NULL,
    [Turn] INT NULL,
    [UserCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_SalaryDetail] (
    [Amount] DECIMAL(18,3) NULL,
    [BandCode] INT NULL,
    [CurrencyCode] TINYINT NULL,
    [Insurable] NVARCHAR(250) NULL,
    [LocalAmount] DECIMAL(18,3) NULL,
    [LocalAmountNumberingAr] NVARCHAR(250) NULL,
    [LocalAmountNumberingEn] NVARCHAR(250) NULL,
    [NewHireRequestCode] INT NULL,
    [SalaryDetailCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_SocialCareRequest] (
    [Cost] FLOAT NULL,
    [LoanInstallments] FLOAT NULL,
    [Notes] NVARCHAR(250) NULL,
    [MasterRequestCode] BIGINT NULL,
    [SocialCareTypeCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_SocialCareTypes] (
    [BandCode] INT NULL,
    [CalculateNumber] INT NULL,
    [EmployeePercentage] FLOAT NULL,
    [SocialCareTypeCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_TimeSheetRequestDetail] (
    [Amount] INT NULL,
    [BandCode] INT NULL,
    [CalculatedByCode] INT NULL,
    [ClosingNumber] TINYINT NULL,
    [CurrencyCode] TINYINT NULL,
    [IsFixed] BIT NULL,
    [MasterRequestCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_Track] (
    [GeneralRequestTypeCode] INT NULL,
    [IsDefault] BIT NULL,
    [RequestTypeId] INT NULL,
    [TrackId] INT NULL,
    [TimePermissionCode] TINYINT NULL,
    [LetterAuthenticationCode] INT NULL,
    [VacationCode] TINYINT NULL
)
GO
CREATE TABLE [dbo].[WF_TransferRequest] (
    [NewCostCenter] NVARCHAR(250) NULL,
    [NewDepartmentCode] NVARCHAR(50) NULL,
    [NewDivisionCode] NVARCHAR(50) NULL,
    [NewGeneralTypeCode] TINYINT NULL,
    [NewLevelCode] TINYINT NULL,
    [NewLocationCode] TINYINT NULL,
    [NewPositionCode] NVARCHAR(50) NULL,
    [NewSectionCode] NVARCHAR(50) NULL,
    [OldDepartmentCode] NVARCHAR(50) NULL,
    [OldDivisionCode] NVARCHAR(50) NULL,
    [OldGeneralTypeCode] TINYINT NULL,
    [OldLevelCode] TINYINT NULL,
    [OldLocationCode] TINYINT NULL,
    [OldPositionCode] NVARCHAR(50) NULL,
    [OldSectionCode] NVARCHAR(50) NULL,
    [TransferType] TINYINT NULL,
    [CostCenter] NVARCHAR(250) NULL,
    [MasterRequestCode] INT NULL
)
GO
CREATE TABLE [dbo].[WF_VacationRequest] (
    [VacationRequestId] BIGINT IDENTITY(1,1) PRIMARY KEY,
    [AddBy] INT NULL,
    [AddDate] DATETIME NULL,
    [AddDateHijri] NVARCHAR(50) NULL,
    [AirTicketRequired] BIT NULL,
    [CalcelLink] FLOAT NULL,
    [CancelRequestNumber] BIGINT NULL,
    [Canceled] BIT NULL,
    [Comment] NVARCHAR(250) NULL,
    [CurrentBalance] FLOAT NULL,
    [DaysCount] TINYINT NULL,
    [DepartmentApproval] TINYINT NULL,
    [EffectDaysCount] FLOAT NULL,
    [EmployeeId] INT NULL,
    [FromDate] DATETIME NULL,
    [FromDateHijri] NVARCHAR(50) NULL,
    [HRApproval] TINYINT NULL,
    [HRApprovalComment] NVARCHAR(250) NULL,
    [HRApprovalDate] DATETIME NULL,
    [HRApprovalDateHijri] NVARCHAR(50) NULL,
    [HRApprovalUserId] INT NULL,
    [MainType] TINYINT NULL,
    [MissionPlaceCode] INT NULL,
    [NewBalance] FLOAT NULL,
    [PYear] INT NULL,
    [Period] INT NULL,
    [ReplacementEmployeeCode] INT NULL,
    [RequesStatus] INT NULL,
    [SalaryAdvanceRequired] BIT NULL,
    [ShowVacationTime] BIT NULL,
    [Status] TINYINT NULL,
    [StepNumber] INT NULL,
    [ToDate] DATETIME NULL,
    [ToDateHijri] NVARCHAR(50) NULL,
    [TrackCode] INT NULL,
    [UnitNumber] FLOAT NULL,
    [VacationTypeId] TINYINT NULL,
    [IsSynced] BIT NULL,
    [Approved] INT NULL,
    [SignatureDate] DATETIME NULL,
    [SignatureTime] NVARCHAR(50) NULL,
    [SignatureComment] NVARCHAR(250) NULL,
    [Turn] INT NULL,
    [SignatureDateHijri] NVARCHAR(50) NULL,
    [CompensationDate] DATETIME NULL,
    [FileName] NVARCHAR(250) NULL,
    [IsBridge] BIT NULL,
    [IsCombined] BIT NULL,
    [IsHaveDisclaimer] BIT NULL,
    [DisclaimerDepartmentApproval] TINYINT NULL,
    [DisclaimerTrackCode] INT NULL,
    [MissionPlace] NVARCHAR(250) NULL,
    [DisclaimerSignatureDate] DATETIME NULL,
    [DisclaimerSignatureDateHijri] NVARCHAR(50) NULL,
    [TimeFrom] TIME NULL,
    [TimeTo] TIME NULL
)
GO
CREATE TABLE [dbo].[WF_VacationRequestSignature] (
    [Approved] BIT NULL,
    [SignatureComment] NVARCHAR(250) NULL,
    [SignatureDate] DATETIME NULL,
    [SignatureDateHijri] NVARCHAR(50) NULL,
    [SignatureTime] NVARCHAR(50) NULL,
    [StepNumber] INT NULL,
    [Turn] INT NULL,
    [VacationRequestId] INT NULL,
    [UserId] INT NULL
)
GO
CREATE TABLE [dbo].[WorkCube] (
    [EmployeeCode] INT NOT NULL PRIMARY KEY,
    [CubeIssueDate] DATETIME NULL,
    [CubeIssueDateHijri] NVARCHAR(50) NULL,
    [CubeIssueNumber] NVARCHAR(50) NULL,
    [CubeIssuePlace] NVARCHAR(250) NULL,
    [CubeSavedDate] DATETIME NULL,
    [CubeSavedDateHijri] NVARCHAR(50) NULL,
    [MDT] DATETIME NULL
)
GO
CREATE TABLE [dbo].[WorkPermissions] (
    [EmployeeCode] INT NOT NULL PRIMARY KEY,
    [Comment] NVARCHAR(250) NULL,
    [ExpireDate] DATETIME NULL,
    [IssueDate] DATETIME NULL,
    [IssuePlace] NVARCHAR(250) NULL,
    [PermissionsNumber] NVARCHAR(50) NULL,
    [period] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[X_Employees] (
    [EmployeeCode] INT NOT NULL PRIMARY KEY,
    [Active] TINYINT NULL,
    [ArabicFullAddress] NVARCHAR(250) NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [BankAccountNumber] NVARCHAR(50) NULL,
    [BankCode] TINYINT NULL,
    [BirthDate] DATETIME NULL,
    [ContractExpireDate] DATETIME NULL,
    [DepartmentCode] NVARCHAR(50) NULL,
    [DivisionCode] NVARCHAR(50) NULL,
    [EMail] NVARCHAR(250) NULL,
    [EngFullAddress] NVARCHAR(250) NULL,
    [EstablishmentCode] INT NULL,
    [ExtensionNumber] NVARCHAR(50) NULL,
    [HiringDate] DATETIME NULL,
    [HiringDateHijri] NVARCHAR(50) NULL,
    [LocationCode] TINYINT NULL,
    [MaritalCode] TINYINT NULL,
    [Mobile] NVARCHAR(50) NULL,
    [Name] NVARCHAR(250) NULL,
    [NationalityCode] TINYINT NULL,
    [Org4Code] NVARCHAR(50) NULL,
    [Org5Code] NVARCHAR(50) NULL,
    [Org6Code] NVARCHAR(50) NULL,
    [Org7Code] NVARCHAR(50) NULL,
    [Org8Code] NVARCHAR(50) NULL,
    [Org9Code] NVARCHAR(50) NULL,
    [OutofattendanceMachine] BIT NULL,
    [PositionCode] NVARCHAR(50) NULL,
    [ResidenceExpireDate] DATETIME NULL,
    [ResidenceExpireDateHijiri] NVARCHAR(250) NULL,
    [ResidenceNumber] NVARCHAR(50) NULL,
    [ResignationDate] DATETIME NULL,
    [SectionCode] NVARCHAR(50) NULL,
    [Sex] BIT NULL,
    [TotalSalary] FLOAT NULL
)
GO
CREATE TABLE [dbo].[X_Salary_Details] (
    [SerialAuto] INT NULL,
    [Amount] FLOAT NULL,
    [AmountAcc] FLOAT NULL,
    [ArabicAmount] NVARCHAR(250) NULL,
    [BandCode] INT NULL,
    [CalculateNumber] INT NULL,
    [CurrencyAmount] FLOAT NULL,
    [CurrencyAmountAcc] FLOAT NULL,
    [CurrencyCode] TINYINT NULL,
    [EmployeeCode] INT NULL,
    [EndDate] DATETIME NULL,
    [EndDateHijri] NVARCHAR(50) NULL,
    [EnglishAmount] NVARCHAR(250) NULL,
    [MDT] DATETIME NULL,
    [RecordAddBy] NVARCHAR(250) NULL,
    [RecordAddDate] DATETIME NULL,
    [RecordChangeDate] DATETIME NULL,
    [RecordLastChangeBy] NVARCHAR(250) NULL,
    [SpecialCostCenter] NVARCHAR(250) NULL,
    [StartDate] DATETIME NULL,
    [StartDateHijri] NVARCHAR(50) NULL,
    [TempChangeValue] FLOAT NULL
)
GO
-- Settings the jobs read (plain working defaults; the portal's admin pages change them).
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'SyncBasicDataDuration', N'1')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'SyncBasicDataDurationType', N'12')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'SyncRequestsDuration', N'1')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'SyncRequestsDurationType', N'12')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'SyncForceNow', N'false')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'SyncForceNowForPayslip', N'false')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'SyncPaySlipTransferDay', N'1')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'SyncTimeAttendHour', N'8')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'SyncTimeAttendNow', N'false')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'SyncAttendanceMonth', N'')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'SyncAttendanceYear', N'')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'SyncEmployeeNow', N'false')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'ApiWorked', N'false')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'WorkedByRandomPassword', N'false')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'DefualtPassword', N'ChangeMe1')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'VacCompensationDateRequired', N'false')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'WFCompensationReducedBalance', N'false')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'Wf_CompensationBalanceDeduction', N'false')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'WFOverTimeFinalRequired', N'false')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'WFOverTimeNumberShiftHours', N'8')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'WFOvertimeRelatedIsToVacation', N'false')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'WFOvertimeRelatedToVacationCode', N'0')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'WFOvertimeTable', N'1')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'WFPlacementOvertimeFinalHoursToShifthours', N'false')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'WFPromotionShowConfirmedApproval', N'false')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'WFSyncPenaltyRequestToPenaltyRequest', N'false')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'WFStopSalary', N'false')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'WF_TransferContractAfterDocumented', N'false')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'MailHostName', N'127.0.0.1')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'MailPort', N'2525')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'MailFromAddress', N'hr@example.local')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'MailDisplayName', N'HR')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'MailIsEnableSSL', N'false')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'MailUserName', N'')
INSERT INTO [dbo].[ConfigParameter] ([ConfigKey], [ConfigValue]) VALUES (N'MailPassword', N'')
GO
