/*
 * Empty load handler; the offline page serves its markup with no server-side logic.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Raldevia.Website.corporate
{
    public partial class offline : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
