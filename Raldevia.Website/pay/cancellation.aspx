<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.cancellation" %>
<!DOCTYPE html>
<html>
<head>
    <title>Payment failed</title>
</head>
<body>
    <form id="frmCompletionPage" runat="server">
        <asp:Label ID="lblHeader" runat="server" Text="PAYMENT FAILED" />
    </form>
</body>
</html>
