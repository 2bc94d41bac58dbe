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
