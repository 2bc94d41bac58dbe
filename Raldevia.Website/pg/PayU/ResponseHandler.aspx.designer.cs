namespace Raldevia.Website.pg.PayU
{
    public partial class ResponseHandler
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
