<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.myaccount.customeraccounts" %>
<!DOCTYPE html>
<html>
<head>
    <title>Customer accounts</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
