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
        Base = 1, Gingerbread = 9, IceCreamSandwich = 14, JellyBean = 16, JellyBeanMr1 = 17, JellyBeanMr2 = 18, Kitkat = 19,
        Lollipop = 21, LollipopMr1 = 22, M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28, Q = 29, R = 30
    }

    public class Build
    {
        public static string Manufacturer => "StandIn";
        public static string Model => "Console device";
        public static string Brand => "standin";
        public static string Device => "console";
        public class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.O;
            public static int Sdk => (int)SdkInt;
            public static string Release => "8.0.0";
        }
    }

    public class Bundle : Java.Lang.Object, IParcelable
    {
        internal readonly Dictionary<string, object> Map = new Dictionary<string, object>();
        public Bundle() { }
        public Bundle(Bundle other) { if (other != null) PutAll(other); }
        public static readonly Bundle Empty = new Bundle();
        public bool ContainsKey(string key) => key != null && Map.ContainsKey(key);
        public int Size() => Map.Count;
        public bool IsEmpty => Map.Count == 0;
        public ICollection<string> KeySet() => Map.Keys.ToList();
        public void Remove(string key) { if (key != null) Map.Remove(key); }
        public void Clear() => Map.Clear();
        public void PutAll(Bundle other) { if (other != null) foreach (var kv in other.Map) Map[kv.Key] = kv.Value; }
        public void PutString(string key, string value) => Map[key] = value;
        public void PutInt(string key, int value) => Map[key] = value;
        public void PutLong(string key, long value) => Map[key] = value;
        public void PutBoolean(string key, bool value) => Map[key] = value;
        public void PutDouble(string key, double value) => Map[key] = value;
        public void PutFloat(string key, float value) => Map[key] = value;
        public void PutStringArray(string key, string[] value) => Map[key] = value;
        public void PutIntArray(string key, int[] value) => Map[key] = value;
        public void PutStringArrayList(string key, IList<string> value) => Map[key] = value;
        public void PutParcelable(string key, IParcelable value) => Map[key] = value;
        public void PutBundle(string key, Bundle value) => Map[key] = value;
        public void PutSerializable(string key, object value) => Map[key] = value;
        internal void PutObject(string key, object value) => Map[key] = value;
        internal object GetObject(string key) => key != null && Map.TryGetValue(key, out var v) ? v : null;
        T Get<T>(string key, T def) => key != null && Map.TryGetValue(key, out var v) && v is T t ? t : def;
        public string GetString(string key) => Get<string>(key, null);
        public string GetString(string key, string defaultValue) => key != null && Map.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public int GetInt(string key) => Get(key, 0);
        public int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public long GetLong(string key) => Map.TryGetValue(key, out var v) && v is int i ? i : Get(key, 0L);
        public long GetLong(string key, long defaultValue) => Map.TryGetValue(key, out var v) && v is int i ? i : Get(key, defaultValue);
        public bool GetBoolean(string key) => Get(key, false);
        public bool GetBoolean(string key, bool defaultValue) => Get(key, defaultValue);
        public double GetDouble(string key) => Get(key, 0d);
        public double GetDouble(string key, double defaultValue) => Get(key, defaultValue);
        public float GetFloat(string key) => Get(key, 0f);
        public float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
        public string[] GetStringArray(string key) => Get<string[]>(key, null);
        public int[] GetIntArray(string key) => Get<int[]>(key, null);
        public IList<string> GetStringArrayList(string key) => Get<IList<string>>(key, null);
        public Java.Lang.Object GetParcelable(string key) => Get<Java.Lang.Object>(key, null);
        public Bundle GetBundle(string key) => Get<Bundle>(key, null);
        public object GetSerializable(string key) => GetObject(key);
        public override string ToString() => "Bundle[{" + string.Join(", ", Map.Select(kv => kv.Key + "=" + Android.StandIn.Device.ValueText(kv.Value))) + "}]";
    }

    public class CancellationSignal : Java.Lang.Object
    {
        public bool IsCanceled { get; private set; }
        public event EventHandler CancelEvent;
        public void Cancel() { if (IsCanceled) return; IsCanceled = true; CancelEvent?.Invoke(this, EventArgs.Empty); }
        public void ThrowIfCanceled() { if (IsCanceled) throw new OperationCanceledException(); }
    }

    public enum ParcelFileMode { ReadOnly = 0x10000000, WriteOnly = 0x20000000, ReadWrite = 0x30000000, Create = 0x08000000, Truncate = 0x04000000, Append = 0x02000000 }

    public class ParcelFileDescriptor : Java.Lang.Object
    {
        internal ParcelFileDescriptor(string path) { FileDescriptor = new Java.IO.FileDescriptor(path); }
        public Java.IO.FileDescriptor FileDescriptor { get; }
        public static ParcelFileDescriptor Open(Java.IO.File file, ParcelFileMode mode)
        {
            if ((mode & ParcelFileMode.Create) != 0 && !file.Exists()) System.IO.File.WriteAllBytes(file.Path, new byte[0]);
            if ((mode & ParcelFileMode.Truncate) != 0) System.IO.File.WriteAllBytes(file.Path, new byte[0]);
            return new ParcelFileDescriptor(file.Path);
        }
        public long StatSize => System.IO.File.Exists(FileDescriptor.StandInPath) ? new System.IO.FileInfo(FileDescriptor.StandInPath).Length : -1;
        public void Close() { }
    }

    public class Looper : Java.Lang.Object
    {
        static readonly Looper main = new Looper();
        public static Looper MainLooper => main;
        public static Looper MyLooper() => main;
        public static void Prepare() { }
        public Java.Lang.Object Thread => null;
    }

    /// <summary>Posts work to the device's UI queue; delays are kept in order but not waited for.</summary>
    public class Handler : Java.Lang.Object
    {
        public Handler() { }
        public Handler(Looper looper) { }
        public Handler(Action<Message> handler) { this.handler = handler; }
        readonly Action<Message> handler;
        public bool Post(Action action) { Android.StandIn.Device.Post(action, 0, this); return true; }
        public bool Post(Java.Lang.IRunnable r) { Android.StandIn.Device.Post(r.Run, 0, this, r); return true; }
        public bool PostDelayed(Action action, long delayMillis) { Android.StandIn.Device.Post(action, delayMillis, this); return true; }
        public bool PostDelayed(Java.Lang.IRunnable r, long delayMillis) { Android.StandIn.Device.Post(r.Run, delayMillis, this, r); return true; }
        public void RemoveCallbacks(Java.Lang.IRunnable r) => Android.StandIn.Device.RemovePosts(this, r);
        public void RemoveCallbacksAndMessages(Java.Lang.Object token) => Android.StandIn.Device.RemovePosts(this, null);
        public bool SendEmptyMessage(int what) { var m = new Message { What = what }; Android.StandIn.Device.Post(() => HandleMessage(m), 0, this); return true; }
        public bool SendMessage(Message msg) { Android.StandIn.Device.Post(() => HandleMessage(msg), 0, this); return true; }
        public virtual void HandleMessage(Message msg) => handler?.Invoke(msg);
        public Looper Looper => Looper.MainLooper;
    }

    public class Message : Java.Lang.Object
    {
        public int What { get; set; }
        public int Arg1 { get; set; }
        public int Arg2 { get; set; }
        public Java.Lang.Object Obj { get; set; }
        public Bundle Data { get; set; } = new Bundle();
    }

    public class Environment : Java.Lang.Object
    {
        public const string MediaMounted = "mounted";
        public static string DirectoryDocuments => "Documents";
        public static string DirectoryDownloads => "Download";
        public static string DirectoryPictures => "Pictures";
        public static string DirectoryDcim => "DCIM";
        public static string DirectoryMusic => "Music";
        public static string ExternalStorageState => MediaMounted;
        public static Java.IO.File ExternalStorageDirectory => Android.StandIn.Device.DirUnderData("sdcard");
        public static Java.IO.File DataDirectory => Android.StandIn.Device.DirUnderData("data");
        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => Android.StandIn.Device.DirUnderData("sdcard/" + type);
        public static string GetExternalStorageState(Java.IO.File path) => MediaMounted;
    }
}
