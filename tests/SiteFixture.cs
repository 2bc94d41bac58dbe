using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

namespace Raldevia.Tests;

/// <summary>Starts the site with the README's start command (unless it already runs) and stops what it started.</summary>
public sealed class SiteFixture : IDisposable
{
    public static readonly string Root = FindRoot();
    readonly bool started;

    public SiteFixture()
    {
        // If something already listens on 8080, the fixture leaves it alone: started stays false,
        // so Dispose never stops a site it did not start.
        if (Listening(8080)) return;
        Run("start");
        started = true;
        using var client = new HttpClient { Timeout = TimeSpan.FromMinutes(3) };
        // Blocks until the site first answers, up to three minutes, so no test runs against a site
        // still starting; a timeout throws and fails the fixture.
        client.GetAsync("http://127.0.0.1:8080/").Wait();
    }

    public void Dispose()
    {
        if (started) Run("stop");
    }

    internal static void Run(string verb)
    {
        using var process = Process.Start(new ProcessStartInfo("bash", $"site.sh {verb}") { WorkingDirectory = Root });
        process.WaitForExit();
        if (process.ExitCode != 0) throw new Exception($"site.sh {verb} failed");
    }

    static bool Listening(int port)
    {
        try { using var tcp = new TcpClient("127.0.0.1", port); return true; }
        catch (SocketException) { return false; }
    }

    static string FindRoot()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "site.sh"))) dir = dir.Parent;
        return dir.FullName;
    }

    /// <summary>The messages the back office would have sent, newest last.</summary>
    public static List<JsonObject> Outbox()
    {
        string path = Path.Combine(Root, ".run", "outbox.txt");
        if (!File.Exists(path)) return new();
        // Blank lines are skipped; every other line must be one JSON object.
        return File.ReadAllLines(path).Where(l => l.Length > 0).Select(l => JsonNode.Parse(l).AsObject()).ToList();
    }

    /// <summary>The code of the last OTP sent to mobile.</summary>
    public static string LastOtp(string mobile) =>
        Regex.Match(Outbox().Last(m => (string)m["To"] == mobile && Regex.IsMatch((string)m["Message"], @"\b\d{4,6}\b"))["Message"].ToString(), @"\b\d{4,6}\b").Value;
}

/// <summary>
/// Tests in the "site" collection share one SiteFixture, so the site starts at most once for them.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture> { }

/// <summary>A browser: keeps cookies, does not follow redirects, posts JSON and forms (with the page's hidden fields).</summary>
public sealed class Browser : IDisposable
{
    public const string Site = "http://127.0.0.1:8080";
    readonly HttpClient client;

    public Browser()
    {
        // Redirects are not followed so tests can check the 302 and its Location; the cookie
        // container carries the session from VerifyOTP into UserLogin.
        client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false })
        { BaseAddress = new Uri(Site), Timeout = TimeSpan.FromMinutes(3) };
        client.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36");
    }

    public HttpResponseMessage Get(string path) => client.GetAsync(path).Result;

    public string GetText(string path) => Text(Get(path));

    public static string Text(HttpResponseMessage answer) => answer.Content.ReadAsStringAsync().Result;

    /// <summary>Signs in as the browser does (an OTP by SMS, read from the outbox) and answers UserLogin's answer.</summary>
    public JsonNode SignIn(string mobile)
    {
        Assert.Equal("success", (string)Api("/api/MyAccount/GenerateOTP", new { Mobile = mobile, TypeId = 1 })["Status"]);
        Assert.Equal("success", (string)Api("/api/MyAccount/VerifyOTP", new { OTP = int.Parse(SiteFixture.LastOtp(mobile)) })["Status"]);
        var login = Api("/api/MyAccount/UserLogin");
        Assert.Equal("success", (string)login["Status"]);
        return login;
    }

    /// <summary>Posts JSON to a Web API action and returns its answer (a JSON string answer is parsed too).</summary>
    public JsonNode Api(string path, object input = null)
    {
        var body = new StringContent(System.Text.Json.JsonSerializer.Serialize(input ?? new { }), Encoding.UTF8, "application/json");
        string text = client.PostAsync(path, body).Result.Content.ReadAsStringAsync().Result;
        var node = JsonNode.Parse(text);
        // An action that returns a string is serialized as a JSON string, so that string is parsed
        // a second time; any other answer is returned as parsed.
        return node is JsonValue v && v.TryGetValue(out string s) ? JsonNode.Parse(s) : node;
    }

    public HttpResponseMessage Post(string path, IEnumerable<KeyValuePair<string, string>> fields) =>
        client.PostAsync(path, new FormUrlEncodedContent(fields)).Result;

    /// <summary>Posts the form of html back to path: its hidden fields (view state) plus the given fields.</summary>
    public HttpResponseMessage PostBack(string path, string html, Dictionary<string, string> fields)
    {
        var all = Hidden(html);
        // Given fields override hidden fields of the same name.
        foreach (var field in fields) all[field.Key] = field.Value;
        return Post(path, all);
    }

    public static Dictionary<string, string> Hidden(string html)
    {
        var fields = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(html, @"<input[^>]*type=""hidden""[^>]*>"))
        {
            string name = Regex.Match(input.Value, @"name=""([^""]*)""").Groups[1].Value;
            // Inputs without a name are skipped; a missing value posts as an empty string.
            if (name.Length > 0) fields[WebUtility.HtmlDecode(name)] = WebUtility.HtmlDecode(Regex.Match(input.Value, @"value=""([^""]*)""").Groups[1].Value);
        }
        return fields;
    }

    public void Dispose() => client.Dispose();
}
