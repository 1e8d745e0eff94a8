// Stand-in for the app's Web API server (the real server is not in this repo):
// every endpoint that WebAPIContacter calls, same verbs, paths, query names and Newtonsoft JSON.
// Run: dotnet run --project stubs/WebApi -- http://127.0.0.1:5080
using System;
using System.Collections.Generic;
using System.IO;
using Albelio.Buddy.Portables.Models.Buddy;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace Albelio.Buddy.Stubs.WebApi
{
    public static class WebApiServer
    {
        private sealed class Status { public int Code; }
        private sealed class Text { public string Value; }
        private static readonly Status Ok = new Status { Code = 200 }, Bad = new Status { Code = 400 }, Conflict = new Status { Code = 409 };

        /// <summary>The mails the server sent (confirmation links, passwords), oldest first.</summary>
        public static List<(string To, string Body)> Outbox => Store.Outbox;

        public static void Main(string[] args)
        {
            WebApplication app = Start(args.Length > 0 ? args[0] : "http://127.0.0.1:5080");
            Console.WriteLine("WebApi stand-in listening on " + string.Join(", ", app.Urls));
            app.WaitForShutdownAsync().GetAwaiter().GetResult();
        }

        /// <summary>Starts the server on url (port 0 picks a free port; see app.Urls) and returns once it listens.</summary>
        public static WebApplication Start(string url)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.ClearProviders();
            builder.Logging.AddConsole().SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.UseUrls(url);
            WebApplication app = builder.Build();
            Routes(app);
            app.StartAsync().GetAwaiter().GetResult();
            return app;
        }

        private static void Routes(WebApplication app)
        {
            // users
            On(app, "GET", "/api/users", (c, body) =>
            {
                if (Has(c, "facebookId")) return Store.FindFacebook(long.TryParse(Q(c, "facebookId"), out long id) ? id : 0);
                return Store.GetUser(G(c, "webGuid"), G(c, "myWebGuid"));
            });
            On(app, "POST", "/api/users", (c, body) =>
            {
                User u = Body<User>(body);
                return u == null || u.FacebookId == 0 ? Bad : Store.CreateFacebook(u, Base(c));
            });
            On(app, "PUT", "/api/users", (c, body) => Store.UpdatePhotoUrl(G(c, "webGuid"), Body<Photo>(body)) ? Ok : null);
            On(app, "GET", "/api/frienditUser", (c, body) =>
            {
                if (!Has(c, "password") && !Has(c, "forgot")) return Store.ResendConfirmation(Q(c, "webEmail"), Base(c)) ? Ok : null;
                return Store.LoginFriendit(Q(c, "webEmail"), Q(c, "password"), bool.TryParse(Q(c, "forgot"), out bool f) && f);
            });
            On(app, "POST", "/api/frienditUser", (c, body) =>
            {
                User u = Body<User>(body);
                if (u == null || string.IsNullOrWhiteSpace(u.WebEmail) || string.IsNullOrEmpty(u.Password)) return Bad;
                return (object)Store.CreateFriendit(u, Base(c)) ?? Conflict;
            });
            On(app, "PUT", "/api/frienditUser", (c, body) => Store.UpdateProfile(Body<User>(body) ?? new User(), Base(c)) ? Ok : null);
            On(app, "PUT", "/api/FrienditPhoto", (c, body) => Store.UpdatePhotoBytes(Body<User>(body) ?? new User(), Base(c)) ? Ok : null);
            On(app, "GET", "/confirm", (c, body) => Store.Confirm(G(c, "webGuid")) ? new Text { Value = "Your Friendit account is confirmed." } : null);
            On(app, "GET", "/photos/{guid}/{file}", (c, body) =>
                Store.GetPhoto(Guid.TryParse((string)c.Request.RouteValues["guid"], out Guid g) ? g : Guid.Empty,
                    Path.GetFileNameWithoutExtension((string)c.Request.RouteValues["file"])));

            // categories
            On(app, "GET", "/api/Categories", (c, body) =>
                Store.GetCategories(int.TryParse(Q(c, "parentIdString"), out int p) ? p : 0, G(c, "webGuidString")));
            On(app, "PUT", "/api/Categories", (c, body) =>
            {
                Store.UpdateCategories(G(c, "webGuidString"), Body<List<Category>>(body));
                return Ok;
            });
            On(app, "DELETE", "/api/Categories", (c, body) => { Store.DeleteCategories(G(c, "webGuid")); return Ok; });

            // matching
            On(app, "GET", "/api/Matches", (c, body) =>
            {
                if (Has(c, "searchingWebGuidString")) return Store.FindMatch(G(c, "webGuidString"), G(c, "searchingWebGuidString"));
                if (Has(c, "row")) return Store.LastByRow(G(c, "webGuidString"), int.TryParse(Q(c, "row"), out int r) ? r : -1);
                if (Has(c, "webGuid2")) return Store.Similar(G(c, "webGuid1"), G(c, "webGuid2"));
                if (Has(c, "webGuid1")) return Store.MyCategories(G(c, "webGuid1"));
                if (Has(c, "webGuid")) return Store.Matches(G(c, "webGuid"));
                return Bad;
            });
            On(app, "PUT", "/api/Matches", (c, body) => Store.PutMatch(Body<Match>(body)) ? Ok : Bad);

            // messages
            On(app, "POST", "/api/Messages", (c, body) => Store.PostMessage(Body<Message>(body)) ? Ok : Bad);
            On(app, "GET", "/api/Messages", (c, body) =>
                Has(c, "webGuidFrom") ? Store.Conversation(G(c, "webGuidFrom"), G(c, "webGuidTo")) : Store.Unread(G(c, "webGuid")));
            On(app, "DELETE", "/api/Messages", (c, body) => { Store.DeleteConversation(G(c, "webGuidFrom"), G(c, "webGuidTo")); return Ok; });

            // location
            On(app, "PUT", "/api/Gps", (c, body) => Store.PutGps(Body<Gps>(body)) ? Ok : Bad);
            On(app, "GET", "/api/Gps", (c, body) => Store.GetGps(G(c, "webGuid")));
            On(app, "PUT", "/api/AllowGps", (c, body) => Store.PutAllowGps(Body<Match>(body)) ? Ok : Bad);
            On(app, "GET", "/api/AllowGps", (c, body) => Store.AllowedFor(G(c, "webGuid")));

            // settings, nudges, reports
            On(app, "PUT", "/api/UserSettings", (c, body) => Store.PutSettings(Body<UserSettings>(body)) ? Ok : Bad);
            On(app, "PUT", "/api/UserSettingsSearching", (c, body) => Store.PutSearchingSettings(Body<UserSettings>(body)) ? Ok : Bad);
            On(app, "GET", "/api/UserSettings", (c, body) => Store.GetSettings(G(c, "webGuid")));
            On(app, "POST", "/api/Nudge", (c, body) => Store.AddNudge(Body<Nudge>(body)) ? Ok : Bad);
            On(app, "GET", "/api/Nudge", (c, body) => Store.GetNudge(G(c, "webGuid")));
            On(app, "GET", "/api/ReportUsers", (c, body) => { Store.Report(G(c, "webGuid")); return Ok; });
        }

        /// <summary>Maps a handler; its answer: null = 404, Status = that code, byte[] = a jpeg, Text = plain text, else JSON.</summary>
        private static void On(WebApplication app, string verb, string path, Func<HttpContext, string, object> handler)
        {
            app.MapMethods(path, new[] { verb }, (RequestDelegate)(async c =>
            {
                object r;
                string body;
                using (var reader = new StreamReader(c.Request.Body)) body = await reader.ReadToEndAsync();
                try { r = handler(c, body); }
                catch (JsonException) { r = Bad; }
                if (r == null) c.Response.StatusCode = 404;
                else if (r is Status s) c.Response.StatusCode = s.Code;
                else if (r is byte[] bytes) { c.Response.ContentType = "image/jpeg"; await c.Response.Body.WriteAsync(bytes, 0, bytes.Length); }
                else if (r is Text t) { c.Response.ContentType = "text/plain; charset=utf-8"; await c.Response.WriteAsync(t.Value); }
                else { c.Response.ContentType = "application/json; charset=utf-8"; await c.Response.WriteAsync(JsonConvert.SerializeObject(r)); }
            }));
        }

        private static bool Has(HttpContext c, string key) => c.Request.Query.ContainsKey(key);
        private static string Q(HttpContext c, string key) => Has(c, key) ? c.Request.Query[key].ToString() : null;
        private static Guid G(HttpContext c, string key) => Guid.TryParse(Q(c, key), out Guid g) ? g : Guid.Empty;
        private static string Base(HttpContext c) => c.Request.Scheme + "://" + c.Request.Host;

        private static T Body<T>(string body) => JsonConvert.DeserializeObject<T>(body);
    }
}
