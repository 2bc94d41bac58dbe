// Part of the back-office stand-in: the in-memory tables, seeded from seed*.json, and the outbox.
using System.Text.Json.Nodes;

namespace RaldeviaApi;

public static class Store
{
    public static Dictionary<string, JsonArray> Tables = new(StringComparer.OrdinalIgnoreCase);
    static string outboxPath;

    public static void Load(string seedFolder, string outbox)
    {
        outboxPath = outbox;
        foreach (string seedPath in Directory.GetFiles(seedFolder, "seed*.json"))
            foreach (var table in JsonNode.Parse(File.ReadAllText(seedPath)).AsObject())
                Tables[table.Key] = table.Value.DeepClone().AsArray();
    }

    public static JsonArray Table(string name)
    {
        if (!Tables.TryGetValue(name, out var rows)) Tables[name] = rows = new JsonArray();
        return rows;
    }

    /// <summary>Rows whose columns equal every given value (compared as text, ignoring case).</summary>
    public static IEnumerable<JsonObject> Where(string table, params (string Column, object Value)[] filters) =>
        Table(table).Select(r => r.AsObject()).Where(r => filters.All(f => string.Equals(Text(r[f.Column]), Text(f.Value), StringComparison.OrdinalIgnoreCase)));

    /// <summary>Stores a copy of row with a new Id column (named idColumn) and returns that id.</summary>
    public static int Insert(string table, JsonObject row, string idColumn = "Id")
    {
        var rows = Table(table);
        int id = rows.Select(r => int.TryParse(Text(r[idColumn]), out int n) ? n : 0).DefaultIfEmpty(0).Max() + 1;
        var copy = row.DeepClone().AsObject();
        copy[idColumn] = id;
        rows.Add(copy);
        return id;
    }

    public static string Text(object value) => value switch
    {
        null => "",
        JsonValue v when v.TryGetValue(out string s) => s,
        JsonNode n => n.ToJsonString(),
        _ => Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture),
    };

    /// <summary>Writes a message that the back office would send (SMS, e-mail, WhatsApp) to the outbox.</summary>
    public static void Send(string channel, string to, string message)
    {
        var line = new JsonObject { ["Time"] = DateTime.Now.ToString("s"), ["Channel"] = channel, ["To"] = to, ["Message"] = message };
        lock (outboxPath) File.AppendAllText(outboxPath, line.ToJsonString() + Environment.NewLine);
    }
}
