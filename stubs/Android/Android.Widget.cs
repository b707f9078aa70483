// Stand-in for Mono.Android's Android.Widget and Android.Webkit on a console "device", written from the app's callers.
// Widgets keep their state; list-like views ask their adapter for every row during the device's layout pass.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.StandIn;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using ICharSequence = Java.Lang.ICharSequence;

namespace Android.Widget
{
    public enum Orientation { Horizontal = 0, Vertical = 1 }
    public enum ToastLength { Short = 0, Long = 1 }
    public enum ChoiceMode { None = 0, Single = 1, Multiple = 2 }
    public enum LayoutRules
    {
        LeftOf = 0, RightOf = 1, Above = 2, Below = 3, AlignBaseline = 4, AlignLeft = 5, AlignTop = 6, AlignRight = 7, AlignBottom = 8,
        AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12, CenterInParent = 13, CenterHorizontal = 14,
        CenterVertical = 15, StartOf = 16, EndOf = 17, AlignStart = 18, AlignEnd = 19, AlignParentStart = 20, AlignParentEnd = 21
    }

    public class Toast : Java.Lang.Object
    {
        public Toast(Context context) { }
        public string StandInText { get; private set; }
        public ToastLength Duration { get; set; }
        public View View { get; set; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context) { StandInText = text, Duration = duration };
        public static Toast MakeText(Context context, Java.Lang.ICharSequence text, ToastLength duration) => MakeText(context, text?.ToString(), duration);
        public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, (context ?? Device.Application).Resources.GetString(resId), duration);
        public void SetText(string text) => StandInText = text;
        public void SetText(int resId) => StandInText = Device.Resources.GetString(resId);
        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) { }
        public void Show() => Device.AddToast(StandInText ?? (View as TextView)?.Text ?? "");
        public void Cancel() { }
    }

    // ---------------------------------------------------------------- text
    public class TextView : View
    {
        public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }
        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, Android.Views.InputMethods.ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
            public bool Handled { get; set; } public Android.Views.InputMethods.ImeAction ActionId { get; } public KeyEvent Event { get; }
        }
        string text = "";
        ICharSequence formatted;
        readonly List<ITextWatcher> watchers = new List<ITextWatcher>();

        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { StandInApplyText(); }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }
        protected TextView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal void StandInApplyText()
        {
            var a = StandInAttributes; var res = Device.Res;
            if (a.TryGetValue("text", out var t)) text = res.ResolveText(t);
            if (a.TryGetValue("hint", out var h)) Hint = res.ResolveText(h);
            if (a.TryGetValue("maxLength", out var ml) && int.TryParse(ml, out var m)) StandInMaxLength = m;
            if (a.TryGetValue("maxLines", out var mx) && int.TryParse(mx, out var mxl)) MaxLines = mxl;
            if (a.TryGetValue("inputType", out var it)) StandInInputType = it;
        }

        internal int StandInMaxLength = -1;
        internal string StandInInputType;
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;
        public void AddTextChangedListener(ITextWatcher watcher) => watchers.Add(watcher);
        public void RemoveTextChangedListener(ITextWatcher watcher) => watchers.Remove(watcher);

        public string Text { get => text; set => StandInSetText(value ?? "", null, 0, text.Length, (value ?? "").Length, true); }
        public ICharSequence TextFormatted { get => formatted ?? new Java.Lang.String(text); set => StandInSetText(value?.ToString() ?? "", value, 0, text.Length, value?.ToString().Length ?? 0, true); }
        public IEditable EditableText => new SpannableStringBuilder(text);
        public void SetText(int resid) => Text = Resources.GetString(resid);
        public void SetText(string text, BufferType type) => Text = text;
        public void SetText(ICharSequence text, BufferType type) => TextFormatted = text;
        public void SetText(char[] text, int start, int len) => Text = new string(text, start, len);
        public void Append(string text) => Text = this.text + text;

        /// <summary>Replaces [start, start+before) by a text of length 'after' (whole text given) and raises the text events as Android does.</summary>
        internal void StandInSetText(string newText, ICharSequence spanned, int start, int before, int after, bool resetSelection)
        {
            var old = text;
            var oldSeq = new Java.Lang.String(old);
            var beforeArgs = new TextChangedEventArgs(old, start, before, after);
            BeforeTextChanged?.Invoke(this, beforeArgs);
            foreach (var w in watchers.ToList()) w.BeforeTextChanged(oldSeq, start, before, after);
            text = newText;
            formatted = spanned;
            if (resetSelection) StandInSelectionReset();
            Device.Dirty();
            var seq = new Java.Lang.String(newText);
            TextChanged?.Invoke(this, new TextChangedEventArgs(newText, start, before, after));
            foreach (var w in watchers.ToList()) w.OnTextChanged(seq, start, before, after);
            var editable = new SpannableStringBuilder(newText);
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
            foreach (var w in watchers.ToList()) w.AfterTextChanged(editable);
        }
        internal virtual void StandInSelectionReset() { }
        internal bool StandInEditorAction(Android.Views.InputMethods.ImeAction action)
        {
            var a = new EditorActionEventArgs(false, action, null);
            EditorAction?.Invoke(this, a);
            return a.Handled;
        }
        internal IEnumerable<Android.Text.Style.ClickableSpan> StandInClickableSpans => (formatted as SpannableStringBuilder)?.StandInSpans.OfType<Android.Text.Style.ClickableSpan>() ?? Enumerable.Empty<Android.Text.Style.ClickableSpan>();

        public string Hint { get; set; }
        public ICharSequence HintFormatted { get => Hint == null ? null : new Java.Lang.String(Hint); set => Hint = value?.ToString(); }
        public void SetHint(int resid) => Hint = Resources.GetString(resid);
        public string Error { get; set; }
        public void SetError(string error, Drawable icon) => Error = error;
        public Color StandInTextColor { get; private set; } = Color.Black;
        public int CurrentTextColor => StandInTextColor.ToArgb();
        public void SetTextColor(Color color) => StandInTextColor = color;
        public void SetTextColor(int color) => StandInTextColor = new Color(color);
        public void SetHintTextColor(Color color) { }
        public void SetLinkTextColor(Color color) { }
        public float TextSize { get; set; } = 42f;
        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension(unit, size, Device.Resources.DisplayMetrics);
        public Typeface Typeface { get; set; } = Typeface.Default;
        public void SetTypeface(Typeface tf) => Typeface = tf;
        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = Typeface.Create(tf, style);
        public GravityFlags Gravity { get; set; }
        public int MaxLines { get; set; } = int.MaxValue;
        public void SetMaxLines(int maxLines) => MaxLines = maxLines;
        public void SetLines(int lines) => MaxLines = lines;
        public void SetMinLines(int lines) { }
        public void SetSingleLine() => MaxLines = 1;
        public void SetSingleLine(bool singleLine) { if (singleLine) MaxLines = 1; }
        public void SetMaxWidth(int maxpixels) { }
        public void SetEms(int ems) { }
        public void SetAllCaps(bool allCaps) { }
        public void SetLineSpacing(float add, float mult) { }
        public void SetTextAppearance(int resId) { }
        public void SetTextAppearance(Context context, int resId) { }
        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) { }
        public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom) { }
        public int CompoundDrawablePadding { get; set; }
        public BreakStrategy BreakStrategy { get; set; }
        public TextUtils.TruncateAt Ellipsize { get; set; }
        public IMovementMethod MovementMethod { get; set; }
        public ITransformationMethod TransformationMethod { get; set; }
        public InputTypes InputType { get; set; } = InputTypes.ClassText;
        public Android.Views.InputMethods.ImeAction ImeOptions { get; set; }
        public PaintFlags PaintFlags { get; set; }
        public Paint Paint => new TextPaint();
        public ActionMode.ICallback CustomSelectionActionModeCallback { get; set; }
        public ActionMode.ICallback CustomInsertionActionModeCallback { get; set; }
        public bool LinksClickable { get; set; } = true;
        public int AutoLinkMask { get; set; }
        public int LineCount => Layout.LineCount;
        /// <summary>Lines as a console lays them out: split at new lines and wrapped at 40 characters.</summary>
        public Layout Layout => new Layout(text, 40);
        public int LineHeight => 50;
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { FocusableInTouchMode = true; Focusable = true; }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { FocusableInTouchMode = !StandInAttributes.TryGetValue("focusableInTouchMode", out var f) || f != "false"; Focusable = true; }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }
        protected EditText(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { FocusableInTouchMode = true; Focusable = true; }
        public int SelectionStart { get; private set; }
        public int SelectionEnd { get; private set; }
        public void SetSelection(int index) => SetSelection(index, index);
        public void SetSelection(int start, int stop)
        {
            if (start < 0 || start > Text.Length || stop < 0 || stop > Text.Length) throw new Java.Lang.IndexOutOfBoundsException("setSpan (" + start + " ... " + stop + ") ends beyond length " + Text.Length);
            SelectionStart = Math.Min(start, stop); SelectionEnd = Math.Max(start, stop);
        }
        public void SelectAll() => SetSelection(0, Text.Length);
        public void ExtendSelection(int index) => SetSelection(SelectionStart, index);
        internal override void StandInSelectionReset() { SelectionStart = SelectionEnd = 0; }
        /// <summary>What a keyboard does for one typed character: replace the selection, move the cursor after it.</summary>
        internal void StandInTypeChar(char c)
        {
            int s = Math.Min(SelectionStart, Text.Length), e = Math.Min(SelectionEnd, Text.Length);
            if (StandInMaxLength >= 0 && Text.Length - (e - s) + 1 > StandInMaxLength) return;
            var nt = Text.Substring(0, s) + c + Text.Substring(e);
            StandInSetText(nt, null, s, e - s, 1, false);
            if (SelectionStart == s && SelectionEnd == e && Text == nt) SelectionStart = SelectionEnd = s + 1;
        }
        internal void StandInDeleteBack()
        {
            int s = Math.Min(SelectionStart, Text.Length), e = Math.Min(SelectionEnd, Text.Length);
            if (s == e) { if (s == 0) return; s--; }
            var nt = Text.Substring(0, s) + Text.Substring(e);
            StandInSetText(nt, null, s, e - s, 0, false);
            if (Text == nt) SelectionStart = SelectionEnd = s;
        }
    }

    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context) : base(context) { }
        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public IListAdapter Adapter { get; set; }
        public int Threshold { get; set; }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { Focusable = true; }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Focusable = true; if (!StandInAttributes.ContainsKey("clickable")) Clickable = true; }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }
        protected Button(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class CompoundButton : Button
    {
        public interface IOnCheckedChangeListener { void OnCheckedChanged(CompoundButton buttonView, bool isChecked); }
        public class CheckedChangeEventArgs : EventArgs { public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; } public bool IsChecked { get; } }
        sealed class CheckedImpl : Java.Lang.Object, IOnCheckedChangeListener { internal EventHandler<CheckedChangeEventArgs> H; public void OnCheckedChanged(CompoundButton b, bool c) => H?.Invoke(b, new CheckedChangeEventArgs(c)); }
        IOnCheckedChangeListener checkedListener;
        bool isChecked;

        public CompoundButton(Context context) : base(context) { }
        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { StandInApplyChecked(); }
        internal void StandInApplyChecked() { if (StandInAttributes.TryGetValue("checked", out var c)) isChecked = c == "true"; }
        public CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }
        protected CompoundButton(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange
        {
            add { if (!(checkedListener is CheckedImpl c)) checkedListener = c = new CheckedImpl(); c.H += value; }
            remove { if (checkedListener is CheckedImpl c) c.H -= value; }
        }
        public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) => checkedListener = listener;
        public virtual bool Checked
        {
            get => isChecked;
            set { if (isChecked == value) return; isChecked = value; Device.Dirty(); checkedListener?.OnCheckedChanged(this, value); (StandInParent as RadioGroup)?.StandInChildChecked(this); }
        }
        public virtual void Toggle() => Checked = !Checked;
        public override bool PerformClick() { Toggle(); base.PerformClick(); return true; }
        public void SetButtonDrawable(int resId) { }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public CheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected CheckBox(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RadioButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        public override void Toggle() { if (!Checked) Checked = true; }
    }

    public class ToggleButton : CompoundButton
    {
        public ToggleButton(Context context) : base(context) { }
        public ToggleButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public string TextOn { get; set; }
        public string TextOff { get; set; }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Switch(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        public Switch(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs) { }
        protected Switch(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public void SetTrackResource(int resId) { }
        public void SetThumbResource(int resId) { }
        public string TextOn { get; set; }
        public string TextOff { get; set; }
        public bool ShowText { get; set; }
    }

    public class RadioGroup : LinearLayout
    {
        public class CheckedChangeEventArgs : EventArgs { public CheckedChangeEventArgs(int checkedId) { CheckedId = checkedId; } public int CheckedId { get; } }
        public RadioGroup(Context context) : base(context) { }
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        public int CheckedRadioButtonId { get; private set; } = -1;
        public void Check(int id) { var b = FindViewById(id) as RadioButton; if (b != null) b.Checked = true; }
        public void ClearCheck() { foreach (var b in StandInChildren.OfType<RadioButton>()) b.Checked = false; CheckedRadioButtonId = -1; }
        bool busy;
        internal void StandInChildChecked(CompoundButton b)
        {
            if (busy || !b.Checked) return;
            busy = true;
            foreach (var o in StandInChildren.OfType<RadioButton>()) if (o != b) o.Checked = false;
            busy = false;
            CheckedRadioButtonId = b.Id;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(b.Id));
        }
    }

    // ---------------------------------------------------------------- images, progress
    public class ImageView : View
    {
        public enum ScaleType { Matrix = 0, FitXy = 1, FitStart = 2, FitCenter = 3, FitEnd = 4, Center = 5, CenterCrop = 6, CenterInside = 7 }
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (StandInAttributes.TryGetValue("src", out var src)) { StandInImage = src; var id = Device.Res.ReferenceId(src, 0); if (id != 0) Drawable = Device.Res.GetDrawable(id); }
        }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        protected ImageView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>Stand-in only: a short description of what is shown ("@drawable/x", "bitmap 500x500", ...), or null.</summary>
        public string StandInImage { get; private set; }
        public Drawable Drawable { get; private set; }
        public Bitmap StandInBitmap { get; private set; }
        public void SetImageBitmap(Bitmap bm) { StandInBitmap = bm; Drawable = bm == null ? null : new BitmapDrawable(bm); StandInImage = bm == null ? null : "bitmap " + bm.Width + "x" + bm.Height; Device.Dirty(); }
        public void SetImageResource(int resId) { Drawable = resId == 0 ? null : Device.Res.GetDrawable(resId); StandInBitmap = null; StandInImage = resId == 0 ? null : "@drawable/" + (Device.Res.NameOf(resId) ?? resId.ToString()); Device.Dirty(); }
        public void SetImageDrawable(Drawable drawable) { Drawable = drawable; StandInBitmap = (drawable as BitmapDrawable)?.Bitmap; StandInImage = drawable?.ToString(); Device.Dirty(); }
        public void SetImageURI(Android.Net.Uri uri) { var p = uri?.StandInFilePath; SetImageBitmap(p == null ? null : BitmapFactory.DecodeFile(p)); }
        public void SetScaleType(ScaleType scaleType) { }
        public void SetColorFilter(Color color) { }
        public void SetColorFilter(Color color, PorterDuff.Mode mode) { }
        public void ClearColorFilter() { }
        public int ImageAlpha { get; set; } = 255;
        public bool AdjustViewBounds { get; set; }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Focusable = true; Clickable = true; }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Focusable = true; Clickable = true; }
        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        protected ImageButton(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        public int Progress { get; set; }
        public int Max { get; set; } = 100;
        public bool Indeterminate { get; set; }
    }

    public class SeekBar : ProgressBar
    {
        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; }
            public SeekBar SeekBar { get; } public int Progress { get; } public bool FromUser { get; }
        }
        public SeekBar(Context context) : base(context) { }
        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        public void StandInSetProgress(int p, bool fromUser) { Progress = Math.Max(0, Math.Min(Max, p)); ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, fromUser)); }
    }

    // ---------------------------------------------------------------- layouts
    public class FrameLayout : ViewGroup
    {
        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
            public GravityFlags Gravity { get; set; }
        }
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected FrameLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class LinearLayout : ViewGroup
    {
        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public float Weight { get; set; }
            public GravityFlags Gravity { get; set; }
        }
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { Orientation = StandInAttributes.TryGetValue("orientation", out var o) && o == "vertical" ? Orientation.Vertical : Orientation.Horizontal; }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        protected LinearLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Orientation Orientation { get; set; }
        public float WeightSum { get; set; }
        public void SetGravity(GravityFlags gravity) { }
    }

    public class RelativeLayout : ViewGroup
    {
        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public void AddRule(LayoutRules verb) { }
            public void AddRule(LayoutRules verb, int subject) { }
            public void RemoveRule(LayoutRules verb) { }
        }
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected RelativeLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public void SetGravity(GravityFlags gravity) { }
    }

    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context) { }
        public TableLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
    public class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context) { }
        public TableRow(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
    public class GridLayout : ViewGroup
    {
        public GridLayout(Context context) : base(context) { }
        public GridLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public int ColumnCount { get; set; }
        public int RowCount { get; set; }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected ScrollView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public bool FullScroll(FocusSearchDirection direction) { ScrollTo(0, direction == FocusSearchDirection.Up ? 0 : 100000); return true; }
        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
        public void SmoothScrollBy(int dx, int dy) => ScrollBy(dx, dy);
        public bool FillViewport { get; set; }
    }

    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public bool FullScroll(FocusSearchDirection direction) => true;
        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
    }

    public class ViewFlipper : FrameLayout
    {
        public ViewFlipper(Context context) : base(context) { }
        public ViewFlipper(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public int DisplayedChild { get; set; }
        internal override bool StandInChildShown(View child) => IndexOfChild(child) == DisplayedChild;
        public void ShowNext() => DisplayedChild = Math.Min(ChildCount - 1, DisplayedChild + 1);
        public void ShowPrevious() => DisplayedChild = Math.Max(0, DisplayedChild - 1);
    }

    // ---------------------------------------------------------------- adapters and adapter views
    public interface IAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        int ViewTypeCount { get; }
        int GetItemViewType(int position);
        bool HasStableIds { get; }
        bool IsEmpty { get; }
    }
    public interface IListAdapter : IAdapter { bool AreAllItemsEnabled(); bool IsEnabled(int position); }
    public interface ISpinnerAdapter : IAdapter { View GetDropDownView(int position, View convertView, ViewGroup parent); }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        internal event Action StandInChanged;
        protected BaseAdapter() { }
        public abstract int Count { get; }
        public virtual Java.Lang.Object GetItem(int position) => null;
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
        public virtual int ViewTypeCount => 1;
        public virtual int GetItemViewType(int position) => 0;
        public virtual bool HasStableIds => false;
        public virtual bool IsEmpty => Count == 0;
        public virtual bool AreAllItemsEnabled() => true;
        public virtual bool IsEnabled(int position) => true;
        public virtual void NotifyDataSetChanged() { StandInChanged?.Invoke(); Device.Dirty(); }
        public virtual void NotifyDataSetInvalidated() => NotifyDataSetChanged();
        /// <summary>Stand-in only: the text shown for an item (its ToString, or the text of its row view).</summary>
        internal virtual string StandInItemText(int position, ViewGroup parent) => Device.TextOf(GetView(position, null, parent));
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        protected BaseAdapter() { }
        public abstract T this[int position] { get; }
    }

    public class ArrayAdapter : BaseAdapter
    {
        internal readonly Context StandInContext;
        internal readonly int StandInResource, StandInTextViewId;
        internal int StandInDropDownResource;
        internal readonly List<object> StandInItems;
        public ArrayAdapter(Context context, int resource) : this(context, resource, 0, new List<object>()) { }
        internal ArrayAdapter(Context context, int resource, int textViewResourceId, IEnumerable<object> items)
        {
            StandInContext = context; StandInResource = resource; StandInTextViewId = textViewResourceId; StandInItems = items?.ToList() ?? new List<object>();
            StandInDropDownResource = resource;
        }
        public Context Context => StandInContext;
        public override int Count => StandInItems.Count;
        public override long GetItemId(int position) => position;
        public override Java.Lang.Object GetItem(int position) => StandInItems[position] as Java.Lang.Object ?? (Java.Lang.Object)StandInItems[position]?.ToString();
        public void SetDropDownViewResource(int resource) => StandInDropDownResource = resource;
        public void SetNotifyOnChange(bool notifyOnChange) { }
        public void Clear() { StandInItems.Clear(); NotifyDataSetChanged(); }
        public override View GetView(int position, View convertView, ViewGroup parent) => Bind(StandInResource, position, convertView, parent);
        public override View GetDropDownView(int position, View convertView, ViewGroup parent) => Bind(StandInDropDownResource, position, convertView, parent);
        View Bind(int resource, int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(StandInContext).Inflate(resource, parent, false);
            var tv = StandInTextViewId != 0 ? view.FindViewById<TextView>(StandInTextViewId) : view as TextView ?? view.FindViewById<TextView>(Android.Resource.Id.Text1);
            if (tv != null) tv.Text = StandInItems[position]?.ToString() ?? "";
            return view;
        }
        internal override string StandInItemText(int position, ViewGroup parent) => StandInItems[position]?.ToString() ?? "";
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int resource) : base(context, resource, 0, new List<object>()) { }
        public ArrayAdapter(Context context, int resource, IList<T> objects) : base(context, resource, 0, objects?.Cast<object>()) { }
        public ArrayAdapter(Context context, int resource, T[] objects) : base(context, resource, 0, objects?.Cast<object>()) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects) : base(context, resource, textViewResourceId, objects?.Cast<object>()) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId, T[] objects) : base(context, resource, textViewResourceId, objects?.Cast<object>()) { }
        public new T GetItem(int position) => (T)StandInItems[position];
        public int GetPosition(T item) => StandInItems.IndexOf(item);
        public void Add(T item) { StandInItems.Add(item); NotifyDataSetChanged(); }
        public void AddAll(ICollection<T> items) { StandInItems.AddRange(items.Cast<object>()); NotifyDataSetChanged(); }
        public void Insert(T item, int index) { StandInItems.Insert(index, item); NotifyDataSetChanged(); }
        public void Remove(T item) { StandInItems.Remove(item); NotifyDataSetChanged(); }
    }

    /// <summary>Base of the list-like views; rows are real child views, rebuilt from the adapter in the device's layout pass.</summary>
    public abstract class AdapterView : ViewGroup
    {
        public interface IOnItemClickListener { void OnItemClick(AdapterView parent, View view, int position, long id); }
        public interface IOnItemSelectedListener { void OnItemSelected(AdapterView parent, View view, int position, long id); void OnNothingSelected(AdapterView parent); }
        public interface IOnItemLongClickListener { bool OnItemLongClick(AdapterView parent, View view, int position, long id); }
        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
        }
        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
        }
        public class NothingSelectedEventArgs : EventArgs { public NothingSelectedEventArgs(AdapterView parent) { Parent = parent; } public AdapterView Parent { get; } }
        public class ItemLongClickEventArgs : EventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) { Handled = handled; Parent = parent; View = view; Position = position; Id = id; }
            public bool Handled { get; set; } public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
        }

        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public event EventHandler<NothingSelectedEventArgs> NothingSelected;
        public IOnItemClickListener OnItemClickListener { get; set; }
        public IOnItemSelectedListener OnItemSelectedListener { get; set; }
        public IOnItemLongClickListener OnItemLongClickListener { get; set; }

        internal IAdapter StandInAdapter;
        internal bool StandInNeedsPopulate;
        internal void StandInSetAdapter(IAdapter adapter)
        {
            if (StandInAdapter is BaseAdapter old) old.StandInChanged -= MarkDirty;
            StandInAdapter = adapter;
            if (adapter is BaseAdapter b) b.StandInChanged += MarkDirty;
            MarkDirty();
        }
        void MarkDirty() { StandInNeedsPopulate = true; Device.Dirty(); }
        internal abstract void StandInPopulate();
        /// <summary>Stand-in only: the row views, in adapter order.</summary>
        public virtual IList<View> StandInRows => StandInChildren.ToList();

        public int Count => StandInAdapter?.Count ?? 0;
        public Java.Lang.Object GetItemAtPosition(int position) => StandInAdapter?.GetItem(position);
        public long GetItemIdAtPosition(int position) => StandInAdapter?.GetItemId(position) ?? -1;
        public virtual int SelectedItemPosition { get; protected set; } = -1;
        public Java.Lang.Object SelectedItem => SelectedItemPosition >= 0 && SelectedItemPosition < Count ? GetItemAtPosition(SelectedItemPosition) : null;
        public long SelectedItemId => SelectedItemPosition >= 0 ? GetItemIdAtPosition(SelectedItemPosition) : -1;
        public View EmptyView { get; set; }
        public int FirstVisiblePosition => 0;
        public int LastVisiblePosition => Count - 1;
        public int GetPositionForView(View view) { for (var v = view; v != null; v = v.StandInParent) if (v.StandInParent == this) return StandInRows.IndexOf(v); return -1; }

        public bool PerformItemClick(View view, int position, long id)
        {
            var handled = false;
            if (OnItemClickListener != null) { OnItemClickListener.OnItemClick(this, view, position, id); handled = true; }
            if (ItemClick != null) { ItemClick(this, new ItemClickEventArgs(this, view, position, id)); handled = true; }
            return handled;
        }
        internal bool StandInHasItemClick => OnItemClickListener != null || ItemClick != null;
        internal bool StandInItemLongClick(View view, int position)
        {
            var a = new ItemLongClickEventArgs(true, this, view, position, GetItemIdAtPosition(position));
            if (OnItemLongClickListener != null) return OnItemLongClickListener.OnItemLongClick(this, view, position, a.Id);
            if (ItemLongClick != null) { ItemLongClick(this, a); return a.Handled; }
            return false;
        }
        internal void StandInRaiseSelected(int position)
        {
            if (position < 0) { OnItemSelectedListener?.OnNothingSelected(this); NothingSelected?.Invoke(this, new NothingSelectedEventArgs(this)); return; }
            var v = StandInChildren.FirstOrDefault();
            OnItemSelectedListener?.OnItemSelected(this, v, position, GetItemIdAtPosition(position));
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, v, position, GetItemIdAtPosition(position)));
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : IAdapter
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public virtual T Adapter { get => (T)StandInAdapter; set => StandInSetAdapter(value); }
    }

    public class ListView : AdapterView<IListAdapter>
    {
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        public ChoiceMode ChoiceMode { get; set; }
        public int DividerHeight { get; set; }
        public Drawable Divider { get; set; }
        public void SetSelection(int position) { }
        public void SmoothScrollToPosition(int position) { }
        public void SetItemChecked(int position, bool value) { }
        public void AddHeaderView(View v) { }
        public void AddFooterView(View v) { }
        internal override void StandInPopulate()
        {
            StandInNeedsPopulate = false;
            var old = StandInChildren.ToList();
            RemoveAllViews();
            var a = StandInAdapter; if (a == null) return;
            for (int i = 0; i < a.Count; i++)
            {
                var convert = i < old.Count && a.GetItemViewType(i) == 0 ? old[i] : null;
                var row = a.GetView(i, convert, this);
                if (row == null) continue;
                row.StandInParent?.RemoveView(row);
                AddView(row);
            }
        }
    }

    public class GridView : ListView
    {
        public GridView(Context context) : base(context) { }
        public GridView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public int NumColumns { get; set; }
    }

    public class Spinner : AdapterView<ISpinnerAdapter>
    {
        int notified = -1;
        public Spinner(Context context) : base(context) { }
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Spinner(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        public override ISpinnerAdapter Adapter
        {
            get => base.Adapter;
            set { base.Adapter = value; SelectedItemPosition = value != null && value.Count > 0 ? 0 : -1; notified = -1; }
        }
        public string Prompt { get; set; }
        public void SetSelection(int position) { if (position >= 0 && position < Count) { SelectedItemPosition = position; StandInNeedsPopulate = true; Device.Dirty(); } }
        public void SetSelection(int position, bool animate) => SetSelection(position);
        /// <summary>Stand-in only: the texts of all items.</summary>
        public IList<string> StandInItemTexts => Enumerable.Range(0, Count).Select(i => (StandInAdapter as BaseAdapter)?.StandInItemText(i, this) ?? Device.TextOf(StandInAdapter.GetView(i, null, this))).ToList();
        internal override void StandInPopulate()
        {
            StandInNeedsPopulate = false;
            RemoveAllViews();
            if (StandInAdapter != null && SelectedItemPosition >= 0 && SelectedItemPosition < Count)
            {
                var v = StandInAdapter.GetView(SelectedItemPosition, null, this);
                if (v != null) { v.StandInParent?.RemoveView(v); AddView(v); }
            }
        }
        /// <summary>Android reports the selection in its layout pass; so does the device.</summary>
        internal bool StandInNotifySelection()
        {
            if (notified == SelectedItemPosition) return false;
            notified = SelectedItemPosition;
            StandInRaiseSelected(SelectedItemPosition);
            return true;
        }
        public override IList<View> StandInRows => new List<View>();
    }

    public class DatePicker : FrameLayout
    {
        public interface IOnDateChangedListener { void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth); }
        public class DateChangedEventArgs : EventArgs
        {
            public DateChangedEventArgs(int year, int monthOfYear, int dayOfMonth) { Year = year; MonthOfYear = monthOfYear; DayOfMonth = dayOfMonth; }
            public int Year { get; } public int MonthOfYear { get; } public int DayOfMonth { get; }
        }
        DateTime date = DateTime.Today;
        IOnDateChangedListener listener;
        public DatePicker(Context context) : base(context) { }
        public DatePicker(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public event EventHandler<DateChangedEventArgs> DateChanged;
        public int Year => date.Year;
        /// <summary>0-based, as Java's.</summary>
        public int Month => date.Month - 1;
        public int DayOfMonth => date.Day;
        public DateTime DateTime { get => date; set => UpdateDate(value.Year, value.Month - 1, value.Day); }
        /// <summary>Milliseconds since 1970 (UTC), as Java's; 0 = none.</summary>
        public long MinDate { get; set; }
        public long MaxDate { get; set; }
        public bool CalendarViewShown { get; set; }
        public bool SpinnersShown { get; set; }
        public int FirstDayOfWeek { get; set; } = 1;
        public void Init(int year, int monthOfYear, int dayOfMonth, IOnDateChangedListener onDateChangedListener) { listener = onDateChangedListener; date = Make(year, monthOfYear, dayOfMonth); }
        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            var d = Make(year, month, dayOfMonth);
            if (d == date) return;
            date = d;
            Device.Dirty();
            listener?.OnDateChanged(this, Year, Month, DayOfMonth);
            DateChanged?.Invoke(this, new DateChangedEventArgs(Year, Month, DayOfMonth));
        }
        static DateTime Make(int y, int m, int d) => new DateTime(y, 1, 1).AddMonths(m).AddDays(d - 1);
        /// <summary>Stand-in only: what the user's pick becomes, kept within MinDate/MaxDate as the real picker does.</summary>
        public DateTime StandInClamp(DateTime d)
        {
            if (MinDate != 0) { var min = DateTimeOffset.FromUnixTimeMilliseconds(MinDate).LocalDateTime.Date; if (d.Date < min) d = min; }
            if (MaxDate != 0) { var max = DateTimeOffset.FromUnixTimeMilliseconds(MaxDate).LocalDateTime.Date; if (d.Date > max) d = max; }
            return d.Date;
        }
    }

    public class TimePicker : FrameLayout
    {
        public class TimeChangedEventArgs : EventArgs { public TimeChangedEventArgs(int hourOfDay, int minute) { HourOfDay = hourOfDay; Minute = minute; } public int HourOfDay { get; } public int Minute { get; } }
        int hour, minute;
        public TimePicker(Context context) : base(context) { hour = DateTime.Now.Hour; minute = DateTime.Now.Minute; }
        public TimePicker(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public event EventHandler<TimeChangedEventArgs> TimeChanged;
        public int Hour { get => hour; set { hour = value; TimeChanged?.Invoke(this, new TimeChangedEventArgs(hour, minute)); Device.Dirty(); } }
        public int Minute { get => minute; set { minute = value; TimeChanged?.Invoke(this, new TimeChangedEventArgs(hour, minute)); Device.Dirty(); } }
        public Java.Lang.Integer CurrentHour { get => new Java.Lang.Integer(hour); set => Hour = value.IntValue(); }
        public Java.Lang.Integer CurrentMinute { get => new Java.Lang.Integer(minute); set => Minute = value.IntValue(); }
        public bool Is24HourView { get; private set; }
        public void SetIs24HourView(bool is24) => Is24HourView = is24;
    }

    public class PopupWindow : Java.Lang.Object
    {
        public PopupWindow(View contentView, int width, int height) { ContentView = contentView; }
        public PopupWindow(Context context) { }
        public View ContentView { get; set; }
        public bool IsShowing { get; private set; }
        public bool Focusable { get; set; }
        public bool OutsideTouchable { get; set; }
        public void ShowAsDropDown(View anchor) => IsShowing = true;
        public void ShowAtLocation(View parent, GravityFlags gravity, int x, int y) => IsShowing = true;
        public void Dismiss() => IsShowing = false;
        public void SetBackgroundDrawable(Drawable background) { }
    }
}

namespace Java.Lang
{
    public class IndexOutOfBoundsException : Exception { public IndexOutOfBoundsException(string message) : base(message) { } }
}

namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public enum PluginState { On = 0, OnDemand = 1, Off = 2 }
        public enum LayoutAlgorithm { Normal = 0, SingleColumn = 1, NarrowColumns = 2, TextAutosizing = 3 }
        public bool JavaScriptEnabled { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool DisplayZoomControls { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }
        public bool DomStorageEnabled { get; set; }
        public bool AllowFileAccess { get; set; } = true;
        public bool JavaScriptCanOpenWindowsAutomatically { get; set; }
        public string DefaultTextEncodingName { get; set; }
        public int TextZoom { get; set; } = 100;
        public void SetPluginState(PluginState state) { }
        public void SetSupportZoom(bool support) { }
        public void SetLayoutAlgorithm(LayoutAlgorithm l) { }
        public void SetAppCacheEnabled(bool flag) { }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public WebViewClient() { }
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => ShouldOverrideUrlLoading(view, request?.Url?.ToString());
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
        public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl) { }
    }
    public enum ClientError { Unknown = -1, HostLookup = -2, Connect = -6, Timeout = -8, File = -13, FileNotFound = -14 }
    public interface IWebResourceRequest { Android.Net.Uri Url { get; } bool IsForMainFrame { get; } string Method { get; } }
    public class WebChromeClient : Java.Lang.Object
    {
        public WebChromeClient() { }
        public virtual void OnProgressChanged(WebView view, int newProgress) { }
        public virtual void OnReceivedTitle(WebView view, string title) { }
    }

    /// <summary>Shows the URL (or data) it was asked to load; navigation is reported to its client as a page start/finish.</summary>
    public class WebView : Android.Widget.FrameLayout
    {
        WebViewClient client;
        WebChromeClient chrome;
        readonly List<string> history = new List<string>();
        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public WebView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }
        public string Title { get; private set; }
        /// <summary>Stand-in only: the data given to LoadData/LoadDataWithBaseURL.</summary>
        public string StandInData { get; private set; }
        public void SetWebViewClient(WebViewClient c) => client = c;
        public void SetWebChromeClient(WebChromeClient c) => chrome = c;
        public WebViewClient WebViewClient => client;
        public void LoadUrl(string url)
        {
            Url = url; StandInData = null; history.Add(url); Device.Dirty();
            var c = client;
            Device.Post(() => { c?.OnPageStarted(this, url, null); chrome?.OnProgressChanged(this, 100); c?.OnPageFinished(this, url); }, 0, this);
        }
        public void LoadUrl(string url, IDictionary<string, string> additionalHttpHeaders) => LoadUrl(url);
        public void LoadData(string data, string mimeType, string encoding) { StandInData = data; Url = "data:" + mimeType; Device.Dirty(); var c = client; Device.Post(() => c?.OnPageFinished(this, Url), 0, this); }
        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) { StandInData = data; Url = baseUrl ?? "about:blank"; Device.Dirty(); var c = client; Device.Post(() => c?.OnPageFinished(this, Url), 0, this); }
        /// <summary>Stand-in only: the user follows a link in the page (the client may take it over).</summary>
        public void StandInFollowLink(string url) { if (client == null || !client.ShouldOverrideUrlLoading(this, url)) LoadUrl(url); }
        public bool CanGoBack() => history.Count > 1;
        public void GoBack() { if (history.Count > 1) { history.RemoveAt(history.Count - 1); var u = history[history.Count - 1]; history.RemoveAt(history.Count - 1); LoadUrl(u); } }
        public void Reload() { if (Url != null) LoadUrl(Url); }
        public void StopLoading() { }
        public void ClearCache(bool includeDiskFiles) { }
        public void ClearHistory() => history.Clear();
        public void AddJavascriptInterface(Java.Lang.Object obj, string name) { }
        public void EvaluateJavascript(string script, Java.Lang.Object resultCallback) { }
    }
}
