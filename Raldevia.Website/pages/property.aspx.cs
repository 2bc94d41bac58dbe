/*
 * Sets up a property page from its URL. Page_Load takes the property name from the fourth path
 * segment, turning hyphens into spaces, or from the first query-string value when the path has a
 * different shape. The name goes into the page title and a meta description, and the page's own
 * absolute URL is added as a canonical link. Any error is logged with the URL, and the page still
 * renders.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Raldevia.Website
{
    public partial class property : Raldevia.Website.Common.RaldeviaWebsiteBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                string PropertyName = string.Empty;
                string url = HttpContext.Current.Request.Url.AbsolutePath;
                string[] segments = url.Split('/');
                int SegmentLength = segments.Length;
                // "/a/b/Sea-View-Homes/c" splits into five parts, the first being empty, so
                // segments[3] gives "Sea View Homes".
                if (SegmentLength == 5)
                {
                    PropertyName = segments[3].Trim().Replace("-", " ");
                }
                else
                {
                    // Any other path shape uses the first query-string value. Without a query
                    // string this throws, and the error is only logged.
                    PropertyName = Request.QueryString[0];
                }
                HtmlMeta description = new HtmlMeta
                {
                    Name = "description",
                    Content = PropertyName + " is a fully managed ready to move-in rental apartment with low deposit, tech-enabled safety features, service & maintenance support."
                };
                this.Page.Header.Controls.Add(description);
                HtmlLink link = new HtmlLink();
                link.Href = HttpContext.Current.Request.Url.AbsoluteUri;
                link.Attributes.Add("rel", "canonical");
                this.Page.Header.Controls.Add(link);
                propertyTitle.Text = PropertyName;
            }
            catch (Exception ex)
            {
                Global.utilityLog.LogErrorInfo(ex, HttpContext.Current.Request.Url.AbsoluteUri + " - Page_Load()");
            }
        }
    }
}
