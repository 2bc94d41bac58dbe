namespace Raldevia.Website.lp.bangalore
{
    public partial class thankyou
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm EnquiryForm;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
