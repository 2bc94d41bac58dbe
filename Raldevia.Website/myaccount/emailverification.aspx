<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.myaccount._emailverification" %>
<!DOCTYPE html>
<html>
<head>
    <title>E-mail verification</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
