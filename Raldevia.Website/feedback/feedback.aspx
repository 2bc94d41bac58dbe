<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.feedback" %>
<!DOCTYPE html>
<html>
<head>
    <title>Feedback</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
