namespace Raldevia.Website.myaccount
{
    public partial class book
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnCouponID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnLocationId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnRoomId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsBulkBooking;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnReferralCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnBedKeyIds;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnRequestStatusId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnLink;
    }
}
