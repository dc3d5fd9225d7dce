/*
 * Renders the site's pages: Index returns a full view with a message in ViewBag, and the remaining
 * actions return partial views without a model. Contact is the only action with logic, building
 * and sending a fixed HTML mail on POST before returning its partial view.
 */
using System;
using System.Web.Mvc;
using System.Web;
using System.Web.Routing;
using System.Net.Mail;
using mivolor.Models; 
  

namespace mivolor.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()             
        {
            ViewBag.Message = "Modify this template to jump-start your ASP.NET MVC application.";

            return View();
            
        }
        
                 public ActionResult Main()
        {
            return PartialView();
        }


        public ActionResult About()
        {
            return PartialView();
        }

        public ActionResult Projects()
        {
            return PartialView();
        }

        public ActionResult Peoples()
        {
            return PartialView();
        }

        public ActionResult Links()
        {
            return PartialView();
        }

        public ActionResult Contact()
        {
            // Any non-POST request, such as a GET, only renders the form partial and sends
            // nothing.
            if (Request.HttpMethod != "POST")
            {
                return PartialView();
            }

            try
            {
                MailMessage msg = new MailMessage();
                msg.To.Add("recipient@mail.example");
                msg.Subject = "Test mail from Code";
                msg.From = new MailAddress("contact@site.example");
                msg.Body = "Test mail sent from Code <br/><br/><br/>Thanks; <br/>Site Team<br/>site.example";
                msg.IsBodyHtml = true;

                 // The parameterless SmtpClient takes its host, port and credentials from the
                 // application's mail configuration.
                 SmtpClient smtp = new SmtpClient(); 

                smtp.Send(msg); 
            }
            catch (Exception ex)
            {
                // A failed build or send returns the full view instead of the partial, so the
                // response differs in shape from the success case.
                return View();
            }


            return PartialView();
        }


        public ActionResult SendMail(string name, string email, string web, string message)
        {

            return PartialView();
        }
     }
}
