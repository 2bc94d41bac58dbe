<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.CompletionPage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Payment</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblHeader" runat="server" Text="PAYMENT SUCCESSFUL" />
        <div id="CheckinSection" runat="server" visible="false">
            <asp:Label ID="lblCheckinSectioninformation" runat="server" Text="Your check-in payment has been received." />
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
            <a id="ancmovein" runat="server">Move in</a>
        </div>
    </form>
</body>
</html>
