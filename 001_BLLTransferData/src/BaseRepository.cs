using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text.RegularExpressions;

namespace BLL.TransferData
{
    /// <summary>
    /// Base of the repositories: keeps both connection strings and gives them the error log,
    /// template filling, mail sending and disposal that the transfers share.
    /// </summary>
    public class BaseRepository : IDisposable
    {
        #region Properties

        /// <summary>
        /// The loops run on several threads; one writer at a time appends to the error file.
        /// </summary>
        private static readonly object ErrorFileLock = new object();

        public string SourceConnectionString { get; set; }

        public string DestinationConnectionString { get; set; }

        #endregion

        public BaseRepository(string sourceConnectionString, string destinationConnectionString)
        {
            SourceConnectionString = sourceConnectionString;
            DestinationConnectionString = destinationConnectionString;
        }

        #region Log

        /// <summary>
        /// Appends the exception, where it happened and the time to the same daily file under
        /// Error\ beside the exe that the service writes.
        /// </summary>
        public void CreateErrorFileAndWritErro(Exception ex, string asyncError)
        {
            CreateErrorFileAndWritErro(ex + asyncError);
        }

        /// <summary>
        /// Appends a message and the time to the daily error file.
        /// </summary>
        public void CreateErrorFileAndWritErro(string message)
        {
            string createErrorFile = AppDomain.CurrentDomain.BaseDirectory + "\\Error\\Error" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            lock (ErrorFileLock)
            {
                using (StreamWriter sw = new StreamWriter(createErrorFile, true))
                {
                    sw.Write("\r\n" + message + DateTime.Now + "\r\n");
                }
            }
        }

        #endregion

        #region Mail

        /// <summary>
        /// Fills each @Model.Name field of the template with the value of the model's property of
        /// that name; a null value leaves the field empty.
        /// </summary>
        public string RazorParse(string template, object model)
        {
            return Regex.Replace(template ?? string.Empty, @"@Model\.(\w+)", match =>
            {
                var property = model.GetType().GetProperty(match.Groups[1].Value);
                return property == null ? match.Value : Convert.ToString(property.GetValue(model));
            });
        }

        /// <summary>
        /// Sends an HTML mail through the mail server that the portal's Mail* config values name.
        /// Returns false, and logs the error, when the mail could not be sent.
        /// </summary>
        public bool SendMail(string to, string body, string subject)
        {
            try
            {
                var common = new CommonRepositry(SourceConnectionString, DestinationConnectionString);
                var config = new Models.Admin.MailConfig
                {
                    HostName = common.GetConfigValue("MailHostName"),
                    Port = common.GetConfigValue("MailPort"),
                    UserName = common.GetConfigValue("MailUserName"),
                    Password = common.GetConfigValue("MailPassword"),
                    DisplayName = common.GetConfigValue("MailDisplayName"),
                    IsEnableSSL = common.GetConfigValue("MailIsEnableSSL"),
                    FromAddress = common.GetConfigValue("MailFromAddress")
                };
                using (var message = new MailMessage(new MailAddress(config.FromAddress, config.DisplayName), new MailAddress(to)))
                using (var client = new SmtpClient(config.HostName, int.Parse(config.Port)))
                {
                    message.Subject = subject;
                    message.Body = body;
                    message.IsBodyHtml = true;
                    client.EnableSsl = Convert.ToBoolean(config.IsEnableSSL);
                    if (!string.IsNullOrEmpty(config.UserName))
                        client.Credentials = new NetworkCredential(config.UserName, config.Password);
                    client.Send(message);
                }
                return true;
            }
            catch (Exception ex)
            {
                CreateErrorFileAndWritErro(ex, " In SendMail on Time:  ");
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Disposes the EF contexts that the repository opened.
        /// </summary>
        public void Dispose()
        {
            DisposeContexts();
        }

        protected virtual void DisposeContexts()
        {
        }
    }
}
