namespace Raldevia.Website.pg.EazyPay
{
    public partial class ResponseHandler
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
