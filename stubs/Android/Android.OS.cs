// Stand-in for Mono.Android's Android.OS on a console "device", written from the app's callers.
// Handler/Looper post to the device's single UI queue (see Android.StandIn.Device.Pump).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.OS
{
    public interface IParcelable { }
    public interface IBinder { }

    public enum BuildVersionCodes
    {
        O = 26
    }

    public class Build
    {
        public class VERSION
        {
            /// <summary>
            /// Fixed at API 26 (O) in this stub; on Android this is the API level of the device the
            /// app runs on.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.O;
        }
    }

    public class Bundle : Java.Lang.Object, IParcelable
    {
        internal readonly Dictionary<string, object> Map = new Dictionary<string, object>();
        public Bundle() { }
        public Bundle(Bundle other) { if (other != null) PutAll(other); }
        public bool ContainsKey(string key) => key != null && Map.ContainsKey(key);
        public void PutAll(Bundle other) { if (other != null) foreach (var kv in other.Map) Map[kv.Key] = kv.Value; }
        public void PutString(string key, string value) => Map[key] = value;
        public void PutInt(string key, int value) => Map[key] = value;
        public void PutBoolean(string key, bool value) => Map[key] = value;
        public void PutStringArray(string key, string[] value) => Map[key] = value;
        public void PutParcelable(string key, IParcelable value) => Map[key] = value;
        internal object GetObject(string key) => key != null && Map.TryGetValue(key, out var v) ? v : null;
        T Get<T>(string key, T def) => key != null && Map.TryGetValue(key, out var v) && v is T t ? t : def;
        public string GetString(string key) => Get<string>(key, null);
        public string GetString(string key, string defaultValue) => key != null && Map.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public int GetInt(string key) => Get(key, 0);
        public int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public bool GetBoolean(string key, bool defaultValue) => Get(key, defaultValue);
        public string[] GetStringArray(string key) => Get<string[]>(key, null);
        public Java.Lang.Object GetParcelable(string key) => Get<Java.Lang.Object>(key, null);
        public override string ToString() => "Bundle[{" + string.Join(", ", Map.Select(kv => kv.Key + "=" + Android.StandIn.Device.ValueText(kv.Value))) + "}]";
    }

    public class CancellationSignal : Java.Lang.Object
    {
        /// <summary>
        /// Stays false here, because this stub has no Cancel method; Android's CancellationSignal
        /// sets it once Cancel is called.
        /// </summary>
        public bool IsCanceled { get; private set; }
    }

    public class ParcelFileDescriptor : Java.Lang.Object
    {
        internal ParcelFileDescriptor(string path) { FileDescriptor = new Java.IO.FileDescriptor(path); }
        public Java.IO.FileDescriptor FileDescriptor { get; }
    }

    /// <summary>Posts work to the device's UI queue; delays are kept in order but not waited for.</summary>
    public class Handler : Java.Lang.Object
    {
        public Handler() { }
        public bool PostDelayed(Action action, long delayMillis) { Android.StandIn.Device.Post(action, delayMillis, this); return true; }
    }

    public class Environment : Java.Lang.Object
    {
    }
}
