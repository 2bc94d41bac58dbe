/*
 * Drives the site's JSON endpoints the way a visitor's pages would, with a new Browser for each
 * test, and compares each answer with fixed expected values. Ok asserts a "success" Status and
 * unwraps Data, and List flattens an array to one comma-joined column, so a whole result is
 * compared as one string and row order counts. Some tests depend on call order: a visit insert
 * between two slot listings, an opt-out before an opt-in, and an OTP generation before its
 * verification. Sent OTPs and messages are read back through SiteFixture.
 */
using System.Net;
using System.Text.Json.Nodes;
using Xunit;

namespace Raldevia.Tests;

/// <summary>
/// Shares the "site" collection with the other test classes, so xUnit runs them one at a time
/// against the same running site instead of in parallel.
/// </summary>
[Collection("site")]
public class BrowsingTests
{
    /// <summary>
    /// A random day 1 to 99999 days ahead, chosen once and shared by every test in the class, so a
    /// run is unlikely to find its visit slots already taken by an earlier run.
    /// </summary>
    static readonly string VisitDate = DateTime.Today.AddDays(Random.Shared.Next(1, 100000)).ToString("dd-MMM-yyyy");

    /// <summary>
    /// A failed answer stops the test here on the Status check instead of failing later on a null
    /// Data.
    /// </summary>
    static JsonNode Ok(JsonNode answer)
    {
        Assert.Equal("success", (string)answer["Status"]);
        return answer["Data"];
    }

    /// <summary>
    /// Each row's value for the column is written with ToString and joined without spaces, e.g.
    /// rows with PropertyID 1 and 2 give "1,2"; Data must be an array, and a row without the column
    /// throws.
    /// </summary>
    static string List(JsonNode rows, string column) => string.Join(",", rows.AsArray().Select(r => r[column].ToString()));

    /// <summary>
    /// Single makes the test fail unless exactly one redirect value is sent, and GetValues throws
    /// when the header is missing.
    /// </summary>
    static string Redirect(HttpResponseMessage response) => response.Headers.GetValues("AMP-Redirect-To").Single();

    [Fact]
    public void VisitorBrowsesMenusPropertiesAndPlaces()
    {
        using var b = new Browser();
        // The menu filters go as strings, not numbers, in the posted body.
        Assert.Equal("Koramangala,HSR Layout", List(Ok(b.Api("/api/Raldevia/GetMenuDetailsByTypeId", new { MenuTypeIds = "2", ParentMenuIds = "1" })), "LocationName"));
        Assert.Equal("Raldevia Cedar", List(Ok(b.Api("/api/Raldevia/GetPropertiesOfTheMonth", new { City = "Chennai" })), "PropertyName"));
        Assert.Equal("1,2", List(Ok(b.Api("/api/Raldevia/GetPropertySearchDetails", new { City = "Bangalore" })), "PropertyID"));
        // The property details are one object, and only its Rooms array is listed.
        Assert.Equal("C-301,C-302", List(Ok(b.Api("/api/Raldevia/GetPropertyDetailsById", new { PropertyID = 3 }))["Rooms"], "RoomName"));
        Assert.Equal("A-101,A-102", List(Ok(b.Api("/api/Raldevia/GetPropertyAvailablityDetails", new { PropertyID = 1 })), "RoomName"));
        // The same point is used for both nearby searches, so places and properties are checked
        // around one location.
        var here = new { Latitude = "12.9352", Longitude = "77.6245" };
        Assert.Equal("St. John's Hospital,Forum Mall", List(Ok(b.Api("/api/Raldevia/GetNearByDetailsByCoordinates", here)), "PlaceName"));
        Assert.Equal("1,2", List(Ok(b.Api("/api/Raldevia/GetNearByPropertyByCoordinates", here)), "PropertyID"));
        Assert.Equal("Hyderabad", (string)Ok(b.Api("/api/Raldevia/GetCityByCoordinates", new { Latitude = "17.44", Longitude = "78.35" }))["City"]);
        Assert.Equal("Metro Daily", List(Ok(b.Api("/api/Raldevia/GetNewsCoverage", new { LocationID = 3 })), "Publisher"));
        Assert.Equal("vr/aster-lobby.jpg", List(Ok(b.Api("/api/Raldevia/GetVirtualRealityImagesForProperty", new { PropertyID = 1 })), "Image"));
        // This endpoint is read with a plain GET and parsed here, but it is still wrapped in
        // Status and Data like the posted calls.
        Assert.Equal("About Raldevia", List(Ok(JsonNode.Parse(b.GetText("/api/Raldevia/GetCorporatePageContent"))), "Title"));
        Assert.Equal("Students", List(Ok(b.Api("/api/Raldevia/CompatibilityDetailsByLocationId", new { LocationID = 3 })), "Attributes"));
        Assert.Equal("FreshMeals", List(Ok(b.Api("/api/Raldevia/BindPartners", new { CustomerID = 1 })), "PartnerName"));
        // A partial search text returns two arrays, locations and properties.
        var suggestions = Ok(b.Api("/api/Raldevia/GetSuggestionsBasedonSearchText", new { Search = "velach" }));
        // Both lists are joined with "|" so one assertion checks both halves of the answer.
        Assert.Equal("Velachery|Raldevia Cedar", List(suggestions["Locations"], "LocationName") + "|" + List(suggestions["Properties"], "PropertyName"));
        Assert.Equal("HSR Layout", (string)Ok(b.Api("/api/Raldevia/GetDetailsByPlaceId", new { PlaceId = "place-hsr-layout" }))["LocationName"]);
    }

    [Fact]
    public void ScheduledVisitTakesItsSlotAndEnquiriesAreStored()
    {
        using var b = new Browser();
        // The same request is sent before and after the booking, so the only difference between
        // the two listings is the slot taken.
        var slots = new { PropertyID = 2, Date = VisitDate };
        // On the fresh VisitDate all three slots are still open.
        Assert.Equal("1,2,3", List(Ok(b.Api("/api/Raldevia/GetSchedulevisitsTimeSlots", slots)), "PickupTimeId"));
        var visitor = new { Name = "Ravi", Mobile = "9000000201", Email = "ravi@example.com", PropertyID = 2, PickupDate = VisitDate, PickupTimeId = 2 };
        // This insert answers its new id as a string, hence the parse.
        Assert.True(int.Parse((string)Ok(b.Api("/api/Raldevia/PropertyScheduleVisitInsert", visitor))) > 0);
        // Booking slot 2 removes it, leaving "1,3".
        Assert.Equal("1,3", List(Ok(b.Api("/api/Raldevia/GetSchedulevisitsTimeSlots", slots)), "PickupTimeId"));
        // Unlike the inserts around it, this id comes back as a JSON number and is cast directly.
        Assert.True((int)Ok(b.Api("/api/Raldevia/ContactUsInsert", new { Name = "Ravi", Email = "ravi@example.com", Message = "Call me" })) > 0);
        // The visitor object is reused as is for a lead and a tour booking; each must answer a
        // positive id.
        Assert.True(int.Parse((string)Ok(b.Api("/api/Raldevia/SaveLeadDetails", visitor))) > 0);
        Assert.True(int.Parse((string)Ok(b.Api("/api/CoWork/BookaTour", visitor))) > 0);
    }

    [Fact]
    public void AmpLeadWithVisitIsVerifiedOnlyWithItsOtp()
    {
        using var b = new Browser();
        // The AMP endpoints answer a bare array, not a Status/Data wrapper, so the text is parsed
        // and listed directly; ExcludedIds=3 leaves the two cities shown.
        Assert.Equal("Bangalore,Chennai", List(JsonNode.Parse(b.GetText("/api/AMP/GetLocations?TypeIds=1&ParentIds=&ExcludedIds=3")), "LocationName"));
        Assert.Equal("Raldevia Cedar", List(JsonNode.Parse(b.GetText("/api/AMP/GetProperties?lat=12.98&strlong=80.22")), "PropertyName"));
        // ddlLocations holds a query string that comes back on the search redirect after
        // verification, while ddlProperties and ddlTimeSlots post "id,label" pairs.
        var lead = b.Post("/api/AMP/LandingPageLeadCapture", new Dictionary<string, string>
        {
            ["txtName"] = "Meena", ["txtMobileNumber"] = "9000000301", ["txtEmail"] = "meena@example.com", ["ddlLocations"] = "?city=chennai&area=velachery&type=pg&loc=Chennai",
            ["ddlProperties"] = "3,Raldevia Cedar", ["txtScheduleDate"] = VisitDate, ["ddlTimeSlots"] = "1,10:00 AM - 11:00 AM", ["redirectURL"] = "lp/chennai/otp",
        });
        // The relative redirectURL comes back as an absolute address on the site.
        Assert.Equal("http://127.0.0.1:8080/lp/chennai/otp", Redirect(lead));
        // The lead already holds slot 1 of property 3 on VisitDate before its OTP is verified, so
        // only 2 and 3 are listed.
        Assert.Equal("2,3", List(JsonNode.Parse(b.GetText($"/api/AMP/GetScheduleVisitTimeSlots?ScheduleDate={VisitDate}&PropertyId=3")), "PickupTimeId"));

        var wrong = b.Post("/api/AMP/VerifyOTPWithInsert", new Dictionary<string, string> { ["txtOTP"] = "1" });
        // A wrong code is answered with 404 and an error text, not with a redirect.
        Assert.Equal(HttpStatusCode.NotFound, wrong.StatusCode);
        Assert.Contains("Invalid OTP", Browser.Text(wrong));
        // The right code is the last OTP sent to the lead's mobile, and the redirect target adds
        // the ddlLocations query to /search.
        var right = b.Post("/api/AMP/VerifyOTPWithInsert", new Dictionary<string, string> { ["txtOTP"] = SiteFixture.LastOtp("9000000301"), ["AgeGroup"] = "25-30" });
        Assert.Equal("http://127.0.0.1:8080/search?city=chennai&area=velachery&type=pg&loc=Chennai", Redirect(right));

        // A second Browser has its own cookies, so its leads don't share the first one's session.
        using var other = new Browser();
        // A cowork lead goes back to its redirectURL with isverify=0 instead of an OTP step.
        Assert.Equal("http://127.0.0.1:8080/cowork247?isverify=0", Redirect(other.Post("/api/AMP/CoworkLeadInsert", new Dictionary<string, string>
            { ["txtName"] = "Kiran", ["txtMobileNumber"] = "9000000302", ["txtEmail"] = "kiran@example.com", ["ddlLocations"] = "1,Koramangala", ["redirectURL"] = "cowork247" })));
        // Here redirectURL already starts with a slash and is still answered as one absolute
        // address.
        Assert.Equal("http://127.0.0.1:8080/thankyou", Redirect(other.Post("/api/AMP/LeadCapture", new Dictionary<string, string>
            { ["customer_name"] = "Kiran", ["customer_mobile"] = "9000000302", ["customer_email"] = "kiran@example.com", ["preferred-location"] = "loc=Bangalore", ["redirectURL"] = "/thankyou" })));

        // no OTP could be sent (no mobile number): an error, not a success or a redirect to the OTP step
        var noOtp = other.Post("/api/AMP/CoworkLeadInsert", new Dictionary<string, string> { ["txtName"] = "Kiran", ["txtMobileNumber"] = "", ["ddlLocations"] = "1,Koramangala", ["redirectURL"] = "cowork247" });
        // ExpectationFailed (417) is the answer for a lead whose OTP could not be sent.
        Assert.Equal(HttpStatusCode.ExpectationFailed, noOtp.StatusCode);
        Assert.False(noOtp.Headers.Contains("AMP-Redirect-To"));
        Assert.Equal(HttpStatusCode.ExpectationFailed, other.Post("/api/AMP/LandingPageLeadCapture", new Dictionary<string, string>
            { ["txtName"] = "Meena", ["txtMobileNumber"] = "", ["ddlLocations"] = "?city=chennai&area=velachery&type=pg&loc=Chennai", ["redirectURL"] = "lp/chennai/otp" }).StatusCode);
    }

    [Fact]
    public void CommunityPagesListTheirItemsAndKeepContestEntries()
    {
        using var b = new Browser();
        Assert.Equal("Pongal Lunch", List(Ok(b.Api("/api/Raldevia/GetEvents", new { LocationId = 3 })), "HeadLine"));
        Assert.Equal("events/open-mic.jpg", List(Ok(b.Api("/api/Raldevia/GetEventCollage", new { LocationID = 1 })), "Image"));
        Assert.Equal("Best Co-living Brand", List(Ok(b.Api("/api/Raldevia/GetAchievements")), "Title"));
        Assert.Equal("awards/best-brand-stage.jpg", List(Ok(b.Api("/api/Raldevia/GetAchievementImagesForAchievementId", new { AchievementId = 1 })), "Image"));
        Assert.Equal("Instagram", List(Ok(b.Api("/api/Raldevia/GetSocialMediaPosts")), "Platform"));
        Assert.Equal("Pongal", List(Ok(b.Api("/api/Raldevia/GetFoodMenuDetails", new { PropertyID = 3 })), "Breakfast"));
        Assert.Equal("Solar Stars", List(Ok(b.Api("/api/Raldevia/BindContests", new { ContestId = 1 })), "ContestName"));
        // A new name on each run lets the later Contains find this run's entry among those left by
        // earlier runs.
        string image = $"contests/{Guid.NewGuid():N}.jpg";
        // Only the success Status of the insert is checked; its effect is checked through the
        // listing.
        Ok(b.Api("/api/Raldevia/ContestInsert", new { ContestId = 1, CustomerID = 1, Name = "Asha", Image = image }));
        // Contains, not Equal, because earlier entries for contest 1 stay in the list.
        Assert.Contains(image, List(Ok(b.Api("/api/Raldevia/BindImagesForContestId", new { ContestId = 1 })), "Image"));
        Assert.Equal("Property,Food,Housekeeping", List(Ok(b.Api("/api/Raldevia/GetFeedbackMasterDetails")), "Source"));
        // The feedback insert answers its id as a JSON number.
        Assert.True((int)Ok(b.Api("/api/Raldevia/SaveFeedbackDetails", new { FeedbackForId = 2, PropertyID = 1, Rating = 4, Comments = "Good food" })) > 0);
    }

    [Fact]
    public void WhatsAppMessagesGoOnlyToOptedInCustomers()
    {
        using var b = new Browser();
        // One object serves the opt-out, the opt-in, both checks and the send, so they all concern
        // the same customer.
        var customer = new { CustomerID = 1, RequestFrom = 1, ReplyMessage = "Your visit is confirmed" };
        // Opting out first gives a known starting state whatever earlier runs left behind.
        Ok(b.Api("/api/Raldevia/WhatsAppCustomerOptOut", customer));
        Assert.False((bool)Ok(b.Api("/api/Raldevia/CheckCustomerWhatsAppOptIn", customer))["IsOptIn"]);
        // Read without Ok because a "failed" Status is the expected answer while the customer is
        // opted out.
        Assert.Equal("failed", (string)b.Api("/api/Raldevia/SendWhatsAppMessage", customer)["Status"]);
        Ok(b.Api("/api/Raldevia/WhatsAppCustomerOptIn", customer));
        Assert.True((bool)Ok(b.Api("/api/Raldevia/CheckCustomerWhatsAppOptIn", customer))["IsOptIn"]);
        Ok(b.Api("/api/Raldevia/SendWhatsAppMessage", customer));
        // Last picks the newest WhatsApp message, since the outbox keeps messages from earlier
        // tests.
        var sent = SiteFixture.Outbox().Last(m => (string)m["Channel"] == "WhatsApp");
        // The message goes to customer 1's number with the reply text unchanged.
        Assert.Equal("WhatsApp|9876543210|Your visit is confirmed", $"{sent["Channel"]}|{sent["To"]}|{sent["Message"]}");
    }

    [Fact]
    public void CareersListMastersAndJobsAndTakeApplications()
    {
        using var b = new Browser();
        // All masters come back in one array and are listed by Name in answer order.
        Assert.Equal("Property Manager,Software Engineer,Operations,Technology", List(Ok(JsonNode.Parse(b.GetText("/api/Raldevia/GetAllCareerMasters"))), "Name"));
        Assert.Equal("Software Engineer", List(Ok(b.Api("/api/Raldevia/GetCareerJobs", new { DepartmentId = 2 })), "TitleName"));
        // The candidate insert answers its id as a JSON number.
        Assert.True((int)Ok(b.Api("/api/Raldevia/CandidateDetailsInsert", new { JobId = 2, FirstName = "Nila", LastName = "K", Mobile = "9000000601", Email = "nila@example.com" })) > 0);
    }

    [Fact]
    public void CustomerSignsInWithOtpAfterAWrongOneAndNewCustomerSignsUp()
    {
        using var b = new Browser();
        // GenerateOTP must come first: VerifyOTP checks against the OTP held for this session.
        Ok(b.Api("/api/MyAccount/GenerateOTP", new { Mobile = "9876543210", TypeId = 1 }));
        // The wrong code is 12345 unless that is the code actually sent, then 1, so it never
        // matches; the answer is read without Ok because it is a failure.
        Assert.Equal("Invalid OTP !", (string)b.Api("/api/MyAccount/VerifyOTP", new { OTP = SiteFixture.LastOtp("9876543210") == "12345" ? 1 : 12345 })["Message"]);
        // The code is posted as a number, so the text from the outbox is parsed first.
        Ok(b.Api("/api/MyAccount/VerifyOTP", new { OTP = int.Parse(SiteFixture.LastOtp("9876543210")) }));
        // After verification UserLogin answers the customer with that mobile.
        Assert.Equal("Asha", (string)Ok(b.Api("/api/MyAccount/UserLogin"))["FirstName"]);
        Assert.Equal("9876543210", (string)Ok(b.Api("/api/MyAccount/GetLoginDetails"))["Mobile"]);
        Ok(b.Api("/api/MyAccount/UserLogout"));
        // Logging out ends the session's sign-in, so the same call now fails.
        Assert.Equal("failed", (string)b.Api("/api/MyAccount/GetLoginDetails")["Status"]);

        // "8" plus a number from 100000000 to 999999998 always gives ten digits, and a new one on
        // each run keeps the signup from meeting an earlier one.
        string mobile = "8" + Random.Shared.Next(100000000, 999999999);
        Ok(b.Api("/api/MyAccount/Signup", new { FirstName = "Dev", LastName = "Iyer", Email = "dev@example.com", Mobile = mobile }));
        Assert.Equal("Dev", List(Ok(b.Api("/api/MyAccount/CustomerDetailsByMobile", new { Mobile = mobile })), "FirstName"));
    }
}
