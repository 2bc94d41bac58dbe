/*
 * Registers Web API routes: attribute routes first, then the convention route
 * "api/{controller}/{id}", where id may be left out.
 */
using System.Web;
using System.Web.Http;

namespace Raldevia.Website
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.MapHttpAttributeRoutes();

            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
        }
    }
}
