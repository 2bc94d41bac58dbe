<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.propertyalbum" %>
<!DOCTYPE html>
<html>
<head>
    <title>Album</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
