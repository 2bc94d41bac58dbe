<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.appview.refunddetatails" %>
<!DOCTYPE html>
<html>
<head>
    <title>Refund details</title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnSourceTypeId" runat="server" />
        <input type="hidden" id="hdnBookingID" runat="server" />
        <input type="hidden" id="hdnCheckoutDate" runat="server" />
        <input type="hidden" id="hdnCheckoutTime" runat="server" />
    </form>
</body>
</html>
