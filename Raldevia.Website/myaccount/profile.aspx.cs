/*
 * Profile page that needs a valid user session; otherwise it redirects to login, passing the
 * current path and query, URL-encoded, as the redirect target.
 */
using System;
namespace Raldevia.Website.myaccount
{
    using Raldevia.Website.Common;
    public partial class profile : RaldeviaWebsiteBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            /* Validation of user session */
            if (!IsValidUserSession())
            {
                Response.Redirect("/login?redirect=" + Server.UrlEncode(Request.Url.AbsolutePath + Request.Url.Query), false);
            }
        }
    }
}
