<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.evnets" %>
<!DOCTYPE html>
<html>
<head>
    <title>Events</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
