using System;
using Xamarin.Facebook;

namespace Albelio.Buddy.Droid.Phone.UI
{
    /// <summary>
    /// Runs an action when a Graph request completes
    /// </summary>
    public class RequestCallback : Java.Lang.Object, Request.ICallback
    {
        private readonly Action<Response> action;

        public RequestCallback(Action<Response> action)
        {
            this.action = action;
        }

        public void OnCompleted(Response response)
        {
            action(response);
        }
    }
}
