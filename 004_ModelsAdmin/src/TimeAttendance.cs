/*
 * Holds one day's attendance: a date, two pairs of in and out times as hh:mm strings, lateness and
 * early-leave minutes, and name and permission labels. DayName, DayNameAr and WorkingHour are
 * computed on each read from Date and the four time strings, so they follow later changes to those
 * properties. WorkingHour parses the strings itself and throws if one is non-numeric or lacks a
 * colon.
 */
using System;
using System.Linq;

namespace Models.Admin
{
    public class TimeAttendance
    {
        public DateTime Date { get; set; }
        public string AcTimeIn { get; set; }
        public string AcTimeOut { get; set; }
        public string TimeIn2 { get; set; }
        public string TimeOut2 { get; set; }
        public int ComeLateMinutes { get; set; }
        public int OutEarlyMinutes { get; set; }
        /// <summary>
        /// English enum name of the day, such as Saturday.
        /// </summary>
        public string DayName { get { return Date.DayOfWeek.ToString(); } }
        public string DayNameAr
        {
            get
            {
                String name = String.Empty;

                // Every DayOfWeek member has a case mapping it to a fixed Arabic-script string, so
                // the empty initial value is returned only for an out-of-range enum value.
                switch (Date.DayOfWeek)
                {
                    case DayOfWeek.Saturday:
                        name = "السبت";
                        break;
                    case DayOfWeek.Sunday:
                        name = "الأحد";
                        break;
                    case DayOfWeek.Monday:
                        name = "الاثنين";
                        break;
                    case DayOfWeek.Tuesday:
                        name = "الثلاثاء";
                        break;
                    case DayOfWeek.Wednesday:
                        name = "الاربعاء";
                        break;
                    case DayOfWeek.Thursday:
                        name = "الخميس";
                        break;
                    case DayOfWeek.Friday:
                        name = "الجمعة";
                        break;

                }

                return name;
            }
        }
        public string WorkingHour
        {
            get
            {
                //First ==>> AcTimeIn, AcTimeOut
                //Format ==hh:mm
                TimeSpan timeFirstIn = new TimeSpan();
                TimeSpan timeFirstOut = new TimeSpan();

                if (!string.IsNullOrEmpty(AcTimeIn))
                {
                    // Splits on ':' taking field 0 as hours and field 1 as minutes; seconds are
                    // fixed at 0 and anything after a second colon is ignored.
                    timeFirstIn = new TimeSpan(Convert.ToInt32(AcTimeIn.Split(':')[0]), Convert.ToInt32(AcTimeIn.Split(':')[1]), 0);
                }
                if (!string.IsNullOrEmpty(AcTimeOut))
                {
                    timeFirstOut = new TimeSpan(Convert.ToInt32(AcTimeOut.Split(':')[0]), Convert.ToInt32(AcTimeOut.Split(':')[1]), 0);
                }

                // An empty or null time stays zero, so an in-time with no out-time makes this pair
                // negative.
                var timeFirst = (timeFirstOut - timeFirstIn);

                //Second ==>> TimeIn2, TimeOut2
                //Format ==hh:mm
                TimeSpan timeSecondIn = new TimeSpan();
                TimeSpan timeSecondOut = new TimeSpan();

                if (!string.IsNullOrEmpty(TimeIn2))
                {
                    timeSecondIn = new TimeSpan(Convert.ToInt32(TimeIn2.Split(':')[0]), Convert.ToInt32(TimeIn2.Split(':')[1]), 0);
                }
                if (!string.IsNullOrEmpty(TimeOut2))
                {
                    timeSecondOut = new TimeSpan(Convert.ToInt32(TimeOut2.Split(':')[0]), Convert.ToInt32(TimeOut2.Split(':')[1]), 0);
                }

                var timeSecond = (timeSecondOut - timeSecondIn);

                // Worked example: 08:00 to 12:30 gives 4:30 and 13:00 to 17:15 gives 4:15, summing
                // to 08:45:00.
                var total = (timeFirst + timeSecond).ToString();

                // TimeSpan.ToString gives [-]hh:mm:ss for totals under a day, so a negative total
                // returns an empty string and otherwise the first five characters keep hh:mm, as
                // in 08:45.
                return total.Contains("-") ? string.Empty : total.Substring(0, 5);
            }
        }
        public string Arabic_Name { get; set; }
        public string Name { get; set; }
        public string PermNameAr { get; set; }
        public string PermNameEn { get; set; }
        public string DateHijri { get; set; }
        public int? TotalMinutes { get; set; }
    }
}
