// Stand-in for Microsoft.AspNet.FriendlyUrls (not served by any registry here): FriendlyUrlSettings and
// RouteCollection.EnableFriendlyUrls, which serve an extensionless URL by the .aspx page of that path
// when the file exists (/KYC -> ~/KYC.aspx, /pg/paymentoptions -> ~/pg/paymentoptions.aspx).
namespace Microsoft.AspNet.FriendlyUrls
{
    using System.IO;
    using System.Web;
    using System.Web.Hosting;
    using System.Web.Routing;

    public class FriendlyUrlSettings
    {
    }

    public static class RouteCollectionExtensions
    {
        public static void EnableFriendlyUrls(this RouteCollection routes, FriendlyUrlSettings settings)
        {
            routes.Add(new FriendlyUrlRoute());
        }
    }

    internal class FriendlyUrlRoute : RouteBase
    {
        public override RouteData GetRouteData(HttpContextBase httpContext)
        {
            string path = httpContext.Request.AppRelativeCurrentExecutionFilePath.TrimEnd('/');
            if (path.Length <= 2 || Path.HasExtension(path))
            {
                return null;
            }
            string page = path + ".aspx";
            if (!HostingEnvironment.VirtualPathProvider.FileExists(page))
            {
                return null;
            }
            return new RouteData(this, new PageRouteHandler(page));
        }

        public override VirtualPathData GetVirtualPath(RequestContext requestContext, RouteValueDictionary values)
        {
            return null;
        }
    }
}
