<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.pg.PayU.ResponseHandler" %>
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
