using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Albelio.Buddy.Portables.Models.Buddy;
using Newtonsoft.Json;

namespace Albelio.Buddy.Portables.Business.Droid
{
    /// <summary>
    /// Call the Web API interface with GET,POST,PUT, and DELETE verbs
    /// </summary>
    public static class WebAPIContacter
    {
        private static HttpClient GetHttpClient()
        {
            var client = new HttpClient { Timeout = TimeSpan.FromMinutes(2) };
            client.BaseAddress = new Uri(Environment.GetEnvironmentVariable("BUDDY_WEBAPI_URL") ?? "http://webapi.example/");
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            return client;
        }

        /// <summary>
        /// GET user by FacebookId.  Call with: user = await WebAPIContacter.GetFacebook(user);
        /// You will have to CreateFacebook if the result comes back null
        /// </summary>
        public static async Task<User> GetFacebook(User user)
        {
            using (var client = GetHttpClient())
            {
                    HttpResponseMessage response = await client.GetAsync("api/users?facebookId=" + user.FacebookId);
                    try
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            string value = await response.Content.ReadAsStringAsync();
                            user = JsonConvert.DeserializeObject<User>(value);
                        }
                        else
                        {
                            user = null;
                        }
                    }
                    finally
                    {
                        if (response != null) response.Dispose();
                    }
            }
            return user;
        }

        /// <summary>
        /// Login with FacbeookWebGuid.  You will have to create a FacebookWebUser if it comes
        /// back null
        /// </summary>
        public static async Task<User> LoginWithFacebook(User user)
        {
            using (var client = GetHttpClient())
            {
                //Check if we already exist in server
                    HttpResponseMessage response = await client.GetAsync("api/users?facebookId=" + user.FacebookId);
                    try
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            string value = await response.Content.ReadAsStringAsync();
                            user = JsonConvert.DeserializeObject<User>(value);
                        }
                        else
                        {
                            string json = JsonConvert.SerializeObject(user);
                            var stringContent = new StringContent(json, Encoding.UTF8, "application/json");
                            stringContent.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/json");
                            try
                            {
                                HttpResponseMessage postResponse = await client.PostAsync("api/users", stringContent);
                                try
                                {
                                    if (postResponse.IsSuccessStatusCode)
                                    {
                                        string value = await postResponse.Content.ReadAsStringAsync();
                                      User  returnUser = JsonConvert.DeserializeObject<User>(value);
                                      //Update WebGuid, and SearcingWebGuid
                                        user.WebGuid = returnUser.WebGuid;
                                        user.SearchingWebGuid = returnUser.SearchingWebGuid;
                                    }
                                }
                                finally
                                {
                                    if (postResponse != null) postResponse.Dispose();
                                }
                            }
                            catch (Exception)
                            {
                                   //Something is wrong.  SOMETIMES the POST goes thru, but then this error comes along, So
                                //assume that we actually posted to the server

                            }

                        }
                    }
                    finally
                    {
                        if (response != null) response.Dispose();
                    }                
            }
            return user;
        }

       /// <summary>
        /// Login with WebEmail, WebPassword and forgotPassword.
        /// Returned user can be null
        /// </summary>
        public static async Task<User> LoginWithFriendit(User user, bool forgotPassword)
        {
            using (var client = GetHttpClient())
            {
                    //Check if we already exist in server
                    HttpResponseMessage response = await client.GetAsync("api/frienditUser?webEmail=" + Uri.EscapeDataString(user.WebEmail ?? string.Empty) + "&password=" + Uri.EscapeDataString(user.Password ?? string.Empty) + "&forgot=" + forgotPassword.ToString());
                    try
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            string value = await response.Content.ReadAsStringAsync();
                            user = JsonConvert.DeserializeObject<User>(value);
                        }
                        else
                        {
                            string json = JsonConvert.SerializeObject(user);
                            var stringContent = new StringContent(json, Encoding.UTF8, "application/json");
                            stringContent.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/json");
                            try
                            {
                                HttpResponseMessage postResponse = await client.PostAsync("api/frienditUser", stringContent);
                                try
                                {
                                    if (postResponse.IsSuccessStatusCode)
                                    {
                                        string value = await postResponse.Content.ReadAsStringAsync();
                                       User returnUser = JsonConvert.DeserializeObject<User>(value);
                                      //Update WebGuid
                                        user.WebGuid = returnUser.WebGuid;
                                    }
                                }
                                finally
                                {
                                    if (postResponse != null) postResponse.Dispose();
                                }
                            }
                            catch (Exception)
                            {
                                   //Something is wrong.  SOMETIMES the POST goes thru, but then this error comes along, So
                                //assume that we actually posted to the server

                            }

                        }
                    }
                    finally
                    {
                        if (response != null) response.Dispose();
                    }
            }
            return user;
        }

        /// <summary>
        /// Update Friendit - WebPassword, DeviceId of the WebUser.  Answers whether the server took it
        /// </summary>
        public async static Task<bool> PutFriendit(User user)
        {
            using (var client = GetHttpClient())
            {
                string json = JsonConvert.SerializeObject(user);
                var stringContent = new StringContent(json, Encoding.UTF8, "application/json");
                stringContent.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/json");
                HttpResponseMessage response;
                try { response = await client.PutAsync("api/FrienditUser",stringContent ); }
                catch (Exception) { return false; }   // no network: nothing was sent
                try
                {
                    return response.IsSuccessStatusCode;
                }
                finally
                {
                    if (response != null) response.Dispose();
                }
            }


        }


        /// <summary>
        /// Call and forget.  This routine can be called to update the server in anticipation 
        /// that user will press the update status in the Online Dialog
        /// </summary>
        public async static Task GetAResendOnConfimation(string webEmail)
        {
            //Do not put JsonConvert here.  webEmail ends up WITH quotes which
            //causes the call to fail.
            //Other calls do not take a simple paramter like this.
            using (var client = GetHttpClient())
            {
                HttpResponseMessage response = await client.GetAsync("api/frienditUser?webEmail=" + Uri.EscapeDataString(webEmail ?? string.Empty));
                try
                {
                    Boolean success = response.IsSuccessStatusCode;
                }
                finally
                {
                    if (response != null) response.Dispose();
                }
            }
        }

        /// <summary>
        /// Use parentIdString -1 to fetch main categories, else pass a subcategory
        /// to fetch the subcategories
        /// </summary>
        public async static Task<List<Category>> GetCategories(int parentIdString,Category.CategoryType categoryType,Guid webGuid)
        {
            try
            {
                using (var client = GetHttpClient())
                {
                    var response = await client.GetAsync(("api/Categories?parentIdString=" + parentIdString + "&categoryTypeString=" + ((int)categoryType) + "&webGuidString=" + webGuid));
                    try
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            string value = await  response.Content.ReadAsStringAsync();
                            List<Category> myList = JsonConvert.DeserializeObject<List<Category>>(value);
                            return myList;                       
                        }
                    }
                    finally { if (response != null) response.Dispose(); }
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Call and forget
        /// </summary>
        public async static Task UpdateCategories(List<Category> updateableCategories, Category.CategoryType categoryType, Guid webGuid)
        {
            using (var client = GetHttpClient())
            {
                string json = JsonConvert.SerializeObject(updateableCategories);
                var stringContent = new StringContent(json, Encoding.UTF8, "application/json");
                stringContent.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/json");
                HttpResponseMessage response;
                try { response = await client.PutAsync(("api/Categories?webGuidString=" + webGuid + "&categoryTypeString=" + ((int)categoryType)), stringContent); }
                catch (Exception) { return; }   // no network: nothing was sent
                try
                {
                    Boolean success = response.IsSuccessStatusCode;
                }
                finally { if (response != null) response.Dispose(); }
                
            }
        }

        /// <summary>
        /// Call and forget
        /// </summary>
        public async static void DeleteCategories(Guid webGuid, Category.CategoryType categoryType)
        {
            using(var client = GetHttpClient())
            {
                HttpResponseMessage response;
                try { response = await client.DeleteAsync(("api/Categories?webGuid=" + webGuid + "&categoryTypeString=" + ((int)categoryType))); }
                catch (Exception) { return; }   // no network: nothing was sent
                try
                {
                    Boolean success = response.IsSuccessStatusCode;

                }
                finally
                {
                    if (response != null) response.Dispose();
                }

            }
        }

        /// <summary>
        /// Get a User given the guid
        /// </summary>
        public async static Task<User> GetAUser(Guid guid, Guid myWebGuid)
        {
            try
            {
                using(var client = GetHttpClient())
                {
                    var response = await client.GetAsync("api/Users?webGuid=" + guid.ToString() + "&myWebGuid=" + myWebGuid.ToString());
                    try
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            string value = await response.Content.ReadAsStringAsync();
                            User user = JsonConvert.DeserializeObject<User>(value);
                            return user;                     
                        }
                    }
                    finally
                    {
                        if (response != null) response.Dispose();
                    }
                }
            }
            catch (Exception)
            {
            }

            return null;

        }

        /// <summary>
        /// Update user photo.  Other changes to User will not work using
        /// this API
        /// </summary>
        public async static Task PutUpdatedPhoto(User user)
        {
            using (var client = GetHttpClient())
            {
                var json = JsonConvert.SerializeObject(user);
                var stringContent = new StringContent(json, Encoding.UTF8, "application/json");
                stringContent.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/json");
                var response = await client.PutAsync(("api/FrienditPhoto"), stringContent);
                try
                {
                    Boolean success = response.IsSuccessStatusCode;
                }
                finally { if (response != null) response.Dispose(); }

            }
        }


        /// <summary>
        /// Update user, but only their profile photo.  Answers whether the server took it
        /// </summary>
        public async static Task<bool> PostUpdatedPhoto(Photo photo)
        {
            using (var client = GetHttpClient())
            {
                string value = JsonConvert.SerializeObject(photo);
                var stringContent = new StringContent(value, Encoding.UTF8, "application/json");
                stringContent.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/json");
                HttpResponseMessage response;
                try { response = await client.PutAsync(("api/Users?webGuid=" + photo.WebGuid),stringContent); }
                catch (Exception) { return false; }   // no network: nothing was sent
                try
                {
                    return response.IsSuccessStatusCode;
                }
                finally { if (response != null) response.Dispose(); }                
            }
           
        }

        /// <summary>
        /// Get a match between two webGuids
        /// </summary>
        public async static Task<User> GetAMatch(Guid myWebGuid, Guid searchingWebGuid)
        {
            try
            {
                using (var client = GetHttpClient())
                {
                    var response = await client.GetAsync("api/Matches?webGuidString=" + myWebGuid.ToString() + "&searchingWebGuidString=" + searchingWebGuid.ToString());
                    try
                    {                        
                        if (response.IsSuccessStatusCode)
                        {
                            string value = await response.Content.ReadAsStringAsync();
                            User user = JsonConvert.DeserializeObject<User>(value);
                            return user;                 
                        }
                    }
                    finally { if (response != null) response.Dispose(); }
                }
            }
            catch (Exception)
            {
            }
            return null;

        }

        /// <summary>
        /// Get the matches from guid
        /// Note, this is used when a user is retrieving matches that has already been found,
        /// which is actually faster on the client.  When a user returns back from FindMatches, or
        /// returns back from Settings, the FindMatches method should be called.  In that method, the 
        /// RemovePreLikes() method will update the Matches object.  Hence, the user will retrieve a
        /// "Miss" if they have already called FindMatches
        /// </summary>
        public static async Task<List<User>> GetMatches(Guid guid)
        {
            try
            {
                using (var client = GetHttpClient())
                {
                    var response = await client.GetAsync("api/Matches?webGuid=" + guid.ToString());
                    try
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            string value = await response.Content.ReadAsStringAsync();
                            List<User> userList = JsonConvert.DeserializeObject<List<User>>(value);
                            return userList;
                        }
                    }
                    finally { if (response != null) response.Dispose(); }
                }
            }
            catch (Exception)
            {
            }

            return null;
        }


        /// <summary>
        /// Get similar items between webGuid1 and webGuid2
        /// </summary>
        public static async Task<List<string>> GetSimilar(Guid webGuid1, Guid webGuid2)
        {
            try
            {
                using (var client = GetHttpClient())
                {
                    var response = await client.GetAsync("api/Matches?webGuid1=" + webGuid1.ToString() + "&webGuid2=" + webGuid2.ToString());
                    try
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            string value = await response.Content.ReadAsStringAsync();
                            List<string> theList = JsonConvert.DeserializeObject<List<string>>(value);
                            return theList;
                        }
                    }
                    finally { if (response != null) response.Dispose(); }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Get my categories - categories I've checked
        /// </summary>
        public static async Task<List<string>> GetMyCategories(Guid webGuid1)
        {
            try
            {
                using (var client = GetHttpClient())
                {
                    var response = await client.GetAsync("api/Matches?webGuid1=" + webGuid1.ToString());
                    try
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            string value = await response.Content.ReadAsStringAsync();
                            List<string> theList = JsonConvert.DeserializeObject<List<string>>(value);
                            return theList;                        
                        }
                    }
                    finally { if (response != null) response.Dispose(); }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }


        /// <summary>
        /// Get messages between two guids
        /// </summary>
        public static async Task<List<Message>> GetMessages(Guid webGuidFrom, Guid webGuidTo)
        {
            try
            {
                using (var client = GetHttpClient())
                {
                    var response = await client.GetAsync("api/Messages?webGuidFrom=" + webGuidFrom + "&webGuidTo=" + webGuidTo);
                    try
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            string value = await response.Content.ReadAsStringAsync();
                            List<Message> myList = JsonConvert.DeserializeObject<List<Message>>(value);
                            return myList;
                        }
                    }
                    finally { if (response != null) response.Dispose(); }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Get Unread messages count. 
        /// FOR LoggedIn USer: Note that the DataStore.UserCache
        /// would call this frequently.
        /// </summary>
        public static async Task<int> GetMessageCount(Guid webGuid)
        {
            try
            {
                using (var client = GetHttpClient())
                {
                    var response = await client.GetAsync("api/Messages?webGuid=" + webGuid);
                    try
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            string value = await response.Content.ReadAsStringAsync();
                            int count = JsonConvert.DeserializeObject<int>(value);
                            return count;
                        }
                    }
                    finally { if (response != null) response.Dispose(); }
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }


        /// <summary>
        /// Post a message between users.  This routine is call and forget.
        /// </summary>
        public static async Task PostMessage(Message message)
        {
            using (var client = GetHttpClient())
            {
                string value = JsonConvert.SerializeObject(message);
                var stringContent = new StringContent(value, Encoding.UTF8, "application/json");
                stringContent.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/json");

                // get a response from the web service
                    var response = await client.PostAsync("api/Messages", stringContent);
                    try
                    {
                        Boolean success = response.IsSuccessStatusCode;
                    }
                    finally { if (response != null) response.Dispose(); }
                
            }
            
        }

        /// <summary>
        /// Remove a message.   Call and forget
        /// </summary>
        public static async void DeleteMessage(Guid webGuidFrom, Guid webGuidTo)
        {
            using (var client = GetHttpClient())
            {
                    HttpResponseMessage response;
                    try { response = await client.DeleteAsync(("api/Messages?webGuidFrom=" + webGuidFrom + "&webGuidTo=" + webGuidTo)); }
                    catch (Exception) { return; }   // no network: nothing was sent
                    try
                    {
                        Boolean success = response.IsSuccessStatusCode;
                    }
                    finally { if (response != null) response.Dispose(); }
                
            }

        }

        /// <summary>
        /// Put a match, call and forget
        /// </summary>
        public async static Task PutMatch(Match match)
        {
            using (var client = GetHttpClient())
            {
                string value = JsonConvert.SerializeObject(match);
                var stringContent = new StringContent(value, Encoding.UTF8, "application/json");
                stringContent.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/json");
                var response = await client.PutAsync(("api/Matches"), stringContent);
                try
                {
                    Boolean success = response.IsSuccessStatusCode;
                }
                finally { if (response != null) response.Dispose(); }
                
            }
        }

        /// <summary>
        /// Allow the webGuidTo (Match2) to see our other webGuid (Match1)
        /// Call and forget.  Do not call "await" on this
        /// </summary>
        public async static void PutMatchAllowGps(Match match)
        {
            using (var client = GetHttpClient())
            {
                string value = JsonConvert.SerializeObject(match);
                var stringContent = new StringContent(value, Encoding.UTF8, "application/json");
                stringContent.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/json");
                HttpResponseMessage response;
                try { response = await client.PutAsync(("api/AllowGps"), stringContent); }
                catch (Exception) { return; }   // no network: nothing was sent
                try
                {
                    Boolean success = response.IsSuccessStatusCode;
                }
                finally { if (response != null) response.Dispose(); }
                
            }
        }

        /// <summary>
        /// Get the AllowGps entries for webGuid
        /// </summary>
        public async static Task<List<AllowGps>> GetAllowGps(Guid webGuid)
        {
            try
            {
                using (var client = GetHttpClient())
                {
                    var response = await client.GetAsync("api/AllowGps?webGuid=" + webGuid);
                    try
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            string value = await response.Content.ReadAsStringAsync();
                            List<AllowGps> list = JsonConvert.DeserializeObject<List<AllowGps>>(value);
                            return list;
                        }
                    }
                    finally { if (response != null) response.Dispose(); }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }


        /// <summary>
        /// Get the GPS data associates with the user and their gps match
        /// </summary>
        public async static Task<Gps> GetGps(Guid webGuid)
        {
            try
            {
                using (var client = GetHttpClient())
                {
                    var response = await client.GetAsync("api/Gps?webGuid=" + webGuid);
                    try
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            string value = await response.Content.ReadAsStringAsync();
                            Gps gps = JsonConvert.DeserializeObject<Gps>(value);
                            return gps;
                        }
                    }
                    finally { if (response != null) response.Dispose(); }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Put the GPS information into the GPS table for webGuidFrom.  webGuidTo retrieves this table
        /// once webGuidFrom has given permission
        /// </summary>
        public async static void PutGps(Gps gps)
        {
            using (var client = GetHttpClient())
            {
                string value = JsonConvert.SerializeObject(gps);
                var stringContent = new StringContent(value, Encoding.UTF8, "application/json");
                stringContent.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/json");
                HttpResponseMessage response;
                try { response = await client.PutAsync(("api/Gps"), stringContent); }
                catch (Exception) { return; }   // no network: nothing was sent
                try
                {
                    Boolean success = response.IsSuccessStatusCode;
                }
                finally { if (response != null) response.Dispose(); }
                
            }
        }

        public async static Task PutReportUsers(Guid webGuid)
        {
            using (var client = GetHttpClient())
            {
                HttpResponseMessage response = await client.GetAsync("api/ReportUsers?webGuid=" + webGuid);
                try
                {
                    Boolean success = response.IsSuccessStatusCode;
                }
                finally { if (response != null) response.Dispose(); }
                
            }

        }


        /// <summary>
        /// Put user setting when they click OK or Cancel, which means that all the GPS values 
        /// are set correctly from the previous dialog
        /// </summary>
        public async static void PutUserSettings(UserSettings userSettings)
        {
            using (var client = GetHttpClient())
            {
                string value = JsonConvert.SerializeObject(userSettings);
                var stringContent = new StringContent(value, Encoding.UTF8, "application/json");
                stringContent.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/json");
                HttpResponseMessage response;
                try { response = await client.PutAsync(("api/UserSettings"), stringContent); }
                catch (Exception) { return; }   // no network: nothing was sent
                try
                {
                    Boolean success = response.IsSuccessStatusCode;
                }
                finally { if (response != null) response.Dispose(); }
                
            }

        }


        /// <summary>
        /// Save userSettingsSearching
        /// Note: the response is not used
        /// </summary>
        public async static void PutUserSettingsSearching(UserSettings userSettingsSearching)
        {
            using (var client = GetHttpClient())
            {
                string value = JsonConvert.SerializeObject(userSettingsSearching);
                var stringContent = new StringContent(value, Encoding.UTF8, "application/json");
                stringContent.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/json");
                HttpResponseMessage response;
                try { response = await client.PutAsync(("api/UserSettingsSearching"), stringContent); }
                catch (Exception) { return; }   // no network: nothing was sent
                try
                {
                    Boolean success = response.IsSuccessStatusCode;
                }
                finally { if (response != null) response.Dispose(); }
            }
        }


        /// <summary>
        /// Call and get a guid
        /// </summary>
        public async static Task<Guid> GetLastUserByRow(Guid webGuid, int row)
        {
            try
            {
                using (var client = GetHttpClient())
                {
                    var response = await client.GetAsync(("api/Matches?webGuidString=" + webGuid + "&row=" + row.ToString()));
                    try
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            string value = await response.Content.ReadAsStringAsync();
                            return JsonConvert.DeserializeObject<Guid>(value);
                        }
                    }
                    finally { if (response != null) response.Dispose(); }
                }
            }
            catch (Exception)
            {
            }
            return Guid.Empty;
        }


        /// <summary>
        /// Call and get UserSettings
        /// </summary>
        public async static Task<UserSettings> GetUserSettings(Guid webGuid)
        {
            try
            {
                using (var client = GetHttpClient())
                {
                    var response = await client.GetAsync(("api/UserSettings?webGuid=" + webGuid));
                    try
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            string value = await response.Content.ReadAsStringAsync();
                            UserSettings userSettings = JsonConvert.DeserializeObject<UserSettings>(value);
                            return userSettings;
                        }
                    }
                    finally { if (response != null) response.Dispose(); }
                }
            }
            catch (Exception)
            {
            }
            return null;

        }

        /// <summary>
        /// Call and get a count back
        /// This is the number of times that Matched have responded back with
        /// a Nudge = true, but without the actual User clicking on the Nudge icon.
        /// Note: WE DO NOT Reset the count to zero on the server, we actually want to
        /// INCRESE the count on the server, END TO END, so that calling Get Nudge merely
        /// displays, but does not reset the count
        /// </summary>
        public async static Task<int> GetNudge(Guid webGuid)
        {
            try
            {
                using (var client = GetHttpClient())
                {
                    var response = await client.GetAsync(("api/Nudge?webGuid=" + webGuid));
                    try
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            string value = await response.Content.ReadAsStringAsync();
                            int nudgeTotal = JsonConvert.DeserializeObject<int>(value);
                            return nudgeTotal;
                        }
                    }
                    finally { if (response != null) response.Dispose(); }
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }


        /// <summary>
        ///This is similar to saving a message.  This is when a user clicks on a nudge
        //(either themself or on a match row).  This Nudge indicates that the user has
        //navigated to a match (or themself) and saved the match again to say it is off
        //the nudge list.
        /// Call and forget
        /// </summary>
        public async static Task PostNudge(Nudge nudge)
        {
            using (var client = GetHttpClient())
            {
                string value = JsonConvert.SerializeObject(nudge);
                var stringContent = new StringContent(value, Encoding.UTF8, "application/json");
                stringContent.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/json");
                var response = await client.PostAsync(("api/Nudge"), stringContent);
                try
                {
                    Boolean success = response.IsSuccessStatusCode;
                }
                finally { if (response != null) response.Dispose(); }
                
            }
        }
    }
}
