/*
 * Holds one penalty definition from the penalty list: its code, English and Arabic names, four
 * numbered amounts with matching descriptions in each language, closing flags and a category.
 */
namespace BLL.TransferData
{
    public class PenaltiesList
{
	public int PenaltyCode { set; get; }
	public string Name { set; get; }
	public string Arabic_Name { set; get; }
	/// <summary>
	/// Amount1 to Amount4 line up by number with DescriptionEnglish1 to 4 and DescriptionArabic1 to
	/// 4.
	/// </summary>
	public decimal? Amount1 { set; get; }
	public decimal? Amount2 { set; get; }
	public decimal? Amount3 { set; get; }
	public decimal? Amount4 { set; get; }
	public string DescriptionEnglish1 { set; get; }
	public string DescriptionEnglish2 { set; get; }
	public string DescriptionEnglish3 { set; get; }
	public string DescriptionEnglish4 { set; get; }
	public string DescriptionArabic1 { set; get; }
	public string DescriptionArabic2 { set; get; }
	public string DescriptionArabic3 { set; get; }
	public string DescriptionArabic4 { set; get; }
	public decimal? AmountValue { set; get; }
	public bool? Closed { set; get; }
	public bool? CloseModification { set; get; }
	public string ItemNumber { set; get; }
	/// <summary>
	/// PenaltyCategoryCode has the same int type as PenaltyCategories.PenaltyCategoryCode.
	/// </summary>
	public int PenaltyCategoryCode { set; get; }
}
}
