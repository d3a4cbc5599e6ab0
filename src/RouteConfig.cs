/*
 * Registers one conventional MVC route: an empty path goes to Home's Index, a path like Home/About
 * picks the action, and id may be omitted.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace NepflixProject
{
    public static class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            // MVC routes
            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
