// Stand-in for Mono.Android's Android.Views (+ .Animations, .InputMethods) and Android.Animation on a console
// "device", written from the app's callers. Views keep their state; listeners are kept and raised by the device.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.StandIn;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    public enum FocusSearchDirection { Forward = 2, Up = 33, Down = 130 }
    public enum WindowFeatures { OptionsPanel = 0, NoTitle = 1, Progress = 2, LeftIcon = 3, RightIcon = 4, IndeterminateProgress = 5, ContextMenu = 6, CustomTitle = 7, ActionBar = 8, ActionBarOverlay = 9, ActionModeOverlay = 10 }
    [Flags]
    public enum WindowManagerFlags
    {
        NotTouchable = 0x10,
        Fullscreen = 0x400,
        TranslucentStatus = 0x4000000, DrawsSystemBarBackgrounds = unchecked((int)0x80000000)
    }
    [Flags]
    public enum SoftInput
    {
        StateHidden = 2, StateAlwaysHidden = 3,
        AdjustResize = 0x10, AdjustPan = 0x20
    }
    [Flags]
    public enum GravityFlags
    {
        Right = 5,
        Start = 8388611, End = 8388613
    }
    public enum KeyEventActions { Down = 0, Up = 1 }
    public enum Keycode
    {
        Enter = 66, Del = 67
    }
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3 }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    public class MotionEvent : Java.Lang.Object
    {
        readonly float x, y;
        public MotionEvent(MotionEventActions action, float x, float y) { Action = action; this.x = x; this.y = y; }
        public MotionEventActions Action { get; }
        public float GetX() => x;
        public float GetY() => y;
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        int GroupId { get; }
        string Title { get; }
        bool IsVisible { get; }
        bool IsEnabled { get; }
        IMenuItem SetVisible(bool visible);
        IMenuItem SetEnabled(bool enabled);
        IMenuItem SetTitle(string title);
        IMenuItem SetIcon(int iconRes);
    }

    public interface IMenu
    {
        IMenuItem Add(string title);
        IMenuItem Add(int groupId, int itemId, int order, string title);
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        int Size();
        void Clear();
        void RemoveItem(int id);
    }

    internal class StandInMenuItem : Java.Lang.Object, IMenuItem
    {
        public StandInMenuItem(int id, string title) { ItemId = id; Title = title; }
        public int ItemId { get; }
        public int GroupId => 0;
        public string Title { get; private set; }
        public bool IsVisible { get; private set; } = true;
        public bool IsEnabled { get; private set; } = true;
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public IMenuItem SetEnabled(bool enabled) { IsEnabled = enabled; return this; }
        public IMenuItem SetTitle(string title) { Title = title; return this; }
        /// <summary>
        /// The icon is ignored in this stub, unlike Android, which stores it on the item.
        /// </summary>
        public IMenuItem SetIcon(int iconRes) => this;
    }

    internal class StandInMenu : Java.Lang.Object, IMenu
    {
        readonly List<IMenuItem> items = new List<IMenuItem>();
        public IMenuItem Add(string title) => Add(0, 0, 0, title);
        /// <summary>
        /// groupId and order are ignored, so items stay in insertion order and report group 0,
        /// unlike Android, which keeps the group and sorts items by order.
        /// </summary>
        public IMenuItem Add(int groupId, int itemId, int order, string title) { var i = new StandInMenuItem(itemId, title); items.Add(i); return i; }
        public IMenuItem FindItem(int id) => items.FirstOrDefault(i => i.ItemId == id);
        public IMenuItem GetItem(int index) => items[index];
        public int Size() => items.Count;
        public void Clear() => items.Clear();
        public void RemoveItem(int id) => items.RemoveAll(i => i.ItemId == id);
    }

    public class ActionMode : Java.Lang.Object
    {
        public interface ICallback
        {
            bool OnActionItemClicked(ActionMode mode, IMenuItem item);
            bool OnCreateActionMode(ActionMode mode, IMenu menu);
            void OnDestroyActionMode(ActionMode mode);
            bool OnPrepareActionMode(ActionMode mode, IMenu menu);
        }
    }

    /// <summary>Top-level, as the app's Chart needs it (see shared/gaps/external.md §2 item 4).</summary>
    public interface IOnTouchListener { bool OnTouch(View v, MotionEvent e); }

    public interface IViewParent { IViewParent Parent { get; } }

    public class View : Java.Lang.Object, IViewParent
    {
        public interface IOnClickListener { void OnClick(View v); }
        public interface IOnFocusChangeListener { void OnFocusChange(View v, bool hasFocus); }
        public interface IOnKeyListener { bool OnKey(View v, Keycode keyCode, KeyEvent e); }

        // As in Xamarin, each event is implemented by installing a listener: SetOnXListener(x) replaces the event handlers and vice versa.
        sealed class ClickImpl : Java.Lang.Object, IOnClickListener { internal EventHandler H; public void OnClick(View v) => H?.Invoke(v, EventArgs.Empty); }

        IOnClickListener clickListener;
        IOnFocusChangeListener focusListener;
        IOnKeyListener keyListener;
        IOnTouchListener touchListener;
        ViewStates visibility = ViewStates.Visible;
        bool enabled = true;
        ViewTreeObserver observer;
        internal ViewGroup StandInParent;
        internal Window StandInWindow;       // set on a window's root view
        internal bool StandInSized, StandInDrawn;
        internal int StandInWidth, StandInHeight;
        /// <summary>Stand-in only: what the view's OnDraw drew in the last layout pass (null if it never drew).</summary>
        public IList<string> StandInDrawOps { get; internal set; }

        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { StandInApplyAttributes(attrs); }
        protected View(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { Context = Device.Application; }

        /// <summary>Stand-in only: every attribute of the layout element (local name without prefix → raw value), e.g. "MvxBind", "text", "id".</summary>
        public IDictionary<string, string> StandInAttributes { get; internal set; } = new Dictionary<string, string>();
        /// <summary>Stand-in only: the name shown for this view when its id has no name in Resource.Id (framework/dialog parts).</summary>
        public string StandInIdName { get; set; }
        /// <summary>Stand-in only: "title", "message", "positive", "negative", "neutral" for the parts of an alert dialog.</summary>
        public string StandInRole { get; set; }

        internal void StandInApplyAttributes(IAttributeSet attrs)
        {
            if (!(attrs is StandInAttributeSet set)) return;
            StandInAttributes = new Dictionary<string, string>(set.Values);
            var res = Device.Res;
            if (set.Values.TryGetValue("id", out var id)) { var v = res.ReferenceId(id, 0); if (v != 0) Id = v; else StandInIdName = res.RefName(id); }
            if (set.Values.TryGetValue("visibility", out var vis)) visibility = vis == "gone" ? ViewStates.Gone : vis == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            if (set.Values.TryGetValue("enabled", out var en)) enabled = en != "false";
            if (set.Values.TryGetValue("clickable", out var cl)) Clickable = cl == "true";
            if (set.Values.TryGetValue("focusable", out var fo)) Focusable = fo == "true";
            if (set.Values.TryGetValue("focusableInTouchMode", out var ft)) FocusableInTouchMode = ft == "true";
            if (set.Values.TryGetValue("tag", out var tag)) Tag = res.ResolveText(tag);
            if (set.Values.TryGetValue("alpha", out var al) && float.TryParse(al, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var a)) Alpha = a;
            if (set.Values.TryGetValue("contentDescription", out var cd)) ContentDescription = res.ResolveText(cd);
            if (set.Values.TryGetValue("background", out var bg)) StandInBackgroundName = bg;
        }

        public Context Context { get; }
        public Resources Resources => Context?.Resources ?? Device.Resources;
        public virtual int Id { get; set; } = -1;
        public object Tag { get; set; }
        public virtual ViewStates Visibility { get => visibility; set { if (visibility != value) { visibility = value; Device.Dirty(); } } }
        public virtual bool Enabled { get => enabled; set { if (enabled != value) { enabled = value; Device.Dirty(); } } }
        public bool Clickable { get; set; }
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public virtual bool Selected { get; set; }
        public float Alpha { get; set; } = 1f;
        public string ContentDescription { get; set; }
        public int Width => StandInWidth;
        public int Height => StandInHeight;
        public int ScrollX { get; private set; }
        public int ScrollY { get; private set; }
        public virtual void ScrollTo(int x, int y) { ScrollX = x; ScrollY = y; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public IViewParent Parent => (IViewParent)StandInParent;
        public View RootView { get { View v = this; while (v.StandInParent != null) v = v.StandInParent; return v; } }
        public ViewTreeObserver ViewTreeObserver => observer ?? (observer = new ViewTreeObserver());
        internal ViewTreeObserver StandInObserver => observer;
        internal Window StandInFindWindow() => RootView.StandInWindow;
        public bool IsAttachedToWindow => StandInFindWindow() != null;
        public IBinder WindowToken => StandInFindWindow();
        public bool IsShown => StandInVisibleWithin(null) && IsAttachedToWindow;
        /// <summary>Visible up to (and including) 'top' (null = the root): visibility, closed drawers, hidden pages.</summary>
        internal bool StandInVisibleWithin(View top)
        {
            for (View v = this; v != null; v = v.StandInParent)
            {
                if (v.visibility != ViewStates.Visible) return false;
                if (v == top) return true;
                if (v.StandInParent != null && !v.StandInParent.StandInChildShown(v)) return false;
            }
            return true;
        }
        public Drawable Background { get; set; }
        internal string StandInBackgroundName;
        public void SetBackgroundResource(int resid) { Background = resid == 0 ? null : Device.Res.GetDrawable(resid); StandInBackgroundName = Device.Res.NameOf(resid); }

        public event EventHandler Click
        {
            add { if (!(clickListener is ClickImpl c)) SetOnClickListener(c = new ClickImpl()); c.H += value; Clickable = true; }
            remove { if (clickListener is ClickImpl c) c.H -= value; }
        }

        public void SetOnClickListener(IOnClickListener l) { clickListener = l; if (l != null) Clickable = true; }
        public void SetOnKeyListener(IOnKeyListener l) => keyListener = l;
        public void SetOnTouchListener(IOnTouchListener l) => touchListener = l;
        public IOnFocusChangeListener OnFocusChangeListener { get => focusListener; set => focusListener = value; }
        public bool HasOnClickListeners => clickListener != null;
        internal bool StandInHasTouchListener => touchListener != null;

        public virtual bool PerformClick()
        {
            if (clickListener == null) return false;
            clickListener.OnClick(this);
            return true;
        }
        internal bool StandInDispatchKey(KeyEvent e) => keyListener != null && keyListener.OnKey(this, e.KeyCode, e);
        internal bool StandInDispatchTouch(MotionEvent e) => (touchListener != null && touchListener.OnTouch(this, e)) || OnTouchEvent(e);
        internal void StandInFocusChanged(bool hasFocus) { focusListener?.OnFocusChange(this, hasFocus); OnFocusChanged(hasFocus, FocusSearchDirection.Forward, null); }

        public virtual bool OnTouchEvent(MotionEvent e) => false;
        protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect) { }

        public bool RequestFocus() => RequestFocus(FocusSearchDirection.Down);
        /// <summary>
        /// Acts as Android does in touch mode, needing FocusableInTouchMode (EditText has it by
        /// default), so a view that is only Focusable is refused. A view not yet in a window is
        /// remembered as pending and reported as focused.
        /// </summary>
        public bool RequestFocus(FocusSearchDirection direction)
        {
            if (!(FocusableInTouchMode || (this is Android.Widget.EditText && !StandInAttributes.ContainsKey("focusableInTouchMode")))) return false;
            if (!IsShown && StandInFindWindow() != null) return false;
            var w = StandInFindWindow();
            if (w == null) { Device.PendingFocus = this; return true; }
            w.StandInSetFocus(this);
            return true;
        }
        public void ClearFocus() { var w = StandInFindWindow(); if (w != null && w.StandInFocused == this) w.StandInSetFocus(null); }

        public virtual void Invalidate() { StandInDrawn = false; Device.Dirty(); }

        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;
        public View FindViewById(int id) => id == -1 || id == 0 ? null : StandInFind(v => v.Id == id);
        internal virtual View StandInFind(Func<View, bool> match) => match(this) ? this : null;

        /// <summary>
        /// Always gives the full display size in this stub, unlike Android, which leaves out the
        /// status bar and the area the soft keyboard covers.
        /// </summary>
        public void GetWindowVisibleDisplayFrame(Rect outRect) { outRect.Set(0, 0, Device.Resources.DisplayMetrics.WidthPixels, Device.Resources.DisplayMetrics.HeightPixels); }

        /// <summary>
        /// Only OnDraw and DispatchDraw run here; unlike Android's draw, no background, scroll bars
        /// or foreground are drawn.
        /// </summary>
        public void Draw(Canvas canvas) { OnDraw(canvas); DispatchDraw(canvas); }
        protected virtual void OnDraw(Canvas canvas) { }
        protected virtual void DispatchDraw(Canvas canvas) { }
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
        protected virtual void OnAttachedToWindow() { }
        protected virtual void OnFinishInflate() { }
        internal void StandInSizeChanged(int w, int h, int oldw, int oldh) => OnSizeChanged(w, h, oldw, oldh);
        internal void StandInFinishInflate() => OnFinishInflate();
        internal void StandInAttached() => OnAttachedToWindow();
        public override string ToString() => GetType().Name + "{" + (Device.Res?.NameOf(Id) ?? StandInIdName ?? "") + "}";
    }

    public class ViewGroup : View
    {
        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1, FillParent = -1, WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }
        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
        }

        internal readonly List<View> StandInChildren = new List<View>();
        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ViewGroup(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int ChildCount => StandInChildren.Count;
        public View GetChildAt(int index) => index >= 0 && index < StandInChildren.Count ? StandInChildren[index] : null;
        public virtual void AddView(View child) => AddView(child, -1);
        public virtual void AddView(View child, int index)
        {
            if (child == null) throw new Java.Lang.IllegalArgumentException("Cannot add a null child view to a ViewGroup");
            if (child.StandInParent != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            if (index < 0 || index > StandInChildren.Count) StandInChildren.Add(child); else StandInChildren.Insert(index, child);
            child.StandInParent = this;
            Device.Dirty();
            if (child.IsAttachedToWindow) Device.ViewAttached(child);
        }
        public virtual void RemoveView(View view) { if (view != null && StandInChildren.Remove(view)) { view.StandInParent = null; Device.Dirty(); } }
        public virtual void RemoveAllViews() { foreach (var c in StandInChildren) c.StandInParent = null; StandInChildren.Clear(); Device.Dirty(); }
        internal IEnumerable<View> StandInDescendants()
        {
            foreach (var c in StandInChildren.ToList())
            {
                yield return c;
                if (c is ViewGroup g) foreach (var d in g.StandInDescendants()) yield return d;
            }
        }
        internal override View StandInFind(Func<View, bool> match)
        {
            if (match(this)) return this;
            foreach (var c in StandInChildren.ToList()) { var f = c.StandInFind(match); if (f != null) return f; }
            return null;
        }
        /// <summary>
        /// Draws no children in this stub, unlike Android, where dispatchDraw draws each visible
        /// child.
        /// </summary>
        protected override void DispatchDraw(Canvas canvas) { }
        internal virtual bool StandInChildShown(View child) => true;
    }

    public class ViewTreeObserver : Java.Lang.Object
    {
        public interface IOnGlobalLayoutListener { void OnGlobalLayout(); }
        readonly List<IOnGlobalLayoutListener> listeners = new List<IOnGlobalLayoutListener>();
        public event EventHandler GlobalLayout;
        public event EventHandler<PreDrawEventArgs> PreDraw;
        public class PreDrawEventArgs : EventArgs { public PreDrawEventArgs(bool handled) { Handled = handled; } public bool Handled { get; set; } }
        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener l) { if (l != null && !listeners.Contains(l)) listeners.Add(l); Device.Dirty(); }
        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener l) => listeners.Remove(l);
        internal bool StandInHasListeners => listeners.Count > 0 || GlobalLayout != null || PreDraw != null;
        internal void StandInDispatchGlobalLayout()
        {
            foreach (var l in listeners.ToList()) l.OnGlobalLayout();
            GlobalLayout?.Invoke(this, EventArgs.Empty);
            PreDraw?.Invoke(this, new PreDrawEventArgs(true));
        }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
        public int WindowAnimations { get; set; }
    }

    public interface IWindowManager { Display DefaultDisplay { get; } }

    public class Display : Java.Lang.Object
    {
    }

    /// <summary>The window of an activity or a dialog: a decor view holding the content view, plus the focus.</summary>
    public class Window : Java.Lang.Object, IBinder
    {
        internal readonly object StandInOwner; // Activity or Dialog
        readonly Android.Widget.FrameLayout decor;
        internal View StandInFocused;
        internal Window(object owner)
        {
            StandInOwner = owner;
            var ctx = owner as Context ?? (owner as Android.App.Dialog)?.Context ?? Device.Application;
            decor = new Android.Widget.FrameLayout(ctx) { Id = Android.Resource.Id.Content };
            decor.StandInIdName = "content";
            decor.StandInWindow = this;
        }
        public View DecorView => decor;
        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
        public WindowManagerFlags StandInFlags { get; private set; }
        public SoftInput StandInSoftInputMode { get; private set; }
        public Color StatusBarColor { get; set; }
        public Drawable StandInBackground { get; private set; }
        internal readonly HashSet<WindowFeatures> StandInFeatures = new HashSet<WindowFeatures>();
        public void AddFlags(WindowManagerFlags flags) => StandInFlags |= flags;
        public void ClearFlags(WindowManagerFlags flags) => StandInFlags &= ~flags;
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => StandInFlags = (StandInFlags & ~mask) | (flags & mask);
        /// <summary>
        /// Always succeeds in this stub, unlike Android, which throws if the feature is requested
        /// after content has been added to the window.
        /// </summary>
        public bool RequestFeature(WindowFeatures featureId) { StandInFeatures.Add(featureId); return true; }
        public void SetBackgroundDrawable(Drawable drawable) => StandInBackground = drawable;
        public void SetSoftInputMode(SoftInput mode) => StandInSoftInputMode = mode;
        public void SetStatusBarColor(Color color) => StatusBarColor = color;
        public View FindViewById(int id) => decor.FindViewById(id);
        public void SetContentView(View view)
        {
            var old = StandInFocused;
            decor.RemoveAllViews();
            StandInFocused = null;
            if (view != null) { (view.StandInParent)?.RemoveView(view); decor.AddView(view); }
            if (Device.PendingFocus != null && Device.PendingFocus.StandInFindWindow() == this) { var f = Device.PendingFocus; Device.PendingFocus = null; StandInSetFocus(f); }
            if (StandInOwner is Android.App.Activity a && a.StandInState != Android.App.Activity.State.Initial) Device.ViewAttached(decor);
        }
        internal View StandInFocus() => StandInFocused;
        internal void StandInSetFocus(View v)
        {
            if (StandInFocused == v) return;
            var old = StandInFocused;
            StandInFocused = v;
            old?.StandInFocusChanged(false);
            v?.StandInFocusChanged(true);
            Device.Dirty();
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        public LayoutInflater(Context context) { Context = context ?? Device.Application; }
        public Context Context { get; }
        /// <summary>
        /// Gives a new inflater on each call, unlike Android, which returns the one held by the
        /// context as a system service.
        /// </summary>
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public View Inflate(int resource, ViewGroup root, bool attachToRoot) => Device.Inflater.Inflate(Context, resource, root, attachToRoot);
    }
}

namespace Android.Views.Animations
{
    public interface IInterpolator : Android.Animation.ITimeInterpolator { }
    public class BaseInterpolator : Java.Lang.Object, IInterpolator { public virtual float GetInterpolation(float input) => input; }
    /// <summary>
    /// Inherits the linear curve, so output equals input (0.5 gives 0.5), unlike Android's
    /// BounceInterpolator, which ends with bounces past the target.
    /// </summary>
    public class BounceInterpolator : BaseInterpolator { public BounceInterpolator() { } }
}

namespace Android.Views.InputMethods
{
    [Flags] public enum HideSoftInputFlags { None = 0 }
    public enum ImeAction { Done = 6 }

    public class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager() { }
        /// <summary>
        /// The token and flags are ignored and true is always returned, unlike Android, which hides
        /// the keyboard only for the window that is using it.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) { Device.KeyboardShown = false; return true; }
    }
}

namespace Android.Animation
{
    public interface ITimeInterpolator { float GetInterpolation(float input); }

    public class Animator : Java.Lang.Object
    {
        public interface IAnimatorListener
        {
            void OnAnimationStart(Animator animation);
            void OnAnimationEnd(Animator animation);
        }
        readonly List<IAnimatorListener> listeners = new List<IAnimatorListener>();
        public event EventHandler AnimationStart;
        public event EventHandler AnimationEnd;
        public long StartDelay { get; set; }
        public virtual long Duration { get; set; } = 300;
        public bool IsRunning { get; private set; }
        public virtual void Start()
        {
            IsRunning = true;
            AnimationStart?.Invoke(this, EventArgs.Empty);
            foreach (var l in listeners.ToList()) l.OnAnimationStart(this);
            StandInApply();
            Device.Post(() => { if (!IsRunning) return; IsRunning = false; AnimationEnd?.Invoke(this, EventArgs.Empty); foreach (var l in listeners.ToList()) l.OnAnimationEnd(this); }, StartDelay + Duration, this);
        }
        internal virtual void StandInApply() { }
    }

    public class ValueAnimator : Animator
    {
        internal float[] StandInValues;
        /// <summary>
        /// The interpolator is dropped in this stub, unlike Android, which uses it to shape the
        /// animated values.
        /// </summary>
        public void SetInterpolator(ITimeInterpolator value) { }
    }

    /// <summary>Jumps to the end value when started (no frames on a console device).</summary>
    public class ObjectAnimator : ValueAnimator
    {
        object target;
        string property;
        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values) => new ObjectAnimator { target = target, property = propertyName, StandInValues = values };
        public new ObjectAnimator SetDuration(long duration) { Duration = duration; return this; }
        internal override void StandInApply()
        {
            if (target == null || string.IsNullOrEmpty(property) || StandInValues == null || StandInValues.Length == 0) return;
            var name = char.ToUpperInvariant(property[0]) + property.Substring(1);
            var p = target.GetType().GetProperty(name);
            if (p != null && p.CanWrite && p.PropertyType == typeof(float)) p.SetValue(target, StandInValues[StandInValues.Length - 1]);
        }
    }
}
