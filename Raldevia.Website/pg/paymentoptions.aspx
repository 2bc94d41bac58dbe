<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.pg.paymentoptions" %>
<!DOCTYPE html>
<html>
<head>
    <title>Payment options</title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="order_id" runat="server" />
        <asp:DataList ID="datalistPgSelection" runat="server" OnItemCommand="datalistPgSelection_ItemCommand">
            <ItemTemplate>
                <asp:Button ID="btnPaymentMethod" runat="server" CommandName="paymentmethod" Text='<%# Eval("MethodName") + " (" + Eval("GatewayName") + ")" %>'
                    CommandArgument='<%# Eval("MethodId") + "~" + Eval("GatewayId") + "~" + Eval("RequestHandlerURL") %>' />
            </ItemTemplate>
        </asp:DataList>
    </form>
</body>
</html>
