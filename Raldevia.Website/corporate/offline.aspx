<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.corporate.offline" %>
<!DOCTYPE html>
<html>
<head>
    <title>Corporate offline</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
