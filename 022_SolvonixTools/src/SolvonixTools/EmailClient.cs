using System.Collections.Generic;
using System.Net;
using System.Net.Mail;

namespace SolvonixTools
{
    /// <summary>
    /// Sends a plain-text e-mail over SMTP (System.Net.Mail). enabledSSL asks the server for TLS on the
    /// connection (STARTTLS; implicit TLS as on port 465 is not supported); validateCertificateRevocation
    /// turns on the revocation check of the server's certificate. Throws when the message is not accepted.
    /// </summary>
    public static class EmailClient
    {
        public static void SendMessage(IEnumerable<string> receivers, string sender, string serverAddress, string login, string password, int portNumber,
            bool enabledSSL, string subject, string body, bool validateCertificateRevocation, string fromName, string replyTo)
        {
            using (var message = new MailMessage { From = new MailAddress(sender, fromName), Subject = subject, Body = body })
            using (var client = new SmtpClient(serverAddress, portNumber) { EnableSsl = enabledSSL })
            {
                foreach (var receiver in receivers)
                    message.To.Add(receiver);
                if (!string.IsNullOrEmpty(replyTo))
                    message.ReplyToList.Add(replyTo);
                if (!string.IsNullOrEmpty(login))
                    client.Credentials = new NetworkCredential(login, password);
                ServicePointManager.CheckCertificateRevocationList = validateCertificateRevocation;
                client.Send(message);
            }
        }
    }
}
