// Stand-in for the Facebook Android SDK 3.x (Xamarin.Facebook, Xamarin.Facebook.Model): Session sign-in
// through the host's StartActivityForResult, and Graph requests answered from the stand-in data file's
// "facebook" object (STANDIN_DATA). Callbacks are delivered later on the host's UI thread, as on Android.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Runtime;
using Org.Json;
using Xamarin.Facebook.Model;

namespace Xamarin.Facebook
{
    public enum SessionState { Created, CreatedTokenLoaded, Opening, Opened, OpenedTokenUpdated, ClosedLoginFailed, Closed }

    public class FacebookException : Java.Lang.RuntimeException
    {
        public FacebookException(string message) : base(message) { }
    }

    public class FacebookOperationCanceledException : FacebookException
    {
        public FacebookOperationCanceledException(string message) : base(message) { }
    }

    /// <summary>
    /// The sign-in screen a session asks for with StartActivityForResult. Nobody types here: it answers at
    /// once with Result.Ok and a new access token, and finishes, so the host hands the result to the caller's
    /// OnActivityResult (which passes it to Session.ActiveSession.OnActivityResult).
    /// </summary>
    [Activity(Label = "Facebook")]
    public class LoginActivity : Activity
    {
        public const string PermissionsExtra = "com.facebook.permissions";
        public const string AccessTokenExtra = "access_token";
        static int tokens;

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetResult(Result.Ok, new Intent().PutExtra(AccessTokenExtra, "standin-token-" + Interlocked.Increment(ref tokens)));
            Finish();
        }
    }

    public class Session : Java.Lang.Object
    {
        /// <summary>The request code of the sign-in screen (0xface).</summary>
        public const int DefaultAuthorizeActivityCode = 64206;

        static readonly object gate = new object();
        static Session active;
        static string cachedToken;  // the token cache: kept by Close, cleared by CloseAndClearTokenInformation
        readonly List<IStatusCallback> callbacks = new List<IStatusCallback>();

        public Session(Context context) { }

        /// <summary>A new active session closes the one it replaces (as the SDK's setActiveSession does).</summary>
        public static Session ActiveSession
        {
            get { lock (gate) return active; }
            set { Session old; lock (gate) { old = active; active = value; } if (old != null && old != value) old.Close(); }
        }
        public SessionState State { get; private set; } = SessionState.Created;
        public bool IsOpened => State == SessionState.Opened || State == SessionState.OpenedTokenUpdated;
        public bool IsClosed => State == SessionState.Closed || State == SessionState.ClosedLoginFailed;
        public string AccessToken { get; private set; }
        public IList<string> Permissions { get; private set; } = new List<string>();

        public interface IStatusCallback
        {
            void Call(Session session, SessionState state, Java.Lang.Exception exception);
        }

        public void AddCallback(IStatusCallback callback) { if (callback != null && !callbacks.Contains(callback)) callbacks.Add(callback); }

        /// <summary>
        /// Makes a new active session. A cached token opens it at once; otherwise, when allowLoginUI is set,
        /// it asks for the sign-in screen (StartActivityForResult) and opens in OnActivityResult. With neither,
        /// nothing opens and null is answered.
        /// </summary>
        public static Session OpenActiveSession(Activity activity, bool allowLoginUI, IList<string> permissions, IStatusCallback callback)
        {
            var session = new Session(activity) { Permissions = new List<string>(permissions ?? Array.Empty<string>()) };
            string token;
            lock (gate) token = cachedToken;
            if (token == null && !allowLoginUI) return null;
            ActiveSession = session;
            session.AddCallback(callback);
            if (token != null)
            {
                session.State = SessionState.CreatedTokenLoaded;   // loaded as the session is built: no callback, only Opened calls back
                session.AccessToken = token;
                session.SetState(SessionState.Opened, null);
                return session;
            }
            session.SetState(SessionState.Opening, null);
            var intent = new Intent(activity, typeof(LoginActivity));
            intent.PutExtra(LoginActivity.PermissionsExtra, string.Join(",", session.Permissions));
            activity.StartActivityForResult(intent, DefaultAuthorizeActivityCode);
            return session;
        }

        /// <summary>Finishes a sign-in this session asked for: Ok opens it, anything else fails it. False for other results.</summary>
        public virtual bool OnActivityResult(Activity currentActivity, int requestCode, int resultCode, Intent data)
        {
            if (requestCode != DefaultAuthorizeActivityCode || State != SessionState.Opening) return false;
            if (resultCode == (int)Result.Ok)
            {
                string token = data?.GetStringExtra(LoginActivity.AccessTokenExtra) ?? "standin-token";
                lock (gate) cachedToken = token;
                AccessToken = token;
                SetState(SessionState.Opened, null);
            }
            else
                SetState(SessionState.ClosedLoginFailed, new FacebookOperationCanceledException("User canceled log in."));
            return true;
        }

        public void Close()
        {
            if (IsClosed) return;
            AccessToken = null;
            SetState(SessionState.Closed, null);
        }

        public void CloseAndClearTokenInformation()
        {
            lock (gate) cachedToken = null;
            Close();
        }

        void SetState(SessionState state, Java.Lang.Exception exception)
        {
            State = state;
            foreach (var c in callbacks.ToArray())
                Host.Post(() => c.Call(this, state, exception));
        }

        public override string ToString() => "{Session state:" + State + ", token:" + (AccessToken ?? "null") + ", permissions:[" + string.Join(", ", Permissions) + "]}";
    }

    public class FacebookRequestError : Java.Lang.Object
    {
        internal FacebookRequestError(int errorCode, string errorType, string errorMessage) { ErrorCode = errorCode; ErrorType = errorType; ErrorMessage = errorMessage; }
        public int ErrorCode { get; }
        public string ErrorType { get; }
        public string ErrorMessage { get; }
        public override string ToString() => "{HttpStatus: 400, errorCode: " + ErrorCode + ", errorType: " + ErrorType + ", errorMessage: " + ErrorMessage + "}";
    }

    /// <summary>
    /// A Graph answer. On an error, Error is set and GraphObject holds the Graph error body
    /// ({"error": {...}}), so reading a missing key throws JSONException as it would on Android.
    /// </summary>
    public class Response : Java.Lang.Object
    {
        internal Response(Request request, IGraphObject graphObject, FacebookRequestError error) { Request = request; GraphObject = graphObject; Error = error; }
        public Request Request { get; }
        public IGraphObject GraphObject { get; }
        public FacebookRequestError Error { get; }
        public override string ToString() => "{Response: graphObject: " + GraphObject?.InnerJSONObject + ", error: " + Error + "}";
    }

    public class Request : Java.Lang.Object
    {
        internal Request(Session session, string graphPath) { Session = session; GraphPath = graphPath; }
        public Session Session { get; }
        public string GraphPath { get; }

        public interface ICallback
        {
            void OnCompleted(Response response);
        }

        public interface IGraphUserCallback
        {
            void OnCompleted(IGraphUser user, Response response);
        }

        /// <summary>Asks for "me"; the callback gets the user, or null when the data file has no "me".</summary>
        public static void ExecuteMeRequestAsync(Session session, IGraphUserCallback callback)
        {
            var request = new Request(session, "me");
            request.Execute(response =>
                callback?.OnCompleted(response.Error == null ? new GraphObject(response.GraphObject.InnerJSONObject) : null, response));
        }

        /// <summary>Asks for a Graph path (e.g. "&lt;id&gt;/albums"), answered from the data file's facebook[path].</summary>
        public static void ExecuteGraphPathRequestAsync(Session session, string graphPath, ICallback callback)
        {
            var request = new Request(session, graphPath);
            request.Execute(response => callback?.OnCompleted(response));
        }

        /// <summary>Looks the path up off the UI thread (like the network call) and answers on the UI thread.</summary>
        void Execute(Action<Response> deliver)
        {
            Host.RunInBackground(() =>
            {
                Response response = Answer();
                Host.Post(() => deliver(response));
            });
        }

        Response Answer()
        {
            if (Session == null || !Session.IsOpened)
                return Error(190, "OAuthException", "An active access token must be used to query information about the current user.");
            string path = (GraphPath ?? "").Trim('/');
            if (StandIn.Data["facebook"]?[path] is JsonObject found)
                return new Response(this, new GraphObject(new JSONObject(found.ToJsonString())), null);
            return Error(803, "OAuthException", "(#803) Some of the aliases you requested do not exist: " + path);
        }

        Response Error(int code, string type, string message)
        {
            var body = new JSONObject(new JsonObject { ["error"] = new JsonObject { ["message"] = message, ["type"] = type, ["code"] = code } }.ToJsonString());
            return new Response(this, new GraphObject(body), new FacebookRequestError(code, type, message));
        }
    }
}

namespace Xamarin.Facebook.Model
{
    public interface IGraphObject
    {
        JSONObject InnerJSONObject { get; }
    }

    public interface IGraphPlace : IGraphObject
    {
        string Name { get; }
    }

    public interface IGraphUser : IGraphObject
    {
        string Id { get; }
        string FirstName { get; }
        string LastName { get; }
        /// <summary>As Graph gives it: "MM/dd/yyyy" (or "MM/dd" when the year is private).</summary>
        string Birthday { get; }
        IGraphPlace Location { get; }
    }

    /// <summary>One Graph object over its JSON; missing properties read as null.</summary>
    internal sealed class GraphObject : Java.Lang.Object, IGraphUser, IGraphPlace
    {
        public GraphObject(JSONObject json) { InnerJSONObject = json; }
        public JSONObject InnerJSONObject { get; }

        string Text(string name) => InnerJSONObject.Has(name) ? InnerJSONObject.OptString(name) : null;
        GraphObject Child(string name)
        {
            try { return InnerJSONObject.Has(name) ? new GraphObject(InnerJSONObject.GetJSONObject(name)) : null; }
            catch (JSONException) { return null; }
        }

        public string Id => Text("id");
        public string Name => Text("name");
        public string FirstName => Text("first_name");
        public string LastName => Text("last_name");
        public string Birthday => Text("birthday");
        public IGraphPlace Location => Child("location");

        public override string ToString() => "GraphObject{" + InnerJSONObject + "}";
    }
}
