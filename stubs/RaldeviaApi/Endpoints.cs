// Part of the back-office stand-in: one short entry an endpoint, keyed by its path (lower case).
using System.Globalization;
using System.Text.Json.Nodes;

namespace RaldeviaApi;

public static class Endpoints
{
    public static JsonObject Success(JsonNode data, string message = "") => new() { ["Status"] = "success", ["Message"] = message, ["Data"] = data };
    public static JsonObject Failed(string message) => new() { ["Status"] = "failed", ["Message"] = message, ["Data"] = null };
    public static bool Find(string path, out Func<JsonObject, JsonNode> handler) =>
        Handlers.TryGetValue(path, out handler) || AccountEndpoints.Handlers.TryGetValue(path, out handler) || Payments.Handlers.TryGetValue(path, out handler);

    public static JsonArray Rows(IEnumerable<JsonObject> rows) => new(rows.Select(r => (JsonNode)r.DeepClone()).ToArray());

    public static decimal Number(JsonNode node) => decimal.TryParse(Store.Text(node), NumberStyles.Any, CultureInfo.InvariantCulture, out decimal n) ? n : 0;

    public static string Now() => DateTime.Now.ToString("s");

    /// <summary>Sets the given columns on row and answers it.</summary>
    public static JsonObject With(JsonObject row, params (string Column, JsonNode Value)[] values)
    {
        foreach (var (column, value) in values) row[column] = value;
        return row;
    }

    public static string EmailOf(JsonObject customer) => Store.Text(customer["EmailID"]) is var email && email != "" ? email : Store.Text(customer["Email"]);

    public static readonly Dictionary<string, Func<JsonObject, JsonNode>> Handlers = new(StringComparer.OrdinalIgnoreCase)
    {
        ["crmapi/propertycrm/getlocationmenuforweb"] = input => Success(Rows(Store.Where("LocationMenu"))),

        // Property browsing
        ["crmapi/propertycrm/headermenudetails"] = i => Success(Rows(Store.Where("LocationMenu").Where(r =>
            In(Val(i, "MenuTypeIds"), r["MenuTypeId"], true) && In(Val(i, "ParentMenuIds"), r["ParentMenuId"], true) && !In(Val(i, "ExcludedIds"), r["Id"], false)))),
        ["crmapi/propertycrm/getpropertiesofthemonth"] = i => Success(Rows(Match("Properties", i, "LocationId", "City").Where(p => Store.Text(p["IsRaldeViaPropertyOfTheMonth"]) == "true"))),
        ["crmapi/propertycrm/getpropertydetails_v2_web"] = i => Get("Properties", i, "PropertyID", "LocationId", "City", "Area"),
        ["crmapi/propertycrm/getpropertydetailsbyidforweb_v2"] = i =>
        {
            if (Store.Where("Properties", ("PropertyID", Val(i, "PropertyID") ?? "")).FirstOrDefault()?.DeepClone() is not JsonObject property) return Failed("Unknown property");
            property["Rooms"] = Rows(Store.Where("Rooms", ("PropertyID", property["PropertyID"])));
            return Success(property);
        },
        ["crmapi/propertycrm/getavailableoccupancytypebypropertyid_v2"] = i => Get("Rooms", i, "PropertyID", "RoomTypeId"),
        ["crmapi/propertycrm/getpropertynearbydetails"] = i => Success(Rows(Near("NearbyPlaces", i, 5))),
        ["crmapi/propertycrm/getpropertydetails_v2_web_getproperty"] = i => Success(Rows(Near("Properties", i, 15))),
        ["crmapi/propertycrm/detectcity"] = i => Near("Locations", i, 50).FirstOrDefault() is JsonObject l ? Success(l) : Failed("No city near these coordinates"),
        ["crmapi/propertycrm/getpresscoverage"] = i => Get("PressCoverage", i, "LocationId"),
        ["crmapi/propertycrm/getvirtualrealityimagesforproperty"] = i => Get("VirtualRealityImages", i, "PropertyID"),
        ["crmapi/propertycrm/getcorporatepagecontent"] = i => Get("CorporatePageContent", i),
        ["crmapi/propertycrm/getcompatibilitydetails"] = i => Get("Compatibility", i, "LocationId"),
        ["crmapi/propertycrm/getpartnerdetailsbycustomerid"] = i => Get("Partners", i, "CustomerID"),
        ["crmapi/propertycrm/getsuggestionsbasedonsearch"] = i =>
        {
            string text = Val(i, "SearchQuery") ?? Val(i, "Search") ?? "";
            bool Has(JsonNode node) => Store.Text(node).Contains(text, StringComparison.OrdinalIgnoreCase);
            return Success(new JsonObject { ["Locations"] = Rows(Store.Where("Locations").Where(l => Has(l["LocationName"]) || Has(l["City"]))), ["Properties"] = Rows(Store.Where("Properties").Where(p => Has(p["PropertyName"]) || Has(p["Area"]))) });
        },
        ["crmapi/propertycrm/getlocationdetailsbyplaceid"] = i => Store.Where("Locations", ("PlaceId", Val(i, "PlaceId") ?? "")).FirstOrDefault() is JsonObject l ? Success(l.DeepClone()) : Failed("Unknown place"),

        // Visits, enquiries and leads
        ["crmapi/propertycrm/getschedulevisitdays"] = i => !Store.Where("Properties", ("PropertyID", Val(i, "PropertyID") ?? "")).Any() ? Failed("Unknown property")
            : Success(Rows(Store.Where("VisitSlots").Where(s => !Store.Where("Leads", ("PropertyID", Val(i, "PropertyID")), ("PickupDate", Val(i, "Date") ?? ""), ("PickupTimeId", s["PickupTimeId"])).Any()))),
        ["crmapi/propertycrm/schedulevisitsinsert"] = i => Success(Lead(i, true)),
        ["crmapi/propertycrm/landingpageleadinsert"] = i => Success(Lead(i, false)),
        ["crmapi/cowork/enquiryforminsert"] = i => Success(Lead(i, false)),
        ["crmapi/propertycrm/landingpageleadinsertwithschedulevisit"] = i =>
        {
            string id = Lead(i, Val(i, "IsVisitScheduled") != null);
            return Success(new JsonObject { ["ZohoLeadId"] = id, ["LeadId"] = int.Parse(id), ["IsVisitScheduled"] = Val(i, "IsVisitScheduled") != null });
        },
        ["crmapi/propertycrm/landingpageleadupdate"] = UpdateLead,
        ["crmapi/propertycrm/landingpagequestionnaireinsert"] = UpdateLead,
        ["crmapi/propertycrm/contactusinsert"] = i => Add("ContactUs", i, "ContactId"),

        // Community
        ["crmapi/propertycrm/eventlistselectallandbyid"] = i => Get("Events", i, "EventId", "LocationId"),
        ["crmapi/propertycrm/geteventcollageimages"] = i => Get("EventCollage", i, "LocationId"),
        ["crmapi/propertycrm/getachievementimages"] = i => Get("Achievements", i),
        ["crmapi/propertycrm/getachievementimagesforachievementid"] = i => Get("AchievementImages", i, "AchievementId"),
        ["crmapi/propertycrm/getsocialmediapageimages"] = i => Get("SocialMediaPosts", i, "LocationId"),
        ["crmapi/food/foodmenu"] = i => Get("FoodMenu", i, "LocationId", "PropertyID"),
        ["api/property/getcontestdetails"] = i => Get("Contests", i, "ContestId"),
        ["api/property/getimagesforcontestid"] = i => Get("ContestImages", i, "ContestId"),
        // a contest entry is the customer's image in that contest's gallery
        ["api/property/insertcontestcustomer"] = i => Store.Where("Contests", ("ContestId", Val(i, "ContestId") ?? "")).Any() ? Add("ContestImages", i, "ImageId") : Failed("Unknown contest"),
        ["crmapi/propertycrm/getfeedbacksourcedetails"] = i => Get("FeedbackSources", i),
        ["crmapi/propertycrm/propertyratingfeedbackinsert"] = i => Store.Where("FeedbackSources", ("FeedbackForId", Val(i, "FeedbackForId") ?? "")).Any() ? Add("PropertyFeedback", i, "FeedbackId") : Failed("Unknown feedback source"),

        // WhatsApp
        ["crmapi/whatsapp/checkcustomerwhatsappoptin"] = i => Customer(i) is JsonObject c ? Success(new JsonObject { ["CustomerID"] = c["CustomerID"]?.DeepClone(), ["IsOptIn"] = Store.Text(c["IsOptIn"]) == "true" }) : Failed("Unknown customer"),
        ["crmapi/whatsapp/whatsappcustomeroptin"] = i => OptIn(i, true),
        ["crmapi/whatsapp/whatsappcustomeroptout"] = i => OptIn(i, false),
        ["crmapi/whatsapp/sendwhatsappmessage"] = i =>
        {
            if (Customer(i) is not JsonObject c || Store.Text(c["IsOptIn"]) != "true") return Failed("Customer has not opted in to WhatsApp");
            Store.Send("WhatsApp", Store.Text(c["Mobile"]), Val(i, "ReplyMessage") ?? Val(i, "Description") ?? "");
            return Success(null, "Message sent");
        },

        // Careers
        ["api/career/getcareermasters"] = i => Get("CareerMasters", i),
        ["api/career/getalljobs"] = i => Get("CareerJobs", i, "JobId", "TitleId", "DepartmentId", "LocationId"),
        ["api/career/candidateinsert"] = i => Store.Where("CareerJobs", ("JobId", Val(i, "JobId") ?? "")).Any() ? Add("Candidates", i, "CandidateId") : Failed("Unknown job"),

        // Sign-in
        ["api/customer/otpverification"] = Otp,
        ["crmapi/propertycrm/getcustomerlogindetailsbyotp"] = i =>
            Store.Where("Otps", ("OtpRefNo", Val(i, "OTPReferenceId") ?? ""), ("Mobile", Val(i, "Mobile") ?? ""), ("IsVerified", true)).Any() && Store.Where("Customers", ("Mobile", Val(i, "Mobile"))).FirstOrDefault() is JsonObject c
                ? Success(new JsonObject { ["CustomerDetails"] = Rows(new[] { c }) }) : Failed("OTP not verified or mobile number not registered"),
        ["crmapi/propertycrm/customerdetailsinsertbyotp"] = i =>
        {
            if (Val(i, "CustomerID") is string id)
                return Store.Where("Customers", ("CustomerID", id)).FirstOrDefault() is JsonObject c ? Success(Merge(c, i, "CustomerID")["CustomerID"].DeepClone()) : Failed("Unknown customer");
            return Store.Where("Customers", ("Mobile", Val(i, "Mobile") ?? "")).Any() ? Failed("Mobile number already registered") : Add("Customers", i, "CustomerID");
        },
        ["crmapi/propertycrm/getcustomerdetailsbymobile"] = i => Store.Where("Customers", ("Mobile", Val(i, "Mobile") ?? "")).Any() ? Success(Rows(Store.Where("Customers", ("Mobile", Val(i, "Mobile"))))) : Failed("No customer with this mobile number"),
    };

    /// <summary>True when a posted value is set: not null, empty, zero, false or the default date.</summary>
    static bool Given(JsonNode node)
    {
        string text = Store.Text(node);
        return text != "" && text != "false" && !text.StartsWith("0001-01-01") && !(double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double n) && n == 0);
    }

    /// <summary>The posted value of name (in any case), or null when it is not set.</summary>
    static string Val(JsonObject input, string name) =>
        input.Where(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase) && Given(p.Value)).Select(p => Store.Text(p.Value)).FirstOrDefault();

    /// <summary>Rows of table whose columns equal the posted values of those columns that are set.</summary>
    static IEnumerable<JsonObject> Match(string table, JsonObject input, params string[] columns) =>
        Store.Where(table).Where(r => columns.All(c => Val(input, c) is not string value || string.Equals(Store.Text(r[c]), value, StringComparison.OrdinalIgnoreCase)));

    static JsonObject Get(string table, JsonObject input, params string[] columns) => Success(Rows(Match(table, input, columns)));

    /// <summary>Stores the set fields of the posted object as a new row and answers its id.</summary>
    static JsonObject Add(string table, JsonObject input, string idColumn) =>
        Success(Store.Insert(table, new JsonObject(input.Where(p => Given(p.Value)).Select(p => KeyValuePair.Create(p.Key, p.Value.DeepClone()))), idColumn));

    /// <summary>Copies the set fields of the posted object onto row, except the key columns.</summary>
    static JsonObject Merge(JsonObject row, JsonObject input, params string[] keys)
    {
        foreach (var p in input.Where(p => Given(p.Value) && !keys.Contains(p.Key)).ToList()) row[p.Key] = p.Value.DeepClone();
        return row;
    }

    static bool In(string list, JsonNode value, bool whenNoList) => list == null ? whenNoList : list.Split(',').Any(id => id.Trim() == Store.Text(value));

    /// <summary>Copies of the rows within km of the posted Latitude/Longitude, nearest first, with their Distance (km).</summary>
    static IEnumerable<JsonObject> Near(string table, JsonObject input, double km)
    {
        double Number(string text) => double.Parse(text ?? "0", CultureInfo.InvariantCulture);
        double lat = Number(Val(input, "Latitude")), lon = Number(Val(input, "Longitude") ?? Val(input, "strlong"));
        return Store.Where(table).Select(r =>
        {
            var copy = r.DeepClone().AsObject();
            double dy = (Number(Store.Text(r["Latitude"])) - lat) * 110.57, dx = (Number(Store.Text(r["Longitude"])) - lon) * 111.32 * Math.Cos(lat * Math.PI / 180);
            copy["Distance"] = Math.Round(Math.Sqrt(dx * dx + dy * dy), 2);
            return copy;
        }).Where(r => (double)r["Distance"] <= km).OrderBy(r => (double)r["Distance"]);
    }

    /// <summary>Stores a lead and answers its id, which is also its ZohoLeadId.</summary>
    static string Lead(JsonObject input, bool visit)
    {
        int id = (int)Add("Leads", input, "LeadId")["Data"];
        var lead = Store.Where("Leads", ("LeadId", id)).First();
        lead["ZohoLeadId"] = id.ToString();
        if (visit && Val(input, "PropertyID") == null) lead["PropertyID"] = Val(input, "LocationId"); // the landing pages post the chosen property as LocationId
        return id.ToString();
    }

    static JsonObject UpdateLead(JsonObject input) => Store.Where("Leads", ("ZohoLeadId", Val(input, "ZohoLeadId") ?? "")).FirstOrDefault() is JsonObject lead
        ? Success(Merge(lead, input, "LeadId", "ZohoLeadId")["ZohoLeadId"].DeepClone()) : Failed("Unknown lead");

    /// <summary>First call: a new code for Mobile, sent by SMS. Second call (id, Mobile_Number_Validated): marks that code and its mobile's leads and customers verified.</summary>
    static JsonObject Otp(JsonObject input)
    {
        if (Val(input, "Mobile_Number_Validated") == null)
        {
            if (Val(input, "Mobile") is not string mobile) return Failed("Mobile number is required");
            var otp = new JsonObject { ["OTP"] = Random.Shared.Next(10000, 100000), ["Mobile"] = mobile, ["OtpRefNo"] = Random.Shared.NextInt64(1_000_000_000, 10_000_000_000), ["IsVerified"] = false };
            otp["Id"] = Store.Insert("Otps", otp);
            Store.Send("SMS", mobile, $"{otp["OTP"]} is your Raldevia verification code.");
            return Success(otp);
        }
        if (Store.Where("Otps", ("Id", Val(input, "id") ?? "")).FirstOrDefault() is not JsonObject row) return Failed("Unknown OTP");
        row["IsVerified"] = true;
        foreach (var r in Store.Where("Leads", ("Mobile", row["Mobile"])).Concat(Store.Where("Customers", ("Mobile", row["Mobile"])))) r["Mobile_Number_Validated"] = true;
        return Success(row.DeepClone());
    }

    /// <summary>The customer the posted CustomerID names, or else the one with the posted Mobile.</summary>
    static JsonObject Customer(JsonObject input) => Val(input, "CustomerID") is string id
        ? Store.Where("Customers", ("CustomerID", id)).FirstOrDefault() : Store.Where("Customers", ("Mobile", Val(input, "Mobile") ?? "")).FirstOrDefault();

    static JsonObject OptIn(JsonObject input, bool optIn)
    {
        if (Customer(input) is not JsonObject customer) return Failed("Unknown customer");
        customer["IsOptIn"] = optIn;
        return Success(optIn);
    }
}
