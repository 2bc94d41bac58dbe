/*
 * Drives the my-account actions through a Browser session and checks the answers against the
 * seeded rows, against other actions and against messages found in SiteFixture.Outbox. Ok posts an
 * action, asserts a "success" status and returns its Data. Status returns only the status, for
 * calls expected to fail. Row picks the single row of an array whose column matches. Most tests
 * sign in as the seeded customer first, and the tests that change a customer's identity sign up a
 * fresh one so the seeded account keeps its data.
 */
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

namespace Raldevia.Tests;

/// <summary>The my-account actions (api/MyAccount/...) over the back office, signed in as the seeded customer (booking 1, room 102 of property 1).</summary>
[Collection("site")]
public class AccountTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own browser and session,
    /// released in Dispose.
    /// </summary>
    readonly Browser browser = new();
    /// <summary>
    /// The seeded customer's mobile, also used to find the access-code message in the outbox and
    /// checked against the transfer details.
    /// </summary>
    const string Mobile = "9876543210";
    const int BookingID = 1;
    /// <summary>
    /// Confirmation actions answer an order id; Payments builds it from time digits and a row
    /// count, so it is digits only.
    /// </summary>
    const string OrderId = @"^\d+$";

    /// <summary>Signs in as the browser does and answers the customer id of the session.</summary>
    string SignIn() => browser.SignIn(Mobile)["Data"]["CustomerID"].ToString();

    /// <summary>Signs up a new customer with a new mobile and answers (mobile, customer id).</summary>
    (string Mobile, string Id) SignUp(string email)
    {
        // Gives "7" plus nine digits, e.g. 7 + 123456789 = 7123456789, so it never equals the
        // seeded 9876543210; it also never gives 7000000000, because 000000000 is below the range,
        // which keeps the unknown co-tenant mobile unknown.
        string mobile = "7" + Random.Shared.NextInt64(100_000_000, 1_000_000_000);
        // Signup's Data, turned to text, is the new customer's id.
        return (mobile, Ok("Signup", new { FirstName = "Ravi", LastName = "Das", Mobile = mobile, Email = email }).ToString());
    }

    /// <summary>
    /// The whole answer goes into the assertion message so a failed action shows what the server
    /// said.
    /// </summary>
    JsonNode Ok(string action, object input = null)
    {
        var answer = browser.Api("/api/MyAccount/" + action, input);
        Assert.True((string)answer["Status"] == "success", action + ": " + answer.ToJsonString());
        return answer["Data"];
    }

    /// <summary>
    /// No assertion here, so callers can check for "failed" and other statuses themselves.
    /// </summary>
    string Status(string action, object input = null) => (string)browser.Api("/api/MyAccount/" + action, input)["Status"];

    /// <summary>
    /// Single throws when no row or more than one row matches, so each lookup also asserts
    /// uniqueness; comparing ToString texts lets 102 match a value given as a number or as text.
    /// </summary>
    static JsonObject Row(JsonNode rows, string column, object value) => rows.AsArray().Single(r => r[column].ToString() == value.ToString()).AsObject();

    [Fact]
    public void BookingFindsFreeRoomsPricesThemAndValidatesCodes()
    {
        string id = SignIn();
        // Room 102 still has beds free for bed booking, but the next line asserts it is not
        // offered for private booking.
        Assert.Equal(2, (int)Row(Ok("GetBedkeyDetails", new { PropertyID = 1 }), "RoomID", 102)["UnitsAvailable"]);
        Assert.DoesNotContain(Ok("GetPrivateBookingAvailableByPropertyId", new { PropertyID = 1 }).AsArray(), r => (int)r["RoomID"] == 102);
        Assert.Equal(4, Ok("GetMoveinTimeSlots", new { PropertyID = 1 }).AsArray().Count);
        Assert.Equal("Ravi Kumar", (string)Ok("GetManagerAndSourceDetails", new { PropertyID = 1 })["Managers"][0]["ManagerName"]);

        // The coupon id found here is reused to price and to reserve room 101.
        long couponId = (long)Ok("ValidateCoupon", new { OfferCode = "WELCOME1000" })["CouponId"];
        Assert.Equal("failed", Status("ValidateCoupon", new { OfferCode = "NOSUCHCODE" }));
        Ok("ValidateReferralCode", new { ReferralCode = "ASHA1001" });
        Assert.Equal("failed", Status("ValidateReferralCode", new { ReferralCode = "NOSUCHCODE" }));
        // The expected total is 18000 rent plus 18000 advance minus the 1000 coupon, which is
        // 35000, the amount paid in the reservation below.
        Assert.Equal(18000m + 18000m - 1000m, (decimal)Ok("RentCalculationForBooking", new { RoomID = 101, CouponId = couponId })["TotalAmount"]);

        Ok("PaymentGatewayRedirection", new { paymentGateway = "PayU" });
        // The same coupon and room as the price check, with PaidAmount equal to that 35000 total.
        Assert.Matches(OrderId, (string)Ok("ReservationConfirmation", new { CustomerID = id, PropertyID = 1, RoomID = 101, CouponId = couponId, PaidAmount = 35000, Source = "RESERVATION" }));
    }

    [Fact]
    public void CheckinChangesMoveinConfirmsKeysAndSendsAccessCode()
    {
        string id = SignIn();
        var booking = Row(Ok("GetCustomerCheckinDetails", new { CustomerID = id }), "BookingID", BookingID);
        Assert.Equal("A-102", (string)booking["RoomName"]);
        // The due amount must agree between the check-in list and the check-in payment details.
        Assert.Equal((decimal)booking["DueAmount"], (decimal)Ok("GetCheckinPaymentDetails", new { BookingID })["DueAmount"]);
        Ok("CouponValidationCheckin", new { OfferCode = "WELCOME1000" });
        Assert.Equal("failed", Status("CouponValidationCheckin", new { OfferCode = "NOSUCHCODE" }));

        Ok("ChangeMoveinDetails", new { BookingID, MoveInDate = "2025-01-06", MoveInTimeId = 3 });
        Ok("ConfirmKeyReceivedStatus", new { BookingID, IsCustomerKeyReceived = true });
        // The details are read again after the changes, now filtered by BookingID as well.
        booking = Row(Ok("GetCustomerCheckinDetails", new { CustomerID = id, BookingID }), "BookingID", BookingID);
        // Only the date prefix is compared, so a time part after it does not fail the check.
        Assert.StartsWith("2025-01-06", (string)booking["MoveInDate"]);
        Assert.Equal(3, (int)booking["MoveInTimeId"]);
        Assert.True((bool)booking["IsCustomerKeyReceived"]);

        // The generated code must reach the outbox in a message to the customer's mobile.
        string code = (string)Ok("GenerateAccessCode", new { BookingID })["AccessCode"];
        Assert.Contains(SiteFixture.Outbox(), m => (string)m["To"] == Mobile && ((string)m["Message"]).Contains(code));
        // The due amount is taken from the re-read booking, so the check-in payment pays exactly
        // what is due.
        Assert.Matches(OrderId, (string)Ok("CheckinConfirmation", new { CustomerID = id, BookingID, PaidAmount = (decimal)booking["DueAmount"], Source = "CHECKIN" }));
    }

    [Fact]
    public void KycSectionsAreSavedAndReadBackOnlyWhenSignedIn()
    {
        // A browser that never signed in, so it has no session.
        using var stranger = new Browser();
        Assert.Equal("can't fetch details", (string)stranger.Api("/api/MyAccount/GetCustomerkycDetails")["Message"]);
        // Reading and inserting without a session fail with different messages, and both are
        // pinned here.
        Assert.Equal("Session Expired !", (string)stranger.Api("/api/MyAccount/CustomerkycDetailsInsert", new { CustomerID = 1 })["Message"]);

        string id = SignIn();
        Assert.Equal("India", (string)Row(Ok("GetAllCountries"), "CountryID", 1)["Country"]);
        Assert.Equal("Karnataka", (string)Row(Ok("GetAllStatesByCountryID", new { CountryID = 1 }), "StateId", 1)["State"]);
        Assert.Equal("Bangalore", (string)Row(Ok("GetCitiesByStateID", new { StateId = 1 }), "CityId", 1)["City"]);
        Assert.Equal("Father", (string)Row(Ok("GetRelationShipMasters"), "RelationID", 1)["Relationship"]);

        // Each section goes through its own action, and the reads below check each one separately.
        Ok("SaveKycDetails", new { CustomerID = id, DOB = "1996-04-12" });
        Ok("CustomerkycDetailsInsert", new { CustomerID = id, Designation = "Engineer", CompanyName = "Acme" });
        Ok("CustomerProofInsert", new { CustomerID = id, ProofTypeID = 1, IDNumber = "1234-5678-9012", IDProofImage = "aadhaar.jpg" });
        // ProofList carries several proofs in one call, unlike CustomerProofInsert, which carries
        // one.
        Ok("SaveCustomerProofDetails", new { CustomerID = id, ProofList = new[] { new { ProofTypeID = 2, IDNumber = "ABCDE1234F" } } });
        Ok("AddressDetailsInsert", new { CustomerID = id, Address = "4 Lake View", CityId = 1, StateId = 1, CountryID = 1, Pincode = "560034" });
        Ok("SaveEmergencyDetailsInsert", new { CustomerID = id, GardianName = "Ramesh Rao", RelationID = 1, ContactNumber = "9811111111" });
        Ok("SaveBankDetails", new { CustomerID = id, BankName = "SBI", AccountNumber = "000123456789", IFSC_Code = "SBIN0000001", HolderName = "Asha Rao" });
        Ok("SaveQualificationDetails", new { CustomerID = id, CollegeAlumni = "RV College" });
        Ok("SaveOtherDetails", new { CustomerID = id, BloodGroup = "O+", TwoWheelerNumber = "KA01AB1234" });

        Assert.Equal("000123456789", (string)Ok("GetCustomerBankDetails", new { CustomerID = id })[0]["AccountNumber"]);
        // No CustomerID is posted, so the customer comes from the session.
        var kyc = Ok("GetCustomerkycDetails");
        Assert.Equal("1996-04-12", (string)kyc["Customers"][0]["DOB"]);
        Assert.Equal("Engineer", (string)kyc["CustomerDataDetails"][0]["Designation"]);
        // The proofs saved by the two different actions are told apart by ProofTypeID.
        Assert.Equal("ABCDE1234F", (string)Row(kyc["CustomerProofs"], "ProofTypeID", 2)["IDNumber"]);
        Assert.Equal("aadhaar.jpg", (string)Row(kyc["CustomerProofs"], "ProofTypeID", 1)["IDProofImage"]);
        Assert.Equal("4 Lake View", (string)kyc["CustomerAddresses"][0]["Address"]);
        Assert.Equal("Ramesh Rao", (string)kyc["CustomerEmergencyContacts"][0]["GardianName"]);
        Assert.Equal("RV College", (string)kyc["CustomerQualifications"][0]["CollegeAlumni"]);
        Assert.Equal("O+", (string)kyc["CustomerOtherDetails"][0]["BloodGroup"]);
    }

    [Fact]
    public void DuesStatementsAndMailsComeFromTheCustomersInvoicesAndPayments()
    {
        string id = SignIn();
        Assert.Equal("Raldevia Aster", (string)Row(Ok("BindCustomerBookingHistory", new { CustomerID = id }), "BookingID", BookingID)["PropertyName"]);
        var history = Ok("GetCustomerPayementHistory", new { CustomerID = id });
        Assert.Equal(28000m, (decimal)Row(history["Payments"], "PaymentId", 1)["PaidAmount"]);
        // DueAmount must equal the sum of Amount minus PaidAmount over the dues, e.g. one 14000
        // invoice with nothing paid gives 14000.
        Assert.Equal(history["Dues"].AsArray().Sum(i => (decimal)i["Amount"] - (decimal)i["PaidAmount"]), (decimal)history["DueAmount"]);
        var statement = Ok("BindCustomerAccounts", new { CustomerID = id }).AsArray();
        Assert.Contains(statement, l => ((string)l["Narration"]).Contains("INV-0002") && (decimal)l["Debit"] == 14000m);
        // The last line's Balance must equal total debits minus total credits over the whole
        // statement.
        Assert.Equal(statement.Sum(l => (decimal)l["Debit"] - (decimal)l["Credit"]), (decimal)statement[^1]["Balance"]);

        // Mails sent before this point are skipped, so only this test's two mails to the seeded
        // address are checked.
        int sent = SiteFixture.Outbox().Count;
        Ok("SendInvoiceMail", new { InvoiceId = 2 });
        Ok("SendReceiptMail", new { PaymentId = 1 });
        var mails = SiteFixture.Outbox().Skip(sent).Where(m => (string)m["To"] == "asha@example.com").Select(m => (string)m["Message"]).ToList();
        Assert.Contains(mails, m => m.StartsWith("Invoice INV-0002:"));
        Assert.Contains(mails, m => m.StartsWith("Receipt 1:"));
        // An invoice id with no row must fail rather than send a mail.
        Assert.Equal("failed", Status("SendInvoiceMail", new { InvoiceId = 999 }));

        Assert.Matches(OrderId, (string)Ok("DuesConfirmation", new { CustomerID = id, BookingID, InvoiceId = 2, PaidAmount = 14000, Source = "RENTDUE" }));
        Assert.Matches(OrderId, (string)Ok("OfflinePaymentConfirmation", new { CustomerID = id, BookingID, InvoiceId = 2, PaidAmount = 14000, Source = "OFFLINE" }));
    }

    [Fact]
    public void CheckoutRequestTakesThePmSlotAndCanBeCancelled()
    {
        string id = SignIn();
        // Ten days from today, so the date is in the future on any run.
        string date = DateTime.Today.AddDays(10).ToString("yyyy-MM-dd");
        // Takes the first free slot; the request below books it.
        var slot = (string)Ok("PMAvailabilityForCheckout", new { PropertyID = 1, CheckOutDate = date })[0]["CheckInTime"];
        var charges = Ok("BindCustomerChargesForNotice", new { BookingID, CheckOutDate = date });
        // Notice charges are the 14000 monthly rent per day over 30 days, times 20 short days:
        // 466.67 × 20 = 9333.33, rounded to 9333.
        Assert.Equal((20, Math.Round(14000m / 30 * 20)), ((int)charges["ShortNoticeDays"], (decimal)charges["NoticeCharges"]));

        var request = Ok("CheckoutRequestInsert", new { CustomerID = id, BookingID, PropertyID = 1, CheckOutDate = date, CheckOutTime = slot, Reason = "Relocating" }).ToString();
        // Once requested, the slot must no longer be offered for that date.
        Assert.DoesNotContain(Ok("PMAvailabilityForCheckout", new { PropertyID = 1, CheckOutDate = date }).AsArray(), s => (string)s["CheckInTime"] == slot);
        var refund = Row(Ok("BindCustomerRefundDetails", new { CustomerID = id, BookingID }), "BookingID", BookingID);
        // Refund is the deposit less what is still due.
        Assert.Equal((decimal)refund["Deposit"] - (decimal)refund["DueAmount"], (decimal)refund["RefundAmount"]);
        Assert.Single(refund["Requests"].AsArray(), r => r["RequestId"].ToString() == request);

        Ok("CancelRaisedCheckoutRequest", new { RequestId = request });
        // Cancelling the same request a second time must fail.
        Assert.Equal("failed", Status("CancelRaisedCheckoutRequest", new { RequestId = request }));
        // The feedback answer is expected to be a positive id.
        Assert.True((int)Ok("FeedbackFormSubmit", new { CustomerID = id, BookingID, Reason = "Relocating", Improvements = "More parking" }) > 0);
    }

    [Fact]
    public void ServiceRequestsAndReferralsAreListedAfterTheyAreSent()
    {
        string id = SignIn();
        Assert.Equal("Water leakage", (string)Row(Ok("BindServiceRequestMasters"), "SRSubMasterId", 3)["SubCategory"]);
        var ticket = Ok("SendServiceRequest", new { CustomerID = id, BookingID, SRMasterId = 2, SRSubMasterId = 3, Description = "Tap leaking" });
        // The ticket id answered by SendServiceRequest finds the new ticket in the history, which
        // lists it as Open.
        Assert.Equal("Open", (string)Row(Ok("GetServiceRequestHistory", new { CustomerID = id }), "ServiceTicketID", ticket)["Status"]);
        var referral = Ok("ReferralInsert", new { CustomerID = id, ReferralName = "Kiran", ReferralMobile = "9123456780" });
        Assert.Equal("Kiran", (string)Row(Ok("GetReferralHistory", new { CustomerID = id }), "ReferralId", referral)["ReferralName"]);
    }

    [Fact]
    public void EmailIsVerifiedAndChangedThroughTheMailedLinks()
    {
        // Eight hex digits of a new GUID make both addresses unique per run, and a fresh sign-up
        // keeps the seeded customer's email unchanged.
        string stamp = Guid.NewGuid().ToString("N")[..8], oldEmail = $"old-{stamp}@example.com", newEmail = $"new-{stamp}@example.com";
        string id = SignUp(oldEmail).Id;
        // Takes the id= value from the latest outbox message to that address; Last throws if no
        // mail was sent, and a message without a match gives an empty token.
        string Token(string email) => Regex.Match((string)SiteFixture.Outbox().Last(m => (string)m["To"] == email)["Message"], @"id=(\w+)").Groups[1].Value;

        Ok("SendMailForVerification", new { CustomerID = id });
        Assert.Equal("success", Status("VerifyCustomerEmail", new { id = Token(oldEmail) }));
        // Posting Email sends the link to the new address instead of the current one.
        Ok("SendMailForVerification", new { CustomerID = id, Email = newEmail });
        string token = Token(newEmail);
        // Before saving, the token shows the pending new address.
        Assert.Equal(newEmail, (string)Ok("BindcustomerDetailsForEmailIdChange", new { id = token })[0]["NewEmailID"]);
        Ok("VerifySaveEmailId", new { id = token });
        var customer = Ok("CheckEmailVerified", new { CustomerID = id })[0];
        Assert.Equal((newEmail, true), ((string)customer["EmailID"], (bool)customer["IsEmailVerified"]));
        // The token that was already used must be refused.
        Assert.Equal("failed", Status("VerifyCustomerEmail", new { id = token }));
    }

    [Fact]
    public void TransferIsRequestedListedAndCancelled()
    {
        string id = SignIn();
        // The chosen room is kept in the session, and the next call reads it back without posting
        // anything.
        Ok("BindCustomerTransferDetails", new { BookingID, PropertyID = 1, RoomID = 101 });
        Assert.Equal(101, (int)Ok("GetCustomerTransferDetails")["RoomID"]);
        Assert.Equal(Mobile, (string)Ok("GetTransferDetailsBasedOnPreviousBooking", new { CustomerID = id })[0]["Mobile"]);
        // Rent difference is the 18000 rent of room 101 less the 14000 of the current booking,
        // which is 4000.
        Assert.Equal(18000m - 14000m, (decimal)Ok("GetTransferBookingDetails", new { BookingID, RoomID = 101 })["RentDifference"]);

        var request = Ok("Transferbooking", new { CustomerID = id, BookingID, PropertyID = 1, RoomID = 101 });
        // A new transfer request has StatusId 1, and after cancelling it has StatusId 3.
        Assert.Equal(1, (int)Row(Ok("GetTransferDetails", new { CustomerID = id }), "TransferReqId", request)["StatusId"]);
        Ok("CancelTransferRequest", new { TransferReqId = request });
        Assert.Equal(3, (int)Row(Ok("GetTransferDetails", new { CustomerID = id }), "TransferReqId", request)["StatusId"]);
    }

    [Fact]
    public void CoTenantIsValidatedMappedAndAnswered()
    {
        string id = SignIn();
        var coTenant = SignUp($"co-{Guid.NewGuid():N}@example.com");
        Assert.Equal(coTenant.Id, Ok("CheckCoTenantDetails", new { Mobile = coTenant.Mobile })["CustomerID"].ToString());
        // An unused mobile must not resolve to a customer.
        Assert.Equal("failed", Status("CheckCoTenantDetails", new { Mobile = "7000000000" }));
        var mapped = Ok("MapCoTenant", new { CustomerID = id, BookingID, Mobile = coTenant.Mobile, Name = "Ravi Das" });
        Assert.Equal(coTenant.Mobile, (string)Row(Ok("GetCotenantDetailsByCustomerID", new { CustomerID = id }), "CoTenantId", mapped)["Mobile"]);
        // The co-tenant answer is read back as IsStayingAlone on the booking's check-in details.
        Ok("CoTenantResponse", new { BookingID, IsStayingAlone = false });
        Assert.False((bool)Row(Ok("GetCustomerCheckinDetails", new { CustomerID = id }), "BookingID", BookingID)["IsStayingAlone"]);
    }

    public void Dispose() => browser.Dispose();
}
