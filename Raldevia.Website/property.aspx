<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.property" %>
<!DOCTYPE html>
<html>
<head id="head1" runat="server">
    <title id="propertyTitle" runat="server"></title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
