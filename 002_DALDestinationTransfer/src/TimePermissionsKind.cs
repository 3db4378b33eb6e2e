namespace DAL.DestinationTransfer
{
    using System;
    
    public partial class TimePermissionsKind
    {
        /// <summary>
        /// The key is the late-arrival or early-leave code itself, as WF_PermissionRequest stores
        /// it.
        /// </summary>
        public byte ComeLateOrOutEarly { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
