/*
 * Drives the site's server-rendered pages through Browser, posting forms back as a browser would
 * and checking the HTML, redirect targets and the back office's api.log. The landing-page theory
 * walks one lead through a failed validation, the OTP step, a resend, a wrong and then a right
 * code, the thank-you page and the search redirect, reading codes and message counts from
 * SiteFixture's outbox. The other tests check the rendered name validator, sign-in redirects of
 * account pages, property pages named by their URL, hidden fields filled from posted values, old
 * addresses that redirect, and extensionless URLs.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static Raldevia.Tests.Browser;

namespace Raldevia.Tests;

[Collection("site")]
public class PageTests
{
    /// <summary>
    /// Resolves a relative or absolute Location against Browser.Site and keeps only path and query,
    /// so both forms compare the same; null when there is no Location header.
    /// </summary>
    static string Target(HttpResponseMessage answer) => answer.Headers.Location is { } to ? new Uri(new Uri(Browser.Site), to).PathAndQuery : null;

    /// <summary>
    /// "9" plus nine digits is always a ten-digit mobile, new on each run, so the outbox holds only
    /// this test's messages for it.
    /// </summary>
    static string NewMobile() => "9" + Random.Shared.Next(100000000, 999999999);

    /// <summary>
    /// Counts every outbox message to the mobile; this is only meaningful because NewMobile is
    /// fresh.
    /// </summary>
    static int Sent(string mobile) => SiteFixture.Outbox().Count(m => (string)m["To"] == mobile);

    /// <summary>
    /// The lead form as filled by a visitor; btnSubmit is posted so the postback acts as pressing
    /// that button.
    /// </summary>
    static Dictionary<string, string> Lead(string mobile, string name = "Asha") => new()
    {
        ["txtName"] = name, ["txtMobileNumber"] = mobile, ["txtEmail"] = "asha@example.com", ["ScheduleDate"] = "20-Dec-2026",
        ["slVisitSlots"] = "2", ["btnSubmit"] = "Submit"
    };

    /// <summary>
    /// Property "0" posts a lead with no property chosen and is logged as LandingPageLeadInsert
    /// instead of ScheduleVisitsInsert; two of the cases add UTM parameters to the page address.
    /// </summary>
    [Theory]
    [InlineData("bangalore", "city=bangalore&location=koramangala", "101", "")]
    [InlineData("chennai", "city=chennai&location=omr", "0", "?utm_source=ads&gclid=g1")]
    [InlineData("hyderabad", "city=hyderabad&location=madhapur", "302", "?utm_campaign=lp")]
    public void LandingPageLeadIsVerifiedByOtpAndGoesOnToThankYouAndSearch(string city, string location, string property, string query)
    {
        using var browser = new Browser();
        // The thank-you page carries the location query, which the later OK button turns into the
        // /search redirect.
        string page = $"/lp/{city}/pg-in-{city}", url = page + query, thankyou = page + "/thankyou?" + location, mobile = NewMobile();
        var lead = Lead(mobile);
        lead["ddlLocations"] = location;
        lead["ddlProperty"] = property;
        // Only the first case fills the hidden fields, and its verification answers with a script
        // call instead of a redirect.
        if (city == "bangalore")
        {
            // what the page's script copies from the drop-downs
            lead["hdnLocation"] = "Koramangala"; lead["hdnPropertyId"] = property;
            lead["hdnPropertyName"] = "Raldevia Koramangala"; lead["hdnURL"] = thankyou;
        }
        // new(lead) copies the form, so emptying the mobile here leaves lead intact for the next
        // post.
        string html = Text(browser.PostBack(url, browser.GetText(url), new(lead) { ["txtMobileNumber"] = "" }));
        Assert.Contains("Mobile number is required", html);
        Assert.DoesNotContain("id=\"txtOtp\"", html);
        // With a mobile the form gives way to the OTP box.
        html = Text(browser.PostBack(url, browser.GetText(url), lead));
        Assert.Contains("id=\"txtOtp\"", html);
        Assert.DoesNotContain("id=\"txtName\"", html);
        // The first code is kept only to pick a wrong code that differs from it.
        string first = SiteFixture.LastOtp(mobile);

        // The page method answers its result in "d"; a resend adds a second message to the mobile,
        // while a Browser with no lead in its session gets an empty answer.
        Assert.Equal("success", (string)browser.Api("/lp/Common/CommonLP.aspx/ResendOTP")["d"]);
        Assert.Equal(2, Sent(mobile));
        using (var stranger = new Browser()) Assert.Equal("", (string)stranger.Api("/lp/Common/CommonLP.aspx/ResendOTP")["d"]);

        var wrong = browser.PostBack(url, html, new() { ["txtOtp"] = first == "1111" ? "2222" : "1111", ["btnOtpSubmit"] = "Verify" });
        html = Text(wrong);
        // A wrong code re-renders the page with 200, the error and the OTP box still shown.
        Assert.Equal(HttpStatusCode.OK, wrong.StatusCode);
        Assert.Contains("Invalid OTP", html);
        Assert.Contains("id=\"txtOtp\"", html);

        // LastOtp is read again because the resend may have sent a different code.
        var right = browser.PostBack(url, html, new() { ["txtOtp"] = SiteFixture.LastOtp(mobile), ["btnOtpSubmit"] = "Verify" });
        if (city == "bangalore") Assert.Contains("Redirectthankyou()", Text(right));
        else Assert.Equal(thankyou, Target(right));
        string log = File.ReadAllText(Path.Combine(SiteFixture.Root, ".run", "api.log"));
        // The log line is the call's name followed by its JSON body, so the regex finds the insert
        // carrying this mobile.
        Assert.Matches($"{(property == "0" ? "LandingPageLeadInsert" : "ScheduleVisitsInsert")} .*\"Mobile\":\"{mobile}\"", log);
        // The update logged for this mobile must mark the number as validated.
        Assert.Contains("\"Mobile_Number_Validated\":true", Regex.Match(log, $"LandingPageLeadUpdate .*\"{mobile}\".*").Value);

        html = browser.GetText(thankyou);
        // Pressing OK on the thank-you page redirects to /search with the same location query.
        Assert.Equal("/search?" + location, Target(browser.PostBack(thankyou, html, new() { ["btnSubmit"] = "OK" })));

        // a later visit whose query string has no UTM parameters keeps the stored UTM cookies
        Assert.DoesNotContain(browser.Get(page + "?ref=mail").Headers.TryGetValues("Set-Cookie", out var cookies) ? cookies : [], cookie => cookie.StartsWith("utm_") || cookie.StartsWith("gclid"));
    }

    [Fact]
    public void LandingPageRequiresANameBeforeItPosts()
    {
        using var browser = new Browser();
        string html = browser.GetText("/lp/chennai/pg-in-chennai");
        Assert.Contains("rfvtxtName.controltovalidate = \"txtName\"", html);
        Assert.Contains("rfvtxtName.evaluationfunction = \"RequiredFieldValidatorEvaluateIsValid\"", html);
        // The name validator must be registered in Page_Validators, not only declared.
        Assert.Matches(@"Page_Validators\s*=\s*new Array\(document.getElementById \('rfvtxtName'\)", html);
    }

    [Fact]
    public void MyAccountPagesAskSignedOutVisitorsToLogInAndLoginSendsCustomersToDashboard()
    {
        using var browser = new Browser();
        foreach (string path in new[] { "/book?bid=1&room=2", "/myaccount/profile.aspx?tab=2&edit=1", "/myaccount/transferbooking.aspx?tid=1&room=2", "/KYC?step=1&doc=2" })
            Assert.Equal(path, System.Web.HttpUtility.ParseQueryString(new Uri(Browser.Site + Target(browser.Get(path))).Query)["redirect"]);
        foreach (string path in new[] { "/login", "/signup", "/home.aspx", "/mydues", "/customeraccounts", "/offlinepayment", "/emailverification", "/emailidchange" })
            Assert.Equal(HttpStatusCode.OK, browser.Get(path).StatusCode);

        // After sign-in the sign-in pages send the customer to /dashboard, and /book is served.
        browser.SignIn("9876543210");

        foreach (string path in new[] { "/login", "/signup", "/forgotpassword", "/resetpassword", "/changepassword" })
            Assert.Equal("/dashboard", Target(browser.Get(path)));
        Assert.Equal(HttpStatusCode.OK, browser.Get("/book").StatusCode);
    }

    [Fact]
    public void PropertyPageTakesItsNameFromTheUrl()
    {
        using var browser = new Browser();
        string url = "/bangalore/koramangala/raldevia-koramangala/rk01";
        string html = browser.GetText(url);
        // The title is the URL's property slug with dashes as spaces.
        Assert.Matches(@"<title>\s*raldevia koramangala\s*</title>", html);
        Assert.Contains("<meta name=\"description\" content=\"raldevia koramangala is a fully managed", html);
        // The canonical link is the full site address of the requested path.
        Assert.Contains($"<link href=\"{Browser.Site}{url}\" rel=\"canonical\"", html);

        // Without a slug the name parameter is used as given, and the UTM parameter does not
        // change it.
        Assert.Matches(@"<title>\s*Raldevia Indiranagar\s*</title>", browser.GetText("/property?name=Raldevia%20Indiranagar&utm_source=google"));
        Assert.Equal(HttpStatusCode.OK, browser.Get(url + "/album").StatusCode);
        Assert.Equal(HttpStatusCode.OK, browser.Get(url + "/360").StatusCode);
    }

    [Fact]
    public void ContentPagesAreServedAndOldAddressesRedirect()
    {
        using var browser = new Browser();
        foreach (string path in new[] { "/community/events/x", "/feedback/movein/1", "/corporate/", "/corporate/offline", "/awards-recognition/5", "/appview/tickettnc" })
            Assert.Equal(HttpStatusCode.OK, browser.Get(path).StatusCode);

        // Hidden collects the page's hidden inputs by name; the posted values must come back in
        // them unchanged.
        var feedback = Browser.Hidden(Text(browser.Post("/appview/checkoutfeedback", new Dictionary<string, string> { ["source"] = "2", ["bookingid"] = "77", ["customerid"] = "5" })));
        Assert.Equal(("2", "77", "5"), (feedback["hdnSourceTypeId"], feedback["hdnBookingIdchk"], feedback["hdnCustomerId"]));
        var refund = Browser.Hidden(Text(browser.Post("/appview/refunddetails", new Dictionary<string, string> { ["source"] = "2", ["bid"] = "77", ["checkoutdate"] = "31-Dec-2026", ["checkouttime"] = "10:00" })));
        Assert.Equal(("2", "77", "31-Dec-2026", "10:00"), (refund["hdnSourceTypeId"], refund["hdnBookingID"], refund["hdnCheckoutDate"], refund["hdnCheckoutTime"]));

        // All old addresses answer 301 except /pg/, which answers 302 and keeps its query.
        foreach (var (path, status, target) in new[]
        {
            ("/corporate", HttpStatusCode.MovedPermanently, "/corporate/"), ("/career", HttpStatusCode.MovedPermanently, "/careers/"),
            ("/flipbook/flipbook", HttpStatusCode.MovedPermanently, "/handbook/"), ("/landingpages/", HttpStatusCode.MovedPermanently, "/"),
            ("/hyderabad/coliving/offers", HttpStatusCode.MovedPermanently, "/"), ("/conflux", HttpStatusCode.MovedPermanently, "/"),
            ("/pg/?x=1", HttpStatusCode.Redirect, "/?x=1")
        })
        {
            var answer = browser.Get(path);
            Assert.Equal((status, target), (answer.StatusCode, Target(answer)));
        }
    }

    [Fact]
    public void ExtensionlessUrlIsServedByTheAspxOfThatPath()
    {
        using var browser = new Browser();
        // Each extensionless path is served by the page of the same path with .aspx, and a path
        // with no such page is 404.
        Assert.Contains("<title>Home</title>", browser.GetText("/myaccount/home"));
        Assert.Contains("<title>My dues</title>", browser.GetText("/myaccount/mydues"));
        Assert.Equal(HttpStatusCode.NotFound, browser.Get("/myaccount/nosuchpage").StatusCode);
    }
}
