<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.RentDueResponseHandler" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Payment</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblHeader" runat="server" Text="PAYMENT SUCCESSFUL" />
        <asp:Label ID="lblInformation" runat="server" Text="Thank you, your payment has been received." />
    </form>
</body>
</html>
