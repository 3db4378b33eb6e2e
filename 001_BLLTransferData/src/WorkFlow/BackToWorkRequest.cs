/*
 * Carries one back-to-work request as settable properties plus two fixed read-only values.
 */
using System;

namespace BLL.TransferData.WorkFlow
{
    public class BackToWorkRequest // WF_BackToWorkRequest
    {
        public int MasterRequestCode { get; set; } //int(4)
        public int EmployeeCode { get; set; } //int(4)
        /// <summary>
        /// Getter-only, so no caller can assign it: it always returns 0, and ResignationDate always
        /// returns the same fixed date.
        /// </summary>
        public int ResignationCode { get { return 0; } } //int(4)
        public DateTime ResignationDate { get { return new DateTime(2112, 12, 12); } }
        public DateTime BackToWorkDate { get; set; } //smalldatetime(4)
        public string BackToWorkDateHijri { get; set; } //nvarchar(8)
        public string Notes { get; set; } //nvarchar(500)

        public DateTime? CreationDate { get; set; }


    }
}
