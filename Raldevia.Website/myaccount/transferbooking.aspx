<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.myaccount.transferbooking" %>
<!DOCTYPE html>
<html>
<head>
    <title>Transfer booking</title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnCouponID" runat="server" />
        <input type="hidden" id="hdnLocationId" runat="server" />
        <input type="hidden" id="hdnPropertyId" runat="server" />
        <input type="hidden" id="hdnRoomId" runat="server" />
        <input type="hidden" id="hdnTransferBookingId" runat="server" />
        <input type="hidden" id="hdnIsBulkBooking" runat="server" />
        <input type="hidden" id="hdnReferralCode" runat="server" />
        <input type="hidden" id="hdnBedKeyIds" runat="server" />
        <input type="hidden" id="hdnPaidAmount" runat="server" />
        <input type="hidden" id="hdnTransferReqId" runat="server" />
        <input type="hidden" id="hdnTransferStatusId" runat="server" />
    </form>
</body>
</html>
