namespace Raldevia.Website.pg.PayU
{
    public partial class RequestHandler
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
