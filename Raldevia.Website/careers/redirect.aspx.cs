/*
 * Sends a permanent redirect to /careers/ on every request and ends the response before any markup
 * renders.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Raldevia.Website.career
{
    public partial class redirect : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.RedirectPermanent("/careers/", true);
        }
    }
}
