// Stand-in for the event platform's REST endpoints (guests, device management and user manager APIs) over an in-memory store.
//
// Paths are case-insensitive; bodies are JSON (PascalCase or camelCase in, PascalCase out); "multipart" = form field `file`.
// Result = ResultDTO {Success, Value, Error}; Search = SearchResultDTO {Results, Total} after RequestDTO filters and paging.
// Refs below are ExternalReferences. Failures come back as Success=false with Error; an unknown ref on a GET gives 404.
//
// | Verb | Path                                                        | Body                                                | Response                                   |
// |------|-------------------------------------------------------------|-----------------------------------------------------|--------------------------------------------|
// | GET  | /guest/getbyexternalreference/{guestRef}                    |                                                     | GuestDTO (Brand, Event, AppConfiguration…) |
// | GET  | /contactlist/getbyexternalreference/{ref}                   |                                                     | ContactListDTO                             |
// | POST | /guestcoupon/getall                                         | RequestDTO                                          | Search of GuestCouponDTO                   |
// | POST | /guestcoupon/redeem                                         | {ExternalReference}                                 | Result<bool>; sets RedeemDate              |
// | POST | /phrase/getall                                              | RequestDTO                                          | Search of PhraseDTO                        |
// | GET  | /socialfeedsetting/getbyexternalreference/{ref}             |                                                     | SocialFeedSettingDTO                       |
// | GET  | /socialfeedcontent/getallforbrand/{brandRef}                |                                                     | Search of SocialFeedContentDTO             |
// | POST | /socialfeedcontent/getall                                   | RequestDTO                                          | Search of SocialFeedContentDTO             |
// | POST | /socialfeedcontent/processmedia                             | multipart                                           | Result<ProcessMediaResultDTO>              |
// | POST | /socialfeedcontent/post                                     | SocialFeedContentDTO                                | Result<string ref>                         |
// | GET  | /survey/getbyexternalreference/{ref}                        |                                                     | SurveyDTO                                  |
// | POST | /surveyresponse/submit                                      | FullSurveyResponseDTO {SurveyExternalReference,…}   | ResponseDTO {Success, Value=ref}           |
// | POST | /event/sendnotification                                     | SendNotificationDTO                                 | Result<SendNotificationDTO>; adds a message|
// | POST | /location/getall                                            | RequestDTO                                          | Search of LocationDTO                      |
// | GET  | /locationmap/getbyexternalreference/{ref}                   |                                                     | LocationMapDTO                             |
// | GET  | /message/getpushnotificationsforguestuserasync/{user}/{guestRef}/{type} |                                         | List<MessageDTO> (type chat or other)      |
// | POST | /message/read                                               | {MessageReference, ReadDate}                        | Result<string>; sets OpenedDate            |
// | POST | /message/post                                               | MessageDTO                                          | Result<string ref>                         |
// | POST | /message/getall                                             | RequestDTO                                          | Search of MessageDTO                       |
// | POST | /message/uploadattachment                                   | multipart                                           | Result<ProcessMediaResultDTO>              |
// | GET  | /applicationuser/getbyexternalreference/{userRef}           |                                                     | {ExternalReference, FirstName, LastName, Email, ProfilePhotoUri} |
// | GET  | /files/{path}                                               |                                                     | file bytes (every URL in the data)         |
// For the missing service methods:
// | POST | /guest/register                                             | {UniqueCode}                                        | Result<{Guest, EventUser, AccessToken, AccessTokenExpiry}> |
// | GET  | /guest/getbyuniquecode/{code}                               |                                                     | {UniqueCode, GuestExternalReference, FirstName, LastName, Email, EventExternalReference, EventName, IsActive} |
// | POST | /guest/update                                               | GuestDTO (ExternalReference + changed fields)       | Result<bool>                               |
// | POST | /guest/updateprofilephoto/{guestRef}                        | multipart                                           | Result<string url>                         |
// | POST | /guest/create                                               | GuestDTO {FirstName, LastName, Email,…}             | Result<GuestDTO> (new UniqueCode)          |
// | POST | /guest/share                                                | GuestShareDTO                                       | Result<string ref>                         |
// | GET  | /guest/search/{name}                                        |                                                     | List<GuestSearchDTO>                       |
// | GET  | /guest/searchbyuniquecode/{code}                            |                                                     | GuestSearchDTO                             |
// | POST | /guest/checkin                                              | {GuestExternalReference, ActivityExternalReference?, CheckinDate?} | Result<string date>         |
// | GET  | /customfield/getallbyentitytype/{entityType}                |                                                     | List<CustomFieldTypeDTO> {ExternalReference, Type, IsRequired, AllowMultiple, Order, DropdownOptions[{Value}], Translations} |
// | GET  | /guestgroup/getall                                          |                                                     | List<GuestGroupDTO>                        |
// | GET  | /guestgroup/getbydata/{refOrName}                           |                                                     | GuestGroupDTO                              |
// | GET  | /guestgroup/getforactivity/{activityRef}                    |                                                     | List<GuestGroupDTO>                        |
// | GET  | /activity/getbyexternalreference/{ref}?guestReference=…     |                                                     | ActivityDTO (with the guest's RSVP state)  |
// | GET  | /activity/getpublic                                         |                                                     | List<ActivityDTO> + AvailablePlaces        |
// | POST | /activity/acceptrsvp, /activity/rejectrsvp                  | {ActivityExternalReference, GuestExternalReference} | Result<string confirmation>                |
// | POST | /activity/checkin                                           | {ActivityExternalReference, GuestExternalReference} | Result<string date>                        |
// | POST | /activity/join, /activity/leave                             | {ActivityExternalReference, GuestExternalReference} | Result<string ref>; full → Error           |
// | POST | /activity/save                                              | ActivityDTO + GuestExternalReference (personal)     | Result<string ref>                         |
// | POST | /activity/delete                                            | {ActivityExternalReference, GuestExternalReference} | Result<bool>                               |
// | POST | /activity/addtowallet                                       | {ActivityExternalReference, GuestExternalReference} | Result<string url> of the activity's pass  |
// | GET  | /weather/getforecast/{eventRef}?unit=C|F                    |                                                     | {Location, Latitude, Longitude, Unit, Forecasts[{Date, Description, Icon, MinTemperature, MaxTemperature}]} |
// | POST | /guestdocument/uploadfile                                   | multipart                                           | Result<string url>                         |
// | POST | /guestdocument/save                                         | GuestDocumentDTO + GuestExternalReference           | Result<string ref>                         |
// | GET  | /guestdocument/getall/{guestRef}, /ticket/getall/{guestRef} |                                                     | List<GuestDocumentDTO>, List<TicketDTO>    |
// | POST | /ticket/approve|reject|assign|unassign|complete             | {TicketExternalReference, Reason, AssignedTo{FirstName, LastName, Email}, Signature (base64 PNG)} | Result<TicketDTO> |
// | POST | /ticket/addtowallet                                         | {TicketExternalReference, GuestExternalReference}   | Result<string url> of the ticket's pass    |
// | POST | /ticket/save (as the organiser adds a ticket)               | TicketDTO + GuestExternalReference                  | Result<string ref>                         |
// | GET  | /store/{collection}                                         |                                                     | the raw store collection (e.g. SurveyResponses, Invitations, Messages) |
// | POST | /store/{collection}/{ref}                                   | fields to set (e.g. {IsActive: false}, {Documents: []}); the Event or Brand by its own reference | the item, LastUpdatedDate now (the organiser's edit) |
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace SOLVORO.BackEnd
{
    public class Api
    {
        static readonly JsonNodeOptions Options = new JsonNodeOptions { PropertyNameCaseInsensitive = true };
        static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        readonly JsonObject _db;
        readonly ConcurrentDictionary<string, (byte[] Bytes, string ContentType)> _files = new ConcurrentDictionary<string, (byte[], string)>(StringComparer.OrdinalIgnoreCase);
        WebApplication _app;

        /// <summary>Loads the sample file into a fresh store, turning "@N[THH:MM]" into dates relative to today (UTC).</summary>
        public Api(string samplePath)
        {
            _db = JsonNode.Parse(File.ReadAllText(samplePath), Options).AsObject();
            Dates(_db);
        }

        static void Dates(JsonNode n)
        {
            if (n is JsonObject o) foreach (var k in o.Select(p => p.Key).ToList()) { if (!Date(o[k], v => o[k] = v)) Dates(o[k]); }
            else if (n is JsonArray a) for (int i = 0; i < a.Count; i++) { if (!Date(a[i], v => a[i] = v)) Dates(a[i]); }
        }

        static bool Date(JsonNode n, Action<string> set)
        {
            var m = n is JsonValue v && v.GetValueKind() == JsonValueKind.String ? System.Text.RegularExpressions.Regex.Match(v.GetValue<string>(), @"^@(-?\d+)(?:T(\d\d):(\d\d))?$") : null;
            if (m == null || !m.Success) return false;
            var d = DateTime.UtcNow.Date.AddDays(int.Parse(m.Groups[1].Value));
            if (m.Groups[2].Success) d = d.AddHours(int.Parse(m.Groups[2].Value)).AddMinutes(int.Parse(m.Groups[3].Value));
            set(d.ToString("yyyy-MM-ddTHH:mm:ssZ"));
            return true;
        }

        #region Plumbing

        void Get(string pattern, Func<HttpContext, JsonNode> handler)
        {
            RequestDelegate d = ctx => Run(ctx, () => handler(ctx));
            _app.MapGet(pattern, d);
        }

        void Post(string pattern, Func<JsonNode, HttpContext, JsonNode> handler)
        {
            RequestDelegate d = async ctx =>
            {
                JsonNode body = null;
                if (ctx.Request.HasFormContentType) await ctx.Request.ReadFormAsync();
                else try { body = await JsonNode.ParseAsync(ctx.Request.Body, Options); } catch (JsonException) { }
                await Run(ctx, () => handler(body, ctx));
            };
            _app.MapPost(pattern, d);
        }

        async Task Run(HttpContext ctx, Func<JsonNode> handler)
        {
            JsonNode result;
            try { lock (_db) result = handler()?.DeepClone(); }
            catch (FormatException ex) { ctx.Response.StatusCode = 400; await ctx.Response.WriteAsync(ex.Message); return; }
            if (result == null) { ctx.Response.StatusCode = 404; return; }
            ctx.Response.ContentType = "application/json; charset=utf-8";
            await ctx.Response.WriteAsync(result.ToJsonString(Json).Replace("\"~/", $"\"{ctx.Request.Scheme}://{ctx.Request.Host}/"));
        }

        static string R(HttpContext c, string key) => c.Request.RouteValues[key]?.ToString();
        static string S(JsonNode n, string path) => Query.Text(Query.Path(n, path));
        static bool Eq(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        static bool True(JsonNode n, string path) => S(n, path) == "true";
        static string Now => DateTime.UtcNow.ToString("o");
        static JsonObject Ok(JsonNode value) => new JsonObject { ["Success"] = true, ["Value"] = value, ["Error"] = null };
        static JsonObject Fail(string error) => new JsonObject { ["Success"] = false, ["Value"] = null, ["Error"] = error };
        static JsonArray List(IEnumerable<JsonNode> items) => new JsonArray(items.Select(x => x.DeepClone()).ToArray());

        JsonArray Coll(JsonNode owner, string name) => (JsonArray)(((JsonObject)owner)[name] ??= new JsonArray());
        IEnumerable<JsonObject> Items(string name) => Coll(_db, name).OfType<JsonObject>();
        JsonObject Find(string coll, string reference) => Items(coll).FirstOrDefault(x => Eq(S(x, "ExternalReference"), reference));
        JsonObject Guest(string reference) => Find("Guests", reference);
        JsonObject Entry(JsonObject guest, string activityRef) => Coll(guest, "Activities").OfType<JsonObject>().FirstOrDefault(e => Eq(S(e, "ExternalReference"), activityRef));

        /// <summary>Keeps an uploaded form file (field "file") and returns its "~/files/…" URL, or null.</summary>
        string Upload(HttpContext c)
        {
            var f = c.Request.Form.Files.GetFile("file");
            return f == null ? null : Keep(Path.GetFileName(f.FileName ?? "file"), ReadAll(f.OpenReadStream()), f.ContentType ?? "application/octet-stream");
        }

        string Keep(string fileName, byte[] bytes, string contentType)
        {
            // The app names its copy after the URL's last segment, so that segment is unique.
            var name = $"{Guid.NewGuid():N}-{fileName}";
            _files[$"uploads/{name}"] = (bytes, contentType);
            var url = $"~/files/uploads/{Uri.EscapeDataString(name)}";
            Coll(_db, "Uploads").Add(new JsonObject { ["Url"] = url, ["FileName"] = fileName, ["ContentType"] = contentType, ["Length"] = bytes.Length });
            return url;
        }

        static byte[] ReadAll(Stream s) { using var ms = new MemoryStream(); s.CopyTo(ms); return ms.ToArray(); }

        JsonObject Media(HttpContext c, bool anyFileAsImageUrl = false)
        {
            var url = Upload(c);
            if (url == null) return Fail("No file was uploaded.");
            // A chat attachment's URL is ImageUrl whatever the file is (the app reads only that one).
            bool image = anyFileAsImageUrl || (c.Request.Form.Files.GetFile("file").ContentType ?? "").StartsWith("image", StringComparison.OrdinalIgnoreCase);
            return Ok(new JsonObject { ["ImageUrl"] = image ? url : "", ["OriginalImageUrl"] = image ? url : "", ["MediaUrl"] = image ? "" : url, ["OriginalMediaUrl"] = image ? "" : url });
        }

        #endregion

        #region DTOs built from the store

        /// <summary>The guest with brand, event, app configuration and full activities.</summary>
        JsonObject GuestDto(JsonObject g)
        {
            var d = (JsonObject)g.DeepClone();
            d["Brand"] = _db["Brand"].DeepClone();
            d["Event"] = EventDto();
            d["AppConfiguration"] = _db["AppConfiguration"].DeepClone();
            d["EventName"] = S(_db, "Event.Name");
            d["EventExternalReference"] = S(_db, "Event.ExternalReference");
            d["Activities"] = new JsonArray(Coll(g, "Activities").OfType<JsonObject>().Select(ActivityDto).ToArray());
            foreach (var k in new[] { "TravelArrangements", "AccommodationArrangements", "SpecialRequirements", "Documents", "Tickets", "ConnectedItineraries", "Consents", "CustomFields", "GuestGroups" })
                d[k] ??= new JsonArray();
            return d;
        }

        JsonObject EventDto()
        {
            var e = (JsonObject)_db["Event"].DeepClone();
            foreach (var rs in Coll(e, "RecurringSurveys").OfType<JsonObject>())
                rs["Survey"] = Find("Surveys", S(rs, "SurveyRef"))?.DeepClone();
            return e;
        }

        /// <summary>An activity as the guest sees it: the event's activity overlaid with the guest's entry (a personal activity is the entry alone).</summary>
        JsonObject ActivityDto(JsonObject entry)
        {
            var def = Find("Activities", S(entry, "ExternalReference"));
            var a = (JsonObject)(def ?? entry).DeepClone();
            if (def != null) foreach (var p in entry) a[p.Key] = p.Value?.DeepClone();
            return a;
        }

        JsonObject EventUser(JsonObject g, string token, string expiry)
        {
            var ev = _db["Event"];
            var cfg = _db["AppConfiguration"];
            return new JsonObject
            {
                ["ExternalReference"] = S(g, "ExternalReference"), ["GuestExternalReference"] = S(g, "ExternalReference"), ["UserExternalReference"] = S(g, "UserExternalReference"),
                ["UniqueCode"] = S(g, "UniqueCode"), ["Username"] = S(g, "Email"), ["ChatDisplayName"] = $"{S(g, "FirstName")} {S(g, "LastName")}",
                ["IsActive"] = True(g, "IsActive"), ["IsPrimaryGuest"] = True(g, "IsPrimaryGuest"), ["IsHost"] = True(g, "IsHost"),
                ["EventId"] = ev["Id"]?.DeepClone(), ["EventExternalReference"] = S(ev, "ExternalReference"), ["EventName"] = S(ev, "Name"),
                ["EventStartDate"] = S(ev, "StartDate"), ["EventEndDate"] = S(ev, "EndDate"), ["EventTimezone"] = S(ev, "Timezone"),
                ["IsCheckinEnabled"] = True(ev, "IsGuestCheckinEnabled"), ["EventDates"] = ev["EventDates"]?.DeepClone(),
                ["SubscriptionExternalReference"] = S(ev, "SubscriptionExternalReference"), ["BrandExternalReference"] = S(_db, "Brand.ExternalReference"),
                ["NavbarBackgroundColor"] = S(cfg, "NavbarBackgroundColor"), ["NavbarTextColor"] = S(cfg, "NavbarTextColor"), ["NavbarLogoUri"] = S(cfg, "NavbarLogoUri"),
                ["DisclaimerText"] = "", ["AccessToken"] = token, ["AccessTokenExpiry"] = expiry,
            };
        }

        // The party: the guests of the guest's connected itineraries, one level deep.
        JsonObject SearchItem(JsonObject g) => SearchItem(g, true);

        JsonObject SearchItem(JsonObject g, bool withParty) => new JsonObject
        {
            ["ExternalReference"] = S(g, "ExternalReference"), ["FirstName"] = S(g, "FirstName"), ["LastName"] = S(g, "LastName"), ["Email"] = S(g, "Email"),
            ["UniqueCode"] = S(g, "UniqueCode"), ["GroupNames"] = S(g, "GroupNames"), ["IsHost"] = True(g, "IsHost"),
            ["LastOnline"] = g["LastOnline"]?.DeepClone(), ["CheckinDate"] = g["CheckinDate"]?.DeepClone(), ["IsCheckedIn"] = g["CheckinDate"] != null,
            ["PartyGuests"] = withParty ? new JsonArray(Coll(g, "ConnectedItineraries").Select(c => Guest(S(c, "ExternalReference"))).Where(p => p != null).Select(p => (JsonNode)SearchItem(p, false)).ToArray()) : null,
        };

        #endregion

        public void Map(WebApplication app)
        {
            _app = app;

            // Files: uploads first, then the sample files named in the data.
            app.MapGet("/files/{**path}", (string path) =>
            {
                var file = _files.TryGetValue(path, out var f) ? f : SampleFiles.Create(path) is { } made ? _files.GetOrAdd(path, made) : default;
                return file.Bytes == null ? Results.NotFound() : Results.Bytes(file.Bytes, file.ContentType);
            });

            // The guests, device management and user manager APIs
            Get("/guest/getbyexternalreference/{ref}", c => Guest(R(c, "ref")) is { } g ? GuestDto(g) : null);
            Get("/contactlist/getbyexternalreference/{ref}", c => Find("ContactLists", R(c, "ref")));
            Post("/guestcoupon/getall", (b, c) => Query.Search(Coll(_db, "GuestCoupons"), b));
            Post("/guestcoupon/redeem", (b, c) =>
            {
                var coupon = Find("GuestCoupons", S(b, "ExternalReference"));
                if (coupon == null || !True(coupon, "IsActive")) return Fail("Coupon not found.");
                if (coupon["RedeemDate"] != null) return Fail("This coupon has already been redeemed.");
                if (coupon["ExpiryDate"] != null && Query.Compare(coupon["ExpiryDate"], Now) < 0) return Fail("This coupon has expired.");
                coupon["RedeemDate"] = Now;
                coupon["LastUpdatedDate"] = Now;
                return Ok(true);
            });
            Post("/phrase/getall", (b, c) => Query.Search(Coll(_db, "Phrases"), b));
            Get("/socialfeedsetting/getbyexternalreference/{ref}", c => Find("SocialFeedSettings", R(c, "ref")));
            Get("/socialfeedcontent/getallforbrand/{ref}", c => Query.Search(Items("SocialFeedContents").Where(x => True(x, "IsActive") && Eq(S(x, "BrandExternalReference"), R(c, "ref"))), null));
            Post("/socialfeedcontent/getall", (b, c) => Query.Search(Items("SocialFeedContents").Where(x => True(x, "IsActive")), b));
            Post("/socialfeedcontent/processmedia", (b, c) => Media(c));
            Post("/socialfeedcontent/post", (b, c) =>
            {
                if (b is not JsonObject item) return Fail("No content.");
                if (string.IsNullOrWhiteSpace(S(item, "Content")) && string.IsNullOrWhiteSpace(S(item, "ImageUrl")) && string.IsNullOrWhiteSpace(S(item, "MediaUrl"))) return Fail("The post is empty.");
                var reference = Guid.NewGuid().ToString();
                item["ExternalReference"] = reference;
                item["IsActive"] = true;
                item["LastUpdatedDate"] = Now;
                item["ContentDate"] = Now;
                item["BrandExternalReference"] = S(_db, "Brand.ExternalReference");
                item["SocialFeedSetting"] = new JsonObject { ["ExternalReference"] = S(item, "SocialFeedSettingReference") };
                Coll(_db, "SocialFeedContents").Add(item);
                return Ok(reference);
            });
            Get("/survey/getbyexternalreference/{ref}", c => Find("Surveys", R(c, "ref")));
            Post("/surveyresponse/submit", (b, c) =>
            {
                if (b is not JsonObject response || Find("Surveys", S(response, "SurveyExternalReference")) == null) return new JsonObject { ["Success"] = false, ["Value"] = null };
                var reference = Guid.NewGuid().ToString();
                response["ExternalReference"] = reference;
                response["SubmittedDate"] = Now;
                Coll(_db, "SurveyResponses").Add(response);
                return new JsonObject { ["Success"] = true, ["Value"] = reference };
            });
            Post("/event/sendnotification", (b, c) =>
            {
                var t = (b?["Translations"] as JsonArray)?.FirstOrDefault();
                if (b is not JsonObject n || string.IsNullOrWhiteSpace(S(t, "Message"))) return Fail("A message is required.");
                n["ExternalReference"] = Guid.NewGuid().ToString();
                Coll(_db, "Notifications").Add(n);
                Coll(_db, "Messages").Add(new JsonObject
                {
                    ["ExternalReference"] = Guid.NewGuid().ToString(), ["EventExtRef"] = S(n, "EventExternalRef"), ["Type"] = 0, ["Category"] = "notification",
                    ["MessageTitle"] = S(t, "Title"), ["MessageContent"] = S(t, "Message"), ["NotificationExternalReference"] = S(n, "ExternalReference"),
                    ["GuestExternalReference"] = S(n, "GuestExternalReference"), ["GuestGroupExternalReference"] = S(n, "GuestGroupExternalReference"),
                    ["AttachmentFileLocationUri"] = S(n, "AttachmentUri"), ["AttachmentFileContentType"] = S(n, "AttachmentContentType"),
                    ["IsActive"] = true, ["IsHostMessage"] = true, ["IsMarketing"] = false, ["SentDate"] = Now, ["ProcessedDate"] = Now,
                });
                return Ok(n.DeepClone());
            });
            Post("/location/getall", (b, c) => Query.Search(Coll(_db, "Locations"), b));
            Get("/locationmap/getbyexternalreference/{ref}", c => Find("LocationMaps", R(c, "ref")));
            Get("/message/getpushnotificationsforguestuserasync/{user}/{guest}/{type}", c =>
            {
                string user = R(c, "user"), guest = R(c, "guest");
                bool chat = Eq(R(c, "type"), "chat");
                return List(Items("Messages").Where(m => True(m, "IsActive") && Eq(S(m, "Category"), "chat") == chat && (chat
                    ? Eq(S(m, "EntityExternalReference"), user) || Eq(S(m, "From"), user) || Eq(S(m, "RecipientToAddress"), user)
                    : Eq(S(m, "RecipientToAddress"), user) || Eq(S(m, "GuestExternalReference"), guest)
                      || (string.IsNullOrEmpty(S(m, "RecipientToAddress")) && string.IsNullOrEmpty(S(m, "GuestExternalReference"))))));
            });
            Post("/message/read", (b, c) =>
            {
                var m = Find("Messages", S(b, "MessageReference"));
                if (m == null) return Fail("Message not found.");
                m["OpenedDate"] = b["ReadDate"]?.DeepClone() ?? Now;
                return Ok(S(m, "ExternalReference"));
            });
            Post("/message/post", (b, c) =>
            {
                if (b is not JsonObject m || (string.IsNullOrWhiteSpace(S(m, "MessageContent")) && string.IsNullOrWhiteSpace(S(m, "AttachmentFileLocationUri")))) return Fail("The message is empty.");
                var reference = Guid.NewGuid().ToString();
                m["ExternalReference"] = reference;
                m["SentDate"] ??= Now;
                m["IsActive"] = true;
                Coll(_db, "Messages").Add(m);
                return Ok(reference);
            });
            Post("/message/getall", (b, c) => Query.Search(Items("Messages").Where(x => True(x, "IsActive")), b));
            Post("/message/uploadattachment", (b, c) => Media(c, true));
            Get("/applicationuser/getbyexternalreference/{ref}", c => Items("Guests").FirstOrDefault(g => Eq(S(g, "UserExternalReference"), R(c, "ref"))) is { } g
                ? new JsonObject { ["ExternalReference"] = R(c, "ref"), ["FirstName"] = S(g, "FirstName"), ["LastName"] = S(g, "LastName"), ["Email"] = S(g, "Email"), ["UserName"] = S(g, "Email"), ["ProfilePhotoUri"] = S(g, "ProfilePhotoUri") }
                : null);

            MapGuests();
            MapActivities();
            MapDocumentsAndTickets();
            Get("/store/{name}", c => _db[R(c, "name")]);
            Post("/store/{name}/{ref}", (b, c) =>
            {
                var item = _db[R(c, "name")] is JsonObject one ? (Eq(S(one, "ExternalReference"), R(c, "ref")) ? one : null) : Find(R(c, "name"), R(c, "ref"));
                if (item == null || b is not JsonObject changes) return null;
                foreach (var p in changes) item[p.Key] = p.Value?.DeepClone();
                item["LastUpdatedDate"] = Now;
                return item;
            });
        }

        void MapGuests()
        {
            Post("/guest/register", (b, c) =>
            {
                var g = Items("Guests").FirstOrDefault(x => Eq(S(x, "UniqueCode"), S(b, "UniqueCode")?.Trim()));
                if (g == null || string.IsNullOrWhiteSpace(S(b, "UniqueCode"))) return Fail("The code is not valid.");
                if (!True(g, "IsActive")) return Fail("This invitation is no longer active.");
                string token = Guid.NewGuid().ToString("N"), expiry = DateTime.UtcNow.AddDays(30).ToString("o");
                g["LastOnline"] = Now;
                return Ok(new JsonObject { ["Guest"] = GuestDto(g), ["EventUser"] = EventUser(g, token, expiry), ["AccessToken"] = token, ["AccessTokenExpiry"] = expiry });
            });
            Get("/guest/getbyuniquecode/{code}", c => Items("Guests").FirstOrDefault(x => Eq(S(x, "UniqueCode"), R(c, "code"))) is { } g
                ? new JsonObject
                {
                    ["UniqueCode"] = S(g, "UniqueCode"), ["GuestExternalReference"] = S(g, "ExternalReference"), ["FirstName"] = S(g, "FirstName"), ["LastName"] = S(g, "LastName"),
                    ["Email"] = S(g, "Email"), ["EventExternalReference"] = S(_db, "Event.ExternalReference"), ["EventName"] = S(_db, "Event.Name"), ["IsActive"] = True(g, "IsActive"),
                }
                : null);
            Post("/guest/update", (b, c) =>
            {
                var g = Guest(S(b, "ExternalReference"));
                if (g == null) return Fail("Guest not found.");
                foreach (var k in new[] { "FirstName", "LastName", "Email", "PhoneNumber", "ProfilePhotoUri", "MobileItineraryPreferredDateFormat", "CustomFields", "GuestGroups", "Consents" })
                    if (b[k] != null) g[k] = b[k].DeepClone();
                g["GroupNames"] = string.Join(", ", Coll(g, "GuestGroups").Select(r => S(Find("GuestGroups", Query.Text(r)), "Name")).Where(n => n != null));
                g["LastUpdatedDate"] = Now;
                return Ok(true);
            });
            Post("/guest/updateprofilephoto/{ref}", (b, c) =>
            {
                var g = Guest(R(c, "ref"));
                if (g == null) return Fail("Guest not found.");
                var url = Upload(c);
                if (url == null) return Fail("No file was uploaded.");
                g["ProfilePhotoUri"] = url;
                g["LastUpdatedDate"] = Now;
                return Ok(url);
            });
            Post("/guest/create", (b, c) =>
            {
                if (string.IsNullOrWhiteSpace(S(b, "FirstName")) || string.IsNullOrWhiteSpace(S(b, "LastName"))) return Fail("First and last name are required.");
                var reference = Guid.NewGuid().ToString();
                var g = new JsonObject
                {
                    ["ExternalReference"] = reference, ["UniqueCode"] = reference.Substring(0, 6).ToUpperInvariant(), ["UserExternalReference"] = "u-" + reference,
                    ["FirstName"] = S(b, "FirstName"), ["LastName"] = S(b, "LastName"), ["Email"] = S(b, "Email"), ["PhoneNumber"] = S(b, "PhoneNumber"),
                    ["IsActive"] = true, ["IsPrimaryGuest"] = true, ["IsHost"] = false, ["LastUpdatedDate"] = Now, ["ProfilePhotoUri"] = "",
                    ["MobileItineraryPreferredDateFormat"] = "dd MMM yyyy", ["GroupNames"] = "",
                };
                Coll(_db, "Guests").Add(g);
                return Ok(GuestDto(g));
            });
            Post("/guest/share", (b, c) =>
            {
                if (b is not JsonObject s || new[] { "FirstName", "LastName", "Email" }.Any(k => string.IsNullOrWhiteSpace(S(s, k)))) return Fail("First name, last name and e-mail are required.");
                s["ExternalReference"] = Guid.NewGuid().ToString();
                s["SentDate"] = Now;
                Coll(_db, "Invitations").Add(s);
                return Ok(S(s, "ExternalReference"));
            });
            Get("/guest/search/{name?}", c => List(Items("Guests").Where(g => True(g, "IsActive") && $"{S(g, "FirstName")} {S(g, "LastName")} {S(g, "Email")}".Contains(R(c, "name") ?? "", StringComparison.OrdinalIgnoreCase)).Select(SearchItem)));
            Get("/guest/searchbyuniquecode/{code}", c => Items("Guests").FirstOrDefault(x => Eq(S(x, "UniqueCode"), R(c, "code"))) is { } g ? SearchItem(g) : null);
            Post("/guest/checkin", (b, c) =>
            {
                var g = Guest(S(b, "GuestExternalReference"));
                if (g == null) return Fail("Guest not found.");
                var date = S(b, "CheckinDate") ?? Now;
                var activityRef = S(b, "ActivityExternalReference");
                if (string.IsNullOrEmpty(activityRef)) g["CheckinDate"] = date;
                else if (Entry(g, activityRef) is { } e) e["CheckedInDate"] = date;
                else return Fail("The guest is not on this activity.");
                return Ok(date);
            });
            Get("/customfield/getallbyentitytype/{type}", c => List(Items("RegistrationFields").Where(f => S(f, "EntityType") == R(c, "type"))));
            Get("/guestgroup/getall", c => List(Items("GuestGroups")));
            Get("/guestgroup/getbydata/{data}", c => Items("GuestGroups").FirstOrDefault(x => Eq(S(x, "ExternalReference"), R(c, "data")) || Eq(S(x, "Name"), R(c, "data"))));
            Get("/guestgroup/getforactivity/{ref}", c =>
            {
                var refs = Items("Guests").Where(g => Entry(g, R(c, "ref")) != null).SelectMany(g => Coll(g, "GuestGroups").Select(Query.Text)).ToHashSet(StringComparer.OrdinalIgnoreCase);
                return List(Items("GuestGroups").Where(x => refs.Contains(S(x, "ExternalReference"))));
            });
            Get("/weather/getforecast/{ref}", c =>
            {
                if (!Eq(S(_db, "Event.ExternalReference"), R(c, "ref"))) return null;
                var w = (JsonObject)_db["Weather"].DeepClone();
                bool f = Eq(c.Request.Query["unit"], "F");
                foreach (var day in Coll(w, "Forecasts").OfType<JsonObject>())
                    foreach (var k in new[] { "MinTemperature", "MaxTemperature" })
                        if (f) day[k] = Math.Round(day[k].GetValue<decimal>() * 9 / 5 + 32);
                w["Unit"] = f ? "F" : "C";
                w["Latitude"] = _db["Event"]["Latitude"]?.DeepClone();
                w["Longitude"] = _db["Event"]["Longitude"]?.DeepClone();
                return w;
            });
        }

        void MapActivities()
        {
            Get("/activity/getbyexternalreference/{ref}", c =>
            {
                var g = Guest(c.Request.Query["guestReference"]);
                var e = g == null ? null : Entry(g, R(c, "ref"));
                return e != null ? ActivityDto(e) : Find("Activities", R(c, "ref"));
            });
            Get("/activity/getpublic", c => List(Items("Activities").Where(a => True(a, "IsPublic") && True(a, "IsActive")).Select(a =>
            {
                var d = (JsonObject)a.DeepClone();
                d["AvailablePlaces"] = Math.Max(0, int.Parse(S(a, "Capacity") ?? "0") - Booked(S(a, "ExternalReference")));
                return d;
            })));
            Post("/activity/acceptrsvp", (b, c) => Rsvp(b, true));
            Post("/activity/rejectrsvp", (b, c) => Rsvp(b, false));
            Post("/activity/checkin", (b, c) =>
            {
                var e = Guest(S(b, "GuestExternalReference")) is { } g ? Entry(g, S(b, "ActivityExternalReference")) : null;
                if (e == null) return Fail("The guest is not on this activity.");
                e["CheckedInDate"] = Now;
                return Ok(S(e, "CheckedInDate"));
            });
            Post("/activity/join", (b, c) =>
            {
                var g = Guest(S(b, "GuestExternalReference"));
                var a = Find("Activities", S(b, "ActivityExternalReference"));
                if (g == null || a == null || !True(a, "IsPublic")) return Fail("This activity cannot be booked.");
                if (Entry(g, S(a, "ExternalReference")) != null) return Fail("You have already joined this activity.");
                if (True(a, "IsRestrictedCapacity") && Booked(S(a, "ExternalReference")) >= int.Parse(S(a, "Capacity") ?? "0")) return Fail("This activity is full.");
                Coll(g, "Activities").Add(new JsonObject { ["ExternalReference"] = S(a, "ExternalReference"), ["RsvpStatus"] = 1, ["RsvpAcceptDate"] = Now });
                g["LastUpdatedDate"] = Now;
                return Ok(S(a, "ExternalReference"));
            });
            Post("/activity/leave", (b, c) =>
            {
                var g = Guest(S(b, "GuestExternalReference"));
                var e = g == null ? null : Entry(g, S(b, "ActivityExternalReference"));
                if (e == null) return Fail("You have not joined this activity.");
                Coll(g, "Activities").Remove(e);
                g["LastUpdatedDate"] = Now;
                return Ok(S(e, "ExternalReference"));
            });
            Post("/activity/save", (b, c) =>
            {
                var g = Guest(S(b, "GuestExternalReference"));
                if (g == null || b is not JsonObject a) return Fail("Guest not found.");
                if (string.IsNullOrWhiteSpace(S(a, "Name")) && string.IsNullOrWhiteSpace(S(a, "Translations.0.Name"))) return Fail("A name is required.");
                if (a["StartDate"] != null && a["EndDate"] != null && Query.Compare(a["EndDate"], a["StartDate"]) < 0) return Fail("The end is before the start.");
                var old = Entry(g, S(a, "ExternalReference"));
                if (old != null) Coll(g, "Activities").Remove(old);
                a["ExternalReference"] = old != null ? S(old, "ExternalReference") : Guid.NewGuid().ToString();
                a["IsUserGenerated"] = true;
                a["IsActive"] = true;
                a["LastUpdatedDate"] = Now;
                a["Translations"] ??= new JsonArray(new JsonObject { ["Culture"] = "en", ["Name"] = S(a, "Name"), ["Description"] = S(a, "Description") });
                Coll(g, "Activities").Add(a);
                g["LastUpdatedDate"] = Now; // The guest's programme changed, as join/leave mark it
                return Ok(S(a, "ExternalReference"));
            });
            Post("/activity/addtowallet", (b, c) =>
            {
                var g = Guest(S(b, "GuestExternalReference"));
                var e = g == null ? null : Entry(g, S(b, "ActivityExternalReference"));
                if (e == null) return Fail("The guest is not on this activity.");
                var a = ActivityDto(e);
                var pass = new JsonObject { ["serialNumber"] = $"{S(a, "ExternalReference")}-{S(g, "ExternalReference")}", ["description"] = S(a, "Translations.0.Name"), ["relevantDate"] = S(a, "StartDate"), ["barcode"] = S(g, "UniqueCode") };
                // The pass saved here is plain JSON bytes labelled application/vnd.apple.pkpass. A
                // real .pkpass from Apple Wallet is a signed zip bundle that holds pass.json with
                // a manifest and a signature, so a device's Wallet would not accept this file as a
                // pass.
                return Ok(Keep($"{S(a, "ExternalReference")}.pkpass", System.Text.Encoding.UTF8.GetBytes(pass.ToJsonString()), "application/vnd.apple.pkpass"));
            });
            Post("/activity/delete", (b, c) =>
            {
                var g = Guest(S(b, "GuestExternalReference"));
                var e = g == null ? null : Entry(g, S(b, "ActivityExternalReference"));
                if (e == null) return Fail("Activity not found.");
                Coll(g, "Activities").Remove(e);
                return Ok(true);
            });
        }

        int Booked(string activityRef) => Items("Guests").Count(g => Entry(g, activityRef) != null);

        JsonObject Rsvp(JsonNode b, bool accept)
        {
            var g = Guest(S(b, "GuestExternalReference"));
            var e = g == null ? null : Entry(g, S(b, "ActivityExternalReference"));
            if (e == null) return Fail("The guest is not invited to this activity.");
            e["RsvpStatus"] = accept ? 1 : 2;
            e["RsvpAcceptDate"] = accept ? Now : null;
            e["RsvpRejectDate"] = accept ? null : Now;
            g["LastUpdatedDate"] = Now;
            return Ok(accept ? S(ActivityDto(e), "Translations.0.RsvpConfirmationMessage") ?? "" : "");
        }

        void MapDocumentsAndTickets()
        {
            Post("/guestdocument/uploadfile", (b, c) => Upload(c) is { } url ? Ok(url) : Fail("No file was uploaded."));
            Post("/guestdocument/save", (b, c) =>
            {
                var g = Guest(S(b, "GuestExternalReference"));
                if (g == null || b is not JsonObject d) return Fail("Guest not found.");
                if (string.IsNullOrWhiteSpace(S(d, "UploadedFileUri"))) return Fail("No file was uploaded.");
                d["ExternalReference"] = Guid.NewGuid().ToString();
                d["IsActive"] = true;
                d["IsVisibleByGuest"] = true;
                d["UploadDate"] = Now;
                d["LastUpdatedDate"] = Now;
                Coll(g, "Documents").Add(d);
                g["LastUpdatedDate"] = Now;
                return Ok(S(d, "ExternalReference"));
            });
            Get("/guestdocument/getall/{ref}", c => Guest(R(c, "ref")) is { } g ? List(Coll(g, "Documents")) : null);
            Get("/ticket/getall/{ref}", c => Guest(R(c, "ref")) is { } g ? List(Coll(g, "Tickets")) : null);
            foreach (var action in new[] { "approve", "reject", "assign", "unassign", "complete" })
                Post("/ticket/" + action, (b, c) => Ticket(action, b));
            Post("/ticket/addtowallet", (b, c) =>
            {
                var t = Coll(Guest(S(b, "GuestExternalReference")) ?? new JsonObject(), "Tickets").OfType<JsonObject>().FirstOrDefault(x => Eq(S(x, "ExternalReference"), S(b, "TicketExternalReference")));
                if (t == null || !True(t, "IsAvailableInWallet")) return Fail("The guest has no wallet pass for this ticket.");
                var pass = new JsonObject { ["serialNumber"] = S(t, "TicketNumber"), ["description"] = S(t, "Name"), ["barcode"] = S(t, "BarcodeData") };
                // As with the activity pass, this stores bare JSON under the pkpass content type
                // instead of the signed zip bundle that Apple Wallet reads.
                return Ok(Keep($"{S(t, "ExternalReference")}.pkpass", System.Text.Encoding.UTF8.GetBytes(pass.ToJsonString()), "application/vnd.apple.pkpass"));
            });
            Post("/ticket/save", (b, c) =>
            {
                var g = Guest(S(b, "GuestExternalReference"));
                if (g == null || b is not JsonObject t) return Fail("Guest not found.");
                t.Remove("GuestExternalReference");
                t["ExternalReference"] ??= Guid.NewGuid().ToString();
                t["IsActive"] = true;
                t["TicketStatus"] ??= 0;
                t["LastUpdatedDate"] = Now;
                Coll(g, "Tickets").Add(t);
                g["LastUpdatedDate"] = Now;
                return Ok(S(t, "ExternalReference"));
            });
        }

        /// <summary>Ticket statuses: 0 issued, 1 approved, 2 rejected, 3 assigned, 4 completed.</summary>
        JsonObject Ticket(string action, JsonNode b)
        {
            var t = Items("Guests").SelectMany(g => Coll(g, "Tickets").OfType<JsonObject>()).FirstOrDefault(x => Eq(S(x, "ExternalReference"), S(b, "TicketExternalReference")));
            if (t == null) return Fail("Ticket not found.");
            switch (action)
            {
                case "approve": t["TicketStatus"] = 1; t["ApprovalReason"] = S(b, "Reason"); break;
                case "reject":
                    if (string.IsNullOrWhiteSpace(S(b, "Reason"))) return Fail("A reason is required.");
                    t["TicketStatus"] = 2; t["ApprovalReason"] = S(b, "Reason"); break;
                case "assign":
                    if (string.IsNullOrWhiteSpace(S(b, "AssignedTo.FirstName")) || string.IsNullOrWhiteSpace(S(b, "AssignedTo.Email"))) return Fail("Name and e-mail of the new owner are required.");
                    t["TicketOwner"] = b["AssignedTo"].DeepClone(); t["TicketStatus"] = 3; break;
                case "unassign": t["TicketOwner"] = null; t["TicketStatus"] = 1; break;
                case "complete":
                    var signature = S(b, "Signature");
                    if (string.IsNullOrWhiteSpace(signature)) return Fail("A signature is required.");
                    byte[] png;
                    try { png = Convert.FromBase64String(signature); } catch (FormatException) { return Fail("The signature is not valid."); }
                    t["SignatureUri"] = Keep("signature.png", png, "image/png");
                    t["CompletedDate"] = Now;
                    t["TicketStatus"] = 4; break;
            }
            t["LastUpdatedDate"] = Now;
            return Ok(t.DeepClone());
        }
    }
}
