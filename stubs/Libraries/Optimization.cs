// Stand-in for Microsoft.AspNet.Web.Optimization (not served by any registry here): the
// BundleCollection and BundleTable.Bundles that BundleConfig.RegisterBundles receives.
namespace System.Web.Optimization
{
    using System.Collections.Generic;

    /// <summary>
    /// Any object can be added here; the library's BundleCollection accepts only Bundle instances.
    /// </summary>
    public class BundleCollection : List<object>
    {
    }

    public static class BundleTable
    {
        public static BundleCollection Bundles { get; } = new BundleCollection();
    }
}
