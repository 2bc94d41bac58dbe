<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.myaccount.offline" %>
<!DOCTYPE html>
<html>
<head>
    <title>Offline payment</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
