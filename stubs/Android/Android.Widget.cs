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

    // ---------------------------------------------------------------- text
    public class TextView : View
    {
        public enum BufferType { Normal = 0, Spannable = 1 }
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

        public string Text { get => text; set => StandInSetText(value ?? "", null, 0, text.Length, (value ?? "").Length, true); }
        public ICharSequence TextFormatted { get => formatted ?? new Java.Lang.String(text); set => StandInSetText(value?.ToString() ?? "", value, 0, text.Length, value?.ToString().Length ?? 0, true); }
        public void SetText(int resid) => Text = Resources.GetString(resid);
        public void SetText(string text, BufferType type) => Text = text;
        public void SetText(ICharSequence text, BufferType type) => TextFormatted = text;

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
        public string Error { get; set; }
        public Color StandInTextColor { get; private set; } = Color.Black;
        public void SetTextColor(Color color) => StandInTextColor = color;
        public Typeface Typeface { get; set; } = Typeface.Default;
        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = Typeface.Create(tf, style);
        public GravityFlags Gravity { get; set; }
        public int MaxLines { get; set; } = int.MaxValue;
        public void SetMaxLines(int maxLines) => MaxLines = maxLines;
        /// <summary>
        /// Both arguments are ignored in this stub; Android adds the extra spacing and applies the
        /// multiplier to each line's height.
        /// </summary>
        public void SetLineSpacing(float add, float mult) { }
        public BreakStrategy BreakStrategy { get; set; }
        public IMovementMethod MovementMethod { get; set; }
        public ActionMode.ICallback CustomSelectionActionModeCallback { get; set; }
        /// <summary>
        /// The count comes from console lines of 40 characters. Android measures lines against the
        /// view's laid-out width in pixels.
        /// </summary>
        public int LineCount => Layout.LineCount;
        /// <summary>Lines as a console lays them out: split at new lines and wrapped at 40 characters.</summary>
        public Layout Layout => new Layout(text, 40);
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { FocusableInTouchMode = true; Focusable = true; }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { FocusableInTouchMode = !StandInAttributes.TryGetValue("focusableInTouchMode", out var f) || f != "false"; Focusable = true; }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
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

    public class Button : TextView
    {
        public Button(Context context) : base(context) { Focusable = true; }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Focusable = true; if (!StandInAttributes.ContainsKey("clickable")) Clickable = true; }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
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
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected CheckBox(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public override void Toggle() { if (!Checked) Checked = true; }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Switch(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected Switch(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>
        /// The resource is ignored in this stub; Android replaces the switch's track drawable with
        /// it.
        /// </summary>
        public void SetTrackResource(int resId) { }
    }

    public class RadioGroup : LinearLayout
    {
        public class CheckedChangeEventArgs : EventArgs { public CheckedChangeEventArgs(int checkedId) { CheckedId = checkedId; } public int CheckedId { get; } }
        public RadioGroup(Context context) : base(context) { }
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        public int CheckedRadioButtonId { get; private set; } = -1;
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
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (StandInAttributes.TryGetValue("src", out var src)) { StandInImage = src; var id = Device.Res.ReferenceId(src, 0); if (id != 0) Drawable = Device.Res.GetDrawable(id); }
        }
        protected ImageView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>Stand-in only: a short description of what is shown ("@drawable/x", "bitmap 500x500", ...), or null.</summary>
        public string StandInImage { get; private set; }
        public Drawable Drawable { get; private set; }
        public Bitmap StandInBitmap { get; private set; }
        public void SetImageBitmap(Bitmap bm) { StandInBitmap = bm; Drawable = bm == null ? null : new BitmapDrawable(bm); StandInImage = bm == null ? null : "bitmap " + bm.Width + "x" + bm.Height; Device.Dirty(); }
        public void SetImageResource(int resId) { Drawable = resId == 0 ? null : Device.Res.GetDrawable(resId); StandInBitmap = null; StandInImage = resId == 0 ? null : "@drawable/" + (Device.Res.NameOf(resId) ?? resId.ToString()); Device.Dirty(); }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Focusable = true; Clickable = true; }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Focusable = true; Clickable = true; }
        protected ImageButton(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        /// <summary>
        /// Any value is stored as given in this stub. Android keeps progress within the bar's
        /// range, up to Max.
        /// </summary>
        public int Progress { get; set; }
        public int Max { get; set; } = 100;
        public bool Indeterminate { get; set; }
    }

    // ---------------------------------------------------------------- layouts
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected FrameLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { Orientation = StandInAttributes.TryGetValue("orientation", out var o) && o == "vertical" ? Orientation.Vertical : Orientation.Horizontal; }
        protected LinearLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Orientation Orientation { get; set; }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected RelativeLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ScrollView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>
        /// Any direction other than Up jumps to a fixed offset of 100000, and the method returns
        /// true every time. Android scrolls to the actual top or bottom of the content.
        /// </summary>
        public bool FullScroll(FocusSearchDirection direction) { ScrollTo(0, direction == FocusSearchDirection.Up ? 0 : 100000); return true; }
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
        internal ArrayAdapter(Context context, int resource, int textViewResourceId, IEnumerable<object> items)
        {
            StandInContext = context; StandInResource = resource; StandInTextViewId = textViewResourceId; StandInItems = items?.ToList() ?? new List<object>();
            StandInDropDownResource = resource;
        }
        public override int Count => StandInItems.Count;
        public override long GetItemId(int position) => position;
        public override Java.Lang.Object GetItem(int position) => StandInItems[position] as Java.Lang.Object ?? (Java.Lang.Object)StandInItems[position]?.ToString();
        public void SetDropDownViewResource(int resource) => StandInDropDownResource = resource;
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
        public ArrayAdapter(Context context, int resource, IList<T> objects) : base(context, resource, 0, objects?.Cast<object>()) { }
    }

    /// <summary>Base of the list-like views; rows are real child views, rebuilt from the adapter in the device's layout pass.</summary>
    public abstract class AdapterView : ViewGroup
    {
        public interface IOnItemClickListener { void OnItemClick(AdapterView parent, View view, int position, long id); }
        public interface IOnItemSelectedListener { void OnItemSelected(AdapterView parent, View view, int position, long id); void OnNothingSelected(AdapterView parent); }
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

        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public event EventHandler<NothingSelectedEventArgs> NothingSelected;
        public IOnItemClickListener OnItemClickListener { get; set; }
        public IOnItemSelectedListener OnItemSelectedListener { get; set; }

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
        public long GetItemIdAtPosition(int position) => StandInAdapter?.GetItemId(position) ?? -1;
        public virtual int SelectedItemPosition { get; protected set; } = -1;

        public bool PerformItemClick(View view, int position, long id)
        {
            var handled = false;
            if (OnItemClickListener != null) { OnItemClickListener.OnItemClick(this, view, position, id); handled = true; }
            if (ItemClick != null) { ItemClick(this, new ItemClickEventArgs(this, view, position, id)); handled = true; }
            return handled;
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

    public class Spinner : AdapterView<ISpinnerAdapter>
    {
        int notified = -1;
        public Spinner(Context context) : base(context) { }
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public override ISpinnerAdapter Adapter
        {
            get => base.Adapter;
            set { base.Adapter = value; SelectedItemPosition = value != null && value.Count > 0 ? 0 : -1; notified = -1; }
        }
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
        public event EventHandler<DateChangedEventArgs> DateChanged;
        public int Year => date.Year;
        /// <summary>0-based, as Java's.</summary>
        public int Month => date.Month - 1;
        public int DayOfMonth => date.Day;
        public DateTime DateTime { get => date; set => UpdateDate(value.Year, value.Month - 1, value.Day); }
        /// <summary>Milliseconds since 1970 (UTC), as Java's; 0 = none.</summary>
        public long MinDate { get; set; }
        public long MaxDate { get; set; }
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
        public event EventHandler<TimeChangedEventArgs> TimeChanged;
        public int Hour { get => hour; set { hour = value; TimeChanged?.Invoke(this, new TimeChangedEventArgs(hour, minute)); Device.Dirty(); } }
        public int Minute { get => minute; set { minute = value; TimeChanged?.Invoke(this, new TimeChangedEventArgs(hour, minute)); Device.Dirty(); } }
        public bool Is24HourView { get; private set; }
        public void SetIs24HourView(bool is24) => Is24HourView = is24;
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
        public enum PluginState { On = 0 }
        public bool JavaScriptEnabled { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool DisplayZoomControls { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }
        public void SetPluginState(PluginState state) { }
        /// <summary>
        /// The value is dropped in this stub; Android stores whether the page may be zoomed.
        /// </summary>
        public void SetSupportZoom(bool support) { }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public WebViewClient() { }
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
    }
    public class WebChromeClient : Java.Lang.Object
    {
        public virtual void OnProgressChanged(WebView view, int newProgress) { }
    }

    /// <summary>Shows the URL (or data) it was asked to load; navigation is reported to its client as a page start/finish.</summary>
    public class WebView : Android.Widget.FrameLayout
    {
        WebViewClient client;
        WebChromeClient chrome;
        readonly List<string> history = new List<string>();
        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }
        /// <summary>Stand-in only: the data given to LoadData/LoadDataWithBaseURL.</summary>
        public string StandInData { get; private set; }
        public void SetWebViewClient(WebViewClient c) => client = c;
        /// <summary>
        /// Nothing is fetched in this stub. The client gets a page start with a null favicon,
        /// progress 100 and a page finish, all in one posted callback. Android loads the page and
        /// reports each of these as the load goes on.
        /// </summary>
        public void LoadUrl(string url)
        {
            Url = url; StandInData = null; history.Add(url); Device.Dirty();
            var c = client;
            Device.Post(() => { c?.OnPageStarted(this, url, null); chrome?.OnProgressChanged(this, 100); c?.OnPageFinished(this, url); }, 0, this);
        }
    }
}
