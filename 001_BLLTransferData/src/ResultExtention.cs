/*
 * Groups an employee code with four parallel sets of figures numbered 1 to 4. Each set has a Net
 * value, a StringE/StringA pair, CurrShare, LEShare and LocalNet. Sets 3 and 4 follow the same
 * pattern as sets 1 and 2. No member computes or checks anything, so any relation between these
 * values is kept only by the code that fills the object.
 */
using System;

namespace BLL.TransferData
{
    public partial class ResultExtention
    {
        public int EmployeeCode { get; set; }
        /// <summary>
        /// Period is a nullable byte, so it is limited to 0 to 255 or null. PYear is a nullable
        /// short, limited to -32768 to 32767 or null.
        /// </summary>
        public Nullable<byte> Period { get; set; }
        public Nullable<short> PYear { get; set; }
        public Nullable<double> Net1 { get; set; }
        public Nullable<double> Net2 { get; set; }
        public string StringE1 { get; set; }
        public string StringA1 { get; set; }
        public string StringE2 { get; set; }
        public string StringA2 { get; set; }
        public Nullable<double> CurrShare1 { get; set; }
        public Nullable<double> CurrShare2 { get; set; }
        public Nullable<double> LEShare1 { get; set; }
        public Nullable<double> LEShare2 { get; set; }
        public Nullable<double> LocalNet1 { get; set; }
        public Nullable<double> LocalNet2 { get; set; }
        public Nullable<double> Net3 { get; set; }
        public string StringE3 { get; set; }
        public string StringA3 { get; set; }
        public Nullable<double> CurrShare3 { get; set; }
        public Nullable<double> LEShare3 { get; set; }
        public Nullable<double> LocalNet3 { get; set; }
        public Nullable<double> Net4 { get; set; }
        public string StringE4 { get; set; }
        public string StringA4 { get; set; }
        public Nullable<double> CurrShare4 { get; set; }
        public Nullable<double> LEShare4 { get; set; }
        public Nullable<double> LocalNet4 { get; set; }
        /// <summary>
        /// Frozen is a nullable bool with three states: true, false, or null when unset. Callers
        /// must decide how to treat null.
        /// </summary>
        public Nullable<bool> Frozen { get; set; }
    }
}
