// Stand-in for the CMS web service: the operations of MobileCMSService.svc (Wcf) and
// MobileCMSWebservice.asmx (Ws), each computing its answer from the data file (see Program.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using static CMSServer.Store;

namespace CMSServer
{
    class Operations
    {
        public readonly Dictionary<string, Func<Args, JsonNode>> Wcf, Ws;
        readonly Store db;
        static readonly JsonNode True = JsonValue.Create(true);

        readonly string root;

        public Operations(Store store, string root)
        {
            db = store;
            this.root = root;
            Wcf = new()
            {
                ["GetAppConfig"] = a => new JsonObject { ["Config"] = Config(App(a.O("request").I("AppId"))) },
                ["GetAppConfigByAppSecret"] = a => new JsonObject
                {
                    ["Config"] = Config(db.All("Apps").FirstOrDefault(x => Str(x["AppSecret"]) == a.O("request").S("AppSecret")))
                },
                ["SearchForContainerApps"] = a => SearchApps(a.O("request")),
                ["GetAppStoreData"] = a =>
                {
                    var app = App(a.O("request").I("AppId"));
                    return new JsonObject { ["ItunesUrl"] = Str(app["ItunesUrl"]), ["PlayStoreUrl"] = Str(app["PlayStoreUrl"]) };
                },
                ["GetContentItems"] = a => new JsonObject { ["ContentItems"] = Arr(ContentQuery(a.O("request")).Select(WcfContent)) },
                ["GetContribContentItems"] = a => ContribByIds(a.O("request")),
                ["GetLessonSchedules"] = a => new JsonObject
                {
                    ["Items"] = Arr(ForApp("Schedules", a.O("request").I("AppId"), a.O("request").I("BranchId")).Select(s => s.DeepClone()))
                },
                ["GetPolls"] = a => GetPolls(a.O("request")),
                ["SubmitPoll"] = a => SubmitPoll(a.O("request")),
                ["QueryNotifications"] = a => QueryNotifications(a.O("request")),
                ["SendPushUser"] = a => Stored("SentPushes", a.O("request").Json()),
                ["GetContentAttributes"] = a => new JsonObject
                {
                    ["Items"] = Arr(db.All("ContentAttributes").Where(x => Int(x["ContentId"]) == a.O("request").I("ContentId") &&
                        Int(x["AttributeType"]) == a.O("request").I("AttributeType")).Select(x => x.DeepClone())),
                },
                ["SaveContentAttribute"] = a => SaveAttribute(a.O("request")),
                ["GetUsersGroups"] = a =>
                {
                    var g = db.All("UsersGroups").FirstOrDefault(x => Int(x["ClientId"]) == a.O("request").I("ClientId"));
                    return g == null ? null : new JsonObject { ["Account"] = g["Account"]?.ToJsonString(), ["Students"] = g["Students"]?.ToJsonString() };
                },
                ["Authenticate"] = a => Authenticate(a.O("request")),
                ["AuthenticateAppUser"] = a => AuthenticateAppUser(a.O("request")),
                ["GetAppointments"] = a =>
                {
                    var r = a.O("request");
                    var acc = Account(null, r.I("AppId"), x => Int(x["ClientId"]) == r.I("ClientId") && r.I("ClientId") != 0 ||
                        r.S("ClientIdString") != null && (Str(x["User"]) == r.S("ClientIdString") || Str(x["ClientIdString"]) == r.S("ClientIdString")));
                    return acc == null ? null : new JsonObject { ["Afspraken"] = acc["Appointments"]?.DeepClone() ?? new JsonArray() };
                },
                ["LLVSAuthenticate"] = a =>
                {
                    var r = a.O("request");
                    var p = db.All("SwimPersons").FirstOrDefault(x => Str(x["User"]) == r.S("UserName") && Str(x["Password"]) == r.S("Password"))
                        ?? throw new Fault("UnknownUser");
                    return new JsonObject { ["PersonId"] = Str(p["Id"]) };
                },
                ["LLVSGetFamilyData"] = a =>
                {
                    var p = SwimPerson(a.O("request").S("PersonId"));
                    return new JsonObject { ["Persons"] = Arr(db.All("SwimPersons").Where(x => Str(x["FamilyId"]) == Str(p["FamilyId"])).Select(PersonOf)) };
                },
                ["LLVSGetPersonOverview"] = a =>
                {
                    var p = SwimPerson(a.O("request").S("PersonId"));
                    return new JsonObject
                    {
                        ["Data"] = PersonOf(p), ["Diplomas"] = p["Diplomas"]?.DeepClone(), ["Lessongroups"] = p["Lessongroups"]?.DeepClone()
                    };
                },
                ["LLVSGetPersonLessengroupDetail"] = a =>
                {
                    var r = a.O("request");
                    var groups = SwimPerson(r.S("PersonId"))["Lessongroups"] as JsonArray ?? new JsonArray();
                    return new JsonObject { ["Les"] = groups.OfType<JsonObject>().FirstOrDefault(g => Str(g["Id"]) == r.S("LessonGroupId"))?.DeepClone() };
                },
            };
            Ws = new()
            {
                ["DownloadAndroidSettings"] = a => AndroidSettings(a.I("appId")),
                ["GetForm"] = a => Form(ForApp("Forms", a.I("appId"), a.I("branchId")).FirstOrDefault(f => Str(f["SectionId"]) == a.S("sectionId"))),
                ["GetFormById"] = a => Form(db.All("Forms").FirstOrDefault(f => Int(f["Id"]) == a.I("formId"))),
                ["SendForm"] = a => Stored("FormSubmissions", new JsonObject
                {
                    ["AppId"] = a.I("appId"), ["BranchId"] = a.I("branchId"), ["SectionId"] = a.S("sectionId"), ["Form"] = JsonNode.Parse(a.S("form") ?? "null"),
                }),
                ["GetAppSections"] = a => App(a.I("appId"))["Config"]?["AppSections"]?.ToJsonString() ?? "[]",
                ["GetContentItems"] = a => WsContent(Items(null, a.S("sectionId"), a.S("branch"))),
                ["GetContentItemsSearchEventsWithBranch"] = a => WsContent(Items(a.I("appId"), a.S("sectionId"), a.S("branch"))
                    .Where(c => InCategory(c, a.S("category")) && (Any(a.S("month")) || Month(c) == a.S("month")))),
                ["GetContentItemsSearchJobs"] = a => WsContent(Items(a.I("appId"), a.S("sectionId"), a.S("branch"))
                    .Where(c => InCategory(c, a.S("category")) && Filter(c, "function", a.S("function")) && Filter(c, "region", a.S("region")))),
                ["GetContentItemsWithContentType"] = a => WsContent(Items(a.I("appId"), a.S("sectionId"), null).Where(c => Int(c["ContentType"]) == a.I("contentType"))),
                ["GetContentItemsWithContentTypeAndBranch"] = a =>
                    WsContent(Items(a.I("appId"), a.S("sectionId"), a.S("branch")).Where(c => Int(c["ContentType"]) == a.I("contentType"))),
                ["AddContentItem"] = a => AddContent(a),
                ["GetContribContentItems"] = a => Arr(db.All("Contrib")
                    .Where(c => Int(c["AppId"]) == a.I("appId") && TypeIs(c, a.S("contentType"))).Select(WsContrib)),
                ["GetContribContentItem"] = a => db.All("Contrib").Where(c => Int(c["Id"]) == a.I("contribId")).Select(WsContrib).FirstOrDefault(),
                ["AddJobApply"] = a => Stored("JobApplications", a.O("apply").Json()),
                ["AddProspect"] = a => Stored("Prospects", a.O("prospect").Json()),
                ["RegisterForPush"] = a => RegisterPush(a),
                ["RegisterForPushWithBranch"] = a => RegisterPush(a),
                ["RegisterUserAccount"] = a => Upsert("UserAccounts", new JsonObject
                {
                    ["AppId"] = a.I("appId"), ["AccountType"] = a.I("accountType"), ["UserName"] = a.S("userName"), ["Email"] = a.S("email"),
                    ["Name"] = a.S("name"), ["PushToken"] = a.S("pushToken"), ["Account"] = a.O("account").Json(),
                }, "AppId", "AccountType", "UserName"),
                ["RegisterThirdPartyData"] = a => Upsert("ThirdPartyData", new JsonObject
                {
                    ["AppId"] = a.I("appId"), ["DeviceId"] = a.S("deviceId"), ["PushToken"] = a.S("pushToken"), ["ExtraData"] = a.S("extraData"),
                    ["ThirdPartyData"] = a.S("thirdPartyData"), ["DataType"] = a.S("dataType"),
                }, "AppId", "DeviceId", "DataType"),
                ["AuthenticateUserThirdPartyWithBranch"] = a => Int(ThirdParty(a)?["ClientId"]),
                ["LoginUserThirdPartyWithBranch"] = a => Int(ThirdParty(a)?["ClientId"]),
                ["GetThirdPartyLoginUrl"] = a => Str(App(a.I("appId"))["ThirdPartyLoginUrl"]),
                ["GetClientPersonalInfoThirdPartyWithBranch"] = a =>
                    Account("thirdparty", a.I("appId"), x => Int(x["ClientId"]) == a.I("clientId"))?["Info"]?.DeepClone(),
                ["GetClientPersonalInfoThirdPartyWithBranchAndClientString"] = a =>
                    Account("thirdparty", a.I("appId"), x => Str(x["User"]) == a.S("clientId") || Str(x["ClientId"]) == a.S("clientId"))?["Info"]?.DeepClone(),
                ["GetFitnessVoordeelData"] = a => Account("fitnessvoordeel", null,
                    x => Str(x["User"]) == a.S("user") && Base64(Str(x["Password"])) == a.S("password"))?["Data"]?.ToJsonString(),
                ["KlikschemaRequestCode"] = a => KlikschemaRequestCode(a),
                ["KlikschemaPasscodeAuthentication"] = a => KlikschemaPasscode(a),
                ["GetBookableLessons"] = a => Arr(ForApp("Lessons", a.I("appId"), a.I("branchId"))
                    .Where(l => (a.I("lessonId") == 0 || Int(l["ContentId"]) == a.I("lessonId")) &&
                        (a.S("date") == null || Date(l["LessonDate"]).Date == Date(a.S("date")).Date)).Select(BookableLesson)),
                ["GetBookedLessons"] = a => BookedLessons(a),
                ["MakeBookingThirdParty"] = a => Book(a, null),
                ["MakeBookingThirdPartyWithDate"] = a => Book(a, a.S("date")),
                ["RemoveBookingThirdParty"] = a => Unbook(a, null),
                ["RemoveBookingThirdPartyWithDate"] = a => Unbook(a, a.S("date")),
            };
        }

        static JsonArray Arr(IEnumerable<JsonNode> items) => new JsonArray(items.ToArray());

        static bool Any(string filter) => string.IsNullOrEmpty(filter) || filter == "all";

        JsonObject App(int appId) =>
            db.All("Apps").FirstOrDefault(x => Int(x["AppId"]) == appId) ?? throw new Fault("UnknownApp " + appId);

        // The objects of a list that belong to an app (null: any) and to a branch (those without a
        // branch belong to every branch; branch 0 asks for all).
        IEnumerable<JsonObject> ForApp(string list, int? appId, int branchId) =>
            db.All(list).Where(x => (appId == null || Int(x["AppId"]) == appId) && (branchId == 0 || Int(x["BranchId"]) == 0 || Int(x["BranchId"]) == branchId));

        JsonNode Stored(string list, JsonObject item)
        {
            item["Received"] = DateTime.Now.ToString("s");
            db.Add(list, item);
            return True;
        }

        // Replaces the stored object with the same key members, or adds it.
        JsonNode Upsert(string list, JsonObject item, params string[] keys)
        {
            var items = db.List(list);
            var old = items.OfType<JsonObject>().FirstOrDefault(x => keys.All(k => Str(x[k]) == Str(item[k])));
            if (old != null)
                items.Remove(old);
            items.Add(item);
            db.Save();
            return null;
        }

        JsonNode RegisterPush(Args a) => Upsert("PushRegistrations", new JsonObject
        {
            ["AppId"] = a.I("appId"), ["DeviceId"] = a.S("deviceId"), ["Token"] = a.S("token"), ["Os"] = a.S("os"), ["BranchId"] = a.I("branchId"),
        }, "AppId", "DeviceId");

        JsonNode SearchApps(Args r)
        {
            string term = r.S("SearchTerm") ?? string.Empty;
            return new JsonObject
            {
                ["AppList"] = Arr(db.All("Apps")
                    .Where(x => Int(x["ContainerAppType"]) == r.I("AppType") &&
                        (Str(x["Name"]) + " " + Str(x["Location"])).Contains(term, StringComparison.OrdinalIgnoreCase))
                    .Select(x => new JsonObject { ["AppId"] = Int(x["AppId"]), ["Name"] = Str(x["Name"]), ["Location"] = Str(x["Location"]) })),
            };
        }

        // Android resources of an app: its colours (AppColor1, AppColor2...) as drawables.
        JsonNode AndroidSettings(int appId)
        {
            var settings = App(appId)["Config"]?["AppSettings"] as JsonArray ?? new JsonArray();
            var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><resources>");
            for (int i = 1; settings.OfType<JsonObject>().FirstOrDefault(k => Str(k["Key"]) == "AppColor" + i) is JsonObject c; i++)
                sb.Append("<drawable name=\"appcolor" + i + "\">" + Str(c["Value"]) + "</drawable>");
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(sb.Append("</resources>").ToString()));
        }

        static JsonNode Form(JsonObject f) => f?["Form"]?.ToJsonString();

        // Content items of an app (null: any) and section, for a branch string ("" = all).
        IEnumerable<JsonObject> Items(int? appId, string sectionId, string branch)
        {
            int.TryParse(branch, out int branchId);
            return ForApp("Content", appId, branchId).Where(c => Str(c["SectionId"]) == sectionId);
        }

        static bool InCategory(JsonObject c, string category) =>
            Any(category) || (c["Categories"] as JsonArray ?? new JsonArray()).Any(x => Is(x, category));

        static bool Filter(JsonObject c, string name, string value) => Any(value) || Is(c["Filters"]?[name], value);

        static string Month(JsonObject c) =>
            DateTime.TryParse(Str(c["Object"]?["PublishDate"]), CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d.Month.ToString() : null;

        JsonNode WsContent(IEnumerable<JsonObject> items) => Arr(items.Select(c => new JsonObject
        {
            ["ContentId"] = Int(c["Id"]), ["SectionId"] = Str(c["SectionId"]), ["ContentType"] = Int(c["ContentType"]),
            ["ContentStatus"] = Int(c["ContentStatus"]), ["ContentObject"] = Obj(c),
        }));

        // The item as the app reads it: its object, carrying the item's id and section as the CMS stores them.
        static string Obj(JsonObject c)
        {
            if (c["Object"] is not JsonObject o) return null;
            o = (JsonObject)o.DeepClone();
            o["ContentId"] ??= Int(c["Id"]);
            o["SectionId"] ??= Str(c["SectionId"]);
            return o.ToJsonString();
        }

        JsonObject WcfContent(JsonObject c) => new JsonObject
        {
            ["Id"] = Int(c["Id"]), ["ContentType"] = Int(c["ContentType"]), ["ContentObject"] = Obj(c),
            ["RelatedContent"] = Arr((c["Related"] as JsonArray ?? new JsonArray())
                .Select(id => db.All("Content").FirstOrDefault(x => Int(x["Id"]) == Int(id))).Where(x => x != null).Select(WcfContent)),
        };

        // A contributed item's type, by the enum name or number that the client sends.
        static bool TypeIs(JsonObject c, string type) => Is(c["ContentType"], type) || Is(c["ContentTypeId"], type);

        // An app's configuration, with the service address that reached this server.
        JsonNode Config(JsonObject app)
        {
            var config = app?["Config"]?.DeepClone();
            foreach (var kv in (config?["AppSettings"] as JsonArray ?? new JsonArray()).OfType<JsonObject>())
                if (Str(kv["Key"]) == "ServiceUrl")
                    kv["Value"] = root;
            return config;
        }

        // A like replaces the user's earlier like of the item; a comment is added.
        JsonNode SaveAttribute(Args r)
        {
            bool like = r.I("AttributeType") == 1;
            var item = new JsonObject
            {
                ["AppId"] = r.I("AppId"), ["ContentId"] = r.I("ContentId"), ["AttributeType"] = r.I("AttributeType"), ["Username"] = r.S("Username"),
                ["UserSocialType"] = r.I("UserSocialType"), ["SocialName"] = r.S("SocialName") ?? r.S("Username"),
                ["SocialImage"] = r.S("SocialImage"), ["AddDate"] = DateTime.Now.ToString("s"),
            };
            if (like)
            {
                item["Like"] = r.S("Value") == "1";
                Upsert("ContentAttributes", item, "ContentId", "AttributeType", "Username", "UserSocialType");
            }
            else
            {
                item["Comment"] = r.S("Value");
                db.Add("ContentAttributes", item);
            }
            return new JsonObject { ["Item"] = item.DeepClone() };
        }

        static JsonObject WsContrib(JsonObject c) => new JsonObject { ["id"] = Int(c["Id"]), ["ContribContentObject"] = c["Object"]?.ToJsonString() };

        // The WCF content query: app, section, branch, category filter and custom filters.
        IEnumerable<JsonObject> ContentQuery(Args r)
        {
            var categories = r.O("CategoryFilter").L("Categories");
            int type = r.O("CategoryFilter").I("ContentType");
            var filters = r.Items("CustomOperations").SelectMany(o => o.Items("Parameters")).ToList();
            return ForApp("Content", r.I("AppId"), r.I("BranchId")).Where(c =>
                (r.S("SectionId") == null || Str(c["SectionId"]) == r.S("SectionId")) &&
                (categories.Length == 0 || categories.Any(k => InCategory(c, k))) &&
                (type == 0 || Int(c["ContentType"]) == type) &&
                filters.All(p => Filter(c, p.S("ParameterName"), p.S("Value"))));
        }

        JsonNode ContribByIds(Args r)
        {
            var ids = r.L("ContentIds").Select(int.Parse).ToHashSet();
            return new JsonObject
            {
                ["Content"] = Arr(db.All("Contrib").Where(c => ids.Contains(Int(c["Id"])) && TypeIs(c, r.S("ContentType")))
                    .Select(c => new JsonObject { ["Id"] = Int(c["Id"]), ["Object"] = c["Object"]?.ToJsonString() })),
            };
        }

        JsonNode AddContent(Args a)
        {
            var item = a.O("item");
            var c = new JsonObject
            {
                ["Id"] = db.NextId("Content"), ["AppId"] = a.I("appId"), ["SectionId"] = item.S("SectionId"), ["ContentType"] = item.I("ContentType"),
                ["ContentStatus"] = item.I("ContentStatus"), ["Author"] = a.S("name"), ["Object"] = JsonNode.Parse(item.S("ContentObject") ?? "{}"),
            };
            c["Object"]["ContentId"] = Int(c["Id"]);
            // The item is in the categories (by name) of the contributed items it connects to, e.g. a chat room.
            var rooms = (c["Object"]["ContribConnections"] as JsonArray ?? new JsonArray()).Select(x => Int(x?["ContribId"])).ToHashSet();
            c["Categories"] = Arr(db.All("Contrib").Where(x => rooms.Contains(Int(x["Id"]))).Select(x => (JsonNode)Str(x["Object"]?["Name"])));
            db.Add("Content", c);
            return Int(c["Id"]);
        }

        // The open poll of an app that this device has not answered yet.
        JsonNode GetPolls(Args r)
        {
            var answered = db.All("PollAnswers").Where(x => Str(x["DeviceId"]) == r.S("DeviceId")).Select(x => Int(x["PollId"])).ToHashSet();
            var poll = ForApp("Polls", r.I("AppId"), 0).FirstOrDefault(p => !answered.Contains(Int(p["Id"])));
            return new JsonObject { ["PollItem"] = poll?.DeepClone() };
        }

        JsonNode SubmitPoll(Args r)
        {
            var poll = ForApp("Polls", r.I("AppId"), 0).FirstOrDefault(p => Int(p["Id"]) == r.I("PollId")) ?? throw new Fault("UnknownPoll");
            if (r.I("SelectedOption") < 0 || r.I("SelectedOption") >= (poll["Options"] as JsonArray)?.Count)
                throw new Fault("UnknownOption");
            return Stored("PollAnswers", new JsonObject
            {
                ["AppId"] = r.I("AppId"), ["PollId"] = r.I("PollId"), ["DeviceId"] = r.S("DeviceId"), ["SelectedOption"] = r.I("SelectedOption"),
                ["Option"] = Str(poll["Options"][r.I("SelectedOption")]),
            });
        }

        JsonNode QueryNotifications(Args r) => new JsonObject
        {
            ["Notifications"] = Arr(ForApp("Notifications", r.I("AppId"), r.I("BranchId"))
                .Where(n => r.S("SectionId") == null || Str(n["SectionId"]) == r.S("SectionId")).Select(n => n.DeepClone())),
        };

        // An account of a kind (null: any) of an app (null: any) that matches.
        JsonObject Account(string kind, int? appId, Func<JsonObject, bool> match) =>
            db.All("Accounts").FirstOrDefault(x => (kind == null || Is(x["Kind"], kind)) && (appId == null || Int(x["AppId"]) == appId) && match(x));

        static string Sha1(string s) => Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(s ?? ""))).ToLowerInvariant();

        static string Base64(string s) => Convert.ToBase64String(Encoding.UTF8.GetBytes(s ?? ""));

        // Third-party (club) login: the password as typed or as its SHA-1.
        JsonObject ThirdParty(Args a) => Account("thirdparty", a.I("appId"), x => Str(x["User"]) == a.S("user") &&
            (Str(x["Password"]) == a.S("password") || Sha1(Str(x["Password"])) == a.S("password")) &&
            (Int(x["BranchId"]) == 0 || Int(x["BranchId"]) == a.I("branchId")));

        JsonNode Authenticate(Args r)
        {
            var birthday = Date(r.S("BirthDay"));
            var acc = Account("clubplanner", r.I("AppId"), x => Str(x["User"]) == r.S("UserName") &&
                DateTime.TryParse(Str(x["BirthDay"]), CultureInfo.InvariantCulture, DateTimeStyles.None, out var b) && b.Date == birthday.Date);
            return acc == null ? null : new JsonObject { ["ClientId"] = Int(acc["ClientId"]), ["ClientIdString"] = Str(acc["ClientIdString"]) };
        }

        JsonNode AuthenticateAppUser(Args r)
        {
            var acc = Account("appuser", r.I("AppId"), x => Str(x["User"]) == r.S("Username") && Sha1(Str(x["Password"])) == r.S("Password"));
            return acc == null ? new JsonObject { ["Success"] = false }
                : new JsonObject { ["Success"] = true, ["UserId"] = Int(acc["ClientId"]), ["SessionKey"] = Guid.NewGuid().ToString("N") };
        }

        JsonNode KlikschemaRequestCode(Args a)
        {
            var acc = Account("klikschema", a.I("appId"), x => Str(x["User"]) == a.S("user") && Str(x["BirthDay"]) == a.S("birthDate"));
            if (acc == null)
                return null;
            return new JsonObject { ["Check"] = "2", ["Alert"] = "code_sent", ["UserId"] = Str(acc["ClientId"]), ["UserAid"] = Str(acc["Aid"]), ["UserSid"] = Str(acc["Sid"]) };
        }

        JsonNode KlikschemaPasscode(Args a)
        {
            var acc = Account("klikschema", a.I("appId"), x => Str(x["Aid"]) == a.S("aid") && Str(x["Sid"]) == a.S("sid"));
            if (acc == null || Str(acc["Passcode"]) != a.S("passcode"))
                return new JsonObject { ["Check"] = "1", ["Alert"] = "user_code_mismatch" };
            return new JsonObject
            {
                ["Check"] = "2", ["Alert"] = "ok", ["UserId"] = Str(acc["ClientId"]), ["Url"] = Str(acc["Url"]), ["UserPass"] = Str(acc["UserPass"]),
            };
        }

        JsonObject SwimPerson(string id) =>
            db.All("SwimPersons").FirstOrDefault(x => Str(x["Id"]) == id) ?? throw new Fault("UnknownUser");

        static JsonObject PersonOf(JsonObject p) =>
            new JsonObject { ["Id"] = Str(p["Id"]), ["FirstName"] = Str(p["FirstName"]), ["LastName"] = Str(p["LastName"]) };

        static DateTime Date(string s) =>
            DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : DateTime.MinValue;

        static DateTime Date(JsonNode n) => Date(Str(n));

        IEnumerable<JsonObject> Bookings(int lessonId) => db.All("Bookings").Where(b => Int(b["LessonId"]) == lessonId);

        JsonObject BookableLesson(JsonObject l)
        {
            int free = Math.Max(0, Int(l["Places"]) - Bookings(Int(l["Id"])).Count());
            return new JsonObject
            {
                ["Id"] = Int(l["Id"]), ["LessonDate"] = Str(l["LessonDate"]), ["Description"] = Str(l["Description"]), ["FreeSlots"] = free,
                ["LesStatus"] = Date(l["LessonDate"]) < DateTime.Now ? "Reservation_Passed" : free == 0 ? "Full" : "Open",
            };
        }

        JsonNode BookedLessons(Args a) => Arr(db.All("Bookings").Where(b => Int(b["AppId"]) == a.I("appId") && Int(b["ClientId"]) == a.I("clientId"))
            .Select(b => (b, l: db.All("Lessons").FirstOrDefault(l => Int(l["Id"]) == Int(b["LessonId"])))).Where(x => x.l != null)
            .Select(x => new JsonObject
            {
                ["Id"] = Int(x.l["Id"]), ["LessonId"] = Int(x.l["Id"]), ["ActivityId"] = Int(x.l["Id"]), ["Name"] = Str(x.l["Name"]), ["Description"] = Str(x.l["Description"]),
                ["Status"] = Str(x.b["Status"]), ["LessonDate"] = Str(x.b["LessonDate"]),
            }));

        static JsonObject Reservation(string status, string message = null, string date = null) =>
            new JsonObject { ["ReservationStatus"] = status, ["ReservationMessage"] = message, ["ReservationDate"] = date };

        JsonNode Book(Args a, string date)
        {
            var lesson = ForApp("Lessons", a.I("appId"), a.I("branchId")).FirstOrDefault(l => Int(l["Id"]) == a.I("lessonId"));
            if (lesson == null)
                return Reservation("Reservation_NotPossible", "Onbekende les");
            if (Date(lesson["LessonDate"]) < DateTime.Now)
                return Reservation("Reservation_LessonIsDone");
            if (Bookings(a.I("lessonId")).Any(b => Int(b["ClientId"]) == a.I("clientId")))
                return Reservation("Reservation_AlreadyReserved");
            if (Bookings(a.I("lessonId")).Count() >= Int(lesson["Places"]))
                return Reservation("Reservation_Full");
            db.Add("Bookings", new JsonObject
            {
                ["AppId"] = a.I("appId"), ["LessonId"] = a.I("lessonId"), ["ClientId"] = a.I("clientId"), ["Status"] = "Aangemeld",
                ["LessonDate"] = date ?? Str(lesson["LessonDate"]),
            });
            return Reservation("Reservation_Ok", null, date ?? Str(lesson["LessonDate"]));
        }

        JsonNode Unbook(Args a, string date)
        {
            // The app names the lesson by its id, or by its content item (contentId, else lessonId).
            int content = a.I("contentId") != 0 ? a.I("contentId") : a.I("lessonId");
            var booking = db.All("Bookings").Where(b => Int(b["LessonId"]) == a.I("lessonId") || db.All("Lessons").Any(l =>
                    Int(l["Id"]) == Int(b["LessonId"]) && Int(l["ContentId"]) == content))
                .FirstOrDefault(b => Int(b["ClientId"]) == a.I("clientId") &&
                (date == null || Date(b["LessonDate"]).Date == Date(date).Date));
            if (booking == null)
                return Reservation("Reservation_UnknownError", "Geen reservering gevonden");
            db.List("Bookings").Remove(booking);
            db.Save();
            return Reservation("Successful");
        }
    }
}
