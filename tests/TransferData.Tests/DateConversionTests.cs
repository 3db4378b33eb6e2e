/*
 * These tests check TransferDataService.ConvertDateCalendar, which takes a date, a calendar
 * letter, a culture name, a format and an optional day offset, and returns the date as text.
 */
using System;
using System.Globalization;
using Xunit;

namespace TransferData.Tests
{
    /// <summary>
    /// The loops slice ConvertDateCalendar's "d" output by position (day at 0, month at 3, year
    /// at 6) to get the period they work on.
    /// </summary>
    public class DateConversionTests
    {
        [Fact]
        public void HijriDateIsCutIntoDayMonthYearAsTheLoopsRead()
        {
            var date = new DateTime(2024, 3, 11, 15, 30, 0);
            var hijri = new HijriCalendar();

            // For 11 March 2024, "H" with ar-sa gives a Hijri date in month 9 of 1445.
            string converted = TransferDataService.ConvertDateCalendar(date, "H", "ar-sa", "d");

            Assert.Equal(hijri.GetDayOfMonth(date), Convert.ToInt32(converted.Substring(0, 2)));
            Assert.Equal(9, Convert.ToInt32(converted.Substring(3, 2)));
            Assert.Equal(1445, Convert.ToInt32(converted.Substring(6, 4)));
        }

        [Fact]
        public void GregorianDateMovesByWholeDays()
        {
            // 29 February 2024 at 23:00 plus one day is 1 March 2024, written day first as
            // 01/03/2024.
            Assert.Equal("01/03/2024", TransferDataService.ConvertDateCalendar(new DateTime(2024, 2, 29, 23, 0, 0), "G", "en-us", "d", 1));
        }

        [Fact]
        public void UnknownCalendarGivesEmptyText()
        {
            // "X" is neither "H" nor "G", so the result is "" and no exception is thrown.
            Assert.Equal("", TransferDataService.ConvertDateCalendar(DateTime.Now, "X", "en-us", "d"));
        }
    }
}
