/*
 * Code-behind for the KYC page: a visitor without a valid session is sent to the login route,
 * carrying the current path and query as the redirect target.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Raldevia.Website.Common;

namespace Raldevia.Website
{
    public partial class KYC : RaldeviaWebsiteBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsValidUserSession())
            {
                Response.Redirect("/login?redirect=" + Server.UrlEncode(Request.Url.AbsolutePath + Request.Url.Query), false);
            }
        }
    }
}
