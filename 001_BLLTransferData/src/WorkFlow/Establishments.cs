/*
 * Holds one establishment with a code, names, a string number and an optional integer
 * FoundationCode that is not checked here.
 */
using System;

namespace BLL.TransferData.WorkFlow
{
    public class Establishments
    {
        public int EstablishmentCode { get; set; }
        public string Name { get; set; }   
        public string Arabic_Name { get; set; }
        public string EstablishmenNumber { get; set; }
        public int? FoundationCode { get; set; }
        public DateTime? MDT { get; set; }
    }
}
