// Stand-in for Xamarin.Android's Java bridge (Mono.Android): Java.Lang (Object, exceptions, boxed strings and
// integers), Java.Net (URL, URLConnection over real HTTP) and Java.IO's exceptions (File is in Content.cs).
using System;
using System.IO;

namespace Java.Lang
{
    /// <summary>Base of every Java-side object. Here it is a plain managed object.</summary>
    public class Object : IDisposable
    {
        public Object() { }
        public Object(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) { Handle = handle; }
        public IntPtr Handle { get; private set; }
        /// <summary>
        /// Dispose releases nothing in this stub, since there is no Java peer; in Xamarin.Android
        /// it drops the object's JNI reference.
        /// </summary>
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        protected virtual void Dispose(bool disposing) { }

        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static implicit operator Object(int value) => new Integer(value);
        public static explicit operator int(Object value) => value is Integer i ? i.Value : throw new InvalidCastException("not a java.lang.Integer: " + value?.GetType().Name);
    }

    /// <summary>A Java string wrapped as an object.</summary>
    public sealed class String : Object
    {
        readonly string value;
        public String(string value) { this.value = value; }
        public override string ToString() => value;
        public override bool Equals(object o) => o is String s && s.value == value;
        public override int GetHashCode() => value.GetHashCode();
    }

    public sealed class Integer : Object
    {
        public Integer(int value) { Value = value; }
        public int Value { get; }
        public override string ToString() => Value.ToString();
        public override bool Equals(object o) => o is Integer i && i.Value == Value;
        public override int GetHashCode() => Value;
    }

    public class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, System.Exception inner) : base(message, inner) { }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, System.Exception inner) : base(message, inner) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(string message, System.Exception inner) : base(message, inner) { }
    }
}

namespace Java.Net
{
    /// <summary>A web address; OpenConnection fetches it over real HTTP.</summary>
    public class URL : Java.Lang.Object
    {
        internal static readonly System.Net.Http.HttpClient Http = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Uri uri;
        public URL(string spec)
        {
            if (!Uri.TryCreate(spec, UriKind.Absolute, out uri)) throw new MalformedURLException("no protocol: " + spec);
        }
        public URLConnection OpenConnection() => new HttpURLConnection(uri);
        public override string ToString() => uri.ToString();
    }

    public class MalformedURLException : Java.IO.IOException
    {
        public MalformedURLException(string message) : base(message) { }
    }

    public class URLConnection : Java.Lang.Object
    {
        protected readonly Uri Url;
        internal URLConnection(Uri url) { Url = url; }
        public virtual Stream InputStream
        {
            get
            {
                System.Net.Http.HttpResponseMessage r;
                // Each read of InputStream sends a fresh GET and buffers the whole body in memory,
                // unlike Java's URLConnection, which connects once and streams the body.
                try { r = URL.Http.GetAsync(Url).GetAwaiter().GetResult(); }
                catch (System.Exception e) { throw new Java.IO.IOException(e.Message, e); }
                // Any non-success status gives FileNotFoundException here; Java's
                // HttpURLConnection gives it only for 404 and 410, and a plain IOException for
                // other error codes.
                if (!r.IsSuccessStatusCode) throw new Java.IO.FileNotFoundException(Url.ToString());
                var ms = new MemoryStream();
                r.Content.ReadAsStream().CopyTo(ms);
                ms.Position = 0;
                return ms;
            }
        }
    }

    public class HttpURLConnection : URLConnection
    {
        internal HttpURLConnection(Uri url) : base(url) { }
    }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Exception
    {
        public IOException(string message) : base(message) { }
        public IOException(string message, System.Exception inner) : base(message, inner) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }
}
