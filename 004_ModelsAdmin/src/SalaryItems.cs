/*
 * Pairs an item name with a nullable double value.
 */
namespace Models.Admin
{
    public class SalaryItems
    {
        public string ItemName { get; set; }
        public double? ItemValue { get; set; }
    }
}
