<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.lp.chennai.thankyou" %>
<!DOCTYPE html>
<html>
<head>
    <title>Thank you</title>
</head>
<body>
    <form id="EnquiryForm" runat="server">
        <p>Thank you. Our team will call you shortly.</p>
        <asp:Button ID="btnSubmit" runat="server" Text="OK" OnClick="btnOK_Click" />
    </form>
</body>
</html>
