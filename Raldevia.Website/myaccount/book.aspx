<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.myaccount.book" %>
<!DOCTYPE html>
<html>
<head>
    <title>Book</title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnCouponID" runat="server" />
        <input type="hidden" id="hdnLocationId" runat="server" />
        <input type="hidden" id="hdnRoomId" runat="server" />
        <input type="hidden" id="hdnIsBulkBooking" runat="server" />
        <input type="hidden" id="hdnReferralCode" runat="server" />
        <input type="hidden" id="hdnBedKeyIds" runat="server" />
        <input type="hidden" id="hdnRequestStatusId" runat="server" />
        <input type="hidden" id="hdnLink" runat="server" />
    </form>
</body>
</html>
