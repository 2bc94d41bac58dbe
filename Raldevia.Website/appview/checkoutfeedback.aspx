<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.appview.checkoutfeedback" %>
<!DOCTYPE html>
<html>
<head>
    <title>Checkout feedback</title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnSourceTypeId" runat="server" />
        <input type="hidden" id="hdnBookingIdchk" runat="server" />
        <input type="hidden" id="hdnCustomerId" runat="server" />
        <input type="hidden" id="hdnFeedbackCancel" runat="server" />
    </form>
</body>
</html>
