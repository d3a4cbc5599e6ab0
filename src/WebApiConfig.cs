/*
 * Configures Web API routing and lets the JSON formatter answer requests that accept text/html.
 */
using System.Web;
using System.Web.Http;

namespace NepflixProject
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Web API routes
            config.MapHttpAttributeRoutes();

            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
            // Browsers ask for text/html; listing it here lets the JSON formatter serve those
            // requests.
            config.Formatters.JsonFormatter.SupportedMediaTypes.Add(new System.Net.Http.Headers.MediaTypeHeaderValue("text/html"));
        }
    }
}
