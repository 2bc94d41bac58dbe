namespace Raldevia.Website.myaccount
{
    public partial class customeraccounts
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
