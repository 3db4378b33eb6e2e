/*
 * Links a SecurityUserCode to an EmployeeCode, with an optional LocationCode byte and an optional
 * FullOption flag.
 */
using System;

namespace BLL.TransferData
{
    public partial class SecurityUserEmployee
    {
        public int SecurityUserCode { get; set; }
        public int EmployeeCode { get; set; }
        public Nullable<byte> LocationCode { get; set; }
        public Nullable<bool> FullOption { get; set; }
    }
}
