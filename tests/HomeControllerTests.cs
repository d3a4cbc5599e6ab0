/*
 * Calls HomeController actions directly, with no routing or request context. It checks that each
 * action returns a ViewResult and that About and Contact put their expected text into
 * ViewBag.Message.
 */
using NepflixProject.Controllers;
using System.Web.Mvc;
using Xunit;

namespace NepflixProject.Tests
{
    public class HomeControllerTests
    {
        [Fact]
        public void PagesGiveTheirViewsAndMessages()
        {
            var controller = new HomeController();

            Assert.IsType<ViewResult>(controller.Index());
            var about = Assert.IsType<ViewResult>(controller.About());
            Assert.Equal("Your application description page.", about.ViewBag.Message);
            var contact = Assert.IsType<ViewResult>(controller.Contact());
            Assert.Equal("Your contact page.", contact.ViewBag.Message);
        }
    }
}
