<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.myaccount._emailidchange" %>
<!DOCTYPE html>
<html>
<head>
    <title>E-mail change</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
