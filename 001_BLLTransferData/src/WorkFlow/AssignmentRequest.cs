/*
 * Holds the fields of one assignment request as plain settable properties with no logic of their
 * own; the trailing comment on each property names a column type and size.
 */
using System;
using DAL.DestinationTransfer;
using Models.Admin;

namespace BLL.TransferData.WorkFlow
{
    public class AssignmentRequest //WF_AssignmentRequest
    {
        public int MasterRequestCode { get; set; } //int(4)
        public byte AssignmentStatusCode { get; set; } //tinyint(1)
        public byte AssignmentTypeCode { get; set; } //tinyint(1)
        public byte GeneralTypeCode { get; set; } //tinyint(1)
        public DateTime ContractStartDate { get; set; } //smalldatetime(4)
        public DateTime ContractEndDate { get; set; } //smalldatetime(4)
        public byte SubContractCode { get; set; } //tinyint(1)
        public byte CurrencyCode { get; set; } //tinyint(1)
        /// <summary>
        /// Nullable, unlike CurrencyCode and SubContractCode, so a request may carry no pay-way
        /// value and readers must check HasValue before using it.
        /// </summary>
        public byte? SalaryPayWayCode { get; set; } //tinyint(1)
        public int BandCode { get; set; } //int(4)
        public decimal Amount { get; set; } //float(8)
        public string SectionCode { get; set; } //nvarchar(60)
        public int EmployeeCode { get; set; } //int(4)
        public string CostCenter { get; set; } //nvarchar(20)
        public string Notes { get; set; } //nvarchar(500)
        /// <summary>
        /// CreationDate, MDT and ProjectCode are nullable and start as null; the non-nullable
        /// ContractStartDate and ContractEndDate start as DateTime.MinValue when not set.
        /// </summary>
        public DateTime? CreationDate { get; set; } //smalldatetime(4)
        public DateTime? MDT { get; set; } //smalldatetime(4)
        public int? ProjectCode { get; set; } //int(4)
        public string PositionCode { get; set; } //nvarchar(200)
    }
}
