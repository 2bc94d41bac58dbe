namespace Raldevia.Website.pg.EazyPay
{
    public partial class RequestHandler
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
