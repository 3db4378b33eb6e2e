/*
 * Defines three property bags for cost centers and chart-of-accounts entries, each with English
 * and Arabic names and no behaviour.
 */
namespace BLL.TransferData.WorkFlow
{
    public class CostCenterTransfer
    {
        public string CostCenter { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? ManagerCode { get; set; }


    }

    /// <summary>
    /// Adds an integer id, an integer level and a closed flag to a code and names, with MyFather
    /// kept as a plain string.
    /// </summary>
    public class CostCenterChartTransfer
    {
        public int CostCenterId { get; set; }
        public string CostCenterCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string MyFather { get; set; }
        public int CostCenterLevel { get; set; }
        public bool Closed { get; set; }

    }
    /// <summary>
    /// Account_Type is a byte code and CostCenterType an int; no allowed values for either are
    /// defined here.
    /// </summary>
    public class ChartOfAccountsTransfer
    {
        public string AccountCode { get; set; }
        public string CostCenterCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string MyFather { get; set; }
        public byte Account_Type { get; set; }
        public int CostCenterType { get; set; }
        public bool Closed { get; set; }

    }
}
