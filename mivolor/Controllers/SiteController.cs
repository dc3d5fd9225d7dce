/*
 * Mails a visitor's contact form to the site address and reports the outcome to the caller as JSON
 * true or false; Index only renders its view.
 */
using System.Net.Mail;
using System.Web;
using System.Web.Mvc;
using mivolor.Models;

namespace mivolor.Controllers
{
    public class SiteController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Contact(ContactUsMessage model)
        {

            try
            {
                MailMessage msg = new MailMessage();
                msg.To.Add("contact@site.example");
                // Replies go to the visitor's address while From stays the site address; a null or
                // malformed email throws here, so the action returns false.
                msg.ReplyToList.Add(new MailAddress(model.Email));
                msg.Subject = model.Subject;
                msg.From = new MailAddress("contact@site.example");
                msg.Body = model.Message + "<br/>" + model.Email + "<br/><br/>Thanks; <br/>Site Team<br/>site.example";
                msg.IsBodyHtml = true;
                SmtpClient smtp = new SmtpClient();
                smtp.Send(msg);
            }
            catch (System.Exception ex)
            {
                return Json(false);
            }

            return Json(true);
        }
    }
}
