/*
 * Holds one work document record per employee code. It stores nullable issue and saved dates with
 * their string forms, the place and number, and a nullable MDT value.
 */
using System;

namespace DAL.DestinationTransfer
{
    public partial class WorkCube
    {
        public int EmployeeCode { get; set; }
        public Nullable<System.DateTime> CubeIssueDate { get; set; }
        public string CubeIssuePlace { get; set; }
        public Nullable<System.DateTime> CubeSavedDate { get; set; }
        public string CubeIssueNumber { get; set; }
        public string CubeIssueDateHijri { get; set; }
        public string CubeSavedDateHijri { get; set; }
        public Nullable<System.DateTime> MDT { get; set; }
    }
}
