// Part of the back-office stand-in: one short entry an endpoint, keyed by its path (lower case).
using System.Text.Json.Nodes;

namespace RaldeviaApi;

public static class Endpoints
{
    public static JsonObject Success(JsonNode data, string message = "") => new() { ["Status"] = "success", ["Message"] = message, ["Data"] = data };
    public static JsonObject Failed(string message) => new() { ["Status"] = "failed", ["Message"] = message, ["Data"] = null };
    public static bool Find(string path, out Func<JsonObject, JsonNode> handler) =>
        Handlers.TryGetValue(path, out handler) || AccountEndpoints.Handlers.TryGetValue(path, out handler) || Payments.Handlers.TryGetValue(path, out handler);

    public static JsonArray Rows(IEnumerable<JsonObject> rows) => new(rows.Select(r => (JsonNode)r.DeepClone()).ToArray());

    public static readonly Dictionary<string, Func<JsonObject, JsonNode>> Handlers = new(StringComparer.OrdinalIgnoreCase)
    {
        ["crmapi/propertycrm/getlocationmenuforweb"] = input => Success(Rows(Store.Where("LocationMenu"))),
    };
}
