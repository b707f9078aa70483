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
        GrantReadUriPermission = 0x1, GrantWriteUriPermission = 0x2, ClearTask = 0x8000, NoAnimation = 0x10000, ReorderToFront = 0x20000,
        BroughtToFront = 0x400000, ExcludeFromRecents = 0x800000, ClearTop = 0x4000000, MultipleTask = 0x8000000, NewTask = 0x10000000,
        SingleTop = 0x20000000, NoHistory = 0x40000000
    }

    public enum FileCreationMode { Private = 0, WorldReadable = 1, WorldWriteable = 2, Append = 0x8000, MultiProcess = 4 }

    public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }

    public interface IDialogInterface
    {
        void Cancel();
        void Dismiss();
    }
    public interface IDialogInterfaceOnClickListener { void OnClick(IDialogInterface dialog, int which); }
    public interface IDialogInterfaceOnDismissListener { void OnDismiss(IDialogInterface dialog); }
    public interface IDialogInterfaceOnCancelListener { void OnCancel(IDialogInterface dialog); }
    public interface IDialogInterfaceOnShowListener { void OnShow(IDialogInterface dialog); }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public ComponentName(Context pkg, Type cls) { PackageName = pkg?.PackageName ?? Device.PackageName; ClassName = Device.JavaNameOf(cls); StandInType = cls; }
        public string PackageName { get; }
        public string ClassName { get; }
        public string ShortClassName => ClassName;
        /// <summary>Stand-in only: the C# class, when known.</summary>
        public Type StandInType { get; }
        public string FlattenToString() => PackageName + "/" + ClassName;
    }

    public class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm";
        public const string ActivityService = "activity";
        public const string ClipboardService = "clipboard";
        public const string ConnectivityService = "connectivity";
        public const string FingerprintService = "fingerprint";
        public const string InputMethodService = "input_method";
        public const string KeyguardService = "keyguard";
        public const string LayoutInflaterService = "layout_inflater";
        public const string NotificationService = "notification";
        public const string PowerService = "power";
        public const string PrintService = "print";
        public const string TelephonyService = "phone";
        public const string VibratorService = "vibrator";
        public const string WindowService = "window";

        public virtual Context ApplicationContext => Device.Application;
        public virtual string PackageName => Device.PackageName;
        public virtual Resources Resources => Device.Resources;
        public virtual PackageManager PackageManager => Device.PackageManager;
        public virtual ContentResolver ContentResolver => Device.ContentResolver;
        public virtual AssetManager Assets => Device.Assets;
        public virtual Java.IO.File FilesDir => Device.DirUnderData("files");
        public virtual Java.IO.File CacheDir => Device.DirUnderData("cache");
        public virtual Java.IO.File ExternalCacheDir => Device.DirUnderData("sdcard/Android/data/" + Device.PackageName + "/cache");
        public virtual Java.IO.File GetExternalFilesDir(string type)
            => Device.DirUnderData("sdcard/Android/data/" + Device.PackageName + "/files" + (string.IsNullOrEmpty(type) ? "" : "/" + type));
        public virtual Java.IO.File[] GetExternalFilesDirs(string type) => new[] { GetExternalFilesDir(type) };
        public virtual Java.IO.File GetDir(string name, FileCreationMode mode) => Device.DirUnderData("app_" + name);
        public virtual Java.IO.File GetDatabasePath(string name) => new Java.IO.File(Device.DirUnderData("databases"), name);
        public virtual Java.IO.File DataDir => Device.DirUnderData("");
        public virtual System.IO.Stream OpenFileOutput(string name, FileCreationMode mode)
            => new FileStream(System.IO.Path.Combine(FilesDir.Path, name), (mode & FileCreationMode.Append) != 0 ? FileMode.Append : FileMode.Create);
        public virtual System.IO.Stream OpenFileInput(string name) => File.OpenRead(System.IO.Path.Combine(FilesDir.Path, name));
        public virtual bool DeleteFile(string name) { var p = System.IO.Path.Combine(FilesDir.Path, name); if (!File.Exists(p)) return false; File.Delete(p); return true; }
        public virtual string[] FileList() => Directory.GetFiles(FilesDir.Path).Select(System.IO.Path.GetFileName).ToArray();
        public virtual Java.Lang.Object GetSystemService(string name) => Device.GetSystemService(name);
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => Device.GetPreferences(name);
        public virtual void StartActivity(Intent intent) => Device.StartActivity(this, intent, -1, null);
        public virtual void StartActivity(Intent intent, Bundle options) => StartActivity(intent);
        public virtual void StartActivity(Type type) => StartActivity(new Intent(this, type));
        public virtual void SendBroadcast(Intent intent) => Device.SendBroadcast(this, intent);
        public virtual ComponentName StartService(Intent service) => null;
        public virtual bool StopService(Intent service) => false;
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) { Device.RegisterReceiver(receiver, filter); return null; }
        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => Device.UnregisterReceiver(receiver);
        public virtual Permission CheckSelfPermission(string permission) => Permission.Granted;
        public virtual Permission CheckCallingOrSelfPermission(string permission) => Permission.Granted;
        public virtual void SetTheme(int resid) { }
        public virtual Context CreateConfigurationContext(Configuration overrideConfiguration)
        {
            Resources.UpdateConfiguration(overrideConfiguration, Resources.DisplayMetrics);
            return new ContextWrapper(this);
        }
        public string GetString(int resId) => Resources.GetString(resId);
        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);
        public string GetText(int resId) => Resources.GetText(resId);
        public Java.Lang.ICharSequence GetTextFormatted(int resId) => new Java.Lang.String(Resources.GetText(resId));
        public Android.Graphics.Color GetColor(int id) => Resources.GetColor(id);
        public Android.Graphics.Drawables.Drawable GetDrawable(int id) => Resources.GetDrawable(id);
        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs) => new TypedArray(set, attrs);
        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new TypedArray(set, attrs);
        public TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray(null, attrs);
        public TypedArray ObtainStyledAttributes(int resid, int[] attrs) => new TypedArray(null, attrs);
        public virtual Android.Content.Res.Resources.Theme Theme => new Resources.Theme();
        public virtual ApplicationInfo ApplicationInfo => new ApplicationInfo();
    }

    public class ContextWrapper : Context
    {
        Context baseContext;
        public ContextWrapper() { }
        public ContextWrapper(Context @base) { baseContext = @base; }
        public Context BaseContext => baseContext;
        protected virtual void AttachBaseContext(Context @base) { baseContext = @base; }
        internal void StandInAttachBaseContext(Context @base) => AttachBaseContext(@base);
    }

    public class IntentFilter : Java.Lang.Object
    {
        public IntentFilter() { }
        public IntentFilter(string action) { AddAction(action); }
        internal readonly List<string> Actions = new List<string>();
        public void AddAction(string action) => Actions.Add(action);
        public void AddCategory(string category) { }
        public int Priority { get; set; }
    }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionEdit = "android.intent.action.EDIT";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionOpenDocument = "android.intent.action.OPEN_DOCUMENT";
        public const string ActionCreateDocument = "android.intent.action.CREATE_DOCUMENT";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";
        public const string CategoryHome = "android.intent.category.HOME";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraCc = "android.intent.extra.CC";
        public const string ExtraBcc = "android.intent.extra.BCC";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraHtmlText = "android.intent.extra.HTML_TEXT";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraMimeTypes = "android.intent.extra.MIME_TYPES";
        public const string ExtraAllowMultiple = "android.intent.extra.ALLOW_MULTIPLE";

        Bundle extras;
        readonly List<string> categories = new List<string>();
        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { SetClass(packageContext, type); }
        public Intent(string action, Android.Net.Uri uri, Context packageContext, Type type) { Action = action; Data = uri; SetClass(packageContext, type); }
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
        public string DataString => Data?.ToString();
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
        public bool HasCategory(string category) => categories.Contains(category);
        public Intent SetPackage(string packageName) { Package = packageName; return this; }
        public Intent SetClass(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); return this; }
        public Intent SetComponent(ComponentName component) { Component = component; return this; }
        public Intent SetClassName(string packageName, string className) { Component = new ComponentName(packageName, className); return this; }
        public ComponentName ResolveActivity(PackageManager pm) => Device.ResolveActivityName(this);

        public Intent PutExtra(string name, string value) { E.PutString(name, value); return this; }
        public Intent PutExtra(string name, bool value) { E.PutBoolean(name, value); return this; }
        public Intent PutExtra(string name, int value) { E.PutInt(name, value); return this; }
        public Intent PutExtra(string name, long value) { E.PutLong(name, value); return this; }
        public Intent PutExtra(string name, double value) { E.PutDouble(name, value); return this; }
        public Intent PutExtra(string name, float value) { E.PutFloat(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { E.PutStringArray(name, value); return this; }
        public Intent PutExtra(string name, int[] value) { E.PutIntArray(name, value); return this; }
        public Intent PutExtra(string name, IParcelable value) { E.PutParcelable(name, value); return this; }
        public Intent PutExtra(string name, Bundle value) { E.PutBundle(name, value); return this; }
        public Intent PutExtra(string name, Java.Lang.ICharSequence value) { E.PutString(name, value?.ToString()); return this; }
        public Intent PutStringArrayListExtra(string name, IList<string> value) { E.PutStringArrayList(name, value); return this; }
        public Intent PutParcelableArrayListExtra(string name, IList<IParcelable> value) { E.PutObject(name, value); return this; }
        public Intent PutExtras(Bundle extras) { E.PutAll(extras); return this; }
        public Intent PutExtras(Intent src) { if (src?.extras != null) E.PutAll(src.extras); return this; }
        public Intent ReplaceExtras(Bundle extras) { this.extras = extras == null ? null : new Bundle(extras); return this; }
        public void RemoveExtra(string name) => extras?.Remove(name);

        public bool HasExtra(string name) => extras != null && extras.ContainsKey(name);
        public string GetStringExtra(string name) => extras?.GetObject(name) is string s ? s : extras?.GetObject(name) is Java.Lang.ICharSequence c ? c.ToString() : null;
        public bool GetBooleanExtra(string name, bool defaultValue) => extras == null ? defaultValue : extras.GetBoolean(name, defaultValue);
        public int GetIntExtra(string name, int defaultValue) => extras == null ? defaultValue : extras.GetInt(name, defaultValue);
        public long GetLongExtra(string name, long defaultValue) => extras == null ? defaultValue : extras.GetLong(name, defaultValue);
        public double GetDoubleExtra(string name, double defaultValue) => extras == null ? defaultValue : extras.GetDouble(name, defaultValue);
        public float GetFloatExtra(string name, float defaultValue) => extras == null ? defaultValue : extras.GetFloat(name, defaultValue);
        public string[] GetStringArrayExtra(string name) => extras?.GetStringArray(name);
        public int[] GetIntArrayExtra(string name) => extras?.GetIntArray(name);
        public IList<string> GetStringArrayListExtra(string name) => extras?.GetStringArrayList(name);
        public Java.Lang.Object GetParcelableExtra(string name) => extras?.GetParcelable(name);
        public IList<IParcelable> GetParcelableArrayListExtra(string name) => extras?.GetObject(name) as IList<IParcelable>;
        public Bundle GetBundleExtra(string name) => extras?.GetBundle(name);
        public string GetCharSequenceExtra(string name) => GetStringExtra(name);

        public static Intent CreateChooser(Intent target, string title)
        {
            var i = new Intent(ActionChooser);
            i.PutExtra(ExtraIntent, target);
            if (title != null) i.PutExtra(ExtraTitle, title);
            return i;
        }
        public static Intent CreateChooser(Intent target, Java.Lang.ICharSequence title) => CreateChooser(target, title?.ToString());

        public override string ToString()
            => "Intent { " + (Action != null ? "act=" + Action + " " : "") + (Data != null ? "dat=" + Data + " " : "") + (Type != null ? "typ=" + Type + " " : "")
               + (Flags != 0 ? "flg=0x" + ((int)Flags).ToString("x") + " " : "") + (Component != null ? "cmp=" + Component.ClassName + " " : "")
               + (extras != null ? "(has extras) " : "") + "}";
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
        public int ResultCode { get; set; }
        public string ResultData { get; set; }
        public bool IsOrderedBroadcast => false;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; } = true;
        public bool Exported { get; set; }
        public string Label { get; set; }
        public string Name { get; set; }
        public string Permission { get; set; }
        public string Process { get; set; }
        public bool DirectBootAware { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ContentProviderAttribute : Attribute
    {
        public ContentProviderAttribute(string[] authorities) { Authorities = authorities; }
        public string[] Authorities { get; }
        public bool Exported { get; set; }
        public bool GrantUriPermissions { get; set; }
        public string Name { get; set; }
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
                foreach (var kv in puts) { prefs.Values[kv.Key] = kv.Value; changed.Add(kv.Key); }
                puts.Clear(); removes.Clear(); clear = false;
                prefs.Save();
                foreach (var l in prefs.listeners.ToList()) foreach (var k in changed.Distinct()) l.OnSharedPreferenceChanged(prefs, k);
                return true;
            }
            public void Apply() => Commit();
        }
    }

    public class ContentResolver : Java.Lang.Object
    {
        public const string SchemeFile = "file";
        public const string SchemeContent = "content";
        public const string SchemeAndroidResource = "android.resource";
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
        public System.IO.Stream OpenOutputStream(Android.Net.Uri uri)
        {
            var p = PathOf(uri);
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(p));
            return new FileStream(p, FileMode.Create, FileAccess.Write);
        }
        public System.IO.Stream OpenOutputStream(Android.Net.Uri uri, string mode) => OpenOutputStream(uri);
        public string GetType(Android.Net.Uri uri) => Device.MimeTypeOf(Device.FilePathOf(uri) ?? uri?.Path);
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
    public enum Permission { Granted = 0, Denied = -1 }

    [Flags]
    public enum ConfigChanges
    {
        Mcc = 0x1, Mnc = 0x2, Locale = 0x4, Touchscreen = 0x8, Keyboard = 0x10, KeyboardHidden = 0x20, Navigation = 0x40, Orientation = 0x80,
        ScreenLayout = 0x100, UiMode = 0x200, ScreenSize = 0x400, SmallestScreenSize = 0x800, Density = 0x1000, LayoutDirection = 0x2000, FontScale = 0x40000000
    }

    public enum ScreenOrientation
    {
        Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Behind = 3, Sensor = 4, Nosensor = 5, SensorLandscape = 6, SensorPortrait = 7,
        ReverseLandscape = 8, ReversePortrait = 9, FullSensor = 10, UserLandscape = 11, UserPortrait = 12, FullUser = 13, Locked = 14
    }

    [Flags]
    public enum PackageInfoFlags { Activities = 0x1, Receivers = 0x2, Services = 0x4, MetaData = 0x80, Signatures = 0x40, MatchDefaultOnly = 0x10000 }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; } = "1.0";
        public int VersionCode { get; set; } = 1;
        public long LongVersionCode => VersionCode;
        public long FirstInstallTime { get; set; }
        public long LastUpdateTime { get; set; }
    }

    public class ApplicationInfo : Java.Lang.Object
    {
        public string PackageName => Device.PackageName;
        public string DataDir => Device.DirUnderData("").Path;
        public int TargetSdkVersion => 26;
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
        public const string FeatureCamera = "android.hardware.camera";
        public const string FeatureCameraAny = "android.hardware.camera.any";
        public const string FeatureFingerprint = "android.hardware.fingerprint";
        internal PackageManager() { }
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
            => new PackageInfo { PackageName = packageName, VersionName = Device.VersionName, VersionCode = Device.VersionCode };
        public PackageInfo GetPackageInfo(string packageName, int flags) => GetPackageInfo(packageName, (PackageInfoFlags)flags);
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags) => Device.QueryIntentActivities(intent);
        public ResolveInfo ResolveActivity(Intent intent, PackageInfoFlags flags) => Device.QueryIntentActivities(intent).FirstOrDefault();
        public bool HasSystemFeature(string name) => true;
        public Intent GetLaunchIntentForPackage(string packageName) => Device.LaunchIntent();
        public Permission CheckPermission(string permName, string pkgName) => Permission.Granted;
    }
}

namespace Android.Content.Res
{
    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }

    public class Configuration : Java.Lang.Object
    {
        public Configuration() { }
        public Configuration(Configuration o) { if (o != null) { Locale = o.Locale; Orientation = o.Orientation; FontScale = o.FontScale; } }
        public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;
        public void SetLocale(Java.Util.Locale locale) { Locale = locale; }
        public void SetLayoutDirection(Java.Util.Locale locale) { }
        public Android.Views.LayoutDirection LayoutDirection => Android.Views.LayoutDirection.Ltr;
        public Orientation Orientation { get; set; } = Orientation.Portrait;
        public float FontScale { get; set; } = 1f;
        public int DensityDpi { get; set; } = 480;
        public int ScreenWidthDp { get; set; } = 360;
        public int ScreenHeightDp { get; set; } = 640;
        public int SmallestScreenWidthDp { get; set; } = 360;
        public Android.OS.LocaleList Locales => new Android.OS.LocaleList(Locale);
        public void SetLocales(Android.OS.LocaleList locales) { if (locales != null && locales.Size() > 0) Locale = locales.Get(0); }
    }

    /// <summary>The app's resources: names from its Resource designer class, values from Resources/values/*.xml.</summary>
    public class Resources : Java.Lang.Object
    {
        internal Resources() { }
        public class Theme : Java.Lang.Object { }
        public class NotFoundException : global::System.Exception { public NotFoundException(string message) : base(message) { } }

        public static Resources System => Device.Resources;
        public Configuration Configuration { get; private set; } = new Configuration();
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();
        public void UpdateConfiguration(Configuration config, DisplayMetrics metrics)
        {
            if (config != null) { Configuration = new Configuration(config); if (config.Locale != null) Java.Util.Locale.SetDefault(config.Locale); }
        }
        internal void StandInReset() { Configuration = new Configuration(); }

        public string GetString(int id) => Device.Res.GetString(id);
        public string GetString(int id, params Java.Lang.Object[] formatArgs) => Device.Res.Format(GetString(id), formatArgs);
        public string GetText(int id) => GetString(id);
        public Java.Lang.ICharSequence GetTextFormatted(int id) => new Java.Lang.String(GetString(id));
        public string GetQuantityString(int id, int quantity) => GetString(id);
        public string GetQuantityString(int id, int quantity, params Java.Lang.Object[] formatArgs) => GetString(id, formatArgs);
        public string[] GetStringArray(int id) => Device.Res.GetStringArray(id);
        public string[] GetTextArray(int id) => GetStringArray(id);
        public int[] GetIntArray(int id) => GetStringArray(id).Select(s => int.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        public Android.Graphics.Color GetColor(int id) => new Android.Graphics.Color(Device.Res.GetColorArgb(id));
        public Android.Graphics.Color GetColor(int id, Theme theme) => GetColor(id);
        public Android.Graphics.Drawables.Drawable GetDrawable(int id) => Device.Res.GetDrawable(id);
        public Android.Graphics.Drawables.Drawable GetDrawable(int id, Theme theme) => GetDrawable(id);
        public float GetDimension(int id) => Device.Res.GetDimension(id, DisplayMetrics);
        public int GetDimensionPixelSize(int id) => (int)Math.Round(GetDimension(id));
        public int GetDimensionPixelOffset(int id) => (int)GetDimension(id);
        public int GetInteger(int id) => int.Parse(Device.Res.GetValue("integer", id), CultureInfo.InvariantCulture);
        public bool GetBoolean(int id) => Device.Res.GetValue("bool", id) == "true";
        public int GetIdentifier(string name, string defType, string defPackage) => Device.Res.GetIdentifier(name, defType);
        public string GetResourceName(int id) => Device.PackageName + ":" + Device.Res.KindOf(id) + "/" + Device.Res.NameOf(id);
        public string GetResourceEntryName(int id) => Device.Res.NameOf(id) ?? throw new NotFoundException("Unable to find resource ID #0x" + id.ToString("x"));
        public string GetResourceTypeName(int id) => Device.Res.KindOf(id);
        public global::System.IO.Stream OpenRawResource(int id) => Device.Res.OpenRaw(id);
    }

    /// <summary>The values of a styleable's attributes read from a layout element.</summary>
    public class TypedArray : Java.Lang.Object
    {
        readonly IAttributeSet set;
        readonly int[] attrs;
        internal TypedArray(IAttributeSet set, int[] attrs) { this.set = set; this.attrs = attrs ?? new int[0]; }
        public int Length() => attrs.Length;
        public int IndexCount => attrs.Length;
        string Raw(int index) => set == null ? null : Device.Res.StyleableAttributeValue(set, attrs, index);
        public bool HasValue(int index) => Raw(index) != null;
        public int GetInt(int index, int defValue) => Device.Res.AttributeInt(set, attrs, index, Raw(index), defValue);
        public int GetInteger(int index, int defValue) => GetInt(index, defValue);
        public string GetString(int index) { var r = Raw(index); return r == null ? null : Device.Res.ResolveText(r); }
        public string GetText(int index) => GetString(index);
        public bool GetBoolean(int index, bool defValue) { var r = Raw(index); return r == null ? defValue : r == "true"; }
        public float GetFloat(int index, float defValue) { var r = Raw(index); return r != null && float.TryParse(r, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defValue; }
        public float GetDimension(int index, float defValue) { var r = Raw(index); return r == null ? defValue : Device.Res.ParseDimension(r, Device.Resources.DisplayMetrics); }
        public int GetDimensionPixelSize(int index, int defValue) { var r = Raw(index); return r == null ? defValue : (int)Device.Res.ParseDimension(r, Device.Resources.DisplayMetrics); }
        public int GetColor(int index, int defValue) { var r = Raw(index); return r == null ? defValue : Device.Res.ResolveColor(r); }
        public int GetResourceId(int index, int defValue) { var r = Raw(index); return r == null ? defValue : Device.Res.ReferenceId(r, defValue); }
        public Android.Graphics.Drawables.Drawable GetDrawable(int index) { var id = GetResourceId(index, 0); return id == 0 ? null : Device.Res.GetDrawable(id); }
        public void Recycle() { }
    }
}

namespace Android.OS
{
    public class LocaleList : Java.Lang.Object
    {
        readonly Java.Util.Locale[] list;
        public LocaleList(params Java.Util.Locale[] list) { this.list = list ?? new Java.Util.Locale[0]; }
        public Java.Util.Locale Get(int index) => list[index];
        public int Size() => list.Length;
        public bool IsEmpty => list.Length == 0;
        public static LocaleList Default => new LocaleList(Java.Util.Locale.Default);
        public static void SetDefault(LocaleList locales) { if (locales != null && locales.Size() > 0) Java.Util.Locale.SetDefault(locales.Get(0)); }
    }
}
