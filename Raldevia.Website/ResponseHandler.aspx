<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.ResponseHandler" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Payment</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblHeader" runat="server" Text="RESERVATION SUCCESSFUL" />
        <asp:Label ID="lblInformation" runat="server" />
        <div id="DetailsContainer" runat="server">
            <p>Property: <asp:Label ID="lblPropertyName" runat="server" /></p>
            <p>Room: <asp:Label ID="lblRoom" runat="server" /></p>
            <p>Rent: <asp:Label ID="lblRent" runat="server" /></p>
            <p>Total: <asp:Label ID="lblTotalRent" runat="server" /></p>
            <p>Paid: <asp:Label ID="lblPaidAmount" runat="server" /></p>
            <p>Deposit: <asp:Label ID="lblDeposit" runat="server" /></p>
            <p>Lock-in: <asp:Label ID="lbllockinperiod" runat="server" /></p>
            <p>Sharing: <asp:Label ID="lblSharingType" runat="server" /></p>
        </div>
        <div id="checkinbuttonholder" runat="server">
            <a id="anLiveWebsiteCheckInURL" runat="server">Check in</a>
            <a id="ancReceiptURL" runat="server">Receipt</a>
        </div>
    </form>
</body>
</html>
