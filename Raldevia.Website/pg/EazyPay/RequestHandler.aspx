<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.pg.EazyPay.RequestHandler" %>
<!DOCTYPE html>
<html>
<head>
    <title>Payment</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
