/*
 * Sends HTML mail through one SMTP client and one reused message object. The constructor fixes the
 * sender, recipients and credentials, and each Send only overwrites the subject and body.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;

namespace sybedex.com.Helper
{
    public class EmailSender
    {
        private SmtpClient client;
        private MailMessage message = new MailMessage();

        public EmailSender(string smtpHost, string from, List<string> toList, int port, bool useDefaultCredentials, string userName, string password)
        {
            client = new SmtpClient(smtpHost, port);
            // With default credentials, the given userName and password are ignored.
            client.Credentials = useDefaultCredentials ? CredentialCache.DefaultNetworkCredentials : new NetworkCredential(userName, password);
            message.From = new MailAddress(from);
            // MailAddressCollection.Add splits a comma-separated string, so each list entry
            // becomes its own recipient.
            message.To.Add(string.Join(",", toList));
            message.IsBodyHtml = true;
        }

        public void Send(string subject, string body)
        {
            message.Subject = subject;
            message.Body = body;
            client.Send(message);
        }
    }
}
