namespace Raldevia.Website.myaccount
{
    public partial class transferbooking
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnCouponID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnLocationId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnPropertyId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnRoomId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnTransferBookingId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsBulkBooking;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnReferralCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnBedKeyIds;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnPaidAmount;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnTransferReqId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnTransferStatusId;
    }
}
