<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.achievements.view" %>
<!DOCTYPE html>
<html>
<head>
    <title>Awards and recognition</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
