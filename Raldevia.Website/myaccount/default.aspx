<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.myaccount._default" %>
<!DOCTYPE html>
<html>
<head>
    <title>My account</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
