// Part of the back-office stand-in: the payment endpoints (payment references and their completion).
// api/PaymentGateway/Payment creates the PaymentReferences row that the SQL procedures (Tds.cs) read;
// the completion endpoints record the payment (CustomerPayments, the invoice paid) for the posted booking.
using System.Text.Json.Nodes;
using static RaldeviaApi.Endpoints;

namespace RaldeviaApi;

/// <summary>
/// Maps endpoint paths, matched without regard to case, to handlers that each take the posted JSON
/// object and answer a JSON node, reading and writing rows only through Store. Payment rejects a
/// source outside the fixed list or an unknown customer. It then builds an order id from twelve
/// digits of the current time followed by the PaymentReferences row count plus one, and inserts the
/// reference row. Complete finds the booking (for savetransferbooking it first copies that booking
/// onto the given room as a new row), inserts a CustomerPayments row, adds the paid amount to each
/// matching invoice, and answers room and property fields. Value treats empty, "0" and
/// "0001-01-01…" as absent.
/// </summary>
public static class Payments
{
    static readonly string[] Sources = { "RESERVATION", "CHECKIN", "RENTDUE", "TRANSFER", "EBBILL", "OFFLINE", "FOODGASM" };

    public static readonly Dictionary<string, Func<JsonObject, JsonNode>> Handlers = new(StringComparer.OrdinalIgnoreCase)
    {
        ["api/paymentgateway/payment"] = Payment,
        ["api/paymentgateway/duecheckinpaymenttransactioncompletion"] = input => Complete(input, null),
        ["api/paymentgateway/reservepaymenttransactioncompletion"] = input => Complete(input, null),
        ["crmapi/propertycrm/reservepaymenttransactioncompletion"] = input => Complete(input, null),
        ["crmapi/propertycrm/duepaymenttransactioncompletion"] = input => Complete(input, null),
        ["api/paymentgateway/savetransferbooking"] = input => Complete(input, Store.Where("Rooms", ("RoomID", input["RoomID"])).FirstOrDefault() ?? new JsonObject()),
        ["crmapi/utility/ebbillrechargeinsert"] = input => Success(Store.Insert("EbBillRecharges", With(input.DeepClone().AsObject(), ("RechargeDate", Now()))), "Recharge saved"),
        ["crmapi/food/updatefoodpaymentinfo"] = input => Success(Store.Insert("FoodPayments", With(input.DeepClone().AsObject(), ("PaymentDate", Now()))), "Food payment saved"),
    };

    /// <summary>The payment reference of the customer's order: amount, source, name and address, and Parm1..Parm7 as pg/completion reads them.</summary>
    static JsonNode Payment(JsonObject input)
    {
        string source = Text(input, "Source").ToUpperInvariant();
        if (!Sources.Contains(source)) return Failed("Unknown payment source: " + source);
        var customer = Store.Where("Customers", ("CustomerID", input["CustomerID"])).FirstOrDefault();
        if (customer == null) return Failed("Customer not found");
        string orderId = DateTime.Now.ToString("yyMMddHHmmss") + (Store.Table("PaymentReferences").Count + 1);
        Store.Insert("PaymentReferences", new JsonObject
        {
            ["OrderId"] = orderId, ["Amount"] = Number(input["PaidAmount"]), ["Source"] = source,
            ["FirstName"] = Text(customer, "FirstName"), ["LastName"] = Text(customer, "LastName"),
            ["EmailID"] = EmailOf(customer), ["Mobile"] = Text(customer, "Mobile"),
            ["Address1"] = Text(customer, "Address"), ["City"] = Text(customer, "City"), ["State"] = Text(customer, "State"),
            ["zipcode"] = Text(customer, "Pincode"), ["Country"] = Text(customer, "Country"),
            ["Parm1"] = source == "RESERVATION" ? "1" : "2", ["Parm2"] = Value(input, "PaymentApp") ?? "1", ["Parm3"] = Value(input, "BookingID"),
            ["Parm4"] = Value(input, source == "CHECKIN" ? "BookingFrom" : "InvoiceCode"), ["Parm5"] = Value(input, "InvoiceId"),
            ["Parm6"] = Value(input, "ReservationAmountType"), ["Parm7"] = Value(input, "InvoiceType"),
            ["CustomerID"] = Text(customer, "CustomerID"), ["InvoiceId"] = Value(input, "InvoiceId"), ["BookingId"] = Value(input, "BookingID"),
            ["CorporateId"] = Value(input, "CorporateId"), ["CheckInDate"] = Value(input, "BookingFrom"), ["CheckOutDate"] = Value(input, "CheckOutDate"),
            ["TransferRoomId"] = source == "TRANSFER" ? Value(input, "RoomID") : null, ["CouponId"] = Value(input, "CouponId"),
        });
        return Success(orderId, "Payment reference created");
    }

    /// <summary>Records the payment of the posted booking (a transfer first creates the booking in room) and answers its room and property.</summary>
    static JsonNode Complete(JsonObject input, JsonObject room)
    {
        var booking = Store.Where("Bookings", ("BookingID", input["BookingID"])).FirstOrDefault();
        if (booking == null || room is { Count: 0 }) return Failed("Booking or room not found");
        if (room != null)
        {
            var moved = With(booking.DeepClone().AsObject(), ("RoomID", room["RoomID"]?.DeepClone()), ("PropertyID", room["PropertyID"]?.DeepClone()), ("SalesPrice", room["SalesPrice"]?.DeepClone()),
                ("Advance", room["Advance"]?.DeepClone()), ("TotalAmount", Number(room["SalesPrice"]) + Number(room["Advance"])), ("CheckInDate", Value(input, "BookingFrom")), ("CheckOutDate", Value(input, "CheckOutDate")), ("CouponId", input["CouponId"]?.DeepClone()), ("BookingStatusId", 1));
            booking = Store.Where("Bookings", ("BookingID", Store.Insert("Bookings", moved, "BookingID"))).First();
        }
        room = Store.Where("Rooms", ("RoomID", booking["RoomID"])).FirstOrDefault() ?? new JsonObject();
        var property = Store.Where("Properties", ("PropertyID", booking["PropertyID"])).FirstOrDefault() ?? new JsonObject();
        decimal paid = Number(input["PaidAmount"]);
        Store.Insert("CustomerPayments", new JsonObject
        {
            ["CustomerID"] = booking["CustomerID"]?.DeepClone(), ["BookingID"] = booking["BookingID"].DeepClone(), ["InvoiceId"] = Value(input, "InvoiceId"), ["PaidAmount"] = paid,
            ["ModeOfPayment"] = Value(input, "payment_mode") ?? "Online", ["PaymentDate"] = DateTime.Now.ToString("yyyy-MM-dd"), ["order_id"] = Value(input, "order_id"),
            ["tracking_id"] = Value(input, "tracking_id"), ["ReceiptNumber"] = Value(input, "ADCReceiptNumber"),
        }, "PaymentId");
        foreach (var invoice in Store.Where("Invoices", ("InvoiceId", input["InvoiceId"]))) invoice["PaidAmount"] = Number(invoice["PaidAmount"]) + paid;
        return Success(new JsonObject
        {
            ["BookingID"] = booking["BookingID"].DeepClone(), ["RoomName"] = Text(room, "RoomName"), ["PropertyName"] = Text(property, "PropertyName"), ["RoomType"] = Text(room, "RoomType"),
            ["SalesPrice"] = Number(booking["SalesPrice"] ?? room["SalesPrice"]), ["Advance"] = Number(booking["Advance"] ?? room["Advance"]),
            ["TotalAmount"] = Number(booking["TotalAmount"]),
            ["LockinPeriod"] = (int)Number(room["LockinPeriod"] ?? booking["LockinPeriod"]), ["LockinPeriodDays"] = Text(room, "LockinPeriodDays"),
            ["IsCoTenantAvailable"] = Text(booking, "IsCoTenantAvailable").Equals("true", StringComparison.OrdinalIgnoreCase),
            ["PaymentReturnType"] = Value(input, "BookingFrom") != null ? 1 : 2,
        }, "success");
    }

    static string Text(JsonObject row, string column) => Store.Text(row[column]);

    /// <summary>The posted value as text; null when missing, empty or a default (0, 0001-01-01).</summary>
    static string Value(JsonObject input, string column) => Text(input, column) is var text && text != "" && text != "0" && !text.StartsWith("0001-01-01") ? text : null;
}
