namespace Raldevia.Website
{
    public partial class cancellation
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmCompletionPage;

        protected global::System.Web.UI.WebControls.Label lblHeader;
    }
}
