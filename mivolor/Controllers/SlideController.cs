/*
 * Serves the slide page, a JSON contact endpoint, and a blog page whose partial is chosen from the
 * URL id.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Web;
using System.Web.Mvc;
using mivolor.Models;

namespace mivolor.Controllers
{
    public class SlideController : Controller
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
                // The visitor's address is used as the sender here, and since IsBodyHtml is left
                // unset the body is sent as plain text.
                msg.From = new MailAddress(model.Email);
                msg.To.Add("contact@site.example");
                msg.Subject = model.Subject;
                msg.Body = model.Message;

                SmtpClient client = new SmtpClient();
                client.Credentials = new NetworkCredential("contact@site.example", "<SMTP_PASSWORD>");
                client.Send(msg);
            }
            catch (Exception ex)
            {
                // Any failure, whether a malformed sender address or an SMTP error, returns JSON
                // false.
                return Json(false);
            }

            return Json(true);
        }

        public ActionResult Blog(string id)
        {


            // Builds the partial name passed through ViewBag: no id gives "_blogs", and an id of
            // "news" gives "_news".
            if (string.IsNullOrEmpty(id))
            {
                id = "_blogs";
            }
            else
            {
                id = "_" + id;
            }

            ViewBag.ViewPage = id;

            return View();
        }

    }
}
