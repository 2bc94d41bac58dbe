/*
 * Plays both the customer's browser and the gateways against the site's payment pages, using the
 * keys in the constants to decrypt the site's requests and to encrypt or sign gateway answers. A
 * payment is built step by step: Order makes an order through CheckinConfirmation, Choose presses
 * a gateway on the options page, the gateway's request handler is opened so the session holds the
 * order, and then an answer is posted to the response handler. Results are checked in page HTML,
 * the hidden fields of the onward frmPost form, redirect targets and api.log. Every helper uses
 * the one browser field, so each test runs in a single session.
 */
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;
using static Raldevia.Tests.Browser;

namespace Raldevia.Tests;

/// <summary>Payments as the customer's browser and the gateways run them (the gateways' posts are built with the test keys of Web.config).</summary>
[Collection("site")]
public class PaymentTests
{
    /// <summary>
    /// If these differ from the site's keys, decryption here fails and every signed answer is
    /// treated as forged.
    /// </summary>
    const string WorkingKey = "TESTWORKINGKEY0123456789ABCDEF01", PayUKey = "testkey", PayUSalt = "testsalt", EazyPayId = "100011", EazyPayKey = "1000110000000000";
    /// <summary>
    /// xUnit creates a new instance for each test, so each test starts with its own session.
    /// </summary>
    readonly Browser browser = new();

    [Fact]
    public void ChoosingAPaymentMethodStartsTheOrderWithItsGateway()
    {
        string orderId = Order("RENTDUE");
        string options = Text(browser.Post("/pg/paymentoptions.aspx", Form(("OrderId", orderId))));
        foreach (string method in new[] { "NetBanking", "Debit card", "Credit card", "UPI", "Cash", "EMI" }) Assert.Contains(method, options);

        // Choosing a gateway redirects to its request handler and logs a status update for the
        // order with the ids shown.
        Assert.Equal("/pg/PayU/RequestHandler.aspx", Choose(orderId, "PayU").Headers.Location.OriginalString);
        Assert.Contains($"UpdateStatusByOrderId {{\"OrderId\":\"{orderId}\",\"StatusId\":1,\"GatewayId\":2,\"MethodId\":2}}", ApiLog());
        // Posting the options page without an OrderId redirects home.
        Assert.Equal("/", browser.Post("/pg/paymentoptions.aspx", Form()).Headers.Location.OriginalString);
    }

    [Fact]
    public void RequestHandlersHandTheOrderToTheGateway()
    {
        string orderId = Order("RENTDUE");
        Choose(orderId, "CCAvenue");
        // The regex takes the hex encRequest from the iframe of the request handler and decrypts
        // it with the shared working key.
        string request = CcaDecrypt(Regex.Match(browser.GetText("/pg/CCA/RequestHandler.aspx"), "<iframe[^>]*encRequest=([0-9a-f]+)&access_code=TESTACCESSCODE01").Groups[1].Value);
        Assert.Contains($"merchant_id=100001&order_id={orderId}&amount=14000.00&currency=INR", request);
        Assert.Contains("billing_name=Asha&billing_address=12 Main Road&billing_city=Bangalore", request);
        Assert.Contains("merchant_param1=2&merchant_param2=1&merchant_param3=1&merchant_param4=&merchant_param5=2", request);

        Choose(orderId, "PayU");
        string payu = browser.GetText("/pg/PayU/RequestHandler.aspx");
        Assert.Contains("action=\"http://127.0.0.1:8080/payu/_payment\"", payu);
        // The hash is over key, order, amount, product, name, email, five user fields and empty
        // fields, ending with the salt; the five user fields are the merchant_param values of the
        // CCA request.
        Assert.Equal(Sha512($"{PayUKey}|{orderId}|14000.00|RENTDUE|Asha|asha@example.com|2|1|1||2||||||{PayUSalt}"), PostForm(payu)["hash"]);

        Choose(orderId, "EazyPay");
        string url = browser.Get("/pg/EazyPay/RequestHandler.aspx").Headers.Location.OriginalString;
        Assert.StartsWith($"http://127.0.0.1:8080/eazypay/EazyPG?merchantid={EazyPayId}&", url);
        // Split on the first '=' only, so base64 padding in a value stays in it.
        var fields = url[(url.IndexOf('?') + 1)..].Split('&').Select(p => p.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
        // Both field groups are AES-ECB encrypted with the merchant key and base64 encoded.
        Assert.Equal($"{orderId}|2|14000.00|1", EazyPayDecrypt(fields["mandatory fields"]));
        Assert.Equal("Asha|9876543210|asha@example.com|NA|NA", EazyPayDecrypt(fields["optional fields"]));

        using var stranger = new Browser();
        // A Browser with no order in its session is sent to an err=invalid page; the regex accepts
        // both /pg/? and the options page as that target.
        foreach (string gateway in new[] { "CCA", "PayU", "EazyPay" })
            Assert.Matches(@"^/pg/(paymentoptions\.aspx)?\?err=invalid$", stranger.Get($"/pg/{gateway}/RequestHandler.aspx").Headers.Location.OriginalString);
    }

    [Fact]
    public void GatewayAnswersAreRecordedAndOnlyAVerifiedSuccessGoesOnToCompletion()
    {
        string orderId = Order("RENTDUE");
        // A successful answer leads to the frmPost form, whose hidden fields carry the order on
        // toward completion.
        var success = PostForm(Text(CcaAnswer(orderId, "Success")));
        Assert.Equal((orderId, "2", "RENTDUE"), (success["order_id"], success["order_status_id"], success["productinfo"]));
        // The answer is recorded as verified with its tracking id and amount.
        Assert.Contains($"Tracking_Insert {{\"order_id\":\"{orderId}\",\"tracking_id\":\"T1\",\"Amount\":14000.00,\"isVerifiedResponse\":true,\"order_status\":\"Success\"", ApiLog());

        orderId = Order("RENTDUE");
        // Each call chooses PayU and opens its request handler again, so the session holds the
        // order before the answer arrives; the reverse hash runs from salt to key, and "forged"
        // replaces it when unsigned.
        HttpResponseMessage PayU(string status, bool signed = true, string error = "")
        {
            Choose(orderId, "PayU");
            browser.GetText("/pg/PayU/RequestHandler.aspx");
            return browser.Post("/pg/PayU/ResponseHandler.aspx", Form(("txnid", orderId), ("mihpayid", "P1"), ("amount", "14000.00"), ("status", status), ("error_message", error),
                ("hash", signed ? Sha512($"{PayUSalt}|{status}||||||2||1|1|2|asha@example.com|Asha|RENTDUE|14000.00|{orderId}|{PayUKey}") : "forged")));
        }
        // A success with a forged hash is cancelled like a failure.
        Assert.Equal("/pg/cancellation.aspx?frm=RENTDUE&s=3", PayU("success", signed: false).Headers.Location.OriginalString);
        Assert.Equal("2", PostForm(Text(PayU("success")))["order_status_id"]);
        // A declined answer is cancelled and logs status 3 for the order.
        Assert.Equal("/pg/cancellation.aspx?frm=RENTDUE&s=3", PayU("failure", error: "Declined").Headers.Location.OriginalString);
        Assert.Contains($"UpdateStatusByOrderId {{\"OrderId\":\"{orderId}\",\"StatusId\":3,\"GatewayId\":2,\"MethodId\":2}}", ApiLog());

        orderId = Order("RENTDUE");
        // The RS hash covers the merchant id, the answer's fields in order and the key.
        HttpResponseMessage EazyPay(string amount, bool signed = true)
        {
            Choose(orderId, "EazyPay");
            browser.Get("/pg/EazyPay/RequestHandler.aspx");
            return browser.Post("/pg/EazyPay/ResponseHandler.aspx", Form(("Response Code", "E000"), ("Unique Ref Number", "U1"), ("Total Amount", amount), ("Transaction Amount", amount),
                ("Transaction Date", "2025-03-01 10:00:00"), ("Payment Mode", "UPI"), ("ReferenceNo", orderId),
                ("RS", signed ? Sha512($"{EazyPayId}|E000|U1|||{amount}|{amount}|2025-03-01 10:00:00|||UPI||{orderId}||{EazyPayKey}") : "forged")));
        }
        Assert.Equal("/pg/cancellation.aspx?frm=RENTDUE&s=3", EazyPay("14000.00", signed: false).Headers.Location.OriginalString);
        // A correctly signed answer whose amount differs from the order's 14000.00 is cancelled.
        Assert.Equal("/pg/cancellation.aspx?frm=RENTDUE&s=3", EazyPay("100.00").Headers.Location.OriginalString);
        Assert.Equal("2", PostForm(Text(EazyPay("14000.00")))["order_status_id"]);
    }

    [Fact]
    public void CompletionShowsTheSectionOfTheOrderSource()
    {
        var sections = new Dictionary<string, string> { ["RESERVATION"] = "RESERVATION SUCCESSFUL", ["RENTDUE"] = "Your rent payment has been received",
            ["EBBILL"] = "Your electricity recharge has been received", ["OFFLINE"] = "Transaction Successful", ["FOODGASM"] = "Your food order payment has been received" };
        // Each source shows its own section on the completion page.
        foreach (var (source, text) in sections) Assert.Contains(text, Complete(Order(source)));

        // BookingFrom makes the check-in section show room, sharing, rent, deposit, term and a
        // dashboard link with the encrypted booking id.
        string checkin = Complete(Order("CHECKIN", ("BookingFrom", "2025-03-01")));
        foreach (string shown in new[] { ">Raldevia Aster<", ">A-102<", ">Twin Sharing<", "Rent: <span id=\"lblCheckinSectionRent\">14,000<", "Deposit: <span id=\"lblCheckinSectionDeposit\">14,000<", ">3 months<", $"href=\"/dashboard?movein={Encrypted("1")}\"" })
            Assert.Contains(shown, checkin);

        string forged = Order("TRANSFER", ("RoomID", 101), ("BookingFrom", "2025-04-01"));
        // Posting a success straight to completion, with no gateway answer, must not record
        // tracking for the order.
        browser.Post("/pg/completion.aspx?frm=TRANSFER", Form(("order_id", forged), ("order_status_id", "2"), ("amountType", "2")));
        Assert.DoesNotContain($"Tracking_Insert {{\"order_id\":\"{forged}\"", ApiLog());
        // With PaidAmount 0 the transfer completes without a gateway, and the order id doubles as
        // its tracking id.
        string transfer = Order("TRANSFER", ("RoomID", 101), ("BookingFrom", "2025-04-01"), ("PaidAmount", 0));
        string moved = Text(browser.Post("/pg/completion.aspx?frm=TRANSFER", Form(("order_id", transfer), ("order_status_id", "2"), ("amountType", "2"))));
        Assert.Contains("TRANSFER SUCCESSFUL", moved);
        Assert.Contains("<span id=\"lblTransferSectionRoom\">A-101<", moved);
        Assert.Contains($"Tracking_Insert {{\"order_id\":\"{transfer}\",\"tracking_id\":\"{transfer}\"", ApiLog());

        using var portal = new HttpClient(); // the corporate portal creates its orders with the back office itself
        // The order is made by posting to the back office directly, so it carries CorporateId 7.
        string corporate = (string)JsonNode.Parse(portal.PostAsync("http://127.0.0.1:5080/api/PaymentGateway/Payment",
            new StringContent("{\"Source\":\"RENTDUE\",\"CustomerID\":1,\"BookingID\":1,\"PaidAmount\":14000,\"CorporateId\":7}")).Result.Content.ReadAsStringAsync().Result)["Data"];
        var onward = Complete(corporate);
        // A corporate order is passed on to the corporate completion page with its CorporateId.
        Assert.Contains("action=\"http://127.0.0.1:8080/corporate/pg/completion.aspx?frm=RENTDUE\"", onward);
        Assert.Equal("7", PostForm(onward)["CorporateId"]);

        // A non-success status sent to completion is cancelled.
        Assert.Equal("/pg/cancellation.aspx?act=encResp", browser.Post("/pg/completion.aspx", Form(("order_id", transfer), ("order_status_id", "3"))).Headers.Location.OriginalString);
    }

    [Fact]
    public void OlderCcavenueFlowShowsTheGatewayAndRecordsTheAnswer()
    {
        // In this flow the encrypted request is stored through the API first, then embedded by
        // SubmitData.aspx.
        string request = CcaEncrypt("merchant_id=100001&order_id=9001&amount=14000.00&merchant_param1=1&merchant_param3=1");
        browser.Api("/api/MyAccount/PaymentGatewayRedirection", new { paymentGateway = request });
        Assert.Contains($"encRequest={request}&access_code=TESTACCESSCODE01", browser.GetText("/SubmitData.aspx"));

        // type fills merchant_param1 and bookingFrom merchant_param4; "1" is answered with a
        // reservation page and "2" with a rent payment.
        string Answer(string orderId, string type, string bookingFrom = "") => CcaEncrypt($"order_id={orderId}&tracking_id=T9&bank_ref_no=B9&order_status=Success&payment_mode=Net Banking" +
            $"&amount=14000.00&merchant_param1={type}&merchant_param2=1&merchant_param3=1&merchant_param4={bookingFrom}&merchant_param5=2");
        string reservation = Text(browser.Post("/ResponseHandler.aspx", Form(("encResp", Answer("9001", "1")))));
        Assert.Contains("<span id=\"lblRoom\">A-102<", reservation);
        Assert.Contains($"href=\"http://127.0.0.1:8080/dashboard?rid={Encrypted("1")}\"", reservation);
        Assert.Contains("PAYMENT SUCCESSFUL", Text(browser.Post("/RentDueResponseHandler.aspx", Form(("encResp", Answer("9001", "2"))))));
        Assert.Contains($"href=\"/dashboard?movein={Encrypted("1")}\"", Text(browser.Post("/pay/completionpage.aspx", Form(("encResp", Answer("9001", "2", "2025-03-01"))))));

        // Order 9002 is cancelled with act=oid, unlike 9001.
        Assert.Equal("/pay/cancellation.aspx?act=oid", browser.Post("/ResponseHandler.aspx", Form(("encResp", Answer("9002", "1")))).Headers.Location.OriginalString);
        // A completion post with no encResp is cancelled.
        Assert.Equal("/pay/cancellation.aspx?act=encResp", browser.Post("/pay/completionpage.aspx", Form()).Headers.Location.OriginalString);
    }

    /// <summary>A new payment order for the seeded customer's booking 1, from the site's check-in confirmation.</summary>
    string Order(string source, params (string Key, object Value)[] extra)
    {
        // Extra pairs are written after the defaults, so ("PaidAmount", 0) replaces 14000 and new
        // keys are added.
        var dto = new Dictionary<string, object> { ["Source"] = source, ["CustomerID"] = 1, ["BookingID"] = 1, ["PaidAmount"] = 14000, ["InvoiceId"] = 2 };
        foreach (var (key, value) in extra) dto[key] = value;
        // Data is the new order's id as a string.
        return (string)browser.Api("/api/MyAccount/CheckinConfirmation", dto)["Data"];
    }

    /// <summary>Posts the order to the options page and presses the first method of gateway.</summary>
    HttpResponseMessage Choose(string orderId, string gateway)
    {
        string html = Text(browser.Post("/pg/paymentoptions.aspx", Form(("OrderId", orderId))));
        // The regex finds the name of the button whose value ends in the gateway in brackets, and
        // the postback presses that button; with no match the key is empty.
        return browser.PostBack("/pg/paymentoptions.aspx", html, new() { [Regex.Match(html, $@"name=""([^""]+)"" value=""[^""]*\({gateway}\)""").Groups[1].Value] = gateway });
    }

    HttpResponseMessage CcaAnswer(string orderId, string status)
    {
        Choose(orderId, "CCAvenue");
        // The request handler is opened before answering, as in the real flow, so the session
        // holds the order.
        browser.GetText("/pg/CCA/RequestHandler.aspx");
        return browser.Post("/pg/CCA/ResponseHandler.aspx", Form(("encResp", CcaEncrypt($"order_id={orderId}&tracking_id=T1&bank_ref_no=B1&order_status={status}&payment_mode=Net Banking&amount=14000.00"))));
    }

    /// <summary>Pays the order through CCAvenue and follows the handler's post on to the completion page.</summary>
    string Complete(string orderId)
    {
        string handler = Text(CcaAnswer(orderId, "Success"));
        // Posts the frmPost fields to the form's action, as the handler page's own post would.
        return Text(browser.Post(Regex.Match(handler, "frmPost\" action=\"([^\"]+)\"").Groups[1].Value, PostForm(handler)));
    }

    /// <summary>
    /// Reads only from the frmPost form onward, so hidden fields earlier in the page are not mixed
    /// in.
    /// </summary>
    static Dictionary<string, string> PostForm(string html) => Browser.Hidden(html[html.IndexOf("<form id=\"frmPost\"")..]);

    static Dictionary<string, string> Form(params (string Key, string Value)[] fields) => fields.ToDictionary(f => f.Key, f => f.Value);

    static string ApiLog() => File.ReadAllText(Path.Combine(SiteFixture.Root, ".run", "api.log"));

    /// <summary>
    /// Lower-case hex of the SHA-512 of the UTF-8 text, the form both gateways' hashes are compared
    /// in.
    /// </summary>
    static string Sha512(string text) => Convert.ToHexStringLower(SHA512.HashData(Encoding.UTF8.GetBytes(text)));

    static Aes Cca()
    {
        var aes = Aes.Create();
        // MD5 of the working key gives 16 bytes, so this is AES-128; the IV is the bytes 0 to 15.
        aes.Key = MD5.HashData(Encoding.UTF8.GetBytes(WorkingKey));
        aes.IV = Enumerable.Range(0, 16).Select(i => (byte)i).ToArray();
        return aes;
    }

    /// <summary>
    /// A new Aes is made for each call, EncryptCbc pads with PKCS7, and the hex is lower-case;
    /// internal so other test classes can build answers.
    /// </summary>
    internal static string CcaEncrypt(string text) => Convert.ToHexStringLower(Cca().EncryptCbc(Encoding.UTF8.GetBytes(text), Cca().IV));

    static string CcaDecrypt(string hex) => Encoding.UTF8.GetString(Cca().DecryptCbc(Convert.FromHexString(hex), Cca().IV));

    /// <summary>
    /// The 16-character key gives a 16-byte AES-128 key, used in ECB mode with PKCS7 padding.
    /// </summary>
    static string EazyPayDecrypt(string base64)
    {
        var aes = Aes.Create();
        aes.Key = Encoding.UTF8.GetBytes(EazyPayKey);
        return Encoding.UTF8.GetString(aes.DecryptEcb(Convert.FromBase64String(base64), PaddingMode.PKCS7));
    }

    /// <summary>The booking id as the site's Cryptography encrypts it for dashboard links.</summary>
    static string Encrypted(string text)
    {
        var aes = Aes.Create();
        // SHA-256 of the fixed text gives a 32-byte AES-256 key; the IV is all zero.
        aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes("Raldevia.Website.Cryptography"));
        string base64 = Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(text), new byte[16]));
        string trimmed = base64.TrimEnd('=');
        // Base64 is made URL-safe and the count of trimmed '=' is appended; for "1", 16 encrypted
        // bytes give 24 characters ending "==", so the result ends in "2".
        return trimmed.Replace('+', '-').Replace('/', '_') + (base64.Length - trimmed.Length);
    }
}
