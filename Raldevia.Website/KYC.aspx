<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.KYC" %>
<!DOCTYPE html>
<html>
<head>
    <title>KYC</title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnRequestStatusId" runat="server" />
        <input type="hidden" id="hdnLink" runat="server" />
    </form>
</body>
</html>
