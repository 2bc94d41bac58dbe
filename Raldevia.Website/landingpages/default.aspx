<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.landingpages._default" %>
<!DOCTYPE html>
<html>
<head>
    <title>Raldevia</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
