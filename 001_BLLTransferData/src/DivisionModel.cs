/*
 * Holds one division row: its string code, English and Arabic names, optional closed flag,
 * location and manager, and two required integer codes.
 */
namespace BLL.TransferData
{
    public class DivisionModel
	{
		
			public string DivisionCode { get; set; }
			public string Name { get; set; }
			public string Arabic_Name { get; set; }
			public bool? Closed { get; set; }
			public short? MandatoryLocation { get; set; }
			public int? ManagerCode { get; set; }
			public int SecurityUserCode { get; set; }
			public int AuthorityCode { get; set; }

   
}
}
