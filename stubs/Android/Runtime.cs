// Stand-in for Xamarin.Android's runtime glue (Mono.Android: Android.Runtime): handle ownership, JavaCast, the
// resource id updater, and the stand-in data file (STANDIN_DATA) shared by the stand-ins.
using System;
using System.IO;
using System.Text.Json.Nodes;

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }

    public static class Extensions
    {
        /// <summary>Java casts are plain managed casts here.</summary>
        public static TResult JavaCast<TResult>(this Java.Lang.Object instance) where TResult : class => (TResult)(object)instance;
    }

    /// <summary>The stand-in data file (setting STANDIN_DATA): {"facebook": {...}, "places": {...}}.</summary>
    public static class StandIn
    {
        static readonly object gate = new object();
        static string loadedPath;
        static DateTime loadedStamp;
        static JsonNode loaded;

        /// <summary>The parsed file, re-read when it changes; an empty object when unset or missing.</summary>
        public static JsonNode Data
        {
            get
            {
                lock (gate)
                {
                    string path = Environment.GetEnvironmentVariable("STANDIN_DATA");
                    if (string.IsNullOrEmpty(path) || !File.Exists(path)) return new JsonObject();
                    DateTime stamp = File.GetLastWriteTimeUtc(path);
                    if (path != loadedPath || stamp != loadedStamp || loaded == null)
                    {
                        loaded = JsonNode.Parse(File.ReadAllText(path)) ?? new JsonObject();
                        loadedPath = path;
                        loadedStamp = stamp;
                    }
                    return loaded.DeepClone();
                }
            }
        }
    }
}
