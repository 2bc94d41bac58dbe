namespace Raldevia.Website.myaccount
{
    public partial class mydues
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSourceTypeId;
    }
}
