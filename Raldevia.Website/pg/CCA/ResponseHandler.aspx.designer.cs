namespace Raldevia.Website.pg.CCA
{
    public partial class ResponseHandler
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
