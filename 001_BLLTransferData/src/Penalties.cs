/*
 * Holds one penalty applied to an employee: its serial and code, date, amount, payroll period and
 * year, original period, event details, audit fields, and an expiration date with its Hijri
 * string.
 */
using System;

namespace BLL.TransferData
{
    public class Penalties
{
	/// <summary>
	/// Serial is a double, while LinkSerial below is a nullable int.
	/// </summary>
	public double Serial { set; get; }
	public int EmployeeCode { set; get; }
	public int? PenaltyCode { set; get; }
	public byte? Once { set; get; }
	public System.DateTime? Date { set; get; }
	public double? Amount { set; get; }
	public byte? Period { set; get; }
	public int? PYear { set; get; }
	public string EventDescription { set; get; }
	public bool? Abate { set; get; }
	/// <summary>
	/// AddBy and LastChangeBy are strings here, unlike the int CreatedBy in PenaltyRequest.
	/// </summary>
	public string AddBy { set; get; }
	public System.DateTime? AddDate { set; get; }
	public string LastChangeBy { set; get; }
	public System.DateTime? ChangeDate { set; get; }
	public byte? MainType { set; get; }
	public int? OriginalPYear { set; get; }
	public byte? OriginalPeriod { set; get; }
	public int? LinkSerial { set; get; }
	public bool? Closed { set; get; }
	/// <summary>
	/// AmountValue is a string kept separately from the double Amount, and AccApproved is a
	/// nullable decimal.
	/// </summary>
	public string AmountValue { set; get; }
	public decimal? AccApproved { set; get; }
	public string DateHijri { get; set; }
	public DateTime? ExpirationDate { get; set; }
	public string ExpirationDateHijri { get; set; }
	public string EventPlace { get; set; }
	public string EventTime { get; set; }
}
}
