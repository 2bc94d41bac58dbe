<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.career.redirect" %>
<!DOCTYPE html>
<html>
<head>
    <title>Careers</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
