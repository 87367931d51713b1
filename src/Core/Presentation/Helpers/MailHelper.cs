using System.Net.Mail;

namespace Ralrolio.Core.Presentation.Helpers
{
    public static class MailHelper
    {
        /// <summary>
        /// Mails a log entry through the SMTP server and sender of App.config's mailSettings.
        /// </summary>
        public static void SendMailErrorInfo(string message, string level, string user, string toEmail)
        {
            using (SmtpClient client = new SmtpClient())
            using (MailMessage mail = new MailMessage())
            {
                mail.To.Add(toEmail);
                mail.Subject = level + " - " + user;
                mail.Body = message;
                client.Send(mail);
            }
        }
    }
}
