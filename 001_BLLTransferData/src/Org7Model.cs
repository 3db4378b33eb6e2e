/*
 * Holds one Org7 unit: its string code, names, closed flag, parent FatherCode, manager and group
 * code.
 */
namespace BLL.TransferData
{
    public class Org7Model
	{
		
			public string Org7Code { get; set; }
			public string Name { get; set; }
			public string Arabic_Name { get; set; }
			public bool? Closed { get; set; }
			public string FatherCode { get; set; }
			public int? ManagerCode { get; set; }
            public int Org7GroupCode { get; set; }


    }
}
