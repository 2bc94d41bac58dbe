<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.SubmitData" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Payment</title>
</head>
<body>
    <form id="customerData" runat="server">
        <asp:Label ID="lblLink" runat="server" />
        <iframe id="paymentFrame" src="<%= iframeSrc %>" width="100%" height="600" frameborder="0"></iframe>
    </form>
</body>
</html>
