using System.Diagnostics;
using System.Net;
using Xunit;

namespace Raldevia.Tests;

[Collection("site")]
public class HostTests
{
    [Fact]
    public void SiteStartsAndServesTheBackOfficeLocationMenu()
    {
        using var browser = new Browser();
        var menu = browser.Api("/api/Raldevia/LoadHeaderLocationMenu");
        Assert.Equal("success", (string)menu["Status"]);
        Assert.Contains(menu["Data"].AsArray(), row => (string)row["URL"] == "pg-in-bangalore");

        // Twenty forwarded calls in a row. Below, field 2 of /proc/net/tcp is the remote address
        // and state 01 is an established connection; more than two open connections to the back
        // office fail the check.
        for (int i = 0; i < 20; i++) Assert.Equal("success", (string)browser.Api("/api/Raldevia/GetPropertiesOfTheMonth", new { City = "Chennai" })["Status"]);
        // the site's connections to the back office (port 5080 = 13D8) that are still open after its forwarded calls
        Assert.InRange(File.ReadLines("/proc/net/tcp").Skip(1).Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries)).Count(f => f[2].EndsWith(":13D8") && f[3] == "01"), 0, 2);

        // the application starts again while the back office is down, and serves its pages
        browser.Api("/api/MyAccount/BindCustomerTransferDetails", new { BookingID = "1" });
        // The session value set just above is what the loop below watches, to tell when the
        // restarted application has taken over.
        try
        {
            // Stops the back office by the pid in its file. WaitForExit waits only for the kill
            // command to finish.
            Process.Start("kill", File.ReadAllText(Path.Combine(SiteFixture.Root, ".run", "api.pid")).Trim()).WaitForExit();
            // Touching Web.config makes ASP.NET restart the application, which then starts while
            // the back office is down.
            File.SetLastWriteTimeUtc(Path.Combine(SiteFixture.Root, "Raldevia.Website/Web.config"), DateTime.UtcNow);
            // Polls for at most 60 × 0.5 s = 30 s.
            for (int i = 0; i < 60 && Browser.Text(browser.Post("/api/MyAccount/GetCustomerTransferDetails", [])).Contains("success"); i++) Thread.Sleep(500); // until the session is gone with the old application
            Assert.Equal(HttpStatusCode.OK, browser.Get("/lp/chennai/pg-in-chennai").StatusCode);
            // calls to the down back office fail as failures: a forwarded call, the location menu (not cached from a failed call), and a gateway answer that can't be recorded is logged
            Assert.Equal("failed", (string)browser.Api("/api/Raldevia/GetPropertiesOfTheMonth", new { City = "Chennai" })["Status"]);
            Assert.Equal("failed", (string)browser.Api("/api/Raldevia/LoadHeaderLocationMenu")["Status"]);
            // Counts that entry across every *Logs* file in .run, so the check below can see
            // exactly one more.
            int Logged() => Directory.GetFiles(Path.Combine(SiteFixture.Root, ".run"), "*Logs*").Sum(f => File.ReadAllText(f).Split("RentDueResponseHandler.SaveCheckinAndMonthlyDuePayments(order_id: 9001)").Length - 1);
            int logged = Logged();
            // A CCAvenue success answer whose recording needs the back office. With the back
            // office down, exactly one log entry is expected.
            browser.Post("/RentDueResponseHandler.aspx", new Dictionary<string, string> { ["encResp"] = PaymentTests.CcaEncrypt("order_id=9001&order_status=Success&amount=14000.00&merchant_param1=2&merchant_param2=1&merchant_param3=1&merchant_param5=2") });
            Assert.Equal(logged + 1, Logged());
        }
        finally { SiteFixture.Run("start"); }
    }

    [Fact]
    public void WebApiKeepsSessionAcrossRequestsOnlyWithItsCookie()
    {
        using var browser = new Browser();
        browser.Api("/api/MyAccount/BindCustomerTransferDetails", new { BookingID = "77", PropertyID = 3 });
        var kept = browser.Api("/api/MyAccount/GetCustomerTransferDetails");
        Assert.Equal("success", (string)kept["Status"]);
        Assert.Equal("77", (string)kept["Data"]["BookingID"]);

        using var stranger = new Browser();
        Assert.Equal("failed", (string)stranger.Api("/api/MyAccount/GetCustomerTransferDetails")["Status"]);
    }

    [Fact]
    public void DatepickerConfigAnswersToday()
    {
        using var browser = new Browser();
        string answer = browser.GetText("/api/AMP/DatepickerConfig?ConfigDate=today");
        Assert.Contains(DateTime.Now.ToString("dd-MMM-yyyy"), answer);
    }

    [Fact]
    public void LoginDetailsFailWhenNobodySignedIn()
    {
        using var browser = new Browser();
        Assert.Equal("failed", (string)browser.Api("/api/MyAccount/GetLoginDetails")["Status"]);
    }
}
