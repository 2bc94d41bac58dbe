<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.appview.ticketermsandcondtion" %>
<!DOCTYPE html>
<html>
<head>
    <title>Ticket terms and conditions</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
