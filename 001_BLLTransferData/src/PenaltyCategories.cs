/*
 * Holds one penalty category: its code, English and Arabic names, a closed flag and MDT.
 */
namespace BLL.TransferData
{
    public class PenaltyCategories
{
	public int PenaltyCategoryCode { set; get; }
	public string Name { set; get; }
	public string Arabic_Name { set; get; }
	public bool? Closed { set; get; }

	public System.DateTime? MDT { set; get; }
}
}
