/*
 * Code-behind for the events page. Page_Load is empty, so only the markup renders.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Raldevia.Website.Common;

namespace Raldevia.Website
{
    public partial class evnets : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
