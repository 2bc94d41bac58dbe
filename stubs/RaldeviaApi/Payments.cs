// Part of the back-office stand-in: the payment endpoints (payment references and their completion).
using System.Text.Json.Nodes;
using static RaldeviaApi.Endpoints;

namespace RaldeviaApi;

public static class Payments
{
    public static readonly Dictionary<string, Func<JsonObject, JsonNode>> Handlers = new(StringComparer.OrdinalIgnoreCase)
    {
    };
}
