/*
 * Carries one employee's driving licence as plain properties, each date kept both as a nullable
 * DateTime and as Hijri text.
 */
namespace BLL.TransferData
{
    /// <summary>
    /// Driving licence of an employee.
    /// </summary>
    public class EmployeeDrivingLicenceModel
	{
		public int EmployeeCode { get; set; }
		public int? DrivingLicenceTypeCode { get; set; }
		public System.DateTime? DrivingLicenceIssueDate { get; set; }
		public System.DateTime? DrivingLicenceExpireDate { get; set; }
		/// <summary>
		/// The Hijri strings are separate fields and are not derived from the DateTime values here.
		/// </summary>
		public string DrivingLicenceIssueDateHijri { get; set; }
		public string DrivingLicenceExpireDateHijri { get; set; }
		public string DrivingLicenceNumber { get; set; }
		public string DrivingLicenceDistrict { get; set; }
	}
}
