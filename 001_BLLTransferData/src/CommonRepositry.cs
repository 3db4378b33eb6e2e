using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using Models.Admin;

namespace BLL.TransferData
{
    /// <summary>
    /// Reads the portal's settings (ConfigParameter, EmailTemplate) and the payroll's closed
    /// periods for the service's loops.
    /// </summary>
    public class CommonRepositry : BaseRepository
    {
        public CommonRepositry(string sourceConnectionString, string destinationConnectionString)
            : base(sourceConnectionString, destinationConnectionString)
        {
        }

        #region Config

        /// <summary>
        /// The portal's value of the key, or null when the key is missing or the portal can't be
        /// read, so the service's settings fall back to their defaults (the loops log the failure
        /// of their own transfer).
        /// </summary>
        public string GetConfigValue(string key)
        {
            try
            {
                using (IDbConnection db = new SqlConnection(DestinationConnectionString))
                {
                    return db.Query<string>("SELECT ConfigValue FROM ConfigParameter WHERE ConfigKey = @key", new { key }).FirstOrDefault();
                }
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Month or year asked for a forced attendance sync (SyncAttendanceMonth, SyncAttendanceYear).
        /// </summary>
        public string GetSyncMonthOrYearForAttendance(string key)
        {
            return GetConfigValue(key);
        }

        /// <summary>
        /// Clears a forced-sync flag, so the forced run happens once.
        /// </summary>
        public void StopSyncForceNow(string key)
        {
            using (IDbConnection db = new SqlConnection(DestinationConnectionString))
            {
                db.Execute("UPDATE ConfigParameter SET ConfigValue = @value WHERE ConfigKey = @key", new { value = "false", key });
            }
        }

        /// <summary>
        /// The portal's e-mail template of that code.
        /// </summary>
        public EmailTemplateModel GetEmailTemplate(int emailTemplateCode)
        {
            using (IDbConnection db = new SqlConnection(DestinationConnectionString))
            {
                return db.Query<EmailTemplateModel>(
                    "SELECT EmailTemplateCode, Name AS NameEn, Arabic_Name AS NameAr, EmailTemplateTypeCode, Subject, Body, IsDefault FROM EmailTemplate WHERE EmailTemplateCode = @emailTemplateCode",
                    new { emailTemplateCode }).FirstOrDefault();
            }
        }

        #endregion

        #region Closing

        /// <summary>
        /// The last year with a closed period in the payroll, as text; null when nothing is closed.
        /// </summary>
        public string GetClosingYearForSalary()
        {
            using (IDbConnection db = new SqlConnection(SourceConnectionString))
            {
                return db.Query<int?>("SELECT MAX(PYear) FROM Closing").FirstOrDefault()?.ToString();
            }
        }

        /// <summary>
        /// The last closed period of the year, as text; null when the year has none.
        /// </summary>
        public string GetClosingMonthForSalary(int year)
        {
            using (IDbConnection db = new SqlConnection(SourceConnectionString))
            {
                return db.Query<int?>("SELECT MAX(period) FROM Closing WHERE PYear = @year", new { year }).FirstOrDefault()?.ToString();
            }
        }

        /// <summary>
        /// Attendance is closed with the payroll period, so its closing year is the salary one.
        /// </summary>
        public string GetClosingYearForAttendance()
        {
            return GetClosingYearForSalary();
        }

        public string GetClosingMonthForAttendance(int year)
        {
            return GetClosingMonthForSalary(year);
        }

        #endregion
    }
}
