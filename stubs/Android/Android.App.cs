// Stand-in for Mono.Android's Android.App on a console "device", written from the app's callers.
// Activities run their real lifecycle under Android.StandIn.Device; dialogs are windows above their activity.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.StandIn;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1 }

    public enum LaunchMode { SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public ActivityAttribute() { }
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public string Name { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public bool NoHistory { get; set; }
        public bool Enabled { get; set; } = true;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions ?? new string[0]; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataMimeType { get; set; }
        public string[] DataMimeTypes { get; set; }
        public string DataScheme { get; set; }
        public string[] DataSchemes { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = false)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    public class Application : ContextWrapper
    {
        public Application() { }
        public Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }
        /// <summary>In the stand-in an instance property (see shared/gaps/external.md §2 item 5).</summary>
        public Context Context => Device.Application;
        public virtual void OnCreate() { }
        public override Context ApplicationContext => this;
    }

    public class Activity : ContextWrapper
    {
        internal enum State { Initial, Created, Started, Resumed, Paused, Stopped, Destroyed }
        internal State StandInState = State.Initial;
        internal int StandInRequestCode = -1;
        internal Activity StandInResultTo;
        internal Result StandInResultCode = Result.Canceled;
        internal Intent StandInResultData;
        internal bool StandInFinishing;
        Window window;
        LayoutInflater inflater;

        public Activity() { }
        public Activity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }

        public Intent Intent { get; set; }
        public Application Application => Device.Application;
        public Window Window => window ?? (window = new Window(this));
        public LayoutInflater LayoutInflater => inflater ?? (inflater = new LayoutInflater(this));
        public View CurrentFocus => Window.StandInFocus();
        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;
        public string Title { get; set; }

        public T FindViewById<T>(int id) where T : View => Window.FindViewById(id) as T;
        public View FindViewById(int id) => Window.FindViewById(id);
        public virtual void SetContentView(int layoutResID) => Window.SetContentView(LayoutInflater.Inflate(layoutResID, null, false));
        public virtual void SetContentView(View view) => Window.SetContentView(view);
        public bool RequestWindowFeature(WindowFeatures featureId) => Window.RequestFeature(featureId);

        public virtual void Finish() => Device.FinishActivity(this);
        public void SetResult(Result resultCode) { StandInResultCode = resultCode; StandInResultData = null; }
        public override void StartActivity(Intent intent) => Device.StartActivity(this, intent, -1, null);
        public virtual void StartActivityForResult(Intent intent, int requestCode) => Device.StartActivity(this, intent, requestCode, null);
        public void RunOnUiThread(Action action) => Device.RunOnUiThread(action);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnPostCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnBackPressed() => Finish();
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        // called by the device (protected members can only be reached from here)
        internal virtual void StandInCreate(Bundle b) { OnCreate(b); OnPostCreate(b); }
        internal virtual void StandInStart() => OnStart();
        internal void StandInRestart() => OnRestart();
        internal virtual void StandInResume() { OnResume(); OnPostResume(); }
        internal virtual void StandInPause() => OnPause();
        internal virtual void StandInStop() => OnStop();
        internal virtual void StandInDestroy() => OnDestroy();
        internal void StandInNewIntent(Intent i) => OnNewIntent(i);
        internal void StandInActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
        internal bool StandInHasWindow => window != null;
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        internal readonly Context StandInContext;
        internal Activity StandInOwner;
        Window window;
        LayoutInflater inflater;
        bool created;
        // the parts an alert dialog is made of (used by both AlertDialogs and the pickers)
        internal string StandInTitle, StandInMessage;
        internal View StandInCustomView;
        internal readonly Dictionary<int, (string text, EventHandler<DialogClickEventArgs> handler, IDialogInterfaceOnClickListener listener)> StandInButtons
            = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>, IDialogInterfaceOnClickListener)>();
        internal string[] StandInItems;
        internal EventHandler<DialogClickEventArgs> StandInItemsHandler;
        internal IDialogInterfaceOnClickListener StandInItemsListener;
        internal bool StandInIsAlert;
        internal IDialogInterfaceOnDismissListener StandInDismissListener;
        internal IDialogInterfaceOnCancelListener StandInCancelListener;
        internal Android.Support.V4.App.DialogFragment StandInFragmentOwner;

        public Dialog(Context context) { StandInContext = context; }
        /// <summary>
        /// The theme resource id is ignored here. Android's Dialog styles the dialog's window with
        /// that theme.
        /// </summary>
        public Dialog(Context context, int themeResId) : this(context) { }

        public Context Context => StandInContext;
        public Window Window => window ?? (window = new Window(this));
        public LayoutInflater LayoutInflater => inflater ?? (inflater = new LayoutInflater(StandInContext));
        public bool IsShowing { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public bool CanceledOnTouchOutside { get; private set; } = true;
        public Activity OwnerActivity { get => StandInOwner; set => StandInOwner = value; }

        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;
        public event EventHandler ShowEvent;

        public T FindViewById<T>(int id) where T : View { EnsureCreated(); return Window.FindViewById(id) as T; }
        public bool RequestWindowFeature(int featureId) => Window.RequestFeature((WindowFeatures)featureId);
        public void SetContentView(int layoutResID) => Window.SetContentView(LayoutInflater.Inflate(layoutResID, null, false));
        public void SetContentView(View view) => Window.SetContentView(view);
        public void SetCancelable(bool flag) { Cancelable = flag; if (!flag) CanceledOnTouchOutside = false; }
        public void SetCanceledOnTouchOutside(bool cancel) { CanceledOnTouchOutside = cancel; if (cancel) Cancelable = true; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }
        public virtual void OnBackPressed() { if (Cancelable) Cancel(); }

        internal void EnsureCreated()
        {
            if (created) return;
            created = true;
            if (StandInIsAlert) StandInBuildAlert();
            OnCreate(null);
        }

        public virtual void Show()
        {
            if (IsShowing) return;
            EnsureCreated();
            IsShowing = true;
            OnStart();
            Device.ShowDialog(this);
            ShowEvent?.Invoke(this, EventArgs.Empty);
        }
        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            Device.DismissDialog(this);
            OnStop();
            DismissEvent?.Invoke(this, EventArgs.Empty);
            StandInDismissListener?.OnDismiss(this);
            StandInFragmentOwner?.StandInDialogDismissed(this);
        }
        public virtual void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            StandInCancelListener?.OnCancel(this);
            StandInFragmentOwner?.StandInDialogCancelled(this);
            Dismiss();
        }

        // ---- alert dialog machinery (title, message, custom view, items, up to three buttons) ----
        internal void StandInSetButton(int which, string text, EventHandler<DialogClickEventArgs> handler, IDialogInterfaceOnClickListener listener)
        { StandInButtons[which] = (text, handler, listener); StandInRefresh(); }

        internal void StandInRefresh() { if (created && StandInIsAlert) StandInBuildAlert(); }

        internal void StandInBuildAlert()
        {
            var ctx = StandInContext;
            var root = new LinearLayout(ctx) { Orientation = Orientation.Vertical };
            if (!string.IsNullOrEmpty(StandInTitle)) { var t = new TextView(ctx) { Text = StandInTitle }; t.StandInIdName = "alertTitle"; t.StandInRole = "title"; root.AddView(t); }
            if (!string.IsNullOrEmpty(StandInMessage)) { var m = new TextView(ctx) { Id = Android.Resource.Id.Message, Text = StandInMessage }; m.StandInIdName = "message"; m.StandInRole = "message"; root.AddView(m); }
            if (StandInItems != null)
            {
                var list = new ListView(ctx); list.StandInIdName = "select_dialog_listview";
                list.Adapter = new ArrayAdapter<string>(ctx, Android.Resource.Layout.SimpleListItem1, StandInItems.ToList());
                list.ItemClick += (s, e) => { StandInItemsHandler?.Invoke(this, new DialogClickEventArgs(e.Position)); StandInItemsListener?.OnClick(this, e.Position); Dismiss(); };
                root.AddView(list);
            }
            if (StandInCustomView != null) { (StandInCustomView.Parent as ViewGroup)?.RemoveView(StandInCustomView); root.AddView(StandInCustomView); }
            foreach (var which in new[] { (int)DialogButtonType.Negative, (int)DialogButtonType.Neutral, (int)DialogButtonType.Positive })
            {
                if (!StandInButtons.TryGetValue(which, out var b)) continue;
                var btn = new Button(ctx) { Text = b.text };
                btn.Id = which == -1 ? Android.Resource.Id.Button1 : which == -2 ? Android.Resource.Id.Button2 : Android.Resource.Id.Button3;
                btn.StandInIdName = which == -1 ? "button1" : which == -2 ? "button2" : "button3";
                btn.StandInRole = which == -1 ? "positive" : which == -2 ? "negative" : "neutral";
                int w = which;
                btn.Click += (s, e) => StandInClickButton(w);
                root.AddView(btn);
            }
            Window.SetContentView(root);
        }

        internal virtual void StandInClickButton(int which)
        {
            if (!StandInButtons.TryGetValue(which, out var b)) return;
            b.handler?.Invoke(this, new DialogClickEventArgs(which));
            b.listener?.OnClick(this, which);
            Dismiss();
        }
    }

    public class AlertDialog : Dialog
    {
        protected internal AlertDialog(Context context) : base(context) { StandInIsAlert = true; }
        public void SetView(View view) { StandInCustomView = view; StandInRefresh(); }
        public void SetButton(int whichButton, string text, IDialogInterfaceOnClickListener listener) => StandInSetButton(whichButton, text, null, listener);

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            readonly AlertDialog dialog;
            public Builder(Context context) { this.context = context; dialog = new AlertDialog(context); }
            public Builder SetTitle(string title) { dialog.StandInTitle = title; return this; }
            public Builder SetMessage(string message) { dialog.StandInMessage = message; return this; }
            public Builder SetCancelable(bool cancelable) { dialog.SetCancelable(cancelable); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.StandInButtons[-1] = (text, handler, null); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.StandInButtons[-2] = (text, handler, null); return this; }
            /// <summary>
            /// This returns the one dialog made in the builder's constructor, so calling Create
            /// twice gives the same object, and setters called on the builder afterwards still
            /// change that dialog. Android's builder makes a new AlertDialog on each call to
            /// create.
            /// </summary>
            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }

    public class DatePickerDialog : AlertDialog, IDialogInterfaceOnClickListener
    {
        public interface IOnDateSetListener { void OnDateSet(DatePicker view, int year, int month, int dayOfMonth); }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DatePicker view, int year, int month, int dayOfMonth) { View = view; Year = year; Month = month; DayOfMonth = dayOfMonth; }
            public DatePicker View { get; }
            public int Year { get; }
            /// <summary>0-based, as Java's.</summary>
            public int Month { get; }
            public int DayOfMonth { get; }
        }

        readonly IOnDateSetListener listener;
        public event EventHandler<DateSetEventArgs> DateSet;

        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            if (callBack != null) DateSet += callBack;
            Init(context, year, monthOfYear, dayOfMonth);
        }

        void Init(Context context, int year, int month, int day)
        {
            DatePicker = new DatePicker(context);
            DatePicker.StandInIdName = "datePicker";
            DatePicker.UpdateDate(year, month, day);
            StandInCustomView = DatePicker;
            StandInButtons[-1] = (Device.FrameworkString("ok"), null, this);
            StandInButtons[-2] = (Device.FrameworkString("cancel"), null, this);
        }

        public DatePicker DatePicker { get; private set; }

        public void OnClick(IDialogInterface dialog, int which)
        {
            if (which == (int)DialogButtonType.Positive)
            {
                DateSet?.Invoke(this, new DateSetEventArgs(DatePicker, DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth));
                listener?.OnDateSet(DatePicker, DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth);
            }
            else if (which == (int)DialogButtonType.Negative) Cancel();
        }

    }

    public class TimePickerDialog : AlertDialog, IDialogInterfaceOnClickListener
    {
        public interface IOnTimeSetListener { void OnTimeSet(TimePicker view, int hourOfDay, int minute); }

        public class TimeSetEventArgs : EventArgs
        {
            public TimeSetEventArgs(TimePicker view, int hourOfDay, int minute) { View = view; HourOfDay = hourOfDay; Minute = minute; }
            public TimePicker View { get; }
            public int HourOfDay { get; }
            public int Minute { get; }
        }

        readonly IOnTimeSetListener listener;
        public event EventHandler<TimeSetEventArgs> TimeSet;

        public TimePickerDialog(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            if (callBack != null) TimeSet += callBack;
            Init(context, hourOfDay, minute, is24HourView);
        }

        void Init(Context context, int hour, int minute, bool is24)
        {
            TimePicker = new TimePicker(context) { Hour = hour, Minute = minute };
            TimePicker.SetIs24HourView(is24);
            TimePicker.StandInIdName = "timePicker";
            StandInCustomView = TimePicker;
            StandInButtons[-1] = (Device.FrameworkString("ok"), null, this);
            StandInButtons[-2] = (Device.FrameworkString("cancel"), null, this);
        }

        public TimePicker TimePicker { get; private set; }

        public void OnClick(IDialogInterface dialog, int which)
        {
            if (which == (int)DialogButtonType.Positive)
            {
                TimeSet?.Invoke(this, new TimeSetEventArgs(TimePicker, TimePicker.Hour, TimePicker.Minute));
                listener?.OnTimeSet(TimePicker, TimePicker.Hour, TimePicker.Minute);
            }
            else if (which == (int)DialogButtonType.Negative) Cancel();
        }
    }

    /// <summary>The framework DialogFragment: only a base class here (the app's DatePickerDialogFragment derives from it).</summary>
    public class DialogFragment : Java.Lang.Object
    {
        public DialogFragment() { }
    }

    public class KeyguardManager : Java.Lang.Object
    {
        internal KeyguardManager() { }
        /// <summary>
        /// This always reports true here. Android's KeyguardManager reports whether a PIN, pattern,
        /// password or SIM lock is actually set.
        /// </summary>
        public bool IsKeyguardSecure => true;
    }

    public enum NotificationImportance { Default = 3 }

    [Flags]
    public enum NotificationFlags { AutoCancel = 16 }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
        public string Id { get; }
        public string Name { get; set; }
        public NotificationImportance Importance { get; set; }
        public string Description { get; set; }
    }

    /// <summary>A posted notification's content (what the builders were given).</summary>
    public class Notification : Java.Lang.Object
    {
        public Notification() { }
        public string StandInTitle { get; set; }
        public string StandInText { get; set; }
        public string StandInBigText { get; set; }
        public string StandInChannelId { get; set; }
        public int Icon { get; set; }
        public long When { get; set; }
        public NotificationFlags Flags { get; set; }
        public PendingIntent ContentIntent { get; set; }
        /// <summary>
        /// This gives the title, then ": " and the text when there is text. With title "Title" and
        /// text "Text" it gives "Title: Text". Android's Notification.toString instead lists fields
        /// such as the channel and the flags.
        /// </summary>
        public override string ToString() => (StandInTitle ?? "") + (string.IsNullOrEmpty(StandInText) ? "" : ": " + StandInText);
    }

    public class NotificationManager : Java.Lang.Object
    {
        internal NotificationManager() { }
        public void CreateNotificationChannel(NotificationChannel channel) => Device.Channels[channel.Id] = channel;
        public void Notify(int id, Notification notification) => Device.PostNotification(null, id, notification);
        public void CancelAll() => Device.CancelAllNotifications();
    }

    [Flags]
    public enum PendingIntentFlags { OneShot = 0x40000000, NoCreate = 0x20000000, CancelCurrent = 0x10000000, UpdateCurrent = 0x08000000 }

    public class PendingIntent : Java.Lang.Object
    {
        internal enum Kind { Activity, Broadcast }
        internal readonly Kind StandInKind;
        internal readonly int RequestCode;
        internal Intent StandInIntent;
        internal readonly Context StandInCreator;
        internal PendingIntentFlags StandInFlags;
        internal bool StandInCancelled;
        internal PendingIntent(Kind kind, Context creator, int requestCode, Intent intent, PendingIntentFlags flags)
        { StandInKind = kind; StandInCreator = creator; RequestCode = requestCode; StandInIntent = intent; StandInFlags = flags; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => Device.GetPendingIntent(Kind.Activity, context, requestCode, intent, flags);
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => Device.GetPendingIntent(Kind.Broadcast, context, requestCode, intent, flags);
        /// <summary>
        /// This prints the kind, the request code and the intent. Android's PendingIntent.toString
        /// shows only an identity hash and the underlying binder.
        /// </summary>
        public override string ToString() => "PendingIntent{" + StandInKind.ToString().ToLowerInvariant() + " #" + RequestCode + " " + StandInIntent + "}";
    }

    public enum AlarmType { RtcWakeup = 0, Rtc = 1 }

    public class AlarmManager : Java.Lang.Object
    {
        internal AlarmManager() { }
        public void SetExact(AlarmType type, long triggerAtMillis, PendingIntent operation) => Device.SetAlarm(type, triggerAtMillis, 0, operation, "SetExact");
        public void Cancel(PendingIntent operation) => Device.CancelAlarm(operation);
    }
}

namespace Java.Lang
{
    /// <summary>java.lang.System (named JavaSystem as in Xamarin).</summary>
    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }
}

namespace Android.OS
{
    public static class SystemClock
    {
        static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        /// <summary>
        /// This counts from this class's first use and adds 60000 ms, so the first reading is near
        /// 60000. Android's value is milliseconds since boot, including deep sleep.
        /// </summary>
        public static long ElapsedRealtime() => clock.ElapsedMilliseconds + 60000;
    }
}
