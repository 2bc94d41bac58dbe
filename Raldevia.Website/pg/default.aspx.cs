/*
 * Sends every request for this page to the site root with a 302 and keeps the query string, so
 * ?err=invalid becomes /?err=invalid.
 */
namespace Raldevia.Website.pg
{
    using System;

    public partial class _default : CommonPG
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Clear();
            Response.StatusCode = 302;
            Response.RedirectLocation = "/?" + Request.QueryString;
            Response.End();
        }
    }
}
