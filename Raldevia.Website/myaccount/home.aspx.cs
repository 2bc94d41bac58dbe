/*
 * Page with no server-side logic beyond the site base page.
 */
using System;
using Raldevia.Website.Common;

namespace Raldevia.Website.myaccount
{
    public partial class home : RaldeviaWebsiteBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
