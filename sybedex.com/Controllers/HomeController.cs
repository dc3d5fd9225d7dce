/*
 * Serves the site's page views and handles a contact form post: SendEmail checks the bound
 * MailModel, builds an email sender from appSettings, formats the four form fields as an
 * HTML-encoded body and sends it, then answers with a plain text status string.
 */
using sybedex.com.Helper;
using sybedex.com.Models;
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Configuration;

namespace sybedex.com.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Home()
        {
            return View();
        }

        public ActionResult About()
        {
            ViewBag.Message = "Your application description page.";

            return View();
        }

        public ActionResult Contact()
        {
            ViewBag.Message = "Your contact page.";

            return View();
        }


        /// <summary>
        /// The request must carry a matching anti-forgery token, or it is rejected before the
        /// method body runs.
        /// </summary>
        [ValidateAntiForgeryToken]
        public ActionResult SendEmail(MailModel model)
        {
            if (!ModelState.IsValid)
            {
                return Content("Error while sending email !!");
            }

            try
            {
                EmailSender emailSender = new EmailSender(ConfigurationManager.AppSettings["SmtpHost"],
                        ConfigurationManager.AppSettings["EMailFrom"],
                        ConfigurationManager.AppSettings["EMailToList"].Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).ToList(),
                        Convert.ToInt32(ConfigurationManager.AppSettings["SmtpPort"]),
                        Convert.ToBoolean(ConfigurationManager.AppSettings["SmtpUseDefaultCredentials"]),
                        ConfigurationManager.AppSettings["SmtpUserName"],
                        ConfigurationManager.AppSettings["SmtpPassword"]
                    );
                StringBuilder sb = new StringBuilder();
                // Each field is HTML-encoded because the body uses <br/> tags, so input such as
                // "<b>" arrives as the text "&lt;b&gt;".
                sb.AppendLine(string.Format("Name: {0} <br/>", HttpUtility.HtmlEncode(model.Name)));
                sb.AppendLine(string.Format("Email Address: {0} <br/>", HttpUtility.HtmlEncode(model.EmailAddress)));
                sb.AppendLine(string.Format("Phone: {0} <br/>", HttpUtility.HtmlEncode(model.Phone)));
                sb.AppendLine(string.Format("Message: {0} <br/>", HttpUtility.HtmlEncode(model.Message)));

                emailSender.Send("Message from sybedex.com", sb.ToString());

                return Content("Message sent successfully !!");
            }
            catch
            {
                // Any failure, from reading settings to sending, returns the same text as an
                // invalid model.
                return Content("Error while sending email !!");
            }
        }
        

    }
}
