<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.handbook.permanentredirection" %>
<!DOCTYPE html>
<html>
<head>
    <title>Handbook</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
