namespace Raldevia.Website.pg.CCA
{
    public partial class RequestHandler
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
