/*
 * MVC actions that render the site's Index, About and Contact views; About and Contact also pass a
 * short message string to their view through ViewBag.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace NepflixProject.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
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
    }
}
