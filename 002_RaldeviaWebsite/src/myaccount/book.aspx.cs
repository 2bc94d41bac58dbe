using System;
using Raldevia.Website.Common;
namespace Raldevia.Website.myaccount
{
    public partial class book : RaldeviaWebsiteBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            /* Validation of user session */
            if (!IsValidUserSession())
            {
                Response.Redirect("/login?redirect=" + Request.Url.AbsolutePath + Request.Url.Query, false);
            }
        }
    }
}
