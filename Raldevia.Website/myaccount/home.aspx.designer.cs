namespace Raldevia.Website.myaccount
{
    public partial class home
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
