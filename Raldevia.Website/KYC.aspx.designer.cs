namespace Raldevia.Website
{
    public partial class KYC
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnRequestStatusId;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnLink;
    }
}
