/*
 * Account entry page that sends a visitor with a valid user session on to the dashboard; anyone
 * else stays here.
 */
using System;
using Raldevia.Website.Common;

namespace Raldevia.Website.myaccount
{
    public partial class _default : RaldeviaWebsiteBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            /* Validation of user session */
            if (IsValidUserSession())
            {
                Response.Redirect("/dashboard", false);
            }
        }
    }
}
