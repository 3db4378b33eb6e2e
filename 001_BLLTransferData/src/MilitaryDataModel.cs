/*
 * Holds an employee's military service record: status and city codes, service, expiry and standby
 * dates with Hijri strings, certification and notes, and English and Arabic names.
 */
namespace BLL.TransferData
{
    public class MilitaryDataModel
	{

		public int EmployeeCode { get; set; }
		public byte? MilitaryCode { get; set; }
		public int? CityCode { get; set; }
		/// <summary>
		/// Each DateTime here is kept separately from its Hijri string, and neither is derived from
		/// the other.
		/// </summary>
		public System.DateTime? MilitaryDate { get; set; }
		public System.DateTime? MilitaryExpireDate { get; set; }
		public string District { get; set; }
		public string CertificationNumber { get; set; }
		public string IssueDateHijri { get; set; }
		public string ExpireDateHijri { get; set; }
		public string MilitaryDateHijri { get; set; }
		public string MilitaryExpireDateHijri { get; set; }
		public string MilitaryInformation { get; set; }
		public string MilitaryNotes { get; set; }
		public System.DateTime? StandbyExpireDate { get; set; }
		public string StandbyExpireDateHijri { get; set; }
		public string Name { get; set; }

		public string Arabic_Name { get; set; }
	}
}
