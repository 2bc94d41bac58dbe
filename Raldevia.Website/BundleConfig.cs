using System.Web;
using System.Web.Optimization;

namespace Raldevia.Website
{
    /// <summary>
    /// Adds no bundles, so the collection passed in stays as it was.
    /// </summary>
    public class BundleConfig
    {
        // For more information on bundling, visit http://go.microsoft.com/fwlink/?LinkID=303951
        public static void RegisterBundles(BundleCollection bundles)
        {
        }
    }
}
