/*
 * Sends every request for this page to the site root with a 301 permanent redirect and ends the
 * response, so the page itself never renders.
 */
using RaldeVia.DataTransferObject;
using Raldevia.Website.Controllers;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Raldevia.Website.landingpages
{
    public partial class _default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.RedirectPermanent("/", true);
        }
    }
}
