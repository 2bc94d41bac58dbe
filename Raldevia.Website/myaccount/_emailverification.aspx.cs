/*
 * Page with no server-side logic of its own beyond the site base page.
 */
using System;
using Raldevia.Website.Common;
namespace Raldevia.Website.myaccount
{
    public partial class _emailverification : RaldeviaWebsiteBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
