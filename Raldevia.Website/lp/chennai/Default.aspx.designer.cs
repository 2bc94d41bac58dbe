namespace Raldevia.Website.lp.chennai
{
    public partial class _default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm EnquiryForm;
        protected global::System.Web.UI.WebControls.Label lblInformation;
        protected global::System.Web.UI.ScriptManager ScriptManager2;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel upLandingPage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ulMainForm;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvtxtName;
        protected global::System.Web.UI.WebControls.TextBox txtMobileNumber;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvtxtMobileNumber;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revtxtMobileNumber;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvtxtEmail;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revtxtEmail;
        protected global::System.Web.UI.WebControls.DropDownList ddlLocations;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvrblLocations;
        protected global::System.Web.UI.WebControls.DropDownList ddlProperty;
        protected global::System.Web.UI.WebControls.TextBox ScheduleDate;
        protected global::System.Web.UI.WebControls.DropDownList slVisitSlots;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ulOtpForm;
        protected global::System.Web.UI.WebControls.TextBox txtOtp;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl OtpTimer;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvtxtOtp;
        protected global::System.Web.UI.WebControls.CustomValidator custxtOtp;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl thankyouForm;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnOtpSubmit;
        protected global::System.Web.UI.WebControls.Button btnOK;
    }
}
