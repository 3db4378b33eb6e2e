/*
 * Carries one dated, named entry as plain auto-properties with no logic; OnlyReligionCode is its
 * only nullable member, so null there is distinct from 0.
 */
using System;
using DAL.TransferData;

namespace BLL.TransferData
{
   public class HolidyMap
    {
       public DateTime DayDate { get; set; }
       public string Name { get; set; }
       public string Arabic_Name { get; set; }
       public Byte Type { get; set; }
       public float Serial { get; set; }
       public int MyYear { get; set; }
       public byte? OnlyReligionCode { get; set; }
       public string DayDateHijri { get; set; }
    }
}
