/*
 * Holds one section's closing state for a PYear and Period, with nullable flags for close,
 * overtime, extra closed and temporary.
 */
namespace BLL.TransferData
{
    public class SectionsCloseModel
{
	public string SectionCode { get; set; }
	public int? PYear { get; set; }
	public byte? Period { get; set; }
	public bool? Close { get; set; }
	public bool? Overtime { get; set; }
	public bool? ExtraClosed { get; set; }
	public bool? Temporary { get; set; }
}
}
