<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.corporate._default" %>
<!DOCTYPE html>
<html>
<head>
    <title>Corporate</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
