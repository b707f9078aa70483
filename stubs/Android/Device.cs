// Stand-in for the Android device itself (console "device" behind the Mono.Android stand-in), written from the app's callers:
// it keeps the activity stack, the windows (top activity + its dialogs), the UI queue and the device services (preferences, alarms,
// notifications, shares, prints, fingerprint), and offers the commands the console and the tests use.
using System;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using Activity = Android.App.Activity;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.StandIn
{
    /// <summary>A device command that cannot be done (unknown id, no dialog open, ...).</summary>
    public class DeviceException : Exception { public DeviceException(string message) : base(message) { } }

    /// <summary>Implemented by a row view that has a swipe menu (the swipe-menu stand-in): Device.Swipe opens it.</summary>
    public interface IStandInSwipeable { void StandInSwipeOpen(); }

    public sealed class StandInShare
    {
        public string Action, Type, Subject, Text, ChooserTitle, Data, FilePath;
        public string[] Emails;
        public Intent Intent;
        public override string ToString()
        {
            var sb = new StringBuilder("share: " + (Action ?? "(no action)").Replace("android.intent.action.", "").Replace("android.media.action.", ""));
            if (ChooserTitle != null) sb.Append(" via \"" + ChooserTitle + "\"");
            if (Type != null) sb.Append(" type=" + Type);
            if (Data != null) sb.Append(" data=" + Data);
            if (Emails != null && Emails.Length > 0) sb.Append(" to=" + string.Join(",", Emails));
            if (Subject != null) sb.Append(" subject=\"" + Subject + "\"");
            if (Text != null) sb.Append(" text=\"" + Device.OneLine(Text, 80) + "\"");
            if (FilePath != null) sb.Append(" file=" + FilePath + (File.Exists(FilePath) ? " (" + new FileInfo(FilePath).Length + " bytes)" : " (missing)"));
            return sb.ToString();
        }
    }

    public sealed class StandInNotification
    {
        public string Tag; public int Id; public Notification Notification; public bool Active = true;
        public override string ToString() => "notification #" + Id + (Tag != null ? " (" + Tag + ")" : "") + ": " + Notification
            + (Notification.StandInBigText != null && Notification.StandInBigText != Notification.StandInText ? " [" + Notification.StandInBigText + "]" : "") + (Active ? "" : " (cancelled)");
    }

    public sealed class StandInAlarm
    {
        public AlarmType Type; public long TriggerAtMillis, IntervalMillis, WallMillis; public PendingIntent Operation; public string Method;
        public DateTime When => DateTimeOffset.FromUnixTimeMilliseconds(WallMillis).LocalDateTime;
        public override string ToString() => "alarm " + When.ToString("yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.InvariantCulture) + " (" + Method + (IntervalMillis > 0 ? ", every " + TimeSpan.FromMilliseconds(IntervalMillis) : "") + ") → "
            + (Operation.StandInIntent.Component?.ClassName ?? Operation.StandInIntent.Action ?? "?");
    }

    public sealed class StandInPrint
    {
        public string JobName, FilePath, Outcome; public int PageCount = -1;
        public override string ToString() => "print \"" + JobName + "\": " + (Outcome ?? "running") + (FilePath != null && File.Exists(FilePath) ? " → " + FilePath + " (" + new FileInfo(FilePath).Length + " bytes)" : "");
    }

    public static partial class Device
    {
        // ------------------------------------------------------------------ state
        public static Assembly App { get; private set; }
        public static string DataFolder { get; private set; }
        public static Application Application { get; private set; }
        internal static Context BaseContext;
        internal static ResourceTable Res;
        internal static StandInInflater Inflater = new StandInInflater();
        internal static Android.Content.Res.Resources Resources = new Android.Content.Res.Resources();
        internal static PackageManager PackageManager = new PackageManager();
        internal static ContentResolver ContentResolver = new ContentResolver();
        internal static string AssetsFolder;
        internal static string PackageName = "app";
        internal static string VersionName = "1.0";
        internal static int VersionCode = 1;
        internal static View PendingFocus;
        internal static bool KeyboardShown;
        internal static readonly Dictionary<string, NotificationChannel> Channels = new Dictionary<string, NotificationChannel>();
        static readonly List<Activity> stack = new List<Activity>();
        static readonly List<Dialog> dialogs = new List<Dialog>();
        static readonly List<string> toasts = new List<string>();
        static readonly List<StandInShare> shares = new List<StandInShare>();
        static readonly List<StandInNotification> notifications = new List<StandInNotification>();
        static readonly List<StandInAlarm> alarms = new List<StandInAlarm>();
        static readonly List<string> alarmLog = new List<string>();
        static readonly List<StandInPrint> prints = new List<StandInPrint>();
        static readonly List<Exception> errors = new List<Exception>();
        static readonly List<string> warnings = new List<string>();
        static readonly List<PendingIntent> pendingIntents = new List<PendingIntent>();
        static readonly Dictionary<string, StandInSharedPreferences> prefs = new Dictionary<string, StandInSharedPreferences>();
        static readonly List<(BroadcastReceiver r, IntentFilter f)> receivers = new List<(BroadcastReceiver, IntentFilter)>();
        static readonly List<(Android.Support.V4.Hardware.Fingerprint.FingerprintManagerCompat.CryptoObject crypto, Android.Support.V4.OS.CancellationSignal cancel, Android.Support.V4.Hardware.Fingerprint.FingerprintManagerCompat.AuthenticationCallback cb)> fingerprints
            = new List<(Android.Support.V4.Hardware.Fingerprint.FingerprintManagerCompat.CryptoObject, Android.Support.V4.OS.CancellationSignal, Android.Support.V4.Hardware.Fingerprint.FingerprintManagerCompat.AuthenticationCallback)>();
        static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();
        static int dirtyGen, layoutGen = -1;
        static bool started;
        static System.Globalization.CultureInfo firstCulture, firstUiCulture;

        /// <summary>Raised just before an activity's OnCreate (after AttachBaseContext); for the MvvmCross glue.</summary>
        public static event Action<Activity> ActivityCreating;
        public static Activity TopActivity => stack.LastOrDefault(a => !a.StandInFinishing) ?? stack.LastOrDefault();
        public static Dialog TopDialog { get { var top = TopActivity; return dialogs.LastOrDefault(d => d.StandInOwner == top || d.StandInOwner == null); } }
        public static IReadOnlyList<string> Toasts { get { lock (toasts) return toasts.ToList(); } }
        public static IReadOnlyList<StandInShare> Shares => shares.ToList();
        public static IReadOnlyList<StandInNotification> Notifications => notifications.ToList();
        public static IReadOnlyList<StandInAlarm> Alarms => alarms.OrderBy(a => a.WallMillis).ToList();
        public static IReadOnlyList<string> AlarmLog => alarmLog.ToList();
        public static IReadOnlyList<StandInPrint> Prints => prints.ToList();
        /// <summary>Exceptions thrown by the app's code (in posted work, lifecycle calls or command handlers).</summary>
        public static IReadOnlyList<Exception> Errors { get { lock (errors) return errors.ToList(); } }
        public static IReadOnlyList<string> Warnings => warnings.ToList();

        // ------------------------------------------------------------------ boot
        /// <summary>Resets the whole device and points it at the app and its data folder (HOME = DATA/files).</summary>
        public static void Boot(Assembly app, string dataFolder)
        {
            App = app ?? throw new ArgumentNullException(nameof(app));
            DataFolder = System.IO.Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(DataFolder);
            var files = System.IO.Path.Combine(DataFolder, "files");
            Directory.CreateDirectory(files);
            System.Environment.SetEnvironmentVariable("HOME", files);

            stack.Clear(); dialogs.Clear(); lock (toasts) toasts.Clear(); shares.Clear(); notifications.Clear(); alarms.Clear(); alarmLog.Clear();
            prints.Clear(); lock (errors) errors.Clear(); warnings.Clear(); pendingIntents.Clear(); prefs.Clear(); receivers.Clear(); fingerprints.Clear();
            services.Clear(); Channels.Clear(); contentFiles.Clear();
            PendingFocus = null; KeyboardShown = false; started = false; dirtyGen = 0; layoutGen = -1;
            Java.Util.Locale.StandInReset();
            if (firstCulture == null) { firstCulture = System.Globalization.CultureInfo.CurrentCulture; firstUiCulture = System.Globalization.CultureInfo.CurrentUICulture; }
            System.Globalization.CultureInfo.CurrentCulture = firstCulture; System.Globalization.CultureInfo.CurrentUICulture = firstUiCulture;
            Resources = new Android.Content.Res.Resources();
            Inflater = new StandInInflater();
            queue = new UiQueue();
            uiThread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(queue.Context);

            var dir = System.IO.Path.GetDirectoryName(app.Location) ?? AppContext.BaseDirectory;
            AssetsFolder = System.IO.Path.Combine(dir, "Assets");
            var resourceType = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null)
                            ?? app.GetTypes().FirstOrDefault(t => t.Name == "Resource");
            Res = new ResourceTable(resourceType, System.IO.Path.Combine(dir, "Resources"));
            foreach (var w in Res.Warnings) Warn(w);
            // Package name and versions come from the assembly here, whereas Android reads them
            // from the app's manifest. The name is lowercased, and the version code is major × 100
            // + minor, never below 1, so version 2.3 gives 203.
            PackageName = (app.GetName().Name ?? "app").ToLowerInvariant();
            var v = app.GetName().Version;
            VersionName = app.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion?.Split('+')[0] ?? (v == null ? "1.0" : v.Major + "." + v.Minor);
            VersionCode = v == null ? 1 : Math.Max(1, v.Major * 100 + v.Minor);

            BaseContext = new Context();
            var appType = app.GetTypes().FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && !t.IsAbstract && t.GetCustomAttribute<ApplicationAttribute>() != null);
            Application = appType == null ? new Application() : CreateApplication(appType);
            Application.StandInAttachBaseContext(BaseContext);
        }

        static Application CreateApplication(Type t)
        {
            var c = t.GetConstructor(new[] { typeof(IntPtr), typeof(Android.Runtime.JniHandleOwnership) });
            try { return (Application)(c != null ? c.Invoke(new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer }) : Activator.CreateInstance(t)); }
            catch (TargetInvocationException e) { throw e.InnerException ?? e; }
        }

        /// <summary>Starts the app as the launcher does: the [Activity(MainLauncher = true)] class with ACTION_MAIN.</summary>
        public static void Start()
        {
            Require();
            if (!started) { started = true; AppCall(() => Application.OnCreate()); }
            var main = LauncherActivity() ?? throw new DeviceException("no activity has [Activity(MainLauncher = true)]");
            var intent = new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher).SetClass(Application, main).AddFlags(ActivityFlags.NewTask);
            StartActivity(Application, intent, -1, null);
            Pump();
        }

        static void Require() { if (App == null) throw new DeviceException("the device is not booted (Device.Boot)"); }

        static IEnumerable<Type> AppTypes() { try { return App.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } }
        static Type LauncherActivity() => AppTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

        internal static string JavaNameOf(Type t)
        {
            var a = t?.GetCustomAttribute<ActivityAttribute>();
            if (!string.IsNullOrEmpty(a?.Name)) return a.Name;
            var ns = t?.Namespace == null ? "" : t.Namespace.ToLowerInvariant() + ".";
            return ns + t?.Name;
        }
        static Type TypeForClassName(string name)
            => name == null ? null : AppTypes().FirstOrDefault(t => (typeof(Activity).IsAssignableFrom(t) || typeof(BroadcastReceiver).IsAssignableFrom(t)) && (JavaNameOf(t) == name || t.FullName == name));

        internal static Java.IO.File DirUnderData(string relative)
        {
            Require();
            var p = string.IsNullOrEmpty(relative) ? DataFolder : System.IO.Path.Combine(DataFolder, relative);
            Directory.CreateDirectory(p);
            return new Java.IO.File(p);
        }

        internal static void Warn(string message) { lock (warnings) warnings.Add(message); }
        internal static void Dirty() => Interlocked.Increment(ref dirtyGen);
        /// <summary>
        /// Only "ok" and "cancel" get English text in this stub. Any other framework string name
        /// comes back as the name itself, unlike Android, which resolves each android.R.string
        /// entry to its text.
        /// </summary>
        internal static string FrameworkString(string name) => name == "ok" ? "OK" : name == "cancel" ? "Cancel" : name;
        internal static string ValueText(object v) => v is string[] a ? "[" + string.Join(", ", a) + "]" : v?.ToString() ?? "null";
        internal static string OneLine(string s, int max) { s = (s ?? "").Replace("\r", "").Replace("\n", "\\n"); return s.Length > max ? s.Substring(0, max - 1) + "…" : s; }

        static readonly Dictionary<string, string> contentFiles = new Dictionary<string, string>();
        internal static string FilePathOf(Android.Net.Uri uri)
        {
            if (uri == null) return null;
            var s = uri.ToString();
            if (contentFiles.TryGetValue(s, out var p)) return p;
            switch (uri.Scheme)
            {
                case null: return s.StartsWith("/") ? s : null;
                case "file": return uri.Path;
                case "content":
                    var path = uri.Path ?? "";
                    return path.StartsWith("/root/") ? path.Substring(5) : null;
            }
            return null;
        }
        internal static string MimeTypeOf(string path)
        {
            switch (System.IO.Path.GetExtension(path ?? "").ToLowerInvariant())
            {
                // A fixed table of eight file kinds. Any other extension gives
                // application/octet-stream, whereas Android's MimeTypeMap knows many more.
                case ".pdf": return "application/pdf"; case ".csv": return "text/csv"; case ".txt": return "text/plain"; case ".json": return "application/json";
                case ".jpg": case ".jpeg": return "image/jpeg"; case ".png": return "image/png"; case ".html": case ".htm": return "text/html"; case ".xml": return "text/xml";
                default: return "application/octet-stream";
            }
        }

        internal static Activity FindActivity(Context c)
        {
            for (int i = 0; i < 10 && c != null; i++)
            {
                if (c is Activity a) return a;
                c = (c as ContextWrapper)?.BaseContext;
            }
            return null;
        }

        internal static ISharedPreferences GetPreferences(string name)
        {
            Require();
            if (!prefs.TryGetValue(name, out var p)) prefs[name] = p = new StandInSharedPreferences(name, System.IO.Path.Combine(DataFolder, "shared_prefs", name + ".xml"));
            return p;
        }

        sealed class StandInWindowManager : Java.Lang.Object, IWindowManager { public Display DefaultDisplay => new Display(); }
        internal static Java.Lang.Object GetSystemService(string name)
        {
            if (services.TryGetValue(name ?? "", out var s)) return s;
            switch (name)
            {
                case Context.InputMethodService: s = new Android.Views.InputMethods.InputMethodManager(); break;
                case Context.KeyguardService: s = new KeyguardManager(); break;
                case Context.NotificationService: s = new NotificationManager(); break;
                case Context.AlarmService: s = new AlarmManager(); break;
                case Context.PrintService: s = new Android.Print.PrintManager(); break;
                case Context.ConnectivityService: s = new Android.Net.ConnectivityManager(); break;
                case Context.WindowService: s = new StandInWindowManager(); break;
                case Context.LayoutInflaterService: s = new LayoutInflater(Application); break;
                default: return null;
            }
            services[name] = s;
            return s;
        }

        // ------------------------------------------------------------------ UI queue
        sealed class UiQueue
        {
            internal readonly object Lock = new object();
            internal readonly List<(long due, long seq, Action action, object owner, object token)> Items = new List<(long, long, Action, object, object)>();
            internal long Clock, Seq;
            internal readonly UiContext Context;
            internal UiQueue() { Context = new UiContext(this); }
        }
        sealed class UiContext : SynchronizationContext
        {
            readonly UiQueue q;
            internal UiContext(UiQueue q) { this.q = q; }
            public override void Post(SendOrPostCallback d, object state) => Enqueue(q, () => d(state), 0, null, null);
            public override void Send(SendOrPostCallback d, object state)
            {
                if (Thread.CurrentThread == uiThread) { d(state); return; }
                using (var done = new ManualResetEventSlim())
                {
                    Exception error = null;
                    Enqueue(q, () => { try { d(state); } catch (Exception e) { error = e; } finally { done.Set(); } }, 0, null, null);
                    done.Wait();
                    if (error != null) throw error;
                }
            }
            public override SynchronizationContext CreateCopy() => this;
        }
        static UiQueue queue = new UiQueue();
        static Thread uiThread;

        static void Enqueue(UiQueue q, Action a, long delay, object owner, object token)
        {
            lock (q.Lock) { q.Items.Add((q.Clock + Math.Max(0, delay), q.Seq++, a, owner, token)); Monitor.PulseAll(q.Lock); }
        }
        internal static void Post(Action action, long delayMillis, object owner, object token = null) { if (action != null) Enqueue(queue, action, delayMillis, owner, token); }
        internal static void RunOnUiThread(Action action)
        {
            if (Thread.CurrentThread == uiThread) action(); else Post(action, 0, null);
        }
        static bool RunOne()
        {
            Action a;
            var q = queue;
            lock (q.Lock)
            {
                if (q.Items.Count == 0) return false;
                var next = q.Items.OrderBy(i => i.due).ThenBy(i => i.seq).First();
                q.Items.Remove(next);
                // The queue clock is a counter, not real time. Taking an item only moves the clock
                // up to that item's due value, so a delayed post runs as soon as the items due
                // before it are done, unlike a Handler, which waits for the delay to pass.
                q.Clock = Math.Max(q.Clock, next.due);
                a = next.action;
            }
            AppCall(a);
            return true;
        }
        /// <summary>Runs app code; an exception from it is kept in Errors (as an uncaught exception would crash the app).</summary>
        internal static void AppCall(Action a)
        {
            try { a(); }
            catch (DeviceException) { throw; }
            catch (Exception e) { lock (errors) errors.Add(e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e); }
        }

        /// <summary>Runs queued work (posts, async continuations, delayed posts regardless of their delay) and layout passes
        /// until nothing new arrives for 150 ms (at most about 5 s).</summary>
        public static void Pump()
        {
            if (App == null) return;
            if (SynchronizationContext.Current != queue.Context) SynchronizationContext.SetSynchronizationContext(queue.Context);
            uiThread = Thread.CurrentThread;
            var sw = Stopwatch.StartNew();
            int passes = 0;
            while (sw.ElapsedMilliseconds < 5000)
            {
                if (RunOne()) continue;
                if (passes < 200) { passes++; bool did = false; AppCall(() => did = LayoutPass()); if (did) continue; }
                var q = queue;
                lock (q.Lock)
                {
                    if (q.Items.Count > 0) continue;
                    Monitor.Wait(q.Lock, 150);
                    if (q.Items.Count == 0) break;
                }
            }
        }
        /// <summary>Runs what is queued now, without waiting for background work.</summary>
        internal static void Drain() { for (int i = 0; i < 10000 && RunOne(); i++) { } }

        // ------------------------------------------------------------------ activities
        internal static void StartActivity(Context from, Intent intent, int requestCode, object unused)
        {
            Require();
            if (intent == null) throw new Java.Lang.IllegalArgumentException("intent is null");
            var caller = FindActivity(from);
            if (caller == null && (intent.Flags & ActivityFlags.NewTask) == 0 && Resolve(intent) != null)
                throw new Android.Util.AndroidRuntimeException("Calling startActivity() from outside of an Activity context requires the FLAG_ACTIVITY_NEW_TASK flag. Is this really what you want?");
            var copy = new Intent(intent);
            Post(() => Launch(caller, copy, requestCode), 0, null);
        }

        static Type Resolve(Intent intent)
        {
            if (intent.Action == Intent.ActionChooser) return null;
            var t = intent.Component?.StandInType ?? TypeForClassName(intent.Component?.ClassName);
            if (t != null && typeof(Activity).IsAssignableFrom(t)) return t;
            if (intent.Component != null) return null;
            return AppTypes().FirstOrDefault(x => typeof(Activity).IsAssignableFrom(x) && !x.IsAbstract && Matches(x, intent));
        }
        /// <summary>Android's intent filter rules for action, MIME type and scheme (a filter with only types takes file: and content: data).</summary>
        static bool Matches(Type t, Intent intent)
        {
            foreach (var f in t.GetCustomAttributes<IntentFilterAttribute>())
            {
                if (!f.Actions.Contains(intent.Action)) continue;
                // Differs from Android's category test. CATEGORY_DEFAULT is never required in the
                // filter, and a filter that declares no categories accepts an intent with any
                // categories. Android needs every category of the intent listed in the filter,
                // DEFAULT included for an implicit start.
                if (f.Categories != null && intent.Categories != null && intent.Categories.Any(c => c != Intent.CategoryDefault && !f.Categories.Contains(c))) continue;
                var mimes = (f.DataMimeTypes ?? new string[0]).Concat(f.DataMimeType == null ? new string[0] : new[] { f.DataMimeType }).ToList();
                var schemes = (f.DataSchemes ?? new string[0]).Concat(f.DataScheme == null ? new string[0] : new[] { f.DataScheme }).ToList();
                var scheme = intent.Data?.Scheme;
                var type = intent.Type ?? (scheme == "file" || scheme == "content" ? MimeTypeOf(FilePathOf(intent.Data) ?? intent.Data.Path) : null);
                if (mimes.Count == 0 && schemes.Count == 0) { if (intent.Data == null && type == null) return true; continue; }
                if (mimes.Count > 0)
                {
                    if (type == null || !mimes.Any(m => MimeMatch(m, type))) continue;
                    if (schemes.Count > 0 ? !schemes.Contains(scheme) : scheme != null && scheme != "file" && scheme != "content") continue;
                    return true;
                }
                if (type == null && scheme != null && schemes.Contains(scheme)) return true;
            }
            return false;
        }
        static bool MimeMatch(string pattern, string type)
        {
            if (pattern == "*/*" || pattern == "*") return true;
            var p = pattern.Split('/'); var t = type.Split('/');
            return p[0] == t[0] && (p.Length < 2 || p[1] == "*" || (t.Length > 1 && p[1] == t[1]));
        }
        internal static IList<ResolveInfo> QueryIntentActivities(Intent intent)
        {
            var list = new List<ResolveInfo>();
            var t = Resolve(intent);
            if (t != null) list.Add(new ResolveInfo { ActivityInfo = new ActivityInfo { Name = JavaNameOf(t), PackageName = PackageName } });
            if (intent.Action != null && intent.Component == null)
                list.Add(new ResolveInfo { ActivityInfo = new ActivityInfo { Name = "StandIn" + (intent.Action.Split('.').Last()), PackageName = "com.standin.apps" } });
            return list;
        }

        static void Launch(Activity caller, Intent intent, int requestCode)
        {
            if (intent.Action == Intent.ActionChooser)
            {
                var inner = intent.GetParcelableExtra(Intent.ExtraIntent) as Intent ?? new Intent();
                External(caller, inner, requestCode, intent.GetStringExtra(Intent.ExtraTitle));
                return;
            }
            var type = Resolve(intent);
            if (type == null) { External(caller, intent, requestCode, null); return; }
            var attr = type.GetCustomAttribute<ActivityAttribute>();
            var flags = intent.Flags;
            var top = TopActivity;
            bool singleTop = (flags & ActivityFlags.SingleTop) != 0 || attr?.LaunchMode == LaunchMode.SingleTop;

            if ((flags & ActivityFlags.ClearTask) != 0 && (flags & ActivityFlags.NewTask) != 0)
            {
                foreach (var a in stack.ToList().AsEnumerable().Reverse()) Destroy(a);
                stack.Clear();
            }
            else if ((flags & ActivityFlags.ClearTop) != 0 || attr?.LaunchMode == LaunchMode.SingleTask || attr?.LaunchMode == LaunchMode.SingleInstance)
            {
                var existing = stack.LastOrDefault(a => a.GetType() == type && !a.StandInFinishing);
                if (existing != null)
                {
                    foreach (var a in stack.Skip(stack.IndexOf(existing) + 1).Reverse().ToList()) { stack.Remove(a); Destroy(a); }
                    if (singleTop || attr?.LaunchMode == LaunchMode.SingleTask || attr?.LaunchMode == LaunchMode.SingleInstance)
                    {
                        NewIntent(existing, intent);
                        return;
                    }
                    stack.Remove(existing); Destroy(existing);
                }
            }
            else if (singleTop && top != null && top.GetType() == type && !top.StandInFinishing)
            {
                NewIntent(top, intent);
                return;
            }

            var prev = TopActivity;
            Activity act;
            try { act = (Activity)Activator.CreateInstance(type); }
            catch (TargetInvocationException e) { lock (errors) errors.Add(e.InnerException ?? e); return; }
            catch (MissingMethodException) { lock (errors) errors.Add(new Java.Lang.Exception("Unable to instantiate activity " + type.FullName + ": no public parameterless constructor")); return; }
            act.Intent = intent;
            act.StandInRequestCode = requestCode;
            act.StandInResultTo = requestCode >= 0 ? caller : null;
            if (prev != null && prev.StandInState == Activity.State.Resumed) { prev.StandInState = Activity.State.Paused; AppCall(prev.StandInPause); }
            stack.Add(act);
            try
            {
                act.StandInAttachBaseContext(BaseContext);
                ActivityCreating?.Invoke(act);
                act.StandInState = Activity.State.Created;
                act.StandInCreate(null);
                if (!act.StandInFinishing)
                {
                    act.StandInState = Activity.State.Started; act.StandInStart();
                    Resume(act);
                }
            }
            catch (Exception e)
            {
                lock (errors) errors.Add(e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e);
                stack.Remove(act);
                DismissDialogsOf(act);
                act.StandInState = Activity.State.Destroyed;
                if (prev != null && stack.Contains(prev) && prev == TopActivity) Resume(prev);
                return;
            }
            if (prev != null && prev != act && stack.Contains(prev) && prev.StandInState == Activity.State.Paused && !act.StandInFinishing)
            {
                prev.StandInState = Activity.State.Stopped; AppCall(prev.StandInStop);
                if (prev.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true || (prev.Intent != null && (prev.Intent.Flags & ActivityFlags.NoHistory) != 0)) prev.Finish();
            }
        }

        static void NewIntent(Activity a, Intent intent)
        {
            if (a.StandInState == Activity.State.Resumed) { a.StandInState = Activity.State.Paused; AppCall(a.StandInPause); }
            AppCall(() => a.StandInNewIntent(intent));
            Resume(a);
        }

        static readonly Dictionary<Activity, List<(int req, Result code, Intent data)>> pendingResults = new Dictionary<Activity, List<(int, Result, Intent)>>();

        static void Resume(Activity a)
        {
            if (a.StandInState == Activity.State.Stopped) { AppCall(a.StandInRestart); a.StandInState = Activity.State.Started; AppCall(a.StandInStart); }
            if (pendingResults.TryGetValue(a, out var results))
            {
                pendingResults.Remove(a);
                foreach (var r in results) AppCall(() => a.StandInActivityResult(r.req, r.code, r.data));
            }
            a.StandInState = Activity.State.Resumed;
            AppCall(a.StandInResume);
            InitialFocus(a);
            Dirty();
        }

        static void InitialFocus(Activity a)
        {
            if (!a.StandInHasWindow) return;
            var w = a.Window;
            if (w.StandInFocused != null) return;
            var first = ((ViewGroup)w.DecorView).StandInDescendants().FirstOrDefault(v => v is EditText && v.FocusableInTouchMode && v.IsShown && v.Enabled);
            if (first != null) AppCall(() => w.StandInSetFocus(first));
        }

        internal static void FinishActivity(Activity a)
        {
            if (a.StandInFinishing) return;
            a.StandInFinishing = true;
            Post(() => DoFinish(a), 0, null);
        }
        static void DoFinish(Activity a)
        {
            if (!stack.Contains(a)) return;
            bool wasTop = stack.Last() == a;
            if (a.StandInState == Activity.State.Resumed) { a.StandInState = Activity.State.Paused; AppCall(a.StandInPause); }
            stack.Remove(a);
            if (a.StandInResultTo != null && a.StandInRequestCode >= 0)
            {
                if (!pendingResults.TryGetValue(a.StandInResultTo, out var l)) pendingResults[a.StandInResultTo] = l = new List<(int, Result, Intent)>();
                l.Add((a.StandInRequestCode, a.StandInResultCode, a.StandInResultData));
            }
            var below = TopActivity;
            if (wasTop && below != null && below.StandInState != Activity.State.Resumed && !below.StandInFinishing) Resume(below);
            Destroy(a);
        }
        static void Destroy(Activity a)
        {
            a.StandInFinishing = true;
            DismissDialogsOf(a);
            if (a.StandInState == Activity.State.Resumed) { a.StandInState = Activity.State.Paused; AppCall(a.StandInPause); }
            if (a.StandInState == Activity.State.Paused || a.StandInState == Activity.State.Started) { a.StandInState = Activity.State.Stopped; AppCall(a.StandInStop); }
            if (a.StandInState != Activity.State.Destroyed && a.StandInState != Activity.State.Initial) { a.StandInState = Activity.State.Destroyed; AppCall(a.StandInDestroy); }
            pendingResults.Remove(a);
        }

        /// <summary>An intent no app activity handles: the device's own apps (camera, gallery, mail/share) take it.</summary>
        static void External(Activity caller, Intent intent, int requestCode, string chooserTitle)
        {
            var share = new StandInShare
            {
                Action = intent.Action, Type = intent.Type, ChooserTitle = chooserTitle, Data = intent.Data?.ToString(), Intent = intent,
                Subject = intent.GetStringExtra(Intent.ExtraSubject), Text = intent.GetStringExtra(Intent.ExtraText), Emails = intent.GetStringArrayExtra(Intent.ExtraEmail),
            };
            var stream = intent.GetParcelableExtra(Intent.ExtraStream) as Android.Net.Uri ?? (intent.Action == Intent.ActionView ? intent.Data : null);
            if (stream != null) share.FilePath = FilePathOf(stream) ?? stream.ToString();
            if (intent.Data != null && intent.Data.Scheme == "mailto") share.Emails = new[] { Android.Net.MailTo.Parse(intent.Data.ToString()).To };
            // Unlike a real device's apps, every outside intent ends with Canceled and no data,
            // except a camera capture with a usable output path and an image pick.
            Result result = Result.Canceled; Intent data = null;
            if (intent.Action == Android.Provider.MediaStore.ActionImageCapture)
            {
                var output = intent.GetParcelableExtra(Android.Provider.MediaStore.ExtraOutput) as Android.Net.Uri;
                var path = FilePathOf(output);
                if (path != null)
                {
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                    // The camera here writes a blank 640×480 JPEG to the output file. With no
                    // usable output URI the result is Canceled, whereas Android's camera then
                    // returns a small bitmap in the result's "data" extra.
                    using (var f = File.Create(path)) new Android.Graphics.Bitmap(640, 480, null).Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 90, f);
                    share.FilePath = path; result = Result.Ok;
                }
            }
            else if ((intent.Action == Intent.ActionGetContent || intent.Action == Intent.ActionPick || intent.Action == Intent.ActionOpenDocument) && (intent.Type ?? "").StartsWith("image"))
            {
                // the gallery hands over the newest picture in the device's Pictures folder (a blank one if it has none)
                var pictures = DirUnderData("sdcard/Pictures").Path;
                var path = Directory.GetFiles(pictures).Where(p => MimeTypeOf(p).StartsWith("image/")).OrderByDescending(File.GetLastWriteTimeUtc).FirstOrDefault()
                    ?? System.IO.Path.Combine(pictures, "gallery_picture.jpg");
                if (!File.Exists(path)) using (var f = File.Create(path)) new Android.Graphics.Bitmap(800, 600, null).Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 90, f);
                share.FilePath = path; result = Result.Ok; data = new Intent().SetData(Android.Net.Uri.FromFile(new Java.IO.File(path)));
            }
            shares.Add(share);
            if (requestCode >= 0 && caller != null && stack.Contains(caller))
            {
                if (!pendingResults.TryGetValue(caller, out var l)) pendingResults[caller] = l = new List<(int, Result, Intent)>();
                l.Add((requestCode, result, data));
                // the other app came and went: the caller is paused and resumed, and gets its result
                if (caller == TopActivity && caller.StandInState == Activity.State.Resumed) { caller.StandInState = Activity.State.Paused; AppCall(caller.StandInPause); }
                Post(() => { if (stack.Contains(caller) && caller == TopActivity) Resume(caller); }, 0, null);
            }
        }

        // ------------------------------------------------------------------ dialogs, toasts
        internal static void ShowDialog(Dialog d)
        {
            if (d.StandInOwner == null) d.StandInOwner = FindActivity(d.Context) ?? TopActivity;
            if (d.StandInOwner != null && (d.StandInOwner.StandInState == Activity.State.Destroyed))
                throw new Android.Views.WindowManagerBadTokenException("Unable to add window -- token is not valid; is your activity running?");
            if (!dialogs.Contains(d)) dialogs.Add(d);
            var first = ((ViewGroup)d.Window.DecorView).StandInDescendants().FirstOrDefault(v => v is EditText && v.IsShown);
            if (first != null && d.Window.StandInFocused == null) d.Window.StandInSetFocus(first);
            Dirty();
        }
        internal static void DismissDialog(Dialog d) { dialogs.Remove(d); Dirty(); }
        static void DismissDialogsOf(Activity a) { foreach (var d in dialogs.Where(x => x.StandInOwner == a).ToList()) AppCall(d.Dismiss); dialogs.RemoveAll(x => x.StandInOwner == a); }

        // ------------------------------------------------------------------ notifications, pending intents, alarms, broadcasts
        internal static void PostNotification(string tag, int id, Notification n)
        {
            foreach (var old in notifications.Where(x => x.Active && x.Tag == tag && x.Id == id)) old.Active = false;
            notifications.Add(new StandInNotification { Tag = tag, Id = id, Notification = n });
        }
        /// <summary>
        /// Cancelled notifications stay in the list, marked inactive, so tests can still see them.
        /// On Android they leave the notification shade.
        /// </summary>
        internal static void CancelAllNotifications() { foreach (var x in notifications) x.Active = false; }

        static string Key(PendingIntent.Kind kind, int requestCode, Intent i)
            => kind + "|" + requestCode + "|" + i.Action + "|" + i.Data + "|" + i.Type + "|" + (i.Component?.StandInType?.FullName ?? i.Component?.ClassName) + "|" + string.Join(",", i.Categories ?? new string[0]);
        static string Key(PendingIntent p) => Key(p.StandInKind, p.RequestCode, p.StandInIntent);
        internal static PendingIntent GetPendingIntent(PendingIntent.Kind kind, Context ctx, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            var key = Key(kind, requestCode, intent);
            var existing = pendingIntents.FirstOrDefault(p => Key(p) == key);
            if ((flags & PendingIntentFlags.NoCreate) != 0) return existing;
            if (existing != null && (flags & PendingIntentFlags.CancelCurrent) != 0) { CancelPendingIntent(existing); existing = null; }
            if (existing != null)
            {
                if ((flags & PendingIntentFlags.UpdateCurrent) != 0) existing.StandInIntent = new Intent(intent);
                return existing;
            }
            var pi = new PendingIntent(kind, ctx, requestCode, new Intent(intent), flags);
            pendingIntents.Add(pi);
            return pi;
        }
        internal static void CancelPendingIntent(PendingIntent p) { p.StandInCancelled = true; pendingIntents.Remove(p); }
        internal static void SendPendingIntent(PendingIntent p)
        {
            if (p.StandInCancelled) return;
            var i = new Intent(p.StandInIntent);
            if (p.StandInKind == PendingIntent.Kind.Activity) StartActivity(Application, i.AddFlags(ActivityFlags.NewTask), -1, null);
            else if (p.StandInKind == PendingIntent.Kind.Broadcast) SendBroadcast(Application, i);
            if ((p.StandInFlags & PendingIntentFlags.OneShot) != 0) CancelPendingIntent(p);
        }

        internal static void SetAlarm(AlarmType type, long trigger, long interval, PendingIntent op, string method)
        {
            if (op == null) throw new Java.Lang.IllegalArgumentException("operation is null");
            CancelAlarm(op, false);
            long wall = type == AlarmType.Rtc || type == AlarmType.RtcWakeup ? trigger : Java.Lang.JavaSystem.CurrentTimeMillis() + (trigger - SystemClock.ElapsedRealtime());
            var a = new StandInAlarm { Type = type, TriggerAtMillis = trigger, IntervalMillis = interval, WallMillis = wall, Operation = op, Method = method };
            alarms.Add(a);
            alarmLog.Add("alarm set: " + a);
        }
        internal static void CancelAlarm(PendingIntent op) => CancelAlarm(op, true);
        static void CancelAlarm(PendingIntent op, bool log)
        {
            if (op == null) return;
            var key = Key(op);
            var n = alarms.RemoveAll(a => Key(a.Operation) == key);
            if (log && n > 0) alarmLog.Add("alarm cancelled: " + (op.StandInIntent.Component?.ClassName ?? op.StandInIntent.Action));
        }
        internal static void SendBroadcast(Context from, Intent intent)
        {
            var copy = new Intent(intent);
            var targets = new List<BroadcastReceiver>();
            var explicitType = copy.Component?.StandInType ?? TypeForClassName(copy.Component?.ClassName);
            Post(() =>
            {
                if (explicitType != null && typeof(BroadcastReceiver).IsAssignableFrom(explicitType)) targets.Add((BroadcastReceiver)Activator.CreateInstance(explicitType));
                else if (copy.Component == null && copy.Action != null)
                {
                    foreach (var t in AppTypes().Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && !t.IsAbstract && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(copy.Action))))
                        targets.Add((BroadcastReceiver)Activator.CreateInstance(t));
                    // Registered receivers are matched on action only here. Android's IntentFilter
                    // also checks categories and data.
                    targets.AddRange(receivers.Where(x => x.f.Actions.Contains(copy.Action)).Select(x => x.r));
                }
                foreach (var r in targets) AppCall(() => r.OnReceive(Application, copy));
            }, 0, null);
        }

        // ------------------------------------------------------------------ print, fingerprint
        internal static StandInPrint StartPrint(string jobName, Android.Print.PrintDocumentAdapter adapter, Android.Print.PrintAttributes attributes)
        {
            var rec = new StandInPrint { JobName = jobName };
            prints.Add(rec);
            var attrs = attributes ?? new Android.Print.PrintAttributes.Builder().SetMediaSize(Android.Print.PrintAttributes.MediaSize.IsoA4).Build();
            Post(() =>
            {
                AppCall(adapter.OnStart);
                var layout = new Android.Print.PrintDocumentAdapter.LayoutResultCallback();
                layout.StandInNext = () =>
                {
                    rec.PageCount = layout.StandInInfo?.PageCount ?? -1;
                    var safe = string.Concat((string.IsNullOrWhiteSpace(jobName) ? "job" : jobName).Select(c => c == '/' || c == '\\' || c == ':' || c < ' ' ? '_' : c));
                    var path = System.IO.Path.Combine(DirUnderData("print").Path, safe + ".pdf");
                    // The print output file is created empty and holds only what the adapter's
                    // OnWrite puts into it. No print dialog or printer is involved, unlike
                    // Android's print flow.
                    File.WriteAllBytes(path, new byte[0]);
                    rec.FilePath = path;
                    var write = new Android.Print.PrintDocumentAdapter.WriteResultCallback();
                    write.StandInDone = outcome => { rec.Outcome = outcome; AppCall(adapter.OnFinish); };
                    AppCall(() => adapter.OnWrite(new[] { Android.Print.PageRange.AllPages }, new ParcelFileDescriptor(path), new CancellationSignal(), write));
                    if (rec.Outcome == null) rec.Outcome = "written (no result reported yet)";
                };
                AppCall(() => adapter.OnLayout(null, attrs, new CancellationSignal(), layout, new Bundle()));
                if (layout.StandInOutcome != null && layout.StandInOutcome != "finished") { rec.Outcome = "layout " + layout.StandInOutcome; AppCall(adapter.OnFinish); }
            }, 0, null);
            return rec;
        }

        internal static void StartFingerprint(Android.Support.V4.Hardware.Fingerprint.FingerprintManagerCompat.CryptoObject crypto, Android.Support.V4.OS.CancellationSignal cancel,
            Android.Support.V4.Hardware.Fingerprint.FingerprintManagerCompat.AuthenticationCallback cb)
        {
            if (cb == null) throw new Java.Lang.IllegalArgumentException("Must supply an authentication callback");
            if (cancel != null && cancel.IsCanceled) return;
            var entry = (crypto, cancel, cb);
            fingerprints.Add(entry);
            if (cancel != null) cancel.CancelEvent += (s, e) => fingerprints.Remove(entry);
        }

        // ------------------------------------------------------------------ layout pass
        internal static void ViewAttached(View v)
        {
            if (v is ViewGroup g) foreach (var d in new[] { v }.Concat(g.StandInDescendants())) d.StandInAttached();
            else v.StandInAttached();
        }

        static IEnumerable<Window> VisibleWindows()
        {
            var top = TopActivity;
            if (top != null && top.StandInHasWindow) yield return top.Window;
            foreach (var d in dialogs.Where(d => d.StandInOwner == top || d.StandInOwner == null).ToList()) yield return d.Window;
        }

        /// <summary>One layout pass over the visible windows: rows from adapters, sizes, drawing, spinner selections, global layout.</summary>
        static bool LayoutPass()
        {
            bool did = false;
            foreach (var w in VisibleWindows().ToList())
            {
                for (int round = 0; round < 20; round++)
                {
                    bool changed = false;
                    foreach (var v in Walk(w.DecorView).ToList())
                    {
                        if (v is AdapterView av && av.StandInNeedsPopulate) { av.StandInPopulate(); changed = true; }
                        else if (v is Android.Support.V7.Widget.RecyclerView rv && rv.StandInNeedsPopulate) { rv.StandInPopulate(); changed = true; }
                        else if (v is Android.Support.V4.View.ViewPager vp && vp.StandInNeedsPopulate) { vp.StandInPopulate(); changed = true; }
                    }
                    if (!changed) break;
                    did = true;
                }
                // Dialogs get a fixed 960×1200 box here, rather than a size taken from their theme
                // and content.
                Size(w.DecorView, w.StandInOwner is Dialog ? 960 : Resources.DisplayMetrics.WidthPixels, w.StandInOwner is Dialog ? 1200 : Resources.DisplayMetrics.HeightPixels, ref did);
                foreach (var v in Walk(w.DecorView).ToList())
                {
                    if (v is Spinner sp && sp.IsShown && sp.StandInNotifySelection()) did = true;
                    // OnDraw runs only for views whose type overrides it outside the assembly that
                    // holds View. It runs once until StandInDrawn is cleared (a size change here
                    // clears it), rather than on every invalidate as on Android.
                    if (!v.StandInDrawn && v.IsShown && OverridesDraw(v.GetType()))
                    {
                        v.StandInDrawn = true;
                        var c = new Android.Graphics.Canvas(Math.Max(1, v.Width), Math.Max(1, v.Height));
                        v.Draw(c);
                        v.StandInDrawOps = c.StandInOps;
                    }
                }
            }
            if (layoutGen != dirtyGen)
            {
                layoutGen = dirtyGen;
                foreach (var w in VisibleWindows().ToList())
                    foreach (var v in Walk(w.DecorView).ToList())
                        if (v.StandInObserver != null && v.StandInObserver.StandInHasListeners) v.StandInObserver.StandInDispatchGlobalLayout();
            }
            return did;
        }
        static readonly Dictionary<Type, bool> drawCache = new Dictionary<Type, bool>();
        static bool OverridesDraw(Type t)
        {
            if (drawCache.TryGetValue(t, out var b)) return b;
            var m = t.GetMethod("OnDraw", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(Android.Graphics.Canvas) }, null);
            return drawCache[t] = m != null && m.DeclaringType.Assembly != typeof(View).Assembly;
        }
        internal static IEnumerable<View> Walk(View root)
        {
            yield return root;
            if (root is ViewGroup g) foreach (var d in g.StandInDescendants()) yield return d;
        }
        static void Size(View v, int pw, int ph, ref bool did)
        {
            var lp = v.LayoutParameters;
            // Sizing reads only the layout params' width and height. Each child gets the parent's
            // whole box whatever the container type, with no margins, padding, gravity or weights,
            // unlike Android's measure and layout passes.
            int w = lp == null || lp.Width == ViewGroup.LayoutParams.MatchParent ? pw : lp.Width == ViewGroup.LayoutParams.WrapContent ? Wrap(v, pw, true) : lp.Width;
            int h = lp == null || lp.Height == ViewGroup.LayoutParams.MatchParent ? ph : lp.Height == ViewGroup.LayoutParams.WrapContent ? Wrap(v, ph, false) : lp.Height;
            if (v.StandInWindow != null) { w = pw; h = ph; }
            if (!v.StandInSized || v.StandInWidth != w || v.StandInHeight != h)
            {
                int ow = v.StandInWidth, oh = v.StandInHeight;
                v.StandInSized = true; v.StandInWidth = w; v.StandInHeight = h; v.StandInDrawn = false;
                v.StandInSizeChanged(w, h, ow, oh);
                did = true;
            }
            if (v is ViewGroup g) foreach (var c in g.StandInChildren.ToList()) Size(c, w, h, ref did);
        }
        /// <summary>
        /// wrap_content is not measured from content in this stub. A TextView gets up to 600 wide
        /// and 120 tall, an ImageView up to 240, a ViewGroup the parent's width and up to 600 high,
        /// and any other view the parent's size.
        /// </summary>
        static int Wrap(View v, int parent, bool width)
        {
            if (v is TextView) return width ? Math.Min(parent, 600) : 120;
            if (v is ImageView) return Math.Min(parent, 240);
            if (v is ViewGroup) return width ? parent : Math.Min(parent, 600);
            return Math.Min(parent, width ? parent : parent);
        }
    }
}

namespace Android.Util
{
    /// <summary>
    /// Derives straight from System.Exception here, unlike Xamarin.Android's binding, which derives
    /// from Java.Lang.RuntimeException. So a catch for Java.Lang.RuntimeException or
    /// Java.Lang.Throwable does not catch it.
    /// </summary>
    public class AndroidRuntimeException : Exception { public AndroidRuntimeException(string message) : base(message) { } }
}

namespace Android.Views
{
    /// <summary>
    /// Derives from System.Exception here, not from Android.Util.AndroidRuntimeException as in
    /// Xamarin.Android, so a catch for AndroidRuntimeException misses it.
    /// </summary>
    public class WindowManagerBadTokenException : Exception { public WindowManagerBadTokenException(string message) : base(message) { } }
}
