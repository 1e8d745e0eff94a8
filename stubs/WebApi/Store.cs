// Stand-in for the app's Web API server (the real server is not in this repo):
// the in-memory state behind every endpoint. Every member takes one lock.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Albelio.Buddy.Portables.Models.Buddy;
using Newtonsoft.Json;

namespace Albelio.Buddy.Stubs.WebApi
{
    public static class Store
    {
        private class Node { public int Id { get; set; } public int ParentId { get; set; } public string Name { get; set; } }
        private class Act { public Guid Prospect; public bool Yes; public bool Blocked; }
        private class Msg { public Message M; public bool Read; }

        private static readonly object gate = new object();
        private static readonly List<User> users = new List<User>();   // creation order; stored copies keep Password
        private static readonly Dictionary<string, byte[]> photos = new Dictionary<string, byte[]>();
        private static readonly Dictionary<Guid, HashSet<int>> checks = new Dictionary<Guid, HashSet<int>>();
        private static readonly Dictionary<Guid, List<Act>> acts = new Dictionary<Guid, List<Act>>();   // oldest first
        private static readonly List<Msg> messages = new List<Msg>();
        private static readonly Dictionary<Guid, Gps> gps = new Dictionary<Guid, Gps>();
        private static readonly Dictionary<(Guid Me, Guid Friend), bool> allow = new Dictionary<(Guid, Guid), bool>();
        private static readonly Dictionary<Guid, UserSettings> settings = new Dictionary<Guid, UserSettings>();
        private static readonly Dictionary<Guid, int> nudges = new Dictionary<Guid, int>();
        private static readonly Dictionary<Guid, int> reports = new Dictionary<Guid, int>();
        private static readonly List<(string To, string Body)> outbox = new List<(string, string)>();
        private static List<Node> tree;
        private static int photoVersion;

        // ---- test-side access (no endpoint reaches these) ----
        public static List<(string To, string Body)> Outbox { get { lock (gate) return outbox.ToList(); } }

        public static bool SetAdFree(Guid webGuid, bool value)
        {
            lock (gate)
            {
                User u = Owner(webGuid);
                if (u == null) return false;
                u.AdFree = value;
                return true;
            }
        }

        /// <summary>Suspends an account, as the moderators would.</summary>
        public static bool SetSuspended(Guid webGuid, bool value)
        {
            lock (gate)
            {
                User u = Owner(webGuid);
                if (u == null) return false;
                u.Suspended = value;
                return true;
            }
        }

        public static int ReportCount(Guid webGuid) { lock (gate) return CountOf(reports, webGuid); }

        private static int CountOf(Dictionary<Guid, int> map, Guid g) => map.TryGetValue(g, out int n) ? n : 0;

        private static void Mail(string to, string body)
        {
            outbox.Add((to, body));
            Console.WriteLine("OUTBOX to " + to + ": " + body);
        }

        private static T Copy<T>(T o) => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(o));

        private static User Answer(User u)
        {
            User a = Copy(u);
            a.Password = null;
            return a;
        }

        private static User ByGuid(Guid g) => users.FirstOrDefault(u => u.WebGuid == g);
        private static User Owner(Guid g) => users.FirstOrDefault(u => u.WebGuid == g || u.SearchingWebGuid == g);
        private static User ByEmail(string email) =>
            users.FirstOrDefault(u => string.Equals(u.WebEmail?.Trim(), email?.Trim(), StringComparison.OrdinalIgnoreCase));

        private static void SavePhotos(User stored, User given, string baseUrl)
        {
            stored.Photos = stored.Photos ?? new Dictionary<int, string>();
            foreach (var kv in given.PhotoDataDictionary ?? new Dictionary<int, byte[]>())
            {
                if (kv.Value == null || kv.Value.Length == 0) continue;
                photos[stored.WebGuid + "/" + kv.Key] = kv.Value;
                stored.Photos[kv.Key] = baseUrl + "/photos/" + stored.WebGuid + "/" + kv.Key + ".jpg?v=" + (++photoVersion);
            }
            if (given.PhotoIconData != null && given.PhotoIconData.Length > 0)
            {
                photos[stored.WebGuid + "/icon"] = given.PhotoIconData;
                stored.PhotoIconUrl = baseUrl + "/photos/" + stored.WebGuid + "/icon.jpg?v=" + (++photoVersion);
            }
            stored.PhotoDataDictionary = new Dictionary<int, byte[]>();
            stored.PhotoIconData = null;
        }

        private static User NewUser(User given, bool confirmed, string baseUrl)
        {
            User u = Copy(given);
            u.WebGuid = Guid.NewGuid();
            u.SearchingWebGuid = Guid.NewGuid();
            u.Confirmed = confirmed;
            u.AdFree = u.Disabled = u.Suspended = u.NewMessages = u.PasswordMatch = u.AllowGps = false;
            u.SuspendedCount = 0;
            SavePhotos(u, given, baseUrl);
            users.Add(u);
            return u;
        }

        // ---- users ----
        public static User FindFacebook(long facebookId)
        {
            lock (gate)
            {
                User u = facebookId == 0 ? null : users.FirstOrDefault(x => x.FacebookId == facebookId);
                return u == null ? null : Answer(u);
            }
        }

        public static User CreateFacebook(User given, string baseUrl)
        {
            lock (gate)
            {
                User u = users.FirstOrDefault(x => x.FacebookId == given.FacebookId) ?? NewUser(given, true, baseUrl);
                return Answer(u);
            }
        }

        /// <summary>Null when the email is already taken.</summary>
        public static User CreateFriendit(User given, string baseUrl)
        {
            lock (gate)
            {
                if (ByEmail(given.WebEmail) != null) return null;
                User u = NewUser(given, false, baseUrl);
                Mail(u.WebEmail, "Confirm your Friendit account: " + baseUrl + "/confirm?webGuid=" + u.WebGuid);
                return Answer(u);
            }
        }

        public static User LoginFriendit(string email, string password, bool forgot)
        {
            lock (gate)
            {
                User u = ByEmail(email);
                if (u == null) return null;
                if (forgot) Mail(u.WebEmail, "Your Friendit password is: " + u.Password);
                User a = Answer(u);
                a.PasswordMatch = !string.IsNullOrEmpty(password) && password == u.Password;
                return a;
            }
        }

        public static bool ResendConfirmation(string email, string baseUrl)
        {
            lock (gate)
            {
                User u = ByEmail(email);
                if (u == null) return false;
                Mail(u.WebEmail, "Confirm your Friendit account: " + baseUrl + "/confirm?webGuid=" + u.WebGuid);
                return true;
            }
        }

        public static bool Confirm(Guid webGuid)
        {
            lock (gate)
            {
                User u = ByGuid(webGuid);
                if (u == null) return false;
                u.Confirmed = true;
                return true;
            }
        }

        public static bool UpdateProfile(User given, string baseUrl)
        {
            lock (gate)
            {
                User u = ByGuid(given.WebGuid);
                if (u == null) return false;
                u.FirstName = given.FirstName ?? u.FirstName;
                u.LastName = given.LastName ?? u.LastName;
                if (given.Birthday != DateTime.MinValue) u.Birthday = given.Birthday;
                u.Gender = given.Gender ?? u.Gender;
                u.City = given.City ?? u.City;
                u.State = given.State ?? u.State;
                u.Zip = given.Zip;
                u.About = given.About ?? u.About;
                if (!string.IsNullOrEmpty(given.Password)) u.Password = given.Password;
                SavePhotos(u, given, baseUrl);
                return true;
            }
        }

        public static User GetUser(Guid webGuid, Guid myWebGuid)
        {
            lock (gate)
            {
                User u = ByGuid(webGuid);
                if (u == null) return null;
                User a = Answer(u);
                a.NewMessages = messages.Any(m => !m.Read && m.M.From == webGuid && m.M.To == myWebGuid);
                a.AllowGps = allow.TryGetValue((myWebGuid, webGuid), out bool al) && al;
                return a;
            }
        }

        public static bool UpdatePhotoBytes(User given, string baseUrl)
        {
            lock (gate)
            {
                User u = ByGuid(given.WebGuid);
                if (u == null) return false;
                SavePhotos(u, given, baseUrl);
                return true;
            }
        }

        public static bool UpdatePhotoUrl(Guid webGuid, Photo photo)
        {
            lock (gate)
            {
                User u = ByGuid(webGuid);
                if (u == null || photo == null) return false;
                u.Photos = u.Photos ?? new Dictionary<int, string>();
                u.Photos[photo.Order] = photo.Url;
                if (!string.IsNullOrEmpty(photo.UrlIcon)) u.PhotoIconUrl = photo.UrlIcon;
                return true;
            }
        }

        public static byte[] GetPhoto(Guid webGuid, string name)
        {
            lock (gate) return photos.TryGetValue(webGuid + "/" + name, out byte[] b) ? b : null;
        }

        // ---- categories ----
        private static List<Node> Tree
        {
            get
            {
                if (tree == null)
                {
                    string dir = Path.GetDirectoryName(typeof(Store).Assembly.Location);
                    string file = File.Exists(Path.Combine(AppContext.BaseDirectory, "categories.json"))
                        ? Path.Combine(AppContext.BaseDirectory, "categories.json") : Path.Combine(dir, "categories.json");
                    tree = JsonConvert.DeserializeObject<List<Node>>(File.ReadAllText(file));
                }
                return tree;
            }
        }

        private static HashSet<int> Checks(Guid g)
        {
            if (!checks.TryGetValue(g, out var set)) checks[g] = set = new HashSet<int>();
            return set;
        }

        public static List<Category> GetCategories(int parentId, Guid webGuid)
        {
            lock (gate)
            {
                if (parentId < 0) parentId = 0;
                var mine = Checks(webGuid);
                return Tree.Where(n => n.ParentId == parentId).Select(n => new Category
                {
                    Id = n.Id, Name = n.Name, HasChild = Tree.Any(c => c.ParentId == n.Id), IsChecked = mine.Contains(n.Id)
                }).ToList();
            }
        }

        public static void UpdateCategories(Guid webGuid, List<Category> list)
        {
            lock (gate)
            {
                var mine = Checks(webGuid);
                foreach (Category c in list ?? new List<Category>())
                {
                    if (c == null || !Tree.Any(n => n.Id == c.Id)) continue;
                    if (c.IsChecked) mine.Add(c.Id); else mine.Remove(c.Id);
                }
            }
        }

        public static void DeleteCategories(Guid webGuid) { lock (gate) checks.Remove(webGuid); }

        private static List<string> Names(IEnumerable<int> ids) =>
            Tree.Where(n => ids.Contains(n.Id)).Select(n => n.Name).ToList();

        public static List<string> MyCategories(Guid webGuid) { lock (gate) return Names(Checks(webGuid)); }

        public static List<string> Similar(Guid a, Guid b) { lock (gate) return Names(Checks(a).Intersect(Checks(b)).ToList()); }

        // ---- matching ----
        private static List<Act> Acts(Guid g)
        {
            if (!acts.TryGetValue(g, out var list)) acts[g] = list = new List<Act>();
            return list;
        }

        private static Act ActOf(Guid who, Guid on) => Acts(who).FirstOrDefault(a => a.Prospect == on);

        public static User FindMatch(Guid me, Guid searchingGuid)
        {
            lock (gate)
            {
                var wanted = Checks(searchingGuid);
                User u = users.FirstOrDefault(x => x.WebGuid != me && !x.Disabled && !x.Suspended
                    && !(settings.TryGetValue(x.WebGuid, out var s) && s.Disabled)
                    && ActOf(me, x.WebGuid) == null
                    && !(ActOf(x.WebGuid, me)?.Blocked ?? false)
                    && (wanted.Count == 0 || wanted.Overlaps(Checks(x.WebGuid))));
                return u == null ? null : Answer(u);
            }
        }

        public static bool PutMatch(Match m)
        {
            lock (gate)
            {
                if (m == null || m.WebGuid == Guid.Empty || m.ProspectGuid == Guid.Empty) return false;
                var list = Acts(m.WebGuid);
                list.RemoveAll(a => a.Prospect == m.ProspectGuid);
                list.Add(new Act { Prospect = m.ProspectGuid, Yes = m.YesNoValue && !m.Blocked, Blocked = m.Blocked });
                return true;
            }
        }

        public static List<User> Matches(Guid me)
        {
            lock (gate)
            {
                var result = new List<User>();
                foreach (Act a in Enumerable.Reverse(Acts(me)).Where(a => a.Yes))
                {
                    Act back = ActOf(a.Prospect, me);
                    User u = ByGuid(a.Prospect);
                    if (back == null || !back.Yes || u == null) continue;
                    User r = Answer(u);
                    r.NewMessages = messages.Any(x => !x.Read && x.M.From == u.WebGuid && x.M.To == me);
                    r.AllowGps = allow.TryGetValue((me, u.WebGuid), out bool al) && al;
                    result.Add(r);
                }
                return result;
            }
        }

        public static Guid LastByRow(Guid me, int row)
        {
            lock (gate)
            {
                var list = Acts(me);
                return row >= 0 && row < list.Count ? list[list.Count - 1 - row].Prospect : Guid.Empty;
            }
        }

        // ---- messages ----
        public static bool PostMessage(Message m)
        {
            lock (gate)
            {
                if (m == null || m.From == Guid.Empty || m.To == Guid.Empty) return false;
                messages.Add(new Msg { M = m });
                return true;
            }
        }

        public static List<Message> Conversation(Guid reader, Guid other)
        {
            lock (gate)
            {
                var talk = messages.Where(x => (x.M.From == reader && x.M.To == other) || (x.M.From == other && x.M.To == reader)).ToList();
                foreach (Msg x in talk) if (x.M.To == reader) x.Read = true;
                return talk.Select(x => Copy(x.M)).ToList();
            }
        }

        public static int Unread(Guid to) { lock (gate) return messages.Count(x => !x.Read && x.M.To == to); }

        public static void DeleteConversation(Guid a, Guid b)
        {
            lock (gate) messages.RemoveAll(x => (x.M.From == a && x.M.To == b) || (x.M.From == b && x.M.To == a));
        }

        // ---- location ----
        public static bool PutGps(Gps g)
        {
            lock (gate)
            {
                if (g == null || g.WebGuid == Guid.Empty) return false;
                gps[g.WebGuid] = Copy(g);
                return true;
            }
        }

        public static Gps GetGps(Guid g) { lock (gate) return gps.TryGetValue(g, out Gps v) ? Copy(v) : null; }

        public static bool PutAllowGps(Match m)
        {
            lock (gate)
            {
                if (m == null || m.WebGuid == Guid.Empty || m.ProspectGuid == Guid.Empty) return false;
                allow[(m.WebGuid, m.ProspectGuid)] = m.AllowGps;
                return true;
            }
        }

        public static List<AllowGps> AllowedFor(Guid viewer)
        {
            lock (gate)
            {
                return users.Where(u => allow.TryGetValue((u.WebGuid, viewer), out bool al) && al && gps.ContainsKey(u.WebGuid))
                    .Select(u => new AllowGps { FirstName = u.FirstName, Latitude = gps[u.WebGuid].Latitude, Longitude = gps[u.WebGuid].Longitude })
                    .ToList();
            }
        }

        // ---- settings: one record per guid; AdFree is always the store's own flag ----
        private static UserSettings Default(Guid g) =>
            new UserSettings { WebGuid = g, AgeFrom = 18, AgeTo = 99, DistancePreference = 50 };

        public static bool PutSettings(UserSettings us)
        {
            lock (gate)
            {
                if (us == null || us.WebGuid == Guid.Empty) return false;
                UserSettings s = Copy(us);
                s.AdFree = false;   // a purchase: never set by a call of the app
                settings[us.WebGuid] = s;
                return true;
            }
        }

        /// <summary>The searching screen's fields only: distance, age range, optional names.</summary>
        public static bool PutSearchingSettings(UserSettings us)
        {
            lock (gate)
            {
                if (us == null || us.WebGuid == Guid.Empty) return false;
                if (!settings.TryGetValue(us.WebGuid, out UserSettings s)) settings[us.WebGuid] = s = Default(us.WebGuid);
                s.DistancePreference = us.DistancePreference;
                s.AgeFrom = us.AgeFrom;
                s.AgeTo = us.AgeTo;
                s.OptionalFirst = us.OptionalFirst;
                s.OptionalLast = us.OptionalLast;
                return true;
            }
        }

        public static UserSettings GetSettings(Guid g)
        {
            lock (gate)
            {
                User owner = Owner(g);
                UserSettings s = settings.TryGetValue(g, out UserSettings v) ? Copy(v) : owner != null ? Default(g) : null;
                if (s != null) s.AdFree = owner != null && owner.AdFree;
                return s;
            }
        }

        // ---- nudges and reports ----
        public static bool AddNudge(Nudge n)
        {
            lock (gate)
            {
                if (n == null || n.WebGuid == Guid.Empty) return false;
                nudges[n.WebGuid] = CountOf(nudges, n.WebGuid) + n.Count;
                return true;
            }
        }

        public static int GetNudge(Guid g) { lock (gate) return CountOf(nudges, g); }

        public static void Report(Guid g) { lock (gate) reports[g] = CountOf(reports, g) + 1; }
    }
}
