/*
 * Gives a Name and Arabic_Name for a ComeLateOrOutEarly value, which may itself be null.
 */
using System;

namespace BLL.TransferData
{
    public partial class TimepermissionKind
    {
        public Nullable<byte> ComeLateOrOutEarly { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
