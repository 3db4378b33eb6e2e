/*
 * Copies approved, still-open workflow requests for air tickets, resignations and promotions from
 * the database at DestinationConnection into the database at SourceConnection. Each private method
 * first reads candidate rows with Dapper and fills in extra data (user names, signatures, detail
 * lines) on the reading connection. It then writes on the second connection and uses the employee
 * code plus a request date to tell whether the row is already there. Resignations can also stop
 * the employee's salary, and promotions recompute salary totals and update per-band salary rows.
 * Exceptions are logged through CreateErrorFileAndWritErro rather than rethrown.
 */
using DAL.TransferData;
using DAL.DestinationTransfer;
using Dapper;
using System;
using System.Collections.Generic;
using Models.Admin;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using RestSharp;
namespace BLL.TransferData
{
    public partial class TransferBasicDataRepositry : BaseRepository
    {



        /// <summary>
        /// Copies approved air ticket requests and their selected offer into WF_AirTicketRequest on
        /// the SourceConnection database. All reading finishes and its connection is disposed
        /// before the writing connection opens. An exception anywhere ends the whole run, but rows
        /// already written stay written.
        /// </summary>
        private void AirTicketRequestPost()
        {
            try
            {
                // Filled while the first connection is open and reused by the write loop, so it
                // must be assigned before the second using block runs.
                List<AirTicketRequest> dt;
                using (IDbConnection cnn = new SqlConnection(DestinationConnection))
                {
                    string sqlText = "SELECT WF_AirTicketRequest.AirTicketRequestCode,EmployeeCode,TicketFromDate,TicketFromDateHijri,TicketToDate,TicketToDateHijri,Comment,TrackCode,DepartmentApproval,CancelRequestNumber,CreatedBy,CreationDate,CreationDateHijri,Closed,PYear,Period,MainType,ModifiedBy,ModificationDate,ModificationDateHijri,AirTicketConditionCode,GoingAirlineCode,BackAirlineCode,AdultsCount,ChildrensCount,InfantsCount,IsVoucher,AmountBalance,AmountAgreement,PaymentPeriod,PaymentYear,WF_AirTicketOffer.GoingFromDate,WF_AirTicketOffer.GoingFromDateHijri,WF_AirTicketOffer.GoingToDate,WF_AirTicketOffer.GoingToDateHijri,WF_AirTicketOffer.BackFromDate,WF_AirTicketOffer.BackFromDateHijri,WF_AirTicketOffer.BackToDate,WF_AirTicketOffer.BackToDateHijri,WF_AirTicketOffer.AirlinesCompanyCode,WF_AirTicketOffer.AdultPrice,WF_AirTicketOffer.ChildPrice,WF_AirTicketOffer.InfantPrice FROM dbo.WF_AirTicketRequest left join WF_AirTicketOffer on WF_AirTicketOffer.AirTicketRequestCode=WF_AirTicketRequest.AirTicketRequestCode " +
                    " where  DepartmentApproval=1 and WF_AirTicketOffer.IsSelected=1  and  (Closed is null or Closed=0) and CancelRequestNumber is null";
                    // The WHERE test on WF_AirTicketOffer.IsSelected makes the left join act like
                    // an inner join. A request with no selected offer is dropped, and a request
                    // with two selected offers produces two rows.
                    dt = cnn.Query<AirTicketRequest>(sqlText).ToList();
                    foreach (var item in dt)
                    {
                        // Resolves the creator's code to a user name, one query per request.
                        // FirstOrDefault leaves the name null when no SecurityUser row matches.
                        item.CreatedByUserName = cnn.Query<string>(@"SELECT  UserName from dbo.SecurityUser where SecurityUserCode=@code", new { @code = item.CreatedBy }).FirstOrDefault();
                        // The modifier's name is looked up only when ModifiedBy has a value, so
                        // unmodified requests keep a null ModifiedByUserName.
                        if (item.ModifiedBy != null)
                            item.ModifiedByUserName = cnn.Query<string>(@"SELECT  UserName from dbo.SecurityUser where SecurityUserCode=@code", new { @code = item.ModifiedBy }).FirstOrDefault();
                    }
                }
                using (IDbConnection cnn = new SqlConnection(SourceConnection))
                {
                    foreach (var item in dt)
                    {
                        // Every copied request is written as open with a fresh MDT timestamp,
                        // whatever its state in the source row.
                        item.Closed = false;
                        item.MDT = DateTime.Now;
                        // Selecting EmployeeCode and counting the returned rows tells how many
                        // requests already exist for this employee and ticket start date.
                        int cnt = cnn.Query<int>(@"SELECT  EmployeeCode from dbo.WF_AirTicketRequest where EmployeeCode=@code and TicketFromDate=@TicketFromDate", new { @code = item.EmployeeCode, TicketFromDate = item.TicketFromDate }).Count();
                        if (cnt > 0)
                        {
                            // When a match exists, only CancelRequestNumber is copied onto the
                            // existing rows; the rest of the request is not touched.
                            string text = @"Update dbo.WF_AirTicketRequest " +
                            " set CancelRequestNumber=@CancelRequestNumber " +
                            " where EmployeeCode=@EmployeeCode and TicketFromDate=@TicketFromDate";
                            int k = cnn.Execute(text, item);
                        }
                        else
                        {
                            // Single quotes in the comment become backticks before the insert; a
                            // null comment stays null through the null-conditional call.
                            item.Comment = item.Comment?.Replace("'", "`");
                            // Dapper binds each @name to the property of the same name on item, so
                            // the offer's dates and prices come from the joined columns of the
                            // first query.
                            string text2 = @"INSERT INTO dbo.WF_AirTicketRequest
           (EmployeeCode,TicketFromDate,TicketFromDateHijri,TicketToDate,TicketToDateHijri,Comment,TrackCode,DepartmentApproval,CancelRequestNumber,CreatedByUserName,CreatedBy,CreationDate,CreationDateHijri,Closed,PYear,Period,MainType,ModifiedByUserName,ModifiedBy,ModificationDate,ModificationDateHijri,AirTicketConditionCode,GoingAirlineCode,BackAirlineCode,GoingFromDate,GoingFromDateHijri,GoingToDate,GoingToDateHijri,BackFromDate,BackFromDateHijri,BackToDate,BackToDateHijri,AirlinesCompanyCode,AdultPrice,ChildPrice,InfantPrice,AdultsCount,ChildrensCount,InfantsCount,IsVoucher,AmountBalance,AmountAgreement,PaymentPeriod,PaymentYear,MDT)
     VALUES(@EmployeeCode,@TicketFromDate,@TicketFromDateHijri,@TicketToDate,@TicketToDateHijri,@Comment,@TrackCode,@DepartmentApproval,@CancelRequestNumber,@CreatedByUserName,@CreatedBy,@CreationDate,@CreationDateHijri,@Closed,@PYear,@Period,@MainType,@ModifiedByUserName,@ModifiedBy,@ModificationDate,@ModificationDateHijri,@AirTicketConditionCode,@GoingAirlineCode,@BackAirlineCode,@GoingFromDate,@GoingFromDateHijri,@GoingToDate,@GoingToDateHijri,@BackFromDate,@BackFromDateHijri,@BackToDate,@BackToDateHijri,@AirlinesCompanyCode,@AdultPrice,@ChildPrice,@InfantPrice,@AdultsCount,@ChildrensCount,@InfantsCount,@IsVoucher,@AmountBalance,@AmountAgreement,@PaymentPeriod,@PaymentYear,@MDT)";
                            int k = cnn.Execute(text2, item);
                        }
                    }
                }
            }


            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In AirTicketRequestPost on Time:  ");
            }
        }


        /// <summary>
        /// Copies approved, uncancelled resignation requests that are not already present, together
        /// with their signatures. Depending on the WFStopSalary setting, it also marks the
        /// employee's salary as stopped. An exception ends the run and is logged.
        /// </summary>
        private void ResignationRequestPost()
        {
            try
            {
                List<ResignationRequest> dt;
                // Holds the WFStopSalary setting. It is read once on the reading connection and
                // applied to every inserted resignation.
                bool valu = false;
                using (IDbConnection cnn = new SqlConnection(DestinationConnection))
                {

                    string sqlText = @"SELECT ResignationRequestCode,EmployeeCode,ResignationDate,ResignationDateHijri,Comment,ResignationCode,TrackCode,DepartmentApproval,CancelRequestNumber,HRApproval,HRApprovalUserCode,HRApprovalDate,HRApprovalComment,HRApprovalDateHijri,CreatedBy,CreationDate,CreationDateHijri,Closed,MainType,ModifiedBy,ModificationDate,ModificationDateHijri,PostingDate,PostingDateHijri,AttachementFilePath FROM dbo.WF_ResignationRequest " +
                    " where  DepartmentApproval=1   and  (Closed is null or Closed=0) and CancelRequestNumber is null";
                    dt = cnn.Query<ResignationRequest>(sqlText).ToList();
                    foreach (var item in dt)
                    {
                        // One user name lookup per request. The result is null when the code has
                        // no SecurityUser row.
                        item.CreatedByUserName = cnn.Query<string>(@"SELECT  UserName from dbo.SecurityUser where SecurityUserCode=@code", new { @code = item.CreatedBy }).FirstOrDefault();
                        if (item.ModifiedBy != null)
                            item.ModifiedByUserName = cnn.Query<string>(@"SELECT  UserName from dbo.SecurityUser where SecurityUserCode=@code", new { @code = item.ModifiedBy }).FirstOrDefault();

                    }
                    // ConfigValue is converted to bit in SQL. FirstOrDefault yields false when no
                    // WFStopSalary row exists, so salaries are then left alone.
                    valu = (cnn.Query<bool>(@"SELECT Convert(bit,ConfigValue) FROM dbo.ConfigParameter " +
                        " where  ConfigKey='WFStopSalary' ").FirstOrDefault());
                }

                using (IDbConnection cnn = new SqlConnection(SourceConnection))
                {
                    foreach (var item in dt)
                    {
                        item.Closed = false;
                        item.MDT = DateTime.Now;
                        // A resignation counts as already copied when a row with the same employee
                        // and resignation date exists. Only requests with no such row are
                        // processed.
                        int cnt = cnn.Query<int>(@"SELECT  EmployeeCode from dbo.WF_ResignationRequest where EmployeeCode=@code and ResignationDate=@ResignationDate", new { @code = item.EmployeeCode, ResignationDate = item.ResignationDate }).Count();
                        if (cnt == 0)
                        {
                            // Single quotes in the comment are swapped for backticks; null is kept
                            // as null.
                            item.Comment = item.Comment?.Replace("'", "`");
                            // ResignationRequestCode is inserted as well, which keeps the
                            // signature rows below linked by that same code.
                            string text2 = @"INSERT INTO dbo.WF_ResignationRequest
           (ResignationRequestCode,EmployeeCode,ResignationDate,ResignationDateHijri,Comment,ResignationCode,TrackCode,DepartmentApproval,CancelRequestNumber,CreatedByUserName,CreatedBy,CreationDate,CreationDateHijri,Closed,MainType,ModifiedByUserName,ModificationDate,ModificationDateHijri,PostingDate,PostingDateHijri,AttachementFilePath,MDT)
     VALUES(@ResignationRequestCode,@EmployeeCode,@ResignationDate,@ResignationDateHijri,@Comment,@ResignationCode,@TrackCode,@DepartmentApproval,@CancelRequestNumber,@CreatedByUserName,@CreatedBy,@CreationDate,@CreationDateHijri,@Closed,@MainType,@ModifiedByUserName,@ModificationDate,@ModificationDateHijri,@PostingDate,@PostingDateHijri,@AttachementFilePath,@MDT) ";
                            int k = cnn.Execute(text2, item);
                            // A second connection to the reading database is opened inside the
                            // write loop because the first one was disposed after loading dt.
                            using (IDbConnection cnn4 = new SqlConnection(DestinationConnection))
                            {
                                // Column aliases reshape each signature row into
                                // ResignationRequestsSignatures properties. The left join on
                                // SecurityUser leaves the name columns null when a signer's user
                                // row is missing.
                                string sqlText4 = @"SELECT ResignationRequestCode as LinkSerial,StepNumber as SignerNumber,SecurityUser.UserName as UserName,SecurityUser.Name as UserFullName,SecurityUser.Arabic_Name as UserArabic_Name,Approved,SignatureDate as SignDate,SignatureTime as SignTime,SignatureComment as SignComment,Turn,SignatureDateHijri as SignDatehijri FROM dbo.WF_ResignationRequestSignature left join SecurityUser on SecurityUser.SecurityUserCode=WF_ResignationRequestSignature.UserCode " +
                                " where  ResignationRequestCode=@ResignationRequestCode ";
                                var dt4 = cnn4.Query<DAL.TransferData.ResignationRequestsSignatures>(sqlText4, new { @ResignationRequestCode = item.ResignationRequestCode }).ToList();
                                foreach (var item3 in dt4)
                                {
                                    item3.MDT = DateTime.Now;
                                    // Signatures go through the _sourceEntities context rather
                                    // than Dapper, and SaveChanges runs once per resignation. If a
                                    // request has no signatures, nothing is added.
                                    _sourceEntities.ResignationRequestsSignatures.Add(item3);
                                }
                                _sourceEntities.SaveChanges();
                            }
                            // Runs only for resignations inserted in this pass, so an employee
                            // whose request was already copied is not updated again.
                            if (valu)
                            {
                                string text = @"Update dbo.Employees " +
                                " set StopSalary=1,StopSalaryReason='Resignation Request' " +
                                " where EmployeeCode=@EmployeeCode ";
                                int k2 = cnn.Execute(text, new { @EmployeeCode = item.EmployeeCode });
                            }
                        }
                    }


                }
            }


            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In ResignationRequestPost on Time:  ");
            }
        }

        /// <summary>
        /// Copies approved promotion requests into Promotions on the SourceConnection database. For
        /// each new promotion it recomputes old and new totals from the detail bands, updates the
        /// employee's placement and total salary, and creates or updates each band's Salary_Details
        /// row. Each promotion is written inside its own TransactionScope.
        /// </summary>
        private void PromotionRequestPost()
        {
            try
            {
                List<Promotion> dt;

                using (IDbConnection cnn = new SqlConnection(DestinationConnection))
                {
                    #region

                    // CommonRepositry is built with both connection strings; here it is only used
                    // to read the WFPromotionShowConfirmedApproval setting.
                    CommonRepositry commonRepositry1 = new CommonRepositry(SourceConnection, DestinationConnection);
                    string FLWPromotionShowConfirmedApproval;
                    bool _FLWPromotionShowConfirmedApproval = true;
                    FLWPromotionShowConfirmedApproval = commonRepositry1.GetConfigValue("WFPromotionShowConfirmedApproval");
                    // A missing or empty setting means false. Any other text goes through
                    // Convert.ToBoolean, which accepts "true" or "false" in any case and throws
                    // otherwise, so an unparsable value ends the run in the outer catch.
                    if (FLWPromotionShowConfirmedApproval == null || FLWPromotionShowConfirmedApproval == string.Empty)
                    {
                        _FLWPromotionShowConfirmedApproval = false;
                    }
                    else
                    {
                        _FLWPromotionShowConfirmedApproval = Convert.ToBoolean(FLWPromotionShowConfirmedApproval);
                    }
                    if (_FLWPromotionShowConfirmedApproval)
                    {
                        dt = cnn.Query<Promotion>(
                        @"SELECT PromotionRequestCode,EmployeeCode,EffectDate as PromotionDate,EffectDateHijri as PromotionDateHijri,PromotionReasonCode as PromotionReasonCode,LocationCode as NewLocation,SectionCode as NewSection,CurrentPositionCode as OldPosition,LevelCode as NewLevel,DivisionCode as NewDivision,DepartmentCode as NewDepartment,OldLocationCode as OldLocation,OldSectionCode as OldSection,PositionCode as NewPosition ,OldLevelCode as OldLevel,OldDivisionCode as OldDivision,OldDepartmentCode as OldDepartment " +
                        " FROM dbo.WF_PromotionRequest " +
                        " where  DepartmentApproval=1 and HRApproval=1  and  (Closed is null or Closed=0) and CancelRequestNumber is null ", null
                        ).ToList();
                        foreach (var item in dt)
                        {
                            // Loads the per-band old and new amounts for each request. The salary
                            // calculations in the write loop depend on them.
                            item.WF_PromotionRequestDetail = cnn.Query<PromotionDetails>(
                            @"SELECT BandCode,OldAmount,NewAmount FROM dbo.WF_PromotionRequestDetail " +
                            " where  PromotionRequestCode=@PromotionRequestCode ", new { @PromotionRequestCode = item.PromotionRequestCode }
                            ).ToList();

                        }
                    }
                    else
                    {
                        // With the setting off, department approval alone is enough; the column
                        // list and aliases match the other branch.
                        dt = cnn.Query<Promotion>(
                        @"SELECT PromotionRequestCode,EmployeeCode,EffectDate as PromotionDate,EffectDateHijri as PromotionDateHijri,PromotionReasonCode as PromotionReasonCode,LocationCode as NewLocation,SectionCode as NewSection,CurrentPositionCode as OldPosition,LevelCode as NewLevel,DivisionCode as NewDivision,DepartmentCode as NewDepartment,OldLocationCode as OldLocation,OldSectionCode as OldSection,PositionCode as NewPosition ,OldLevelCode as OldLevel,OldDivisionCode as OldDivision,OldDepartmentCode as OldDepartment " +
                        " FROM dbo.WF_PromotionRequest " +
                        " where  DepartmentApproval=1   and  (Closed is null or Closed=0) and CancelRequestNumber is null ", null
                        ).ToList();
                        foreach (var item in dt)
                        {
                            // Same detail load as the confirmed-approval branch.
                            item.WF_PromotionRequestDetail = cnn.Query<PromotionDetails>(
                            @"SELECT BandCode,OldAmount,NewAmount FROM dbo.WF_PromotionRequestDetail " +
                            " where  PromotionRequestCode=@PromotionRequestCode ", new { @PromotionRequestCode = item.PromotionRequestCode }
                            ).ToList();

                        }
                    }
                    #endregion

                }

                using (IDbConnection cnn = new SqlConnection(SourceConnection))

                {
                    // Adds the WebLinkSerial column to Promotions. When the column already exists,
                    // SQL Server raises an error, which is swallowed here so the copy continues.
                    try
                    {
                        string sqlText = "alter table Promotions " +
                        " add  WebLinkSerial decimal(11, 0)";
                        cnn.Execute(sqlText);
                    }
                    catch (Exception)
                    {
                    }

                    foreach (var item in dt)
                    {
                        int ComID = 10;
                        // Prefixes the request code with ComID formatted as two digits. For
                        // example, request code 345 gives "10" + "345" = "10345", which is stored
                        // as 10345.
                        item.WebLinkSerial = Convert.ToDecimal(ComID.ToString("00") + item.PromotionRequestCode.ToString());

                        // Every database call for one promotion runs inside this ambient
                        // transaction. If an exception escapes before trans.Complete, disposing
                        // the scope rolls that promotion's writes back.
                        using (System.Transactions.TransactionScope trans = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required))
                        {
                            item.MDT = DateTime.Now;
                            // A promotion counts as already copied when a row with the same
                            // employee and promotion date exists. For such items the scope
                            // completes with nothing written.
                            int cnt = cnn.Query<int>(@"SELECT  EmployeeCode from dbo.Promotions where EmployeeCode=@code and PromotionDate=@PromotionDate", new { @code = item.EmployeeCode, PromotionDate = item.PromotionDate }).Count();
                            if (cnt == 0)
                            {
                                // Sums only the bands whose Basis.OutofTotal is false;
                                // FirstOrDefault treats a band with no Basis row as counted. For
                                // example, with both totals starting at zero, band 1 (5000 to
                                // 5500) and band 2 (1000 to 1200) give OldSalary 6000 and
                                // NewSalary 6700.
                                foreach (var promotionDetails in item.WF_PromotionRequestDetail)
                                {
                                    bool outdaily = cnn.Query<bool>(" SELECT  OutofTotal from dbo.Basis where BandCode=@BandCode ", new { @BandCode = promotionDetails.BandCode }).FirstOrDefault();
                                    if (!outdaily)
                                    {
                                        item.NewSalary = item.NewSalary + promotionDetails.NewAmount;
                                        item.OldSalary = item.OldSalary + promotionDetails.OldAmount;
                                    }
                                }

                                // With the figures above, IncreasesAmount is 6700 - 6000 = 700.
                                item.IncreasesAmount = item.NewSalary - item.OldSalary;
                                // Basic salary is the amount on band code 1. If there is no band 1
                                // detail, FirstOrDefault leaves the type's default.
                                item.NewBasicSalary = item.WF_PromotionRequestDetail.Where(w => w.BandCode == 1).Select(s => s.NewAmount).FirstOrDefault();
                                item.OldBasicSalary = item.WF_PromotionRequestDetail.Where(w => w.BandCode == 1).Select(s => s.OldAmount).FirstOrDefault();
                                // The new Serial is one more than the current maximum; for
                                // example, a maximum of 41 gives 42. The details below use this
                                // Serial as their link to the promotion.
                                int maxSerial = cnn.Query<int>(@"SELECT  max(Serial) from dbo.Promotions").FirstOrDefault();
                                item.Serial = maxSerial + 1;
                                // The promotion is always inserted with Closed = 0, and
                                // WebLinkSerial carries the prefixed request code computed
                                // earlier.
                                String sqlText = "INSERT INTO dbo.Promotions           (Serial,EmployeeCode,PromotionReasonCode,PromotionDate,OldSalary,NewSalary,OldSection,OldPosition,OldLevel,NewSection,NewPosition,NewLevel,Closed,OldLocation,NewLocation,OldBasicSalary,NewBasicSalary,IncreasesAmount,PromotionDateHijri,MDT,WebLinkSerial) VALUES(@Serial,@EmployeeCode,@PromotionReasonCode,@PromotionDate,@OldSalary,@NewSalary,@OldSection,@OldPosition,@OldLevel,@NewSection,@NewPosition,@NewLevel,0,@OldLocation,@NewLocation,@OldBasicSalary,@NewBasicSalary,@IncreasesAmount,@PromotionDateHijri,@MDT,@WebLinkSerial) ";
                                int k = cnn.Execute(sqlText, item);


                                // Moves the employee to the new location, division, department,
                                // section, position and level, and sets TotalSalary to the
                                // recomputed NewSalary.
                                String sqlText0 = "Update Employees set        LocationCode=@NewLocation,DivisionCode=@NewDivision,DepartmentCode=@NewDepartment,SectionCode=@NewSection,PositionCode=@NewPosition,LevelCode=@NewLevel,TotalSalary=@NewSalary,MDT=@MDT where EmployeeCode=@EmployeeCode ";
                                int k0 = cnn.Execute(sqlText0, item);


                                foreach (var promotionDetails in item.WF_PromotionRequestDetail)
                                {
                                    // A failure on one band is logged and the loop moves on to the
                                    // next band. Because the exception is caught here, it does not
                                    // stop trans.Complete and so does not roll back the promotion.
                                    try
                                    {
                                        // Copies the promotion's Serial and employee onto the
                                        // detail so the Salary_Details and Salary_DetailsOld
                                        // statements can bind them by name.
                                        promotionDetails.Serial = item.Serial;
                                        promotionDetails.EmployeeCode = item.EmployeeCode;
                                        promotionDetails.MDT = DateTime.Now;


                                        // A result of 0 covers both no existing row and currency
                                        // code 0. Either way the amount goes to the Amount column;
                                        // any other currency code sends it to AmountAcc in the
                                        // else branch.
                                        int currptcode = cnn.Query<int>(" SELECT  CurrencyCode from dbo.Salary_Details where EmployeeCode=@EmployeeCode and BandCode=@BandCode ", new { @EmployeeCode = promotionDetails.EmployeeCode, BandCode = promotionDetails.BandCode }).FirstOrDefault();

                                        if (currptcode == 0)
                                        {
                                            // Inserts the band row when the employee has none yet.
                                            // Otherwise it updates the amount and keeps the
                                            // previous value in Salary_DetailsOld.
                                            int cnt3 = cnn.Query<int>(" SELECT  BandCode from dbo.Salary_Details where EmployeeCode=@EmployeeCode and BandCode=@BandCode ", new { @EmployeeCode = promotionDetails.EmployeeCode, BandCode = promotionDetails.BandCode }).Count();
                                            if (cnt3 == 0)
                                            {
                                                String InsertsqlText = "INSERT INTO Salary_Details (EmployeeCode,BandCode,Amount,CurrencyCode,MDT) values (@EmployeeCode,@BandCode,@NewAmount,@CurrencyCode,@MDT)  ";
                                                int k3 = cnn.Execute(InsertsqlText, promotionDetails);
                                            }
                                            else
                                            {
                                                string Updatedetails = "Update Salary_Details set  Amount=@NewAmount,MDT=@MDT where EmployeeCode=@EmployeeCode and BandCode=@BandCode ";
                                                int Updatedetailscnt = cnn.Execute(Updatedetails, promotionDetails);
                                                // The old-value row is written only once per
                                                // employee, band and promotion Serial, so running
                                                // this again for the same promotion does not
                                                // duplicate history.
                                                int cn4 = cnn.Query<int>(" SELECT  BandCode from dbo.Salary_DetailsOld where EmployeeCode=@EmployeeCode and BandCode=@BandCode and LinkSerial=@LinkSerial ", new { @EmployeeCode = promotionDetails.EmployeeCode, BandCode = promotionDetails.BandCode, LinkSerial = item.Serial }).Count();
                                                if (cn4 == 0)
                                                {
                                                    String update = "INSERT INTO dbo.Salary_DetailsOld           (EmployeeCode,BandCode,Amount,LinkSerial,CurrencyCode,NewAmount,MDT) VALUES(@EmployeeCode,@BandCode,@OldAmount,@Serial,@CurrencyCode,@NewAmount,@MDT) ";
                                                    int up = cnn.Execute(update, promotionDetails);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Same insert-or-update as above, but the amount is
                                            // written to AmountAcc.
                                            int cnt3 = cnn.Query<int>(" SELECT  BandCode from dbo.Salary_Details where EmployeeCode=@EmployeeCode and BandCode=@BandCode ", new { @EmployeeCode = promotionDetails.EmployeeCode, BandCode = promotionDetails.BandCode }).Count();
                                            if (cnt3 == 0)
                                            {
                                                String InsertsqlText = "INSERT INTO Salary_Details (EmployeeCode,BandCode,AmountAcc,CurrencyCode,MDT) values (@EmployeeCode,@BandCode,@NewAmount,@CurrencyCode,@MDT)  ";
                                                int k3 = cnn.Execute(InsertsqlText, promotionDetails);
                                            }
                                            else
                                            {
                                                string Updatedetails = "Update Salary_Details set  AmountAcc=@NewAmount,MDT=@MDT where EmployeeCode=@EmployeeCode and BandCode=@BandCode ";
                                                int Updatedetailscnt = cnn.Execute(Updatedetails, promotionDetails);
                                                // History for this branch goes into the
                                                // CurrencyAmount and NewCurrencyAmount columns,
                                                // again once per employee, band and Serial.
                                                int cn4 = cnn.Query<int>(" SELECT  BandCode from dbo.Salary_DetailsOld where EmployeeCode=@EmployeeCode and BandCode=@BandCode and LinkSerial=@LinkSerial ", new { @EmployeeCode = promotionDetails.EmployeeCode, BandCode = promotionDetails.BandCode, LinkSerial = item.Serial }).Count();
                                                if (cn4 == 0)
                                                {
                                                    String update = "INSERT INTO dbo.Salary_DetailsOld           (EmployeeCode,BandCode,CurrencyAmount,LinkSerial,CurrencyCode,NewCurrencyAmount,MDT) VALUES(@EmployeeCode,@BandCode,@OldAmount,@Serial,@CurrencyCode,@NewAmount,@MDT) ";
                                                    int up = cnn.Execute(update, promotionDetails);

                                                }

                                            }

                                        }

                                    }
                                    catch (Exception ex)
                                    {

                                        CreateErrorFileAndWritErro(ex, " In PromotionRequestPost Details on Time:  ");
                                    }

                                }

                            }
                            // Commits the promotion's inserts and updates. It is reached only when
                            // nothing threw outside the per-band catch.
                            trans.Complete();

                        }
                    }

                }
            }

            catch (Exception ex)
            {
                // An exception outside the per-band catch, such as a failed serial lookup or
                // promotion insert, ends the whole loop. Promotions committed earlier stay, and
                // later ones are not processed.
                CreateErrorFileAndWritErro(ex, " In PromotionRequestPost on Time:  ");
            }
        }

    }
}
