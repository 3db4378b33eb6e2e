-- Store (inventory) database schema: the tables InventoryTransfer reads.

CREATE TABLE [dbo].[ChartOfAccounts] (
    [AccountCode] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [CostCenterCode] NVARCHAR(50) NULL,
    [Name] NVARCHAR(250) NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [MyFather] NVARCHAR(250) NULL,
    [Account_Type] TINYINT NULL,
    [CostCenterType] INT NULL,
    [Closed] BIT NULL
)
GO
CREATE TABLE [dbo].[ChartOfCostCenters] (
    [CostCenterId] INT NOT NULL PRIMARY KEY,
    [CostCenterCode] NVARCHAR(50) NULL,
    [Name] NVARCHAR(250) NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [MyFather] NVARCHAR(250) NULL,
    [CostCenterLevel] INT NULL,
    [Closed] BIT NULL
)
GO
CREATE TABLE [dbo].[ScnItemCategories] (
    [CategoryCode] NVARCHAR(50) NULL,
    [Name] NVARCHAR(250) NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [GLSalesAccount] NVARCHAR(250) NULL,
    [GLInventoryAccount] NVARCHAR(250) NULL,
    [GLCostOfGoodsAccount] NVARCHAR(250) NULL,
    [GLReturnedSalesAccount] NVARCHAR(250) NULL,
    [GLReturnedPurchasesAccount] NVARCHAR(250) NULL,
    [GLPurchasesAccount] NVARCHAR(250) NULL,
    [Closed] INT NULL
)
GO
CREATE TABLE [dbo].[ScnItemGauges] (
    [GaugeCode] NVARCHAR(50) NULL,
    [Name] NVARCHAR(250) NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [LinkedGaugeCode] NVARCHAR(50) NULL,
    [LinkFactor] FLOAT NULL,
    [Closed] BIT NULL
)
GO
CREATE TABLE [dbo].[ScnItems] (
    [ItemCode] NVARCHAR(50) NULL,
    [Name] NVARCHAR(250) NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [ItemTypeCode] INT NULL,
    [Alternative_Code] NVARCHAR(50) NULL,
    [CategoryCode] NVARCHAR(50) NULL,
    [GaugeCode] NVARCHAR(50) NULL,
    [DescriptionEnglish] NVARCHAR(250) NULL,
    [DescriptionArabic] NVARCHAR(250) NULL,
    [Group1] NVARCHAR(250) NULL,
    [Group2] NVARCHAR(250) NULL,
    [Group3] NVARCHAR(250) NULL,
    [Group4] NVARCHAR(250) NULL,
    [Group5] NVARCHAR(250) NULL,
    [Group6] NVARCHAR(250) NULL,
    [Length] FLOAT NULL,
    [Width] FLOAT NULL,
    [Height] FLOAT NULL,
    [Weight] FLOAT NULL,
    [CustomsDuty] FLOAT NULL,
    [Vendor] NVARCHAR(250) NULL,
    [CostingMethod] INT NULL,
    [InactiveFlag] INT NULL,
    [TaxCode] NVARCHAR(50) NULL,
    [SalesComission] FLOAT NULL,
    [IsCopied] INT NULL,
    [UserParam1] FLOAT NULL,
    [UserParam2] FLOAT NULL,
    [AdjPrice] INT NULL,
    [ForSale] FLOAT NULL,
    [ForPuy] FLOAT NULL,
    [ExpireRequired] FLOAT NULL,
    [UnitCode] INT NULL
)
GO
CREATE TABLE [dbo].[ScnItemTypes] (
    [ItemTypeCode] INT NULL,
    [Name] NVARCHAR(250) NULL,
    [Arabic_Name] NVARCHAR(250) NULL
)
GO
CREATE TABLE [dbo].[ScnStoreItemsData] (
    [StoreItemCode] NVARCHAR(50) NULL,
    [StoreCode] NVARCHAR(50) NULL,
    [ItemCode] NVARCHAR(50) NULL,
    [ShelfLocation] NVARCHAR(250) NULL,
    [ActualBalance] FLOAT NULL,
    [BeginningBlaance] FLOAT NULL,
    [BeginningCost] FLOAT NULL,
    [AverageCost] FLOAT NULL,
    [Reorder] FLOAT NULL,
    [Minimum] FLOAT NULL,
    [Maximum] FLOAT NULL,
    [SaleCommission] FLOAT NULL,
    [SalesPrice1] FLOAT NULL,
    [SalesPrice2] FLOAT NULL,
    [SalesPrice3] FLOAT NULL,
    [SalesPrice4] FLOAT NULL,
    [Stopped] BIT NULL,
    [UseBackOrder] BIT NULL,
    [NegativeBalances] BIT NULL,
    [TaxExemption] BIT NULL,
    [Closed] BIT NULL,
    [LastCost] FLOAT NULL,
    [Reserved] FLOAT NULL,
    [PriceCode] NVARCHAR(50) NULL,
    [Expire_Date] DATETIME NULL,
    [ERPStoreCode] INT NULL,
    [ERPItemCode] INT NULL
)
GO
CREATE TABLE [dbo].[ScnStores] (
    [StoreCode] NVARCHAR(50) NULL,
    [Name] NVARCHAR(250) NULL,
    [Arabic_Name] NVARCHAR(250) NULL,
    [GLAccount] NVARCHAR(250) NULL,
    [Closed] BIT NULL
)
GO
