/*
 * Air ticket totals for one employee and payroll period: taken and closed counts for adults,
 * children and infants, and a closed amount for each group.
 */
namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class SaveAirTicket
    {
        /// <summary>
        /// Rows are matched on EmployeeCode, PYear and Period.
        /// </summary>
        public Nullable<int> MonthNumber { get; set; }
        public Nullable<int> EmployeeCode { get; set; }
        /// <summary>
        /// PYear is a short and Period a byte, narrower than the int? fields on VacationRequest, so
        /// assigning from those needs an explicit cast.
        /// </summary>
        public Nullable<short> PYear { get; set; }
        public Nullable<byte> Period { get; set; }
        public Nullable<double> AdultTakenCount { get; set; }
        public Nullable<double> AdultCloseCount { get; set; }
        public Nullable<double> ChildTakenCount { get; set; }
        public Nullable<double> ChildCloseCount { get; set; }
        public Nullable<double> InfantTakenCount { get; set; }
        public Nullable<double> InfantCloseCount { get; set; }
        public Nullable<double> AdultCloseAmount { get; set; }
        public Nullable<double> ChildCloseAmount { get; set; }
        public Nullable<double> InfantCloseAmount { get; set; }
    }
}
