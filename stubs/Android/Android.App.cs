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
    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public ActivityAttribute() { }
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string RoundIcon { get; set; }
        public string Theme { get; set; }
        public string Name { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public bool NoHistory { get; set; }
        public bool Exported { get; set; }
        public bool Enabled { get; set; } = true;
        public bool ExcludeFromRecents { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public bool HardwareAccelerated { get; set; }
        public bool ResizeableActivity { get; set; }
        public string TaskAffinity { get; set; }
        public string Permission { get; set; }
        public Type ParentActivity { get; set; }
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
        public string DataHost { get; set; }
        public string[] DataHosts { get; set; }
        public string DataPath { get; set; }
        public string DataPathPattern { get; set; }
        public string[] DataPathPatterns { get; set; }
        public string DataPathPrefix { get; set; }
        public string DataPort { get; set; }
        public string Label { get; set; }
        public string Icon { get; set; }
        public string RoundIcon { get; set; }
        public int Priority { get; set; }
        public bool AutoVerify { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name) { Name = name; }
        public string Name { get; }
        public string Value { get; set; }
        public string Resource { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = false)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AllowBackup { get; set; }
        public bool Debuggable { get; set; }
        public string Name { get; set; }
        public bool LargeHeap { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Enabled { get; set; } = true;
        public bool Exported { get; set; }
        public string Name { get; set; }
        public string Permission { get; set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class UsesPermissionAttribute : Attribute
    {
        public UsesPermissionAttribute() { }
        public UsesPermissionAttribute(string name) { Name = name; }
        public string Name { get; set; }
        public int MaxSdkVersion { get; set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class UsesFeatureAttribute : Attribute
    {
        public UsesFeatureAttribute() { }
        public UsesFeatureAttribute(string name) { Name = name; }
        public string Name { get; set; }
        public bool Required { get; set; }
    }

    public class Application : ContextWrapper
    {
        public Application() { }
        public Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }
        /// <summary>In the stand-in an instance property (see shared/gaps/external.md §2 item 5).</summary>
        public Context Context => Device.Application;
        public virtual void OnCreate() { }
        public virtual void OnTerminate() { }
        public virtual void OnLowMemory() { }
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
        public bool IsFinishing => StandInFinishing;
        public bool IsDestroyed => StandInState == State.Destroyed;
        public bool IsTaskRoot => Device.StandInIsTaskRoot(this);
        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;
        public ComponentName ComponentName => new ComponentName(this, GetType());
        public int TaskId => 1;
        public Activity Parent => null;
        public string Title { get; set; }
        public void SetTitle(int titleId) { Title = Resources.GetString(titleId); }
        public MenuInflater MenuInflater => new MenuInflater();
        public virtual IWindowManager WindowManager => Device.WindowManager;

        public T FindViewById<T>(int id) where T : View => Window.FindViewById(id) as T;
        public View FindViewById(int id) => Window.FindViewById(id);
        public virtual void SetContentView(int layoutResID) => Window.SetContentView(LayoutInflater.Inflate(layoutResID, null, false));
        public virtual void SetContentView(View view) => Window.SetContentView(view);
        public virtual void SetContentView(View view, ViewGroup.LayoutParams @params) => Window.SetContentView(view);
        public bool RequestWindowFeature(WindowFeatures featureId) => Window.RequestFeature(featureId);

        public virtual void Finish() => Device.FinishActivity(this);
        public void FinishAffinity() => Device.FinishAffinity(this);
        public void FinishAndRemoveTask() => Device.FinishAffinity(this);
        public virtual bool MoveTaskToBack(bool nonRoot) { Device.MoveTaskToBack(); return true; }
        public void SetResult(Result resultCode) { StandInResultCode = resultCode; StandInResultData = null; }
        public void SetResult(Result resultCode, Intent data) { StandInResultCode = resultCode; StandInResultData = data; }
        public override void StartActivity(Intent intent) => Device.StartActivity(this, intent, -1, null);
        public virtual void StartActivityForResult(Intent intent, int requestCode) => Device.StartActivity(this, intent, requestCode, null);
        public virtual void StartActivityForResult(Intent intent, int requestCode, Bundle options) => StartActivityForResult(intent, requestCode);
        public void StartActivityForResult(Type activityType, int requestCode) => StartActivityForResult(new Intent(this, activityType), requestCode);
        public void RunOnUiThread(Action action) => Device.RunOnUiThread(action);
        public void RunOnUiThread(Java.Lang.IRunnable action) => Device.RunOnUiThread(action.Run);
        public void RequestPermissions(string[] permissions, int requestCode)
            => Device.Post(() => OnRequestPermissionsResult(requestCode, permissions, permissions.Select(p => Permission.Granted).ToArray()), 0, this);
        public bool ShouldShowRequestPermissionRationale(string permission) => false;
        public void OverridePendingTransition(int enterAnim, int exitAnim) { }
        public void InvalidateOptionsMenu() { }
        public virtual void Recreate() => Device.Recreate(this);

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
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnBackPressed() => Finish();
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
        public virtual void OnWindowFocusChanged(bool hasFocus) { }
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
        public virtual void OnAttachedToWindow() { }
        public virtual void OnUserInteraction() { }
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => false;
        public virtual void OnContentChanged() { }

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
        internal void StandInSaveInstanceState(Bundle outState) => OnSaveInstanceState(outState);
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
        public Dialog(Context context, int themeResId) : this(context) { }
        protected Dialog(Context context, bool cancelable, IDialogInterfaceOnCancelListener cancelListener) : this(context) { Cancelable = cancelable; StandInCancelListener = cancelListener; }

        public Context Context => StandInContext;
        public Window Window => window ?? (window = new Window(this));
        public LayoutInflater LayoutInflater => inflater ?? (inflater = new LayoutInflater(StandInContext));
        public bool IsShowing { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public bool CanceledOnTouchOutside { get; private set; } = true;
        public Activity OwnerActivity { get => StandInOwner; set => StandInOwner = value; }
        public View CurrentFocus => Window.StandInFocus();

        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;
        public event EventHandler ShowEvent;
        public event EventHandler<DialogKeyEventArgs> KeyPress;

        public T FindViewById<T>(int id) where T : View { EnsureCreated(); return Window.FindViewById(id) as T; }
        public View FindViewById(int id) { EnsureCreated(); return Window.FindViewById(id); }
        public bool RequestWindowFeature(int featureId) => Window.RequestFeature((WindowFeatures)featureId);
        public bool RequestWindowFeature(WindowFeatures featureId) => Window.RequestFeature(featureId);
        public void SetContentView(int layoutResID) => Window.SetContentView(LayoutInflater.Inflate(layoutResID, null, false));
        public void SetContentView(View view) => Window.SetContentView(view);
        public void SetContentView(View view, ViewGroup.LayoutParams @params) => Window.SetContentView(view);
        public void SetCancelable(bool flag) { Cancelable = flag; if (!flag) CanceledOnTouchOutside = false; }
        public void SetCanceledOnTouchOutside(bool cancel) { CanceledOnTouchOutside = cancel; if (cancel) Cancelable = true; }
        public virtual void SetTitle(int titleId) => SetTitle(StandInContext.Resources.GetString(titleId));
        public virtual void SetTitle(string title) { StandInTitle = title; StandInRefresh(); }
        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => StandInDismissListener = listener;
        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => StandInCancelListener = listener;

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
        public virtual void Hide() { }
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
        internal bool StandInKey(Keycode key)
        {
            var args = new DialogKeyEventArgs(false, key, new KeyEvent(KeyEventActions.Down, key));
            KeyPress?.Invoke(this, args);
            return args.Handled;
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

        internal Button StandInGetButton(int which)
        {
            EnsureCreated();
            var id = which == -1 ? Android.Resource.Id.Button1 : which == -2 ? Android.Resource.Id.Button2 : Android.Resource.Id.Button3;
            return Window.FindViewById(id) as Button;
        }
    }

    public class DialogKeyEventArgs : EventArgs
    {
        public DialogKeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
        public bool Handled { get; set; }
        public Keycode KeyCode { get; }
        public KeyEvent Event { get; }
    }

    public class AlertDialog : Dialog
    {
        protected internal AlertDialog(Context context) : base(context) { StandInIsAlert = true; }
        protected AlertDialog(Context context, int themeResId) : this(context) { }

        public void SetMessage(string message) { StandInMessage = message; StandInRefresh(); }
        public void SetMessage(Java.Lang.ICharSequence message) => SetMessage(message?.ToString());
        public void SetTitle(Java.Lang.ICharSequence title) => SetTitle(title?.ToString());
        public void SetView(View view) { StandInCustomView = view; StandInRefresh(); }
        public void SetIcon(int resId) { }
        public void SetIcon(Drawable icon) { }
        public void SetButton(int whichButton, string text, IDialogInterfaceOnClickListener listener) => StandInSetButton(whichButton, text, null, listener);
        public void SetButton(int whichButton, Java.Lang.ICharSequence text, IDialogInterfaceOnClickListener listener) => StandInSetButton(whichButton, text?.ToString(), null, listener);
        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => StandInSetButton(whichButton, text, handler, null);
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => StandInSetButton(-1, text, handler, null);
        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) => StandInSetButton(-2, text, handler, null);
        public Button GetButton(int whichButton) => StandInGetButton(whichButton);
        public ListView ListView => Window.StandInFindFirst<ListView>();

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            readonly AlertDialog dialog;
            public Builder(Context context) { this.context = context; dialog = new AlertDialog(context); }
            public Builder(Context context, int themeResId) : this(context) { }
            public Context Context => context;
            string S(int id) => context.Resources.GetString(id);
            public Builder SetTitle(string title) { dialog.StandInTitle = title; return this; }
            public Builder SetTitle(int titleId) => SetTitle(S(titleId));
            public Builder SetTitle(Java.Lang.ICharSequence title) => SetTitle(title?.ToString());
            public Builder SetMessage(string message) { dialog.StandInMessage = message; return this; }
            public Builder SetMessage(int messageId) => SetMessage(S(messageId));
            public Builder SetMessage(Java.Lang.ICharSequence message) => SetMessage(message?.ToString());
            public Builder SetIcon(int iconId) => this;
            public Builder SetIcon(Drawable icon) => this;
            public Builder SetView(View view) { dialog.StandInCustomView = view; return this; }
            public Builder SetView(int layoutResId) { dialog.StandInCustomView = new LayoutInflater(context).Inflate(layoutResId, null, false); return this; }
            public Builder SetCancelable(bool cancelable) { dialog.SetCancelable(cancelable); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.StandInButtons[-1] = (text, handler, null); return this; }
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(S(textId), handler);
            public Builder SetPositiveButton(string text, IDialogInterfaceOnClickListener listener) { dialog.StandInButtons[-1] = (text, null, listener); return this; }
            public Builder SetPositiveButton(int textId, IDialogInterfaceOnClickListener listener) => SetPositiveButton(S(textId), listener);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.StandInButtons[-2] = (text, handler, null); return this; }
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(S(textId), handler);
            public Builder SetNegativeButton(string text, IDialogInterfaceOnClickListener listener) { dialog.StandInButtons[-2] = (text, null, listener); return this; }
            public Builder SetNegativeButton(int textId, IDialogInterfaceOnClickListener listener) => SetNegativeButton(S(textId), listener);
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.StandInButtons[-3] = (text, handler, null); return this; }
            public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNeutralButton(S(textId), handler);
            public Builder SetNeutralButton(string text, IDialogInterfaceOnClickListener listener) { dialog.StandInButtons[-3] = (text, null, listener); return this; }
            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { dialog.StandInItems = items; dialog.StandInItemsHandler = handler; return this; }
            public Builder SetItems(int itemsId, EventHandler<DialogClickEventArgs> handler) => SetItems(context.Resources.GetStringArray(itemsId), handler);
            public Builder SetItems(string[] items, IDialogInterfaceOnClickListener listener) { dialog.StandInItems = items; dialog.StandInItemsListener = listener; return this; }
            public Builder SetOnDismissListener(IDialogInterfaceOnDismissListener listener) { dialog.SetOnDismissListener(listener); return this; }
            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener) { dialog.SetOnCancelListener(listener); return this; }
            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }

    public enum ProgressDialogStyle { Spinner = 0, Horizontal = 1 }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }
        public ProgressDialog(Context context, int theme) : base(context) { }
        public bool Indeterminate { get; set; } = true;
        public int Progress { get; set; }
        public int Max { get; set; } = 100;
        public void SetProgressStyle(ProgressDialogStyle style) { }
        public void SetIndeterminate(bool indeterminate) { Indeterminate = indeterminate; }
        public static ProgressDialog Show(Context context, string title, string message) => Show(context, title, message, true);
        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate)
        {
            var d = new ProgressDialog(context); d.SetTitle(title); d.SetMessage(message); d.Show(); return d;
        }
        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate, bool cancelable)
        {
            var d = Show(context, title, message, indeterminate); d.SetCancelable(cancelable); return d;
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
            public int MonthOfYear => Month;
            public int DayOfMonth { get; }
            public DateTime Date => new DateTime(Year, Month + 1, DayOfMonth);
        }

        readonly IOnDateSetListener listener;
        public event EventHandler<DateSetEventArgs> DateSet;

        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            if (callBack != null) DateSet += callBack;
            Init(context, year, monthOfYear, dayOfMonth);
        }
        public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int month, int dayOfMonth) : base(context)
        {
            this.listener = listener;
            Init(context, year, month, dayOfMonth);
        }
        public DatePickerDialog(Context context, int themeResId, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth)
            : this(context, callBack, year, monthOfYear, dayOfMonth) { }
        public DatePickerDialog(Context context) : this(context, (EventHandler<DateSetEventArgs>)null, DateTime.Today.Year, DateTime.Today.Month - 1, DateTime.Today.Day) { }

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
        public void UpdateDate(int year, int month, int dayOfMonth) => DatePicker.UpdateDate(year, month, dayOfMonth);
        public void UpdateDate(DateTime date) => DatePicker.UpdateDate(date.Year, date.Month - 1, date.Day);
        public void SetOnDateSetListener(IOnDateSetListener l) => throw new NotSupportedException("stand-in: pass the listener to the constructor");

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
        public TimePickerDialog(Context context, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            this.listener = listener;
            Init(context, hourOfDay, minute, is24HourView);
        }
        public TimePickerDialog(Context context, int themeResId, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView)
            : this(context, callBack, hourOfDay, minute, is24HourView) { }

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
        public void UpdateTime(int hourOfDay, int minuteOfHour) { TimePicker.Hour = hourOfDay; TimePicker.Minute = minuteOfHour; }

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
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => null;
    }

    public class KeyguardManager : Java.Lang.Object
    {
        internal KeyguardManager() { }
        public bool IsKeyguardSecure => true;
        public bool IsDeviceSecure => true;
        public bool IsKeyguardLocked => false;
        public Intent CreateConfirmDeviceCredentialIntent(string title, string description) => new Intent("android.app.action.CONFIRM_DEVICE_CREDENTIAL");
    }

    public enum NotificationImportance { Unspecified = -1000, None = 0, Min = 1, Low = 2, Default = 3, High = 4, Max = 5 }

    [Flags]
    public enum NotificationFlags { ShowLights = 1, OngoingEvent = 2, Insistent = 4, OnlyAlertOnce = 8, AutoCancel = 16, NoClear = 32, ForegroundService = 64, HighPriority = 128 }

    [Flags]
    public enum NotificationDefaults { All = -1, Sound = 1, Vibrate = 2, Lights = 4 }

    public enum NotificationPriority { Min = -2, Low = -1, Default = 0, High = 1, Max = 2 }

    public enum NotificationVisibility { Secret = -1, Private = 0, Public = 1 }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
        public NotificationChannel(string id, Java.Lang.ICharSequence name, NotificationImportance importance) : this(id, name?.ToString(), importance) { }
        public string Id { get; }
        public string Name { get; set; }
        public NotificationImportance Importance { get; set; }
        public string Description { get; set; }
        public NotificationVisibility LockscreenVisibility { get; set; }
        public int LightColor { get; set; }
        public void EnableLights(bool lights) { }
        public void EnableVibration(bool vibration) { }
        public void SetVibrationPattern(long[] pattern) { }
        public void SetShowBadge(bool showBadge) { }
        public void SetSound(Android.Net.Uri sound, Java.Lang.Object audioAttributes) { }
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
        public NotificationDefaults Defaults { get; set; }
        public PendingIntent ContentIntent { get; set; }
        public PendingIntent DeleteIntent { get; set; }
        public Bundle Extras { get; } = new Bundle();
        public string ChannelId => StandInChannelId;
        public readonly List<(string title, PendingIntent intent)> StandInActions = new List<(string, PendingIntent)>();
        public override string ToString() => (StandInTitle ?? "") + (string.IsNullOrEmpty(StandInText) ? "" : ": " + StandInText);

        public class Builder : Java.Lang.Object
        {
            protected readonly Notification n = new Notification();
            public Builder(Context context) { n.When = Java.Lang.JavaSystem.CurrentTimeMillis(); }
            public Builder(Context context, string channelId) : this(context) { n.StandInChannelId = channelId; }
            public Builder SetContentTitle(string title) { n.StandInTitle = title; return this; }
            public Builder SetContentTitle(Java.Lang.ICharSequence title) => SetContentTitle(title?.ToString());
            public Builder SetContentText(string text) { n.StandInText = text; return this; }
            public Builder SetContentText(Java.Lang.ICharSequence text) => SetContentText(text?.ToString());
            public Builder SetSmallIcon(int icon) { n.Icon = icon; return this; }
            public Builder SetAutoCancel(bool autoCancel) { n.Flags = autoCancel ? n.Flags | NotificationFlags.AutoCancel : n.Flags & ~NotificationFlags.AutoCancel; return this; }
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Builder SetDeleteIntent(PendingIntent intent) { n.DeleteIntent = intent; return this; }
            public Builder SetChannelId(string channelId) { n.StandInChannelId = channelId; return this; }
            public Builder SetWhen(long when) { n.When = when; return this; }
            public Builder SetShowWhen(bool show) => this;
            public Builder SetDefaults(NotificationDefaults defaults) { n.Defaults = defaults; return this; }
            public Builder SetDefaults(int defaults) { n.Defaults = (NotificationDefaults)defaults; return this; }
            public Builder SetPriority(int pri) => this;
            public Builder SetSound(Android.Net.Uri sound) => this;
            public Builder SetVibrate(long[] pattern) => this;
            public Builder SetOngoing(bool ongoing) => this;
            public Builder SetLargeIcon(Android.Graphics.Bitmap icon) => this;
            public Builder SetColor(int argb) => this;
            public Builder SetTicker(string tickerText) => this;
            public Builder SetStyle(Style style) { n.StandInBigText = style?.StandInText; return this; }
            public Builder AddAction(int icon, string title, PendingIntent intent) { n.StandInActions.Add((title, intent)); return this; }
            public Builder SetExtras(Bundle extras) { n.Extras.PutAll(extras); return this; }
            public Notification Build() => n;
        }
        public abstract class Style : Java.Lang.Object { internal string StandInText; }
        public class BigTextStyle : Style
        {
            public BigTextStyle() { }
            public BigTextStyle BigText(string text) { StandInText = text; return this; }
            public BigTextStyle SetBigContentTitle(string title) => this;
            public BigTextStyle SetSummaryText(string text) => this;
        }
    }

    public class NotificationManager : Java.Lang.Object
    {
        internal NotificationManager() { }
        public static NotificationManager FromContext(Context context) => (NotificationManager)Device.GetSystemService(Context.NotificationService);
        public void CreateNotificationChannel(NotificationChannel channel) => Device.Channels[channel.Id] = channel;
        public void DeleteNotificationChannel(string channelId) => Device.Channels.Remove(channelId);
        public NotificationChannel GetNotificationChannel(string channelId) => Device.Channels.TryGetValue(channelId, out var c) ? c : null;
        public IList<NotificationChannel> NotificationChannels => Device.Channels.Values.ToList();
        public void Notify(int id, Notification notification) => Device.PostNotification(null, id, notification);
        public void Notify(string tag, int id, Notification notification) => Device.PostNotification(tag, id, notification);
        public void Cancel(int id) => Device.CancelNotification(null, id);
        public void Cancel(string tag, int id) => Device.CancelNotification(tag, id);
        public void CancelAll() => Device.CancelAllNotifications();
        public bool AreNotificationsEnabled() => true;
    }

    [Flags]
    public enum PendingIntentFlags { OneShot = 0x40000000, NoCreate = 0x20000000, CancelCurrent = 0x10000000, UpdateCurrent = 0x08000000, Immutable = 0x04000000, Mutable = 0x02000000 }

    public class PendingIntent : Java.Lang.Object
    {
        internal enum Kind { Activity, Broadcast, Service }
        internal readonly Kind StandInKind;
        internal readonly int RequestCode;
        internal Intent StandInIntent;
        internal readonly Context StandInCreator;
        internal PendingIntentFlags StandInFlags;
        internal bool StandInCancelled;
        internal PendingIntent(Kind kind, Context creator, int requestCode, Intent intent, PendingIntentFlags flags)
        { StandInKind = kind; StandInCreator = creator; RequestCode = requestCode; StandInIntent = intent; StandInFlags = flags; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => Device.GetPendingIntent(Kind.Activity, context, requestCode, intent, flags);
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags, Bundle options) => GetActivity(context, requestCode, intent, flags);
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => Device.GetPendingIntent(Kind.Broadcast, context, requestCode, intent, flags);
        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => Device.GetPendingIntent(Kind.Service, context, requestCode, intent, flags);
        public void Cancel() => Device.CancelPendingIntent(this);
        public void Send() => Device.SendPendingIntent(this);
        public string CreatorPackage => Device.PackageName;
        /// <summary>Stand-in only: the intent this pending intent will send.</summary>
        public Intent StandInTargetIntent => StandInIntent;
        public bool StandInIsBroadcast => StandInKind == Kind.Broadcast;
        public override string ToString() => "PendingIntent{" + StandInKind.ToString().ToLowerInvariant() + " #" + RequestCode + " " + StandInIntent + "}";
    }

    public enum AlarmType { RtcWakeup = 0, Rtc = 1, ElapsedRealtimeWakeup = 2, ElapsedRealtime = 3 }

    public class AlarmManager : Java.Lang.Object
    {
        public const long IntervalFifteenMinutes = 900000L;
        public const long IntervalHalfHour = 1800000L;
        public const long IntervalHour = 3600000L;
        public const long IntervalHalfDay = 43200000L;
        public const long IntervalDay = 86400000L;
        internal AlarmManager() { }
        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation) => Device.SetAlarm(type, triggerAtMillis, 0, operation, "Set");
        public void SetExact(AlarmType type, long triggerAtMillis, PendingIntent operation) => Device.SetAlarm(type, triggerAtMillis, 0, operation, "SetExact");
        public void SetExactAndAllowWhileIdle(AlarmType type, long triggerAtMillis, PendingIntent operation) => Device.SetAlarm(type, triggerAtMillis, 0, operation, "SetExactAndAllowWhileIdle");
        public void SetAndAllowWhileIdle(AlarmType type, long triggerAtMillis, PendingIntent operation) => Device.SetAlarm(type, triggerAtMillis, 0, operation, "SetAndAllowWhileIdle");
        public void SetWindow(AlarmType type, long windowStartMillis, long windowLengthMillis, PendingIntent operation) => Device.SetAlarm(type, windowStartMillis, 0, operation, "SetWindow");
        public void SetRepeating(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation) => Device.SetAlarm(type, triggerAtMillis, intervalMillis, operation, "SetRepeating");
        public void SetInexactRepeating(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation) => Device.SetAlarm(type, triggerAtMillis, intervalMillis, operation, "SetInexactRepeating");
        public void Cancel(PendingIntent operation) => Device.CancelAlarm(operation);
    }
}

namespace Java.Lang
{
    /// <summary>java.lang.System (named JavaSystem as in Xamarin).</summary>
    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        public static long NanoTime() => System.Diagnostics.Stopwatch.GetTimestamp() * (1000000000L / System.Diagnostics.Stopwatch.Frequency);
        public static void Gc() => GC.Collect();
        public static string GetProperty(string key) => null;
    }
}

namespace Android.OS
{
    public static class SystemClock
    {
        static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        public static long ElapsedRealtime() => clock.ElapsedMilliseconds + 60000;
        public static long UptimeMillis() => clock.ElapsedMilliseconds + 60000;
        public static long CurrentThreadTimeMillis() => clock.ElapsedMilliseconds;
        public static void Sleep(long ms) { }
    }
}
