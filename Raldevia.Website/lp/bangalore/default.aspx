<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.lp.bangalore._default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Raldevia Bangalore</title>
    <script type="text/javascript">
        function gtag_report_conversion() { }
        function settimer() {
            var seconds = 30, timer = document.getElementById('OtpTimer');
            var id = setInterval(function () {
                seconds--;
                if (timer) timer.innerHTML = seconds > 0 ? 'Resend OTP in ' + seconds + 's' : '<a href="#" onclick="resendotp(); return false;">Resend OTP</a>';
                if (seconds <= 0) clearInterval(id);
            }, 1000);
        }
        function resendotp() {
            var xhr = new XMLHttpRequest();
            xhr.open('GET', '/lp/Common/CommonLP.aspx/ResendOTP');
            xhr.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
            xhr.onload = settimer;
            xhr.send();
        }
        function setlocation() {
            var location = document.getElementById('ddlLocations'), property = document.getElementById('ddlProperty');
            document.getElementById('hdnLocation').value = location.options[location.selectedIndex].text;
            document.getElementById('hdnPropertyId').value = property.value;
            document.getElementById('hdnPropertyName').value = property.options[property.selectedIndex].text;
            document.getElementById('hdnURL').value = window.location.pathname + '/thankyou?' + location.value;
        }
        function Redirectthankyou() {
            window.location.href = document.getElementById('hdnURL').value;
        }
    </script>
</head>
<body>
    <form id="EnquiryForm" runat="server">
        <asp:Label ID="lblInformation" runat="server" />
        <asp:ScriptManager ID="ScriptManager2" runat="server" />
        <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="upLandingPage">
            <ProgressTemplate>Please wait...</ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="upLandingPage" runat="server">
            <ContentTemplate>
                <ul id="ulMainForm" runat="server">
                    <li><asp:TextBox ID="txtName" runat="server" placeholder="Name" />
                        <asp:RequiredFieldValidator ID="rfvtxtName" runat="server" ControlToValidate="txtName" ErrorMessage="Please enter your name" Display="Dynamic" /></li>
                    <li><asp:TextBox ID="txtMobileNumber" runat="server" placeholder="Mobile" />
                        <asp:RequiredFieldValidator ID="rfvtxtMobileNumber" runat="server" ControlToValidate="txtMobileNumber" ErrorMessage="Please enter your mobile number" Display="Dynamic" />
                        <asp:RegularExpressionValidator ID="revtxtMobileNumber" runat="server" ControlToValidate="txtMobileNumber" ValidationExpression="[6-9][0-9]{9}" ErrorMessage="Please enter a valid mobile number" Display="Dynamic" /></li>
                    <li><asp:TextBox ID="txtEmail" runat="server" placeholder="E-mail" />
                        <asp:RequiredFieldValidator ID="rfvtxtEmail" runat="server" ControlToValidate="txtEmail" ErrorMessage="Please enter your e-mail" Display="Dynamic" />
                        <asp:RegularExpressionValidator ID="revtxtEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[^@\s]+" ErrorMessage="Please enter a valid e-mail" Display="Dynamic" /></li>
                    <li><asp:DropDownList ID="ddlLocations" runat="server" onchange="setlocation()">
                            <asp:ListItem Value="city=bangalore&amp;location=koramangala">Koramangala</asp:ListItem>
                            <asp:ListItem Value="city=bangalore&amp;location=marathahalli">Marathahalli</asp:ListItem>
                            <asp:ListItem Value="city=bangalore&amp;location=btm-layout">BTM Layout</asp:ListItem>
                        </asp:DropDownList></li>
                    <li><asp:DropDownList ID="ddlProperty" runat="server" onchange="setlocation()">
                            <asp:ListItem Value="0">Any property</asp:ListItem>
                            <asp:ListItem Value="101">Raldevia Koramangala</asp:ListItem>
                            <asp:ListItem Value="102">Raldevia Marathahalli</asp:ListItem>
                        </asp:DropDownList></li>
                    <li><asp:TextBox ID="ScheduleDate" runat="server" placeholder="Visit date" />
                        <asp:DropDownList ID="slVisitSlots" runat="server">
                            <asp:ListItem Value="1">10:00 AM - 12:00 PM</asp:ListItem>
                            <asp:ListItem Value="2">12:00 PM - 02:00 PM</asp:ListItem>
                            <asp:ListItem Value="3">02:00 PM - 04:00 PM</asp:ListItem>
                            <asp:ListItem Value="4">04:00 PM - 06:00 PM</asp:ListItem>
                        </asp:DropDownList></li>
                </ul>
                <ul id="ulOtpForm" runat="server" visible="false">
                    <li><asp:TextBox ID="txtOtp" runat="server" placeholder="OTP" />
                        <span id="OtpTimer" runat="server"></span>
                        <asp:RequiredFieldValidator ID="rfvtxtOtp" runat="server" ControlToValidate="txtOtp" ErrorMessage="Please enter the OTP" Display="Dynamic" />
                        <asp:CustomValidator ID="custxtOtp" runat="server" ControlToValidate="txtOtp" OnServerValidate="cusCustom_ServerValidate" ErrorMessage="Invalid OTP" Display="Dynamic" /></li>
                </ul>
                <div id="thankyouForm" runat="server" visible="false">Thank you.</div>
                <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClientClick="setlocation()" OnClick="btnSubmit_Click" />
                <asp:Button ID="btnOtpSubmit" runat="server" Text="Verify" Visible="false" OnClick="btnOtpSubmit_Click" />
                <asp:Button ID="btnOK" runat="server" Text="OK" Visible="false" CausesValidation="false" />
                <asp:HiddenField ID="hdnPropertyId" runat="server" Value="0" />
                <asp:HiddenField ID="hdnLocation" runat="server" />
                <asp:HiddenField ID="hdnPropertyName" runat="server" />
                <asp:HiddenField ID="hdnURL" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
