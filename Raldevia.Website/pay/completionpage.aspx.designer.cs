namespace Raldevia.Website
{
    public partial class CompletionPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblHeader;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl CheckinSection;

        protected global::System.Web.UI.WebControls.Label lblCheckinSectioninformation;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DetailsContainer;

        protected global::System.Web.UI.WebControls.Label lblPropertyName;

        protected global::System.Web.UI.WebControls.Label lblRoom;

        protected global::System.Web.UI.WebControls.Label lblRent;

        protected global::System.Web.UI.WebControls.Label lblTotalRent;

        protected global::System.Web.UI.WebControls.Label lblPaidAmount;

        protected global::System.Web.UI.WebControls.Label lblDeposit;

        protected global::System.Web.UI.WebControls.Label lbllockinperiod;

        protected global::System.Web.UI.WebControls.Label lblSharingType;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor ancmovein;
    }
}
