/*
 * Thank-you page whose OK button redirects to search, carrying this page's query string along
 * unchanged.
 */
using System;
using Raldevia.Website.Common;
namespace Raldevia.Website.lp.hyderabad
{
    public partial class thankyou : RaldeviaWebsiteBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void btnOK_Click(object sender, EventArgs e)
        {            
            Response.Redirect("/search?" + Request.QueryString, false);
        }
    }
}
