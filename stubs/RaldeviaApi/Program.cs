// Stand-in for the Raldevia back office (a CRM with bookings, rents, KYC, SMS, e-mail, WhatsApp and
// smart locks), which would outgrow every caller: the HTTP API at apiBaseUrl and the SQL Server of
// conRaldeVia, over in-memory tables seeded from seed*.json. Messages it would send go to outbox.txt.
// Usage: RaldeviaApi <run folder> [http port] [sql port]
using System.Net;
using System.Text;
using System.Text.Json.Nodes;

namespace RaldeviaApi;

public static class Program
{
    public static void Main(string[] args)
    {
        string runDir = args.Length > 0 ? args[0] : ".";
        int httpPort = args.Length > 1 ? int.Parse(args[1]) : 5080;
        int sqlPort = args.Length > 2 ? int.Parse(args[2]) : 5433;
        Directory.CreateDirectory(runDir);
        Store.Load(AppContext.BaseDirectory, Path.Combine(runDir, "outbox.txt"));
        new Thread(() => Tds.Listen(sqlPort)) { IsBackground = true }.Start();
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{httpPort}/");
        listener.Start();
        Console.WriteLine($"back office on http://127.0.0.1:{httpPort}/, SQL on 127.0.0.1:{sqlPort}");
        while (true)
        {
            var context = listener.GetContext();
            ThreadPool.QueueUserWorkItem(_ => Serve(context));
        }
    }

    static void Serve(HttpListenerContext context)
    {
        string path = context.Request.Url.AbsolutePath.Trim('/');
        while (path.Contains("//")) path = path.Replace("//", "/");
        string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
        JsonObject input;
        try { input = JsonNode.Parse(body) as JsonObject ?? new JsonObject(); }
        catch { input = new JsonObject(); }
        foreach (string key in context.Request.QueryString.AllKeys.Where(k => k != null))
            input[key] = context.Request.QueryString[key];
        JsonNode answer;
        int status = 200;
        Console.WriteLine($"{context.Request.HttpMethod} {path} {body}");
        if (!Endpoints.Find(path, out var handler))
        {
            status = 404;
            answer = Endpoints.Failed("no such endpoint: " + path);
        }
        else
        {
            try { lock (Store.Tables) answer = handler(input); }
            catch (Exception ex) { answer = Endpoints.Failed(ex.Message); Console.WriteLine(ex); }
        }
        byte[] bytes = Encoding.UTF8.GetBytes(answer.ToJsonString());
        context.Response.StatusCode = status;
        context.Response.ContentType = "application/json; charset=utf-8";
        context.Response.OutputStream.Write(bytes);
        context.Response.Close();
    }
}
