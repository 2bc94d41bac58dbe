/*
 * Booking transfer page that needs a valid user session; otherwise it redirects to login with the
 * current path and query, URL-encoded, as the return target.
 */
using System;
using Raldevia.Website.Common;
namespace Raldevia.Website.myaccount
{
    public partial class transferbooking : RaldeviaWebsiteBase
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
