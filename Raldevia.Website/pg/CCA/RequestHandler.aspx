<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.pg.CCA.RequestHandler" %>
<!DOCTYPE html>
<html>
<head>
    <title>Payment</title>
</head>
<body>
    <form id="form1" runat="server">
        <iframe id="paymentFrame" src="<%= iframeSrc %>" width="100%" height="600" frameborder="0"></iframe>
    </form>
</body>
</html>
