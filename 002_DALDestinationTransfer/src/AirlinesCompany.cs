/*
 * Lookup entity with an integer code and English and Arabic names only.
 */
namespace DAL.DestinationTransfer
{
    public partial class AirlinesCompany
    {
        public int AirlinesCompanyCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
