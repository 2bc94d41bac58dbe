<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.propertyvirtualreality" %>
<!DOCTYPE html>
<html>
<head>
    <title>360</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
