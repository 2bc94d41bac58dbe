/*
 * Code-behind for a page whose load handler is empty, so the page renders only its markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Raldevia.Website.appview
{
    public partial class ticketermsandcondtion : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
