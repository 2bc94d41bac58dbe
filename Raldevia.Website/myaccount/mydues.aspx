<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.myaccount.mydues" %>
<!DOCTYPE html>
<html>
<head>
    <title>My dues</title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnSourceTypeId" runat="server" />
    </form>
</body>
</html>
