/*
 * Thank-you page whose OK button redirects to /search with this request's query string appended;
 * for example, ?loc=x becomes /search?loc=x.
 */
using Raldevia.Website.Common;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Raldevia.Website.lp.bangalore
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
