namespace Raldevia.Website.myaccount
{
    public partial class profile
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnBookingIdchk;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnCouponID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden checkoutTimeId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnPropertyID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnCheckinDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnCheckinTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnCheckInTimeId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnRoomId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnBookingType;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSourceTypeId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnBookingId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnCancelNotice;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSRBookinstatusId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnPayableOptionTypeId;
    }
}
