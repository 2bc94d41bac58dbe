// Part of the back-office stand-in: the customer-account endpoints (booking, check-in, KYC, dues,
// checkout, service requests, referrals, e-mail, transfer, co-tenants).
using System.Text.Json.Nodes;
using static RaldeviaApi.Endpoints;

namespace RaldeviaApi;

public static class AccountEndpoints
{
    public static readonly Dictionary<string, Func<JsonObject, JsonNode>> Handlers = new(StringComparer.OrdinalIgnoreCase)
    {
    };
}
