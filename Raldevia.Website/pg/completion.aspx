<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.pg.completion" %>
<!DOCTYPE html>
<html>
<head>
    <title>Payment</title>
</head>
<body>
    <form id="frmCompletionPage" runat="server">
        <div id="dvHeader" runat="server">
            <asp:Label ID="lblCheckinSectionHeader" runat="server" />
        </div>
        <div id="dvloader" runat="server" visible="false">Please wait...</div>
        <div id="CheckinSection" runat="server" visible="false">
            <asp:Label ID="lblCheckinSectioninformation" runat="server" Text="PAYMENT SUCCESSFUL" />
            <div id="DetailsContainer" runat="server">
                <p>Property: <asp:Label ID="lblCheckinSectionPropertyName" runat="server" /></p>
                <p>Room: <asp:Label ID="lblCheckinSectionRoom" runat="server" /></p>
                <p>Rent: <asp:Label ID="lblCheckinSectionRent" runat="server" /></p>
                <p>Total: <asp:Label ID="lblCheckinSectionTotalRent" runat="server" /></p>
                <p>Paid: <asp:Label ID="lblCheckinSectionPaidAmount" runat="server" /></p>
                <p>Deposit: <asp:Label ID="lblCheckinSectionDeposit" runat="server" /></p>
                <p>Lock-in: <asp:Label ID="lblCheckinSectionlockinperiod" runat="server" /></p>
                <p>Sharing: <asp:Label ID="lblCheckinSectionSharingType" runat="server" /></p>
            </div>
            <a id="ancmovein" runat="server">Move in</a>
        </div>
        <div id="RentdueSection" runat="server" visible="false">
            <asp:Label ID="lblRentdueSectionInformation" runat="server" Text="Your rent payment has been received." />
            <asp:Label ID="lblRentdueSectionHeader" runat="server" Text="PAYMENT SUCCESSFUL" />
            <a id="ancCancelNotice" runat="server">Cancel notice</a>
        </div>
        <div id="ReservationSection" runat="server" visible="false">
            <asp:Label ID="lblReservationSectionInformation" runat="server" Text="RESERVATION SUCCESSFUL" />
            <div id="Div1" runat="server">
                <p>Property: <asp:Label ID="lblReservationSectionPropertyName" runat="server" /></p>
                <p>Room: <asp:Label ID="lblReservationSectionRoom" runat="server" /></p>
                <p>Rent: <asp:Label ID="lblReservationSectionRent" runat="server" /></p>
                <p>Total: <asp:Label ID="lblReservationSectionTotalRent" runat="server" /></p>
                <ul><li id="liAmountPaidCaptions" runat="server"></li></ul>
                <p>Deposit: <asp:Label ID="lblReservationSectionDeposit" runat="server" /></p>
                <p>Lock-in: <asp:Label ID="lblReservationSectionlockinperiod" runat="server" /></p>
                <p>Sharing: <asp:Label ID="lblReservationSectionSharingType" runat="server" /></p>
            </div>
            <div id="CoTenantSection" runat="server">
                <a id="ancCotenantAccept" runat="server">Add co-tenant</a>
            </div>
            <div id="checkinbuttonholder" runat="server">
                <a id="anLiveWebsiteCheckInURL" runat="server">Check in</a>
                <a id="ancReceiptURL" runat="server">Receipt</a>
            </div>
        </div>
        <div id="EbBillSection" runat="server" visible="false">
            <asp:Label ID="lblEbBillSectionInformation" runat="server" Text="Your electricity recharge has been received." />
            <asp:Label ID="lblEbBillSectionHeader" runat="server" Text="PAYMENT SUCCESSFUL" />
            <p>Time: <asp:Label ID="lblDisplayDatetime" runat="server" /></p>
            <p>Transaction: <asp:Label ID="lblTransactionId" runat="server" /></p>
            <p>Amount: <asp:Label ID="lblAmount" runat="server" /></p>
        </div>
        <div id="TransferSection" runat="server" visible="false">
            <asp:Label ID="lblTransferSectionInformation" runat="server" Text="TRANSFER SUCCESSFUL" />
            <div id="TransferDetailsContainer" runat="server">
                <p>Property: <asp:Label ID="lblTransferSectionPropertyName" runat="server" /></p>
                <p>Room: <asp:Label ID="lblTransferSectionRoom" runat="server" /></p>
                <p>Rent: <asp:Label ID="lblTransferSectionRent" runat="server" /></p>
                <p>Total: <asp:Label ID="lblTransferSectionTotalRent" runat="server" /></p>
                <p>Paid: <asp:Label ID="lblTransferSectionPaidAmount" runat="server" /></p>
                <p>Deposit: <asp:Label ID="lblTransferSectionDeposit" runat="server" /></p>
                <p>Lock-in: <asp:Label ID="lblTransferSectionlockinperiod" runat="server" /></p>
                <p>Sharing: <asp:Label ID="lblTransferSectionSharingType" runat="server" /></p>
                <a id="ancTransfermovein" runat="server">Move in</a>
            </div>
        </div>
        <div id="dvOfflinePaymentSection" runat="server" visible="false">
            <asp:Label ID="lblOfflineSectionInformation" runat="server" />
            <asp:Label ID="lblOfflineTransactionHeader" runat="server" Text="PAYMENT SUCCESSFUL" />
            <p>Transaction: <asp:Label ID="lblOfflineTransactionID" runat="server" /></p>
            <p>Date: <asp:Label ID="lblTransactionDate" runat="server" /></p>
            <p>Amount: <asp:Label ID="lblTransactionAmount" runat="server" /></p>
        </div>
        <div id="FoodGasmSection" runat="server" visible="false">
            <asp:Label ID="lblFoodSectionInformation" runat="server" Text="Your food order payment has been received." />
            <asp:Label ID="lblFoodSectionHeader" runat="server" />
            <p>Time: <asp:Label ID="lblFoodDisplayDatetime" runat="server" /></p>
            <p>Transaction: <asp:Label ID="lblFoodTransactionId" runat="server" /></p>
            <p>Amount: <asp:Label ID="lblFoodAmount" runat="server" /></p>
        </div>
        <asp:HiddenField ID="hdnBookingId" runat="server" />
    </form>
</body>
</html>
