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
    public enum LayoutDirection { Ltr = 0, Rtl = 1, Inherit = 2, Locale = 3 }
    public enum FocusSearchDirection { Backward = 1, Forward = 2, Left = 17, Up = 33, Right = 66, Down = 130 }
    public enum WindowFeatures { OptionsPanel = 0, NoTitle = 1, Progress = 2, LeftIcon = 3, RightIcon = 4, IndeterminateProgress = 5, ContextMenu = 6, CustomTitle = 7, ActionBar = 8, ActionBarOverlay = 9, ActionModeOverlay = 10 }
    [Flags]
    public enum WindowManagerFlags
    {
        AllowLockWhileScreenOn = 0x1, DimBehind = 0x2, NotFocusable = 0x8, NotTouchable = 0x10, NotTouchModal = 0x20, KeepScreenOn = 0x80,
        LayoutInScreen = 0x100, LayoutNoLimits = 0x200, Fullscreen = 0x400, ForceNotFullscreen = 0x800, Secure = 0x2000, AltFocusableIm = 0x20000,
        ShowWhenLocked = 0x80000, TranslucentStatus = 0x4000000, TranslucentNavigation = 0x8000000, DrawsSystemBarBackgrounds = unchecked((int)0x80000000)
    }
    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0, StateUnchanged = 1, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, StateAlwaysVisible = 5,
        AdjustUnspecified = 0, AdjustResize = 0x10, AdjustPan = 0x20, AdjustNothing = 0x30
    }
    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0, CenterHorizontal = 1, Left = 3, Right = 5, FillHorizontal = 7, CenterVertical = 16, Top = 48, Bottom = 80, FillVertical = 112,
        Center = 17, Fill = 119, ClipHorizontal = 8, ClipVertical = 128, Start = 8388611, End = 8388613, RelativeLayoutDirection = 8388608
    }
    public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }
    public enum Keycode
    {
        Unknown = 0, Home = 3, Back = 4, Num0 = 7, Num1 = 8, Num2 = 9, Num3 = 10, Num4 = 11, Num5 = 12, Num6 = 13, Num7 = 14, Num8 = 15, Num9 = 16,
        A = 29, B = 30, C = 31, D = 32, E = 33, F = 34, G = 35, H = 36, I = 37, J = 38, K = 39, L = 40, M = 41, N = 42, O = 43, P = 44, Q = 45, R = 46,
        S = 47, T = 48, U = 49, V = 50, W = 51, X = 52, Y = 53, Z = 54, Comma = 55, Period = 56, Tab = 61, Space = 62, Enter = 66, Del = 67, Menu = 82,
        ForwardDel = 112
    }
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, PointerDown = 5, PointerUp = 6, Mask = 255 }
    public enum ShowAsAction { Never = 0, IfRoom = 1, Always = 2, WithText = 4 }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
        public int RepeatCount => 0;
        public bool IsShiftPressed => false;
        public int UnicodeChar => KeyCode >= Keycode.Num0 && KeyCode <= Keycode.Num9 ? '0' + (KeyCode - Keycode.Num0) : KeyCode >= Keycode.A && KeyCode <= Keycode.Z ? 'a' + (KeyCode - Keycode.A) : 0;
    }

    public class MotionEvent : Java.Lang.Object
    {
        readonly float x, y;
        public MotionEvent(MotionEventActions action, float x, float y) { Action = action; this.x = x; this.y = y; }
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new MotionEvent(action, x, y);
        public MotionEventActions Action { get; }
        public MotionEventActions ActionMasked => Action;
        public float GetX() => x;
        public float GetY() => y;
        public float GetX(int pointerIndex) => x;
        public float GetY(int pointerIndex) => y;
        public float RawX => x;
        public float RawY => y;
        public int PointerCount => 1;
        public void Recycle() { }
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
        public IMenuItem SetIcon(int iconRes) => this;
    }

    internal class StandInMenu : Java.Lang.Object, IMenu
    {
        readonly List<IMenuItem> items = new List<IMenuItem>();
        public IMenuItem Add(string title) => Add(0, 0, 0, title);
        public IMenuItem Add(int groupId, int itemId, int order, string title) { var i = new StandInMenuItem(itemId, title); items.Add(i); return i; }
        public IMenuItem FindItem(int id) => items.FirstOrDefault(i => i.ItemId == id);
        public IMenuItem GetItem(int index) => items[index];
        public int Size() => items.Count;
        public void Clear() => items.Clear();
        public void RemoveItem(int id) => items.RemoveAll(i => i.ItemId == id);
    }

    public class MenuInflater : Java.Lang.Object
    {
        public void Inflate(int menuRes, IMenu menu) { }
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
        public void Finish() { }
        public string Title { get; set; }
    }

    /// <summary>Top-level, as the app's Chart needs it (see shared/gaps/external.md §2 item 4).</summary>
    public interface IOnTouchListener { bool OnTouch(View v, MotionEvent e); }

    public interface IViewParent { IViewParent Parent { get; } }

    public class View : Java.Lang.Object, IViewParent
    {
        public interface IOnClickListener { void OnClick(View v); }
        public interface IOnLongClickListener { bool OnLongClick(View v); }
        public interface IOnFocusChangeListener { void OnFocusChange(View v, bool hasFocus); }
        public interface IOnKeyListener { bool OnKey(View v, Keycode keyCode, KeyEvent e); }

        public class LongClickEventArgs : EventArgs { public LongClickEventArgs(bool handled) { Handled = handled; } public bool Handled { get; set; } }
        public class TouchEventArgs : EventArgs { public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; } public bool Handled { get; set; } public MotionEvent Event { get; } }
        public class FocusChangeEventArgs : EventArgs { public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; } public bool HasFocus { get; } }
        public class KeyEventArgs : EventArgs { public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; } public bool Handled { get; set; } public Keycode KeyCode { get; } public KeyEvent Event { get; } }

        // As in Xamarin, each event is implemented by installing a listener: SetOnXListener(x) replaces the event handlers and vice versa.
        sealed class ClickImpl : Java.Lang.Object, IOnClickListener { internal EventHandler H; public void OnClick(View v) => H?.Invoke(v, EventArgs.Empty); }
        sealed class LongClickImpl : Java.Lang.Object, IOnLongClickListener { internal EventHandler<LongClickEventArgs> H; public bool OnLongClick(View v) { var a = new LongClickEventArgs(true); H?.Invoke(v, a); return a.Handled; } }
        sealed class FocusImpl : Java.Lang.Object, IOnFocusChangeListener { internal EventHandler<FocusChangeEventArgs> H; public void OnFocusChange(View v, bool f) => H?.Invoke(v, new FocusChangeEventArgs(f)); }
        sealed class KeyImpl : Java.Lang.Object, IOnKeyListener { internal EventHandler<KeyEventArgs> H; public bool OnKey(View v, Keycode k, KeyEvent e) { var a = new KeyEventArgs(true, k, e); H?.Invoke(v, a); return a.Handled; } }
        sealed class TouchImpl : Java.Lang.Object, IOnTouchListener { internal EventHandler<TouchEventArgs> H; public bool OnTouch(View v, MotionEvent e) { var a = new TouchEventArgs(true, e); H?.Invoke(v, a); return a.Handled; } }

        IOnClickListener clickListener;
        IOnLongClickListener longClickListener;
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
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }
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
        readonly Dictionary<int, object> tags = new Dictionary<int, object>();
        public object GetTag(int key) => tags.TryGetValue(key, out var v) ? v : null;
        public void SetTag(int key, object tag) => tags[key] = tag;
        public virtual ViewStates Visibility { get => visibility; set { if (visibility != value) { visibility = value; Device.Dirty(); } } }
        public virtual bool Enabled { get => enabled; set { if (enabled != value) { enabled = value; Device.Dirty(); } } }
        public bool Clickable { get; set; }
        public bool LongClickable { get; set; }
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public virtual bool Selected { get; set; }
        public bool Activated { get; set; }
        public float Alpha { get; set; } = 1f;
        public float TranslationX { get; set; }
        public float TranslationY { get; set; }
        public float TranslationZ { get; set; }
        public float Rotation { get; set; }
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;
        public float Elevation { get; set; }
        public float GetX() => Left + TranslationX;
        public float GetY() => Top + TranslationY;
        public void SetX(float x) => TranslationX = x - Left;
        public void SetY(float y) => TranslationY = y - Top;
        public string ContentDescription { get; set; }
        public int Left => 0;
        public int Top => 0;
        public int Right => Width;
        public int Bottom => Height;
        public int Width => StandInWidth;
        public int Height => StandInHeight;
        public int MeasuredWidth => StandInWidth;
        public int MeasuredHeight => StandInHeight;
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
        public int ScrollX { get; private set; }
        public int ScrollY { get; private set; }
        public virtual void ScrollTo(int x, int y) { ScrollX = x; ScrollY = y; }
        public void ScrollBy(int x, int y) => ScrollTo(ScrollX + x, ScrollY + y);
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public IViewParent Parent => (IViewParent)StandInParent;
        public View RootView { get { View v = this; while (v.StandInParent != null) v = v.StandInParent; return v; } }
        public ViewTreeObserver ViewTreeObserver => observer ?? (observer = new ViewTreeObserver());
        internal ViewTreeObserver StandInObserver => observer;
        internal Window StandInFindWindow() => RootView.StandInWindow;
        public bool IsAttachedToWindow => StandInFindWindow() != null;
        public IBinder WindowToken => StandInFindWindow();
        public Handler Handler => new Handler();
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
        public bool IsFocused => StandInFindWindow()?.StandInFocused == this;
        public bool HasFocus => IsFocused || (this is ViewGroup g && g.StandInDescendants().Any(d => d.IsFocused));
        public Drawable Background { get; set; }
        internal string StandInBackgroundName;
        public void SetBackgroundColor(Color color) { Background = new ColorDrawable(color); }
        public void SetBackgroundResource(int resid) { Background = resid == 0 ? null : Device.Res.GetDrawable(resid); StandInBackgroundName = Device.Res.NameOf(resid); }
        public void SetBackgroundDrawable(Drawable d) { Background = d; }
        public void SetMinimumHeight(int h) { }
        public void SetMinimumWidth(int w) { }
        public LayoutDirection LayoutDirection { get; set; }
        public int TextAlignmentRaw { get; set; }

        public event EventHandler Click
        {
            add { if (!(clickListener is ClickImpl c)) SetOnClickListener(c = new ClickImpl()); c.H += value; Clickable = true; }
            remove { if (clickListener is ClickImpl c) c.H -= value; }
        }
        public event EventHandler<LongClickEventArgs> LongClick
        {
            add { if (!(longClickListener is LongClickImpl c)) SetOnLongClickListener(c = new LongClickImpl()); c.H += value; }
            remove { if (longClickListener is LongClickImpl c) c.H -= value; }
        }
        public event EventHandler<FocusChangeEventArgs> FocusChange
        {
            add { if (!(focusListener is FocusImpl c)) focusListener = c = new FocusImpl(); c.H += value; }
            remove { if (focusListener is FocusImpl c) c.H -= value; }
        }
        public event EventHandler<KeyEventArgs> KeyPress
        {
            add { if (!(keyListener is KeyImpl c)) keyListener = c = new KeyImpl(); c.H += value; }
            remove { if (keyListener is KeyImpl c) c.H -= value; }
        }
        public event EventHandler<TouchEventArgs> Touch
        {
            add { if (!(touchListener is TouchImpl c)) touchListener = c = new TouchImpl(); c.H += value; }
            remove { if (touchListener is TouchImpl c) c.H -= value; }
        }

        public void SetOnClickListener(IOnClickListener l) { clickListener = l; if (l != null) Clickable = true; }
        public void SetOnLongClickListener(IOnLongClickListener l) { longClickListener = l; if (l != null) LongClickable = true; }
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
        public bool CallOnClick() => PerformClick();
        public virtual bool PerformLongClick() => longClickListener != null && longClickListener.OnLongClick(this);
        internal bool StandInDispatchKey(KeyEvent e) => keyListener != null && keyListener.OnKey(this, e.KeyCode, e);
        internal bool StandInDispatchTouch(MotionEvent e) => (touchListener != null && touchListener.OnTouch(this, e)) || OnTouchEvent(e);
        internal void StandInFocusChanged(bool hasFocus) { focusListener?.OnFocusChange(this, hasFocus); OnFocusChanged(hasFocus, FocusSearchDirection.Forward, null); }

        public virtual bool OnTouchEvent(MotionEvent e) => false;
        protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect) { }
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => false;

        public bool RequestFocus() => RequestFocus(FocusSearchDirection.Down);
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
        public View FindFocus() => StandInFindWindow()?.StandInFocused;

        public virtual void Invalidate() { StandInDrawn = false; Device.Dirty(); }
        public void PostInvalidate() => Invalidate();
        public virtual void RequestLayout() { Device.Dirty(); }
        public void ForceLayout() { }
        public bool Post(Action action) { Device.Post(action, 0, this); return true; }
        public bool Post(Java.Lang.IRunnable action) { Device.Post(action.Run, 0, this); return true; }
        public bool PostDelayed(Action action, long delayMillis) { Device.Post(action, delayMillis, this); return true; }
        public bool RemoveCallbacks(Java.Lang.IRunnable action) { Device.RemovePosts(this, null); return true; }

        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;
        public View FindViewById(int id) => id == -1 || id == 0 ? null : StandInFind(v => v.Id == id);
        public View FindViewWithTag(object tag) => StandInFind(v => Equals(v.Tag, tag));
        internal virtual View StandInFind(Func<View, bool> match) => match(this) ? this : null;

        public void GetWindowVisibleDisplayFrame(Rect outRect) { outRect.Set(0, 0, Device.Resources.DisplayMetrics.WidthPixels, Device.Resources.DisplayMetrics.HeightPixels); }
        public void GetLocationOnScreen(int[] location) { location[0] = 0; location[1] = 0; }
        public void GetLocationInWindow(int[] location) { location[0] = 0; location[1] = 0; }
        public bool GetGlobalVisibleRect(Rect r) { r.Set(0, 0, Width, Height); return IsShown; }
        public void GetDrawingRect(Rect outRect) => outRect.Set(0, 0, Width, Height);

        public void Draw(Canvas canvas) { OnDraw(canvas); DispatchDraw(canvas); }
        protected virtual void OnDraw(Canvas canvas) { }
        protected virtual void DispatchDraw(Canvas canvas) { }
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) { }
        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
        protected virtual void OnAttachedToWindow() { }
        protected virtual void OnDetachedFromWindow() { }
        protected virtual void OnFinishInflate() { }
        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight) { StandInWidth = measuredWidth; StandInHeight = measuredHeight; }
        internal void StandInSizeChanged(int w, int h, int oldw, int oldh) => OnSizeChanged(w, h, oldw, oldh);
        internal void StandInFinishInflate() => OnFinishInflate();
        internal void StandInAttached() => OnAttachedToWindow();
        public void Layout(int l, int t, int r, int b) { }
        public void Measure(int widthMeasureSpec, int heightMeasureSpec) { }
        public ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);
        public void StartAnimation(Android.Views.Animations.Animation animation) { animation?.StandInRun(this); }
        public void ClearAnimation() { }
        public void SetLayerType(LayerType layerType, Paint paint) { }
        public void BringToFront() { }
        public bool ShowContextMenu() => false;
        public void SetOnCreateContextMenuListener(Java.Lang.Object l) { }
        public override string ToString() => GetType().Name + "{" + (Device.Res?.NameOf(Id) ?? StandInIdName ?? "") + "}";
    }

    public enum LayerType { None = 0, Software = 1, Hardware = 2 }

    public class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View view;
        internal ViewPropertyAnimator(View view) { this.view = view; }
        public ViewPropertyAnimator Alpha(float v) { view.Alpha = v; return this; }
        public ViewPropertyAnimator TranslationX(float v) { view.TranslationX = v; return this; }
        public ViewPropertyAnimator TranslationY(float v) { view.TranslationY = v; return this; }
        public ViewPropertyAnimator Rotation(float v) { view.Rotation = v; return this; }
        public ViewPropertyAnimator ScaleX(float v) { view.ScaleX = v; return this; }
        public ViewPropertyAnimator ScaleY(float v) { view.ScaleY = v; return this; }
        public ViewPropertyAnimator SetDuration(long d) => this;
        public ViewPropertyAnimator SetStartDelay(long d) => this;
        public ViewPropertyAnimator SetInterpolator(Android.Animation.ITimeInterpolator i) => this;
        public ViewPropertyAnimator WithEndAction(Action a) { Device.Post(a, 0, view); return this; }
        public void Start() { }
        public void Cancel() { }
    }

    public class ViewGroup : View
    {
        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1, FillParent = -1, WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) { Width = source?.Width ?? WrapContent; Height = source?.Height ?? WrapContent; }
            public int Width { get; set; }
            public int Height { get; set; }
        }
        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source) { }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }

        internal readonly List<View> StandInChildren = new List<View>();
        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected ViewGroup(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int ChildCount => StandInChildren.Count;
        public View GetChildAt(int index) => index >= 0 && index < StandInChildren.Count ? StandInChildren[index] : null;
        public int IndexOfChild(View child) => StandInChildren.IndexOf(child);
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
        public void AddView(View child, LayoutParams @params) { if (@params != null) child.LayoutParameters = @params; AddView(child, -1); }
        public void AddView(View child, int index, LayoutParams @params) { if (@params != null) child.LayoutParameters = @params; AddView(child, index); }
        public void AddView(View child, int width, int height) => AddView(child, new LayoutParams(width, height));
        public virtual void RemoveView(View view) { if (view != null && StandInChildren.Remove(view)) { view.StandInParent = null; Device.Dirty(); } }
        public void RemoveViewAt(int index) => RemoveView(GetChildAt(index));
        public void RemoveViewInLayout(View view) => RemoveView(view);
        public virtual void RemoveAllViews() { foreach (var c in StandInChildren) c.StandInParent = null; StandInChildren.Clear(); Device.Dirty(); }
        public void RemoveAllViewsInLayout() => RemoveAllViews();
        public DescendantFocusability DescendantFocusability { get; set; }
        public bool ClipChildren { get; set; }
        public bool ClipToPadding { get; set; }
        public void SetClipChildren(bool clip) => ClipChildren = clip;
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
        protected override void DispatchDraw(Canvas canvas) { }
        internal virtual bool StandInChildShown(View child) => true;
    }

    public enum DescendantFocusability { BeforeDescendants = 0x20000, AfterDescendants = 0x40000, BlockDescendants = 0x60000 }

    public class ViewTreeObserver : Java.Lang.Object
    {
        public interface IOnGlobalLayoutListener { void OnGlobalLayout(); }
        public interface IOnPreDrawListener { bool OnPreDraw(); }
        readonly List<IOnGlobalLayoutListener> listeners = new List<IOnGlobalLayoutListener>();
        public event EventHandler GlobalLayout;
        public event EventHandler<PreDrawEventArgs> PreDraw;
        public class PreDrawEventArgs : EventArgs { public PreDrawEventArgs(bool handled) { Handled = handled; } public bool Handled { get; set; } }
        public bool IsAlive => true;
        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener l) { if (l != null && !listeners.Contains(l)) listeners.Add(l); Device.Dirty(); }
        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener l) => listeners.Remove(l);
        public void RemoveGlobalOnLayoutListener(IOnGlobalLayoutListener l) => listeners.Remove(l);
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
        public GravityFlags Gravity { get; set; }
        public WindowManagerFlags Flags { get; set; }
        public SoftInput SoftInputMode { get; set; }
        public float DimAmount { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
    }

    public interface IWindowManager { Display DefaultDisplay { get; } }

    public class Display : Java.Lang.Object
    {
        public void GetMetrics(DisplayMetrics outMetrics) { var m = Device.Resources.DisplayMetrics; outMetrics.WidthPixels = m.WidthPixels; outMetrics.HeightPixels = m.HeightPixels; outMetrics.Density = m.Density; outMetrics.Xdpi = m.Xdpi; outMetrics.Ydpi = m.Ydpi; }
        public void GetRealMetrics(DisplayMetrics outMetrics) => GetMetrics(outMetrics);
        public int Width => Device.Resources.DisplayMetrics.WidthPixels;
        public int Height => Device.Resources.DisplayMetrics.HeightPixels;
        public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;
    }
    public enum SurfaceOrientation { Rotation0 = 0, Rotation90 = 1, Rotation180 = 2, Rotation270 = 3 }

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
        public View ContentView => decor.ChildCount > 0 ? decor.GetChildAt(0) : null;
        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
        public WindowManagerFlags StandInFlags { get; private set; }
        public SoftInput StandInSoftInputMode { get; private set; }
        public Color StatusBarColor { get; set; }
        public Color NavigationBarColor { get; set; }
        public Drawable StandInBackground { get; private set; }
        internal readonly HashSet<WindowFeatures> StandInFeatures = new HashSet<WindowFeatures>();
        public void AddFlags(WindowManagerFlags flags) => StandInFlags |= flags;
        public void ClearFlags(WindowManagerFlags flags) => StandInFlags &= ~flags;
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => StandInFlags = (StandInFlags & ~mask) | (flags & mask);
        public bool RequestFeature(WindowFeatures featureId) { StandInFeatures.Add(featureId); return true; }
        public void SetBackgroundDrawable(Drawable drawable) => StandInBackground = drawable;
        public void SetBackgroundDrawableResource(int resId) => StandInBackground = Device.Res.GetDrawable(resId);
        public void SetSoftInputMode(SoftInput mode) => StandInSoftInputMode = mode;
        public void SetStatusBarColor(Color color) => StatusBarColor = color;
        public void SetNavigationBarColor(Color color) => NavigationBarColor = color;
        public void SetLayout(int width, int height) { Attributes.Width = width; Attributes.Height = height; }
        public void SetGravity(GravityFlags gravity) => Attributes.Gravity = gravity;
        public void SetDimAmount(float amount) => Attributes.DimAmount = amount;
        public void SetWindowAnimations(int resId) => Attributes.WindowAnimations = resId;
        public void SetTitle(string title) { }
        public View FindViewById(int id) => decor.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => decor.FindViewById(id) as T;
        public View CurrentFocus => StandInFocused;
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
        internal T StandInFindFirst<T>() where T : View => decor.StandInFind(v => v is T) as T;
    }

    public class LayoutInflater : Java.Lang.Object
    {
        public LayoutInflater(Context context) { Context = context ?? Device.Application; }
        public Context Context { get; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public View Inflate(int resource, ViewGroup root, bool attachToRoot) => Device.Inflater.Inflate(Context, resource, root, attachToRoot);
        public LayoutInflater CloneInContext(Context newContext) => new LayoutInflater(newContext);
    }
}

namespace Android.Views.Animations
{
    public interface IInterpolator : Android.Animation.ITimeInterpolator { }
    public class BaseInterpolator : Java.Lang.Object, IInterpolator { public virtual float GetInterpolation(float input) => input; }
    public class BounceInterpolator : BaseInterpolator { public BounceInterpolator() { } }
    public class LinearInterpolator : BaseInterpolator { public LinearInterpolator() { } }
    public class AccelerateInterpolator : BaseInterpolator { public AccelerateInterpolator() { } public AccelerateInterpolator(float f) { } }
    public class DecelerateInterpolator : BaseInterpolator { public DecelerateInterpolator() { } public DecelerateInterpolator(float f) { } }
    public class AccelerateDecelerateInterpolator : BaseInterpolator { public AccelerateDecelerateInterpolator() { } }
    public class OvershootInterpolator : BaseInterpolator { public OvershootInterpolator() { } public OvershootInterpolator(float t) { } }

    public class Animation : Java.Lang.Object
    {
        public long Duration { get; set; }
        public bool FillAfter { get; set; }
        public long StartOffset { get; set; }
        public IInterpolator Interpolator { get; set; }
        public event EventHandler<AnimationStartEventArgs> AnimationStart;
        public event EventHandler<AnimationEndEventArgs> AnimationEnd;
        public class AnimationStartEventArgs : EventArgs { public AnimationStartEventArgs(Animation a) { Animation = a; } public Animation Animation { get; } }
        public class AnimationEndEventArgs : EventArgs { public AnimationEndEventArgs(Animation a) { Animation = a; } public Animation Animation { get; } }
        internal void StandInRun(View v) { AnimationStart?.Invoke(this, new AnimationStartEventArgs(this)); Device.Post(() => AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this)), Duration, v); }
    }
    public class AlphaAnimation : Animation { public AlphaAnimation(float fromAlpha, float toAlpha) { } }
    public class TranslateAnimation : Animation { public TranslateAnimation(float fromX, float toX, float fromY, float toY) { } }
    public class RotateAnimation : Animation { public RotateAnimation(float from, float to) { } }
    public class ScaleAnimation : Animation { public ScaleAnimation(float fromX, float toX, float fromY, float toY) { } }
    public static class AnimationUtils { public static Animation LoadAnimation(Context context, int id) => new Animation(); }
}

namespace Android.Views.InputMethods
{
    [Flags] public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }
    [Flags] public enum ShowFlags { Implicit = 1, Forced = 2 }
    public enum ImeAction { Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7 }

    public class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager() { }
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) { Device.KeyboardShown = false; return true; }
        public bool ShowSoftInput(View view, ShowFlags flags) { Device.KeyboardShown = true; return true; }
        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) => Device.KeyboardShown = !Device.KeyboardShown;
        public bool IsActive => true;
        public bool IsAcceptingText => Device.KeyboardShown;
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
            void OnAnimationCancel(Animator animation);
            void OnAnimationRepeat(Animator animation);
        }
        readonly List<IAnimatorListener> listeners = new List<IAnimatorListener>();
        public event EventHandler AnimationStart;
        public event EventHandler AnimationEnd;
        public event EventHandler AnimationCancel;
        public long StartDelay { get; set; }
        public virtual long Duration { get; set; } = 300;
        public bool IsRunning { get; private set; }
        public void AddListener(IAnimatorListener l) => listeners.Add(l);
        public void RemoveAllListeners() => listeners.Clear();
        public virtual void Start()
        {
            IsRunning = true;
            AnimationStart?.Invoke(this, EventArgs.Empty);
            foreach (var l in listeners.ToList()) l.OnAnimationStart(this);
            StandInApply();
            Device.Post(() => { if (!IsRunning) return; IsRunning = false; AnimationEnd?.Invoke(this, EventArgs.Empty); foreach (var l in listeners.ToList()) l.OnAnimationEnd(this); }, StartDelay + Duration, this);
        }
        public virtual void Cancel() { if (!IsRunning) return; IsRunning = false; AnimationCancel?.Invoke(this, EventArgs.Empty); foreach (var l in listeners.ToList()) l.OnAnimationCancel(this); }
        public virtual void End() { }
        internal virtual void StandInApply() { }
    }

    public class ValueAnimator : Animator
    {
        internal float[] StandInValues;
        public static ValueAnimator OfFloat(params float[] values) => new ValueAnimator { StandInValues = values };
        public ValueAnimator SetDuration(long duration) { Duration = duration; return this; }
        public void SetInterpolator(ITimeInterpolator value) { }
        public int RepeatCount { get; set; }
        public object AnimatedValue => StandInValues == null || StandInValues.Length == 0 ? (object)0f : StandInValues[StandInValues.Length - 1];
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
