/*
 * Answers every request for this page with a 301 permanent redirect to /handbook/ and ends the
 * response immediately.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Raldevia.Website.handbook
{
    public partial class permanentredirection : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.RedirectPermanent("/handbook/", true);
        }
    }
}
