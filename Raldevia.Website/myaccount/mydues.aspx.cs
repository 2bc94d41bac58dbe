/*
 * Page with no server-side logic of its own beyond the site base page.
 */
using Raldevia.Website.Common;
using System;
namespace Raldevia.Website.myaccount
{
    public partial class mydues : RaldeviaWebsiteBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
