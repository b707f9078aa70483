// Stand-in for Mono.Android's Android.Content (+ .PM, .Res) on a console "device", written from the app's callers.
// Contexts talk to Android.StandIn.Device, which holds the activity stack, the resources and the device services.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.StandIn;
using Android.Util;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 0x1, ClearTask = 0x8000,
        ClearTop = 0x4000000, NewTask = 0x10000000,
        SingleTop = 0x20000000, NoHistory = 0x40000000
    }

    public enum FileCreationMode { Private = 0 }

    public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }

    public interface IDialogInterface
    {
        void Cancel();
        void Dismiss();
    }
    public interface IDialogInterfaceOnClickListener { void OnClick(IDialogInterface dialog, int which); }
    public interface IDialogInterfaceOnDismissListener { void OnDismiss(IDialogInterface dialog); }
    public interface IDialogInterfaceOnCancelListener { void OnCancel(IDialogInterface dialog); }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(Context pkg, Type cls) { PackageName = pkg?.PackageName ?? Device.PackageName; ClassName = Device.JavaNameOf(cls); StandInType = cls; }
        public string PackageName { get; }
        public string ClassName { get; }
        /// <summary>Stand-in only: the C# class, when known.</summary>
        public Type StandInType { get; }
    }

    public class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm";
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string KeyguardService = "keyguard";
        public const string LayoutInflaterService = "layout_inflater";
        public const string NotificationService = "notification";
        public const string PrintService = "print";
        public const string WindowService = "window";

        public virtual Context ApplicationContext => Device.Application;
        public virtual string PackageName => Device.PackageName;
        public virtual Resources Resources => Device.Resources;
        public virtual PackageManager PackageManager => Device.PackageManager;
        public virtual ContentResolver ContentResolver => Device.ContentResolver;
        public virtual Java.IO.File FilesDir => Device.DirUnderData("files");
        public virtual Java.Lang.Object GetSystemService(string name) => Device.GetSystemService(name);
        /// <summary>
        /// The mode argument is ignored, and each name maps to one preferences object from Device.
        /// Android rejects the world-readable and world-writeable modes on newer versions.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => Device.GetPreferences(name);
        public virtual void StartActivity(Intent intent) => Device.StartActivity(this, intent, -1, null);
        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs) => new TypedArray(set, attrs);
    }

    public class ContextWrapper : Context
    {
        /// <summary>
        /// The base context is stored, but Context's members here do not forward to it; they go
        /// straight to Device. Android's ContextWrapper passes every call on to its base context.
        /// </summary>
        Context baseContext;
        public ContextWrapper() { }
        public Context BaseContext => baseContext;
        /// <summary>
        /// This silently replaces an earlier base. Android's ContextWrapper throws
        /// IllegalStateException when a base context is already set.
        /// </summary>
        protected virtual void AttachBaseContext(Context @base) { baseContext = @base; }
        internal void StandInAttachBaseContext(Context @base) => AttachBaseContext(@base);
    }

    public class IntentFilter : Java.Lang.Object
    {
        internal readonly List<string> Actions = new List<string>();
    }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionOpenDocument = "android.intent.action.OPEN_DOCUMENT";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public const string ExtraIntent = "android.intent.extra.INTENT";

        Bundle extras;
        readonly List<string> categories = new List<string>();
        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(Context packageContext, Type type) { SetClass(packageContext, type); }
        public Intent(Intent o)
        {
            if (o == null) return;
            Action = o.Action; Data = o.Data; Type = o.Type; Flags = o.Flags; Component = o.Component; Package = o.Package;
            categories.AddRange(o.categories);
            if (o.extras != null) extras = new Bundle(o.extras);
        }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public string Scheme => Data?.Scheme;
        public ActivityFlags Flags { get; set; }
        public ComponentName Component { get; set; }
        public string Package { get; set; }
        public ICollection<string> Categories => categories.Count == 0 ? null : categories;
        public Bundle Extras => extras;
        Bundle E => extras ?? (extras = new Bundle());

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent AddCategory(string category) { categories.Add(category); return this; }
        public Intent SetClass(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); return this; }

        public Intent PutExtra(string name, string value) { E.PutString(name, value); return this; }
        public Intent PutExtra(string name, bool value) { E.PutBoolean(name, value); return this; }
        public Intent PutExtra(string name, int value) { E.PutInt(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { E.PutStringArray(name, value); return this; }
        public Intent PutExtra(string name, IParcelable value) { E.PutParcelable(name, value); return this; }
        public Intent PutExtras(Bundle extras) { E.PutAll(extras); return this; }

        public bool HasExtra(string name) => extras != null && extras.ContainsKey(name);
        public string GetStringExtra(string name) => extras?.GetObject(name) is string s ? s : extras?.GetObject(name) is Java.Lang.ICharSequence c ? c.ToString() : null;
        public bool GetBooleanExtra(string name, bool defaultValue) => extras == null ? defaultValue : extras.GetBoolean(name, defaultValue);
        public int GetIntExtra(string name, int defaultValue) => extras == null ? defaultValue : extras.GetInt(name, defaultValue);
        public string[] GetStringArrayExtra(string name) => extras?.GetStringArray(name);
        public Java.Lang.Object GetParcelableExtra(string name) => extras?.GetParcelable(name);

        public static Intent CreateChooser(Intent target, string title)
        {
            var i = new Intent(ActionChooser);
            i.PutExtra(ExtraIntent, target);
            if (title != null) i.PutExtra(ExtraTitle, title);
            return i;
        }

        public override string ToString()
            => "Intent { " + (Action != null ? "act=" + Action + " " : "") + (Data != null ? "dat=" + Data + " " : "") + (Type != null ? "typ=" + Type + " " : "")
               + (Flags != 0 ? "flg=0x" + ((int)Flags).ToString("x") + " " : "") + (Component != null ? "cmp=" + Component.ClassName + " " : "")
               + (extras != null ? "(has extras) " : "") + "}";
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; } = true;
    }

    public interface ISharedPreferences
    {
        IDictionary<string, object> All { get; }
        bool Contains(string key);
        ISharedPreferencesEditor Edit();
        bool GetBoolean(string key, bool defValue);
        float GetFloat(string key, float defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        string GetString(string key, string defValue);
        ICollection<string> GetStringSet(string key, ICollection<string> defValues);
        void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);
        void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);
    }

    public interface ISharedPreferencesEditor
    {
        void Apply();
        ISharedPreferencesEditor Clear();
        bool Commit();
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values);
        ISharedPreferencesEditor Remove(string key);
    }

    public interface ISharedPreferencesOnSharedPreferenceChangeListener
    {
        void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key);
    }

    /// <summary>Shared preferences kept in DATA/shared_prefs/NAME.xml (the same XML shape Android writes).</summary>
    internal sealed class StandInSharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        internal readonly string Name, FilePath;
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        /// <summary>
        /// Listeners are held by strong references here. Android keeps them in a weak map, so a
        /// listener referenced only by the preferences can be collected there.
        /// </summary>
        readonly List<ISharedPreferencesOnSharedPreferenceChangeListener> listeners = new List<ISharedPreferencesOnSharedPreferenceChangeListener>();

        internal StandInSharedPreferences(string name, string filePath)
        {
            Name = name; FilePath = filePath;
            if (!File.Exists(filePath)) return;
            foreach (var e in XDocument.Load(filePath).Root.Elements())
            {
                var key = (string)e.Attribute("name"); if (key == null) continue;
                var val = (string)e.Attribute("value");
                switch (e.Name.LocalName)
                {
                    case "string": Values[key] = e.Value; break;
                    case "int": Values[key] = int.Parse(val, CultureInfo.InvariantCulture); break;
                    case "long": Values[key] = long.Parse(val, CultureInfo.InvariantCulture); break;
                    case "float": Values[key] = float.Parse(val, CultureInfo.InvariantCulture); break;
                    case "boolean": Values[key] = val == "true"; break;
                    case "set": Values[key] = e.Elements().Select(x => x.Value).ToList(); break;
                }
            }
        }

        internal void Save()
        {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(FilePath));
            var root = new XElement("map");
            foreach (var kv in Values.OrderBy(k => k.Key, StringComparer.Ordinal))
            {
                var v = kv.Value;
                if (v is string s) root.Add(new XElement("string", new XAttribute("name", kv.Key), s));
                else if (v is int i) root.Add(new XElement("int", new XAttribute("name", kv.Key), new XAttribute("value", i.ToString(CultureInfo.InvariantCulture))));
                else if (v is long l) root.Add(new XElement("long", new XAttribute("name", kv.Key), new XAttribute("value", l.ToString(CultureInfo.InvariantCulture))));
                else if (v is float f) root.Add(new XElement("float", new XAttribute("name", kv.Key), new XAttribute("value", f.ToString("R", CultureInfo.InvariantCulture))));
                else if (v is bool b) root.Add(new XElement("boolean", new XAttribute("name", kv.Key), new XAttribute("value", b ? "true" : "false")));
                else if (v is IEnumerable<string> set) root.Add(new XElement("set", new XAttribute("name", kv.Key), set.Select(x => new XElement("string", x))));
            }
            using (var w = System.Xml.XmlWriter.Create(FilePath, new System.Xml.XmlWriterSettings { Encoding = new System.Text.UTF8Encoding(false), Indent = true }))
                new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root).Save(w);
        }

        T Read<T>(string key, T defValue)
        {
            if (key == null || !Values.TryGetValue(key, out var v)) return defValue;
            if (v is T t) return t;
            throw new Java.Lang.ClassCastException(v.GetType().Name + " cannot be cast to " + typeof(T).Name + " (preference \"" + key + "\")");
        }
        public IDictionary<string, object> All => new Dictionary<string, object>(Values);
        public bool Contains(string key) => key != null && Values.ContainsKey(key);
        public ISharedPreferencesEditor Edit() => new Editor(this);
        public bool GetBoolean(string key, bool defValue) => Read(key, defValue);
        public float GetFloat(string key, float defValue) => Read(key, defValue);
        public int GetInt(string key, int defValue) => Read(key, defValue);
        public long GetLong(string key, long defValue) => Read(key, defValue);
        public string GetString(string key, string defValue) => Read(key, defValue);
        public ICollection<string> GetStringSet(string key, ICollection<string> defValues) => Values.TryGetValue(key ?? "", out var v) && v is List<string> l ? new List<string>(l) : defValues;
        public void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener) => listeners.Add(listener);
        public void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener) => listeners.Remove(listener);

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly StandInSharedPreferences prefs;
            readonly Dictionary<string, object> puts = new Dictionary<string, object>();
            readonly HashSet<string> removes = new HashSet<string>();
            bool clear;
            internal Editor(StandInSharedPreferences prefs) { this.prefs = prefs; }
            ISharedPreferencesEditor Put(string key, object v) { if (v == null) { removes.Add(key); puts.Remove(key); } else puts[key] = v; return this; }
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values) => Put(key, values == null ? null : new List<string>(values));
            public ISharedPreferencesEditor Remove(string key) { removes.Add(key); puts.Remove(key); return this; }
            public ISharedPreferencesEditor Clear() { clear = true; return this; }
            public bool Commit()
            {
                var changed = new List<string>();
                if (clear) { changed.AddRange(prefs.Values.Keys); prefs.Values.Clear(); }
                foreach (var k in removes) if (prefs.Values.Remove(k)) changed.Add(k);
                // Every put key is reported to listeners, even when the stored value already
                // equals the new one, and Clear reports each key it removed. Android reports only
                // keys whose value changed, and on newer versions it reports a clear as one call
                // with a null key.
                foreach (var kv in puts) { prefs.Values[kv.Key] = kv.Value; changed.Add(kv.Key); }
                puts.Clear(); removes.Clear(); clear = false;
                prefs.Save();
                foreach (var l in prefs.listeners.ToList()) foreach (var k in changed.Distinct()) l.OnSharedPreferenceChanged(prefs, k);
                return true;
            }
            /// <summary>
            /// This writes the file before returning. In Android, apply updates memory at once and
            /// writes to disk in the background.
            /// </summary>
            public void Apply() => Commit();
        }
    }

    public class ContentResolver : Java.Lang.Object
    {
        public const string SchemeFile = "file";
        public const string SchemeContent = "content";
        internal ContentResolver() { }
        string PathOf(Android.Net.Uri uri)
        {
            var p = Device.FilePathOf(uri);
            if (p == null) throw new FileNotFoundException("No content provider: " + uri);
            return p;
        }
        public System.IO.Stream OpenInputStream(Android.Net.Uri uri)
        {
            var p = PathOf(uri);
            if (!File.Exists(p)) throw new FileNotFoundException(p + ": open failed: ENOENT (No such file or directory)");
            return new FileStream(p, FileMode.Open, FileAccess.Read);
        }
    }
}

namespace Java.Lang
{
    public class ClassCastException : Exception { public ClassCastException(string message) : base(message) { } }
    public class IllegalStateException : Exception { public IllegalStateException(string message) : base(message) { } }
    public class IllegalArgumentException : Exception { public IllegalArgumentException(string message) : base(message) { } }
}

namespace Android.Content.PM
{
    public enum Permission { Granted = 0 }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }

    public enum ScreenOrientation
    {
        Unspecified = -1, Portrait = 1, SensorPortrait = 7
    }

    [Flags]
    public enum PackageInfoFlags { Activities = 0x1, Receivers = 0x2, Services = 0x4, MetaData = 0x80, Signatures = 0x40, MatchDefaultOnly = 0x10000 }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; } = "1.0";
        public int VersionCode { get; set; } = 1;
    }

    public class ActivityInfo : Java.Lang.Object
    {
        public string Name { get; set; }
        public string PackageName { get; set; }
    }

    public class ResolveInfo : Java.Lang.Object
    {
        public ActivityInfo ActivityInfo { get; set; }
        public override string ToString() => "ResolveInfo{" + ActivityInfo?.PackageName + "/" + ActivityInfo?.Name + "}";
    }

    public class PackageManager : Java.Lang.Object
    {
        internal PackageManager() { }
        /// <summary>
        /// Neither the flags nor the package name are checked, so any name gives the app's own
        /// version. Android throws NameNotFoundException for a package that is not installed.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
            => new PackageInfo { PackageName = packageName, VersionName = Device.VersionName, VersionCode = Device.VersionCode };
        public PackageInfo GetPackageInfo(string packageName, int flags) => GetPackageInfo(packageName, (PackageInfoFlags)flags);
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags) => Device.QueryIntentActivities(intent);
    }
}

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        public Configuration() { }
    }

    /// <summary>The app's resources: names from its Resource designer class, values from Resources/values/*.xml.</summary>
    public class Resources : Java.Lang.Object
    {
        internal Resources() { }
        public class NotFoundException : global::System.Exception { public NotFoundException(string message) : base(message) { } }
        public Configuration Configuration { get; private set; } = new Configuration();
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        public string GetString(int id) => Device.Res.GetString(id);
        public string[] GetStringArray(int id) => Device.Res.GetStringArray(id);
        public Android.Graphics.Color GetColor(int id) => new Android.Graphics.Color(Device.Res.GetColorArgb(id));
        /// <summary>
        /// defPackage is ignored, and only the app's own resources are searched. Android looks the
        /// name up in the named package.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage) => Device.Res.GetIdentifier(name, defType);
    }

    /// <summary>The values of a styleable's attributes read from a layout element.</summary>
    public class TypedArray : Java.Lang.Object
    {
        readonly IAttributeSet set;
        readonly int[] attrs;
        internal TypedArray(IAttributeSet set, int[] attrs) { this.set = set; this.attrs = attrs ?? new int[0]; }
        string Raw(int index) => set == null ? null : Device.Res.StyleableAttributeValue(set, attrs, index);
        public int GetInt(int index, int defValue) => Device.Res.AttributeInt(set, attrs, index, Raw(index), defValue);
        /// <summary>
        /// This has an empty body here. Android returns the array to a pool, and calls on it after
        /// recycling throw.
        /// </summary>
        public void Recycle() { }
    }
}

namespace Android.OS
{
}
