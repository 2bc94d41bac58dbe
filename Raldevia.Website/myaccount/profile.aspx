<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.myaccount.profile" %>
<!DOCTYPE html>
<html>
<head>
    <title>Profile</title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnBookingIdchk" runat="server" />
        <input type="hidden" id="hdnCouponID" runat="server" />
        <input type="hidden" id="checkoutTimeId" runat="server" />
        <input type="hidden" id="hdnPropertyID" runat="server" />
        <input type="hidden" id="hdnCheckinDate" runat="server" />
        <input type="hidden" id="hdnCheckinTime" runat="server" />
        <input type="hidden" id="hdnCheckInTimeId" runat="server" />
        <input type="hidden" id="hdnRoomId" runat="server" />
        <input type="hidden" id="hdnBookingType" runat="server" />
        <input type="hidden" id="hdnSourceTypeId" runat="server" />
        <input type="hidden" id="hdnBookingId" runat="server" />
        <input type="hidden" id="hdnCancelNotice" runat="server" />
        <input type="hidden" id="hdnSRBookinstatusId" runat="server" />
        <input type="hidden" id="hdnPayableOptionTypeId" runat="server" />
    </form>
</body>
</html>
