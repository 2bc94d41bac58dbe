// Part of the back-office stand-in: the customer-account endpoints (booking, check-in, KYC, dues,
// checkout, service requests, referrals, e-mail, transfer, co-tenants).
using System.Globalization;
using System.Text.Json.Nodes;
using static RaldeviaApi.Endpoints;

namespace RaldeviaApi;

public static class AccountEndpoints
{
    public static readonly Dictionary<string, Func<JsonObject, JsonNode>> Handlers = new(StringComparer.OrdinalIgnoreCase)
    {
        // booking
        ["crmapi/propertycrm/getavailableoccupancytypebypropertyidwithfilters"] = input => Success(Rows(RoomsOf(input).Where(r => Number(r["UnitsAvailable"]) > Held(r)).Select(r => With(r.DeepClone().AsObject(), ("UnitsAvailable", Number(r["UnitsAvailable"]) - Held(r)))))),
        ["crmapi/propertycrm/getprivatebookingavailablebypropertyid"] = input => Success(Rows(RoomsOf(input).Where(r => Held(r) == 0))),
        ["crmapi/propertycrm/getcheckintimes"] = List("MoveInSlots"),
        ["crmapi/propertycrm/rentcalculationforbooking_v2"] = RentCalculation,
        ["crmapi/propertycrm/getmanagerandsource"] = input => Success(new JsonObject { ["Managers"] = Rows(Store.Where("Managers", ("PropertyID", input["PropertyID"]))), ["Sources"] = Rows(Store.Where("BookingSources")) }),
        ["crmapi/propertycrm/couponvalidation"] = input => Validate("Coupons", "OfferCode", input, "Invalid coupon code"),
        ["crmapi/propertycrm/referralcodevalidation"] = input => Validate("ReferralCodes", "ReferralCode", input, "Invalid referral code"),
        ["crmapi/propertycrm/bookinginsert_v2"] = input => Success(Store.Insert("Bookings", With(Posted(input), ("BookingStatusId", 1)), "BookingID"), "Booking saved"),
        // check-in and move-in
        ["crmapi/propertycrm/getcustomercheckinpaymentdetails"] = input => Success(Rows(CustomerBookings(input).Select(b => With(Detailed(b), ("DueAmount", Dues(("BookingID", b["BookingID"])).Sum(Balance)))))),
        ["crmapi/propertycrm/checkincouponvalidation"] = input => Validate("Coupons", "OfferCode", input, "Invalid coupon code"),
        ["crmapi/propertycrm/customerduesandpaymentscheckin_v2"] = input => Account("BookingID", input),
        ["crmapi/propertycrm/rentduepaymentforcheckin"] = Insert("CustomerPayments", "PaymentId", "Payment saved"),
        ["crmapi/propertycrm/updatemoveindetails"] = input => UpdateBooking(input, "MoveInDate", "MoveInTimeId"),
        ["crmapi/propertycrm/updatekeyreceivedstatus"] = input => UpdateBooking(input, "IsCustomerKeyReceived"),
        ["crmapi/smartlock/offlineaccesscode"] = AccessCode,
        // KYC and profile
        ["crmapi/propertycrm/getcustomerkycdetails"] = input => Success(new JsonObject(KycTables.Prepend("Customers").Select(t => KeyValuePair.Create(t, (JsonNode)Rows(Store.Where(t, ("CustomerID", input["CustomerID"]))))))),
        ["crmapi/propertycrm/customerdatadetailsinsert"] = SaveOfCustomer("CustomerDataDetails"),
        ["crmapi/propertycrm/customerproofinsert"] = input => Success(Save("CustomerProofs", "ProofId", Posted(input), "CustomerID", "ProofTypeID"), "Saved"),
        ["crmapi/propertycrm/customerproofdetailsinsert"] = input => Success(new JsonArray((input["ProofList"] as JsonArray ?? new()).Select(p => Save("CustomerProofs", "ProofId", With(Posted(p.AsObject()), ("CustomerID", input["CustomerID"]?.DeepClone())), "CustomerID", "ProofTypeID")).ToArray()), "Saved"),
        ["crmapi/propertycrm/customeraddressdetailsinsert"] = SaveOfCustomer("CustomerAddresses"),
        ["crmapi/propertycrm/customeremergencydetailsinsert"] = SaveOfCustomer("CustomerEmergencyContacts"),
        ["crmapi/propertycrm/customerbankdetailsinsert"] = SaveOfCustomer("CustomerBankDetails"),
        ["crmapi/propertycrm/customerbankinfoselectbyid"] = List("CustomerBankDetails", "CustomerID"),
        ["crmapi/propertycrm/customerqualificationinsert"] = SaveOfCustomer("CustomerQualifications"),
        ["crmapi/propertycrm/customerotherdetails_insert"] = SaveOfCustomer("CustomerOtherDetails"),
        ["crmapi/propertycrm/getcountries"] = List("Countries"),
        ["crmapi/propertycrm/getstatesbycountryid"] = List("States", "CountryID"),
        ["crmapi/propertycrm/getcity"] = List("Cities", "StateId"),
        ["crmapi/propertycrm/getrelationshipmaster"] = List("Relationships"),
        // dues and statements
        ["crmapi/propertycrm/getcustomerbookinghistory_v2"] = input => Success(Rows(CustomerBookings(input).Select(Detailed))),
        ["crmapi/propertycrm/customerduesandpayments"] = input => Account("CustomerID", input),
        ["crmapi/propertycrm/rentduepayment"] = Insert("CustomerPayments", "PaymentId", "Payment saved"),
        ["crmapi/propertycrm/sendinvoiceemailbyinvoiceid"] = input => Mail("Invoices", "InvoiceId", input, i => $"Invoice {Store.Text(i["InvoiceCode"])}: {Store.Text(i["Description"])}, amount {Store.Text(i["Amount"])}, paid {Store.Text(i["PaidAmount"])}."),
        ["crmapi/propertycrm/sendreceiptemailbypaymentid"] = input => Mail("CustomerPayments", "PaymentId", input, p => $"Receipt {Store.Text(p["PaymentId"])}: received {Store.Text(p["PaidAmount"])} by {Store.Text(p["ModeOfPayment"])} on {Store.Text(p["PaymentDate"])}."),
        ["api/reports/customerstatementreport"] = Statement,
        // checkout
        ["crmapi/propertycrm/checkoutdatetimeforpmavailablity"] = input => Success(Rows(Store.Where("MoveInSlots").Where(s => !Store.Where("BookingRequests", ("PropertyID", input["PropertyID"]), ("CheckOutDate", input["CheckOutDate"]), ("CheckOutTime", s["CheckInTime"]), ("StatusId", 1)).Any()))),
        ["crmapi/propertycrm/customerbookingrequestinsert"] = Raise("BookingRequests", "RequestId", "Raised", "Checkout request raised"),
        ["crmapi/propertycrm/cancelraisedcheckoutrequest"] = input => Cancel("BookingRequests", "RequestId", input, "Checkout request"),
        ["crmapi/propertycrm/bindcustomerrefunddetails"] = input => Success(Rows(CustomerBookings(input).Select(Refund))),
        ["crmapi/propertycrm/bindcustomerchargesfornotice"] = NoticeCharges,
        ["crmapi/propertycrm/feedback_insert"] = Insert("Feedbacks", "FeedbackId", "Thank you for your feedback"),
        // service requests and referrals
        ["crmapi/propertycrm/getservicerequestmasters"] = List("ServiceRequestMasters"),
        ["crmapi/propertycrm/servicerequestinsert"] = Raise("ServiceRequests", "ServiceTicketID", "Open", "Service request raised"),
        ["crmapi/propertycrm/servicerequestselectallbyid"] = List("ServiceRequests", "CustomerID"),
        ["crmapi/propertycrm/referralinsert"] = Insert("Referrals", "ReferralId", "Referral saved"),
        ["crmapi/propertycrm/getreferralhistory"] = List("Referrals", "CustomerID"),
        // e-mail verification and change
        ["api/customer/sendmailforemailverificationrepo"] = SendVerification,
        ["api/customer/verifycustomeremail"] = VerifyEmail,
        ["api/customer/verifysaveemailid"] = VerifyEmail,
        ["api/customer/bindcustomerdetailsforemailidchange"] = CustomerForEmail,
        // transfer of a booking
        ["crmapi/propertycrm/bookingdetails_selectfortransfer_website"] = TransferQuote,
        ["crmapi/propertycrm/transferbooking"] = Raise("TransferRequests", "TransferReqId", "Requested", "Transfer requested"),
        ["crmapi/propertycrm/canceltransferrequest"] = input => Cancel("TransferRequests", "TransferReqId", input, "Transfer request"),
        ["crmapi/propertycrm/gettransferdetails"] = List("TransferRequests", "CustomerID"),
        // co-tenants
        ["crmapi/propertycrm/getcotenantdetails"] = List("CoTenants", "CustomerID"),
        ["crmapi/propertycrm/validatecotenantdetails"] = input => Validate("Customers", "Mobile", input, "No customer with this mobile number"),
        ["crmapi/propertycrm/cotenantsinsert"] = Insert("CoTenants", "CoTenantId", "Co-tenant mapped"),
        ["crmapi/propertycrm/cotenantmoveinresponse"] = input => UpdateBooking(input, "IsStayingAlone"),
    };

    static readonly string[] KycTables = { "CustomerDataDetails", "CustomerProofs", "CustomerAddresses", "CustomerEmergencyContacts", "CustomerBankDetails", "CustomerQualifications", "CustomerOtherDetails" };

    static string Get(JsonObject input, string name) => Store.Text(input[name]);

    /// <summary>The posted fields that carry a value (the website posts every property of its DTO, most of them empty).</summary>
    static JsonObject Posted(JsonObject input) => new(input.Where(f => f.Value switch
    {
        null => false,
        JsonValue v when v.TryGetValue(out string s) => s != "" && !s.StartsWith("0001-01-01"),
        JsonValue v when v.TryGetValue(out bool b) => b,
        JsonValue v when v.TryGetValue(out decimal d) => d != 0,
        _ => true,
    }).Select(f => KeyValuePair.Create(f.Key, f.Value.DeepClone())));

    /// <summary>Rows of table whose columns equal the posted values of those columns.</summary>
    static Func<JsonObject, JsonNode> List(string table, params string[] columns) =>
        input => Success(Rows(Store.Where(table, columns.Select(c => (c, (object)input[c])).ToArray())));

    static Func<JsonObject, JsonNode> Insert(string table, string idColumn, string message) =>
        input => Success(Store.Insert(table, Posted(input), idColumn), message);

    /// <summary>Stores a request (checkout, service, transfer) with status 1 and answers its id.</summary>
    static Func<JsonObject, JsonNode> Raise(string table, string idColumn, string status, string message) =>
        input => Success(Store.Insert(table, With(Posted(input), ("StatusId", 1), ("Status", status), ("RequestDate", Now())), idColumn), message);

    static JsonNode Cancel(string table, string idColumn, JsonObject input, string what)
    {
        var row = Store.Where(table, (idColumn, input[idColumn]), ("StatusId", 1)).FirstOrDefault();
        if (row == null) return Failed(what + " not found");
        With(row, ("StatusId", 3), ("Status", "Cancelled"));
        return Success(row[idColumn].DeepClone(), what + " cancelled");
    }

    /// <summary>Stores row over the row of table with the same key columns (or as a new row) and answers its id.</summary>
    static JsonNode Save(string table, string idColumn, JsonObject row, params string[] keys)
    {
        var old = Store.Where(table, keys.Select(k => (k, (object)row[k])).ToArray()).FirstOrDefault();
        if (old == null) return Store.Insert(table, row, idColumn);
        foreach (var field in row) old[field.Key] = field.Value?.DeepClone();
        return old[idColumn].DeepClone();
    }

    static Func<JsonObject, JsonNode> SaveOfCustomer(string table) => input => Success(Save(table, "Id", Posted(input), "CustomerID"), "Saved");

    static JsonNode Validate(string table, string column, JsonObject input, string message)
    {
        var row = Get(input, column) == "" ? null : Store.Where(table, (column, input[column])).FirstOrDefault();
        return row == null ? Failed(message) : Success(row.DeepClone(), "Valid");
    }

    static JsonObject Customer(JsonNode id) => Store.Where("Customers", ("CustomerID", id)).FirstOrDefault();


    /// <summary>The customer's bookings (only the posted one when a BookingID is posted).</summary>
    static IEnumerable<JsonObject> CustomerBookings(JsonObject input) =>
        Store.Where("Bookings", ("CustomerID", input["CustomerID"])).Where(b => Get(input, "BookingID") is var id && (id == "" || id == Store.Text(b["BookingID"])));

    static JsonObject Detailed(JsonObject booking)
    {
        var room = Store.Where("Rooms", ("RoomID", booking["RoomID"])).FirstOrDefault();
        var property = Store.Where("Properties", ("PropertyID", booking["PropertyID"])).FirstOrDefault();
        return With(booking.DeepClone().AsObject(), ("PropertyName", property?["PropertyName"]?.DeepClone()), ("RoomName", room?["RoomName"]?.DeepClone()), ("RoomType", room?["RoomType"]?.DeepClone()));
    }

    /// <summary>Rooms of the posted property (of the posted RoomType, if any).</summary>
    static IEnumerable<JsonObject> RoomsOf(JsonObject input) =>
        Store.Where("Rooms", ("PropertyID", input["PropertyID"])).Where(r => Get(input, "RoomType") is var type && (type == "" || type.Equals(Store.Text(r["RoomType"]), StringComparison.OrdinalIgnoreCase)));

    /// <summary>Beds of the room that reserved (1) or running (2) bookings hold.</summary>
    static int Held(JsonObject room) => Store.Where("Bookings", ("RoomID", room["RoomID"])).Count(b => Number(b["BookingStatusId"]) is 1 or 2);

    static JsonNode RentCalculation(JsonObject input)
    {
        var room = Store.Where("Rooms", ("RoomID", input["RoomID"])).FirstOrDefault();
        if (room == null) return Failed("Room not found");
        decimal rent = Number(room["SalesPrice"]), deposit = Number(room["Advance"]);
        decimal discount = Number(Store.Where("Coupons", ("CouponId", input["CouponId"])).FirstOrDefault()?["DiscountAmount"]);
        return Success(new JsonObject { ["RoomID"] = room["RoomID"].DeepClone(), ["SalesPrice"] = rent, ["Advance"] = deposit, ["DiscountAmount"] = discount, ["TotalAmount"] = rent + deposit - discount });
    }

    static JsonNode UpdateBooking(JsonObject input, params string[] columns)
    {
        var booking = Store.Where("Bookings", ("BookingID", input["BookingID"])).FirstOrDefault();
        if (booking == null) return Failed("Booking not found");
        foreach (string column in columns) booking[column] = input[column]?.DeepClone();
        return Success(booking["BookingID"].DeepClone(), "Updated");
    }

    static JsonNode AccessCode(JsonObject input)
    {
        var booking = Store.Where("Bookings", ("BookingID", input["BookingID"])).FirstOrDefault();
        var customer = booking == null ? null : Customer(booking["CustomerID"]);
        if (customer == null) return Failed("Booking not found");
        string code = Random.Shared.Next(10000000, 100000000).ToString();
        Store.Insert("AccessCodes", new JsonObject { ["BookingID"] = booking["BookingID"].DeepClone(), ["RoomID"] = booking["RoomID"]?.DeepClone(), ["AccessCode"] = code, ["CreatedDate"] = Now() });
        Store.Send("SMS", Store.Text(customer["Mobile"]), $"Your Raldevia room access code is {code}.");
        return Success(new JsonObject { ["BookingID"] = booking["BookingID"].DeepClone(), ["AccessCode"] = code }, "Access code sent");
    }

    static decimal Balance(JsonObject invoice) => Number(invoice["Amount"]) - Number(invoice["PaidAmount"]);

    static IEnumerable<JsonObject> Dues(params (string, object)[] filter) => Store.Where("Invoices", filter).Where(i => Balance(i) > 0);

    /// <summary>Unpaid invoices and payments of the posted customer or booking.</summary>
    static JsonNode Account(string column, JsonObject input)
    {
        var dues = Dues((column, input[column])).ToList();
        return Success(new JsonObject { ["Dues"] = Rows(dues), ["Payments"] = Rows(Store.Where("CustomerPayments", (column, input[column]))), ["DueAmount"] = dues.Sum(Balance) });
    }

    /// <summary>Invoices as debits and payments as credits of the posted customer, by date, with the running balance.</summary>
    static JsonNode Statement(JsonObject input)
    {
        var lines = Store.Where("Invoices", ("CustomerID", input["CustomerID"])).Select(i => (Date: Store.Text(i["InvoiceDate"]), Narration: $"Invoice {Store.Text(i["InvoiceCode"])}: {Store.Text(i["Description"])}", Debit: Number(i["Amount"]), Credit: 0m))
            .Concat(Store.Where("CustomerPayments", ("CustomerID", input["CustomerID"])).Select(p => (Date: Store.Text(p["PaymentDate"]), Narration: $"Payment by {Store.Text(p["ModeOfPayment"])}", Debit: 0m, Credit: Number(p["PaidAmount"]))))
            .OrderBy(l => l.Date);
        decimal balance = 0;
        return Success(new JsonArray(lines.Select(l => (JsonNode)new JsonObject { ["TransactionDate"] = l.Date, ["Narration"] = l.Narration, ["Debit"] = l.Debit, ["Credit"] = l.Credit, ["Balance"] = balance += l.Debit - l.Credit }).ToArray()));
    }

    /// <summary>Mails the row of table that the posted id names to its customer.</summary>
    static JsonNode Mail(string table, string idColumn, JsonObject input, Func<JsonObject, string> message)
    {
        var row = Store.Where(table, (idColumn, input[idColumn])).FirstOrDefault();
        var customer = row == null ? null : Customer(row["CustomerID"]);
        if (customer == null) return Failed(idColumn + " not found");
        Store.Send("Email", EmailOf(customer), message(row));
        return Success(row[idColumn].DeepClone(), "Mail sent");
    }

    static JsonObject Refund(JsonObject booking)
    {
        decimal due = Dues(("BookingID", booking["BookingID"])).Sum(Balance), deposit = Number(booking["Advance"]);
        return new JsonObject { ["BookingID"] = booking["BookingID"].DeepClone(), ["Deposit"] = deposit, ["DueAmount"] = due, ["RefundAmount"] = deposit - due, ["Requests"] = Rows(Store.Where("BookingRequests", ("BookingID", booking["BookingID"]), ("StatusId", 1))) };
    }

    /// <summary>Rent for the days of the notice period that the posted checkout date leaves short.</summary>
    static JsonNode NoticeCharges(JsonObject input)
    {
        var booking = Store.Where("Bookings", ("BookingID", input["BookingID"])).FirstOrDefault();
        if (booking == null || !DateTime.TryParse(Get(input, "CheckOutDate"), CultureInfo.InvariantCulture, out DateTime checkout)) return Failed("Booking or checkout date not found");
        int shortDays = Math.Max(0, (int)Number(booking["NoticePeriod"]) - (checkout.Date - DateTime.Today).Days);
        return Success(new JsonObject { ["BookingID"] = booking["BookingID"].DeepClone(), ["NoticePeriod"] = booking["NoticePeriod"]?.DeepClone(), ["ShortNoticeDays"] = shortDays, ["NoticeCharges"] = Math.Round(Number(booking["SalesPrice"]) / 30 * shortDays) });
    }

    static JsonNode TransferQuote(JsonObject input)
    {
        var booking = Store.Where("Bookings", ("BookingID", input["BookingID"])).FirstOrDefault();
        var room = Store.Where("Rooms", ("RoomID", input["RoomID"])).FirstOrDefault();
        if (booking == null || room == null) return Failed("Booking or room not found");
        return Success(new JsonObject { ["Booking"] = Detailed(booking), ["Room"] = room.DeepClone(), ["RentDifference"] = Number(room["SalesPrice"]) - Number(booking["SalesPrice"]), ["DepositDifference"] = Number(room["Advance"]) - Number(booking["Advance"]) });
    }

    /// <summary>Keeps a one-use token for the customer's (new) e-mail and mails the link that carries it.</summary>
    static JsonNode SendVerification(JsonObject input)
    {
        var customer = Customer(input["CustomerID"]);
        if (customer == null) return Failed("Customer not found");
        string email = Get(input, "Email") is var posted && posted != "" ? posted : EmailOf(customer);
        string token = Guid.NewGuid().ToString("N");
        Store.Insert("EmailVerifications", new JsonObject { ["CustomerID"] = customer["CustomerID"].DeepClone(), ["Email"] = email, ["Token"] = token });
        string page = email.Equals(EmailOf(customer), StringComparison.OrdinalIgnoreCase) ? "emailverification" : "emailidchange";
        Store.Send("Email", email, $"Please verify your e-mail address: /{page}?id={token}");
        return Success(email, "Verification mail sent");
    }

    /// <summary>The customer that the posted token (id) or CustomerID names, with the e-mail waiting for verification.</summary>
    static JsonNode CustomerForEmail(JsonObject input)
    {
        var token = Store.Where("EmailVerifications", ("Token", input["id"])).FirstOrDefault();
        return Success(Rows(Store.Where("Customers", ("CustomerID", token?["CustomerID"] ?? input["CustomerID"])).Select(c => With(c.DeepClone().AsObject(), ("NewEmailID", token?["Email"]?.DeepClone())))));
    }

    /// <summary>Marks the e-mail of the posted token (id) verified on its customer; the token is then used up.</summary>
    static JsonNode VerifyEmail(JsonObject input)
    {
        var token = Store.Where("EmailVerifications", ("Token", input["id"])).FirstOrDefault();
        var customer = token == null ? null : Customer(token["CustomerID"]);
        if (customer == null) return Failed("Invalid or expired verification link");
        With(customer, ("EmailID", token["Email"].DeepClone()), ("Email", token["Email"].DeepClone()), ("IsEmailVerified", true));
        Store.Table("EmailVerifications").Remove(token);
        return Success(customer.DeepClone(), "E-mail verified");
    }
}
