/*
 * Renders the site's index page through an MVC view.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace sybedex.com.Controllers
{
    public class SiteController : Controller
    {
        public ActionResult Index()
        {
            // With no view name given, MVC looks up the view named after this action.
            return View();
        }
    }
}
