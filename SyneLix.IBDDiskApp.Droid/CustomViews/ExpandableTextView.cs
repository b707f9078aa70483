/*
 * Shortens a TextView to a line limit, appends a tappable "more" or "less" label, and toggles
 * between full and shortened text on each tap. RegisterTextView sets the labels and limit, and
 * MakeTextViewResizable saves the original text and waits for layout. OnGlobalLayout then rewrites
 * the text, and AddClickablePartTextViewResizable attaches the span whose tap calls OnClick, which
 * starts the cycle again.
 */
using Android.Views;
using Android.Widget;
using System;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Java.Lang;
using Android.Runtime;
using SyneLix.IBDDiskApp.Droid.Utils;

namespace SyneLix.IBDDiskApp.Droid.CustomViews
{
    [global::Android.Runtime.Preserve(AllMembers = true)]
    public class ExpandableTextView : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener, IExpandableListner
    {
        private int maxLines = 5;
        private int registeredMaxLines = 5;
        private bool isViewMore;
        private string _VIEW_MORE = ("View More");
        private string _VIEW_LESS = ("View Less");
        private string expandText="";
        private int lineEndIndex;
        private Java.Lang.String javaString;
        private TextView txtvExpandable;
        private ViewTreeObserver viewTreeObserver;
        private SpannableStringBuilder spannableStringBuilder;

        #region Singelton
        private static ExpandableTextView expandableTextView;
        /// <summary>
        /// A single shared instance holds the view, labels and limits of whichever TextView was
        /// registered last.
        /// </summary>
        public static ExpandableTextView Instance
        {
            get
            {
                if (expandableTextView == null)
                {
                    expandableTextView = new ExpandableTextView();
                }
                return expandableTextView;
            }
        }
        #endregion

        /// <summary>
        /// Starts collapsed with maxLines, or expanded with -1, which OnGlobalLayout treats as no
        /// limit.
        /// </summary>
        public void RegisterTextView(TextView txtvExpandable, string viewmore, string viewless, int maxLines = 5, bool isViewMore = true)
        {
            this._VIEW_MORE = viewmore;
            this._VIEW_LESS = viewless;
            this.txtvExpandable = txtvExpandable;
            this.maxLines = maxLines;
            this.registeredMaxLines = maxLines;
            this.isViewMore = isViewMore;
            expandText = isViewMore ? _VIEW_MORE : _VIEW_LESS;
            MakeTextViewResizable(isViewMore ? maxLines : -1, isViewMore);
        }

        public void MakeTextViewResizable(int maxLines, bool isViewMore)
        {
            this.isViewMore = isViewMore;
            this.maxLines = maxLines;

            // The original text is saved to Tag only once, so later shortened text never
            // overwrites it. OnClick restores the text from Tag.
            if (txtvExpandable.Tag == null)
            {
                txtvExpandable.Tag = txtvExpandable.Text;
            }
            viewTreeObserver = txtvExpandable.ViewTreeObserver;
            // Layout and LineCount are only usable after a layout pass, so the rewrite waits for
            // OnGlobalLayout.
            viewTreeObserver.AddOnGlobalLayoutListener(this);
        }

        public void OnGlobalLayout()
        {
            viewTreeObserver = txtvExpandable.ViewTreeObserver;
            // Removed first so each MakeTextViewResizable call rewrites the text once; the text
            // changes below would otherwise cause it to run again.
            viewTreeObserver.RemoveOnGlobalLayoutListener(this);
            if (maxLines > 0 && txtvExpandable.LineCount >= maxLines)
            {
                lineEndIndex = txtvExpandable.Layout.GetLineEnd(maxLines - 1);
                javaString = new Java.Lang.String(txtvExpandable.Text);
                txtvExpandable.Text = javaString.SubSequence(0, System.Math.Max(0, lineEndIndex - expandText.Length - 12)) + "... " + expandText;
                txtvExpandable.MovementMethod = LinkMovementMethod.Instance;
                // Newlines become <br /> before HTML parsing so line breaks survive, and
                // LinkMovementMethod lets the span receive taps.
                txtvExpandable.SetText(AddClickablePartTextViewResizable(Html.FromHtml(txtvExpandable.Text.Replace("\n", "<br />"))), TextView.BufferType.Spannable);
            }
            else
            {
                // Used when expanded (limit −1) or when the text is within the limit: keeps all
                // lines and appends two spaces and the label.
                lineEndIndex = txtvExpandable.Layout.GetLineEnd(txtvExpandable.Layout.LineCount - 1);
                javaString = new Java.Lang.String(txtvExpandable.Text);
                txtvExpandable.Text = javaString.SubSequence(0, lineEndIndex) + "  " + expandText;
                txtvExpandable.MovementMethod = LinkMovementMethod.Instance;
                txtvExpandable.SetText(AddClickablePartTextViewResizable(Html.FromHtml(txtvExpandable.Text.Replace("\n", "<br />"))), TextView.BufferType.Spannable);
            }
        }

        private SpannableStringBuilder AddClickablePartTextViewResizable(ISpanned strSpanned)
        {
            string str = strSpanned.ToString();
            spannableStringBuilder = new SpannableStringBuilder(strSpanned);
            // The span covers the first occurrence of the label. If the label is missing from the
            // parsed text, nothing is clickable.
            if (str.Contains(expandText))
            {
                spannableStringBuilder.SetSpan(new ExpandableClickableSpan(this), str.IndexOf(expandText), str.IndexOf(expandText) + expandText.Length, (SpanTypes)0);
            }
            return spannableStringBuilder;
        }

        public void OnClick()
        {
            if (isViewMore)
            {
                // Reassigning the layout parameters requests a new layout, so the listener added
                // by MakeTextViewResizable runs on the restored text.
                txtvExpandable.LayoutParameters = txtvExpandable.LayoutParameters;
                txtvExpandable.SetText(txtvExpandable.Tag.ToString(), TextView.BufferType.Spannable);
                txtvExpandable.Invalidate();
                expandText = _VIEW_LESS;
                isViewMore = false;
                MakeTextViewResizable(-1, isViewMore);
            }
            else
            {
                txtvExpandable.LayoutParameters = txtvExpandable.LayoutParameters;
                txtvExpandable.SetText(txtvExpandable.Tag.ToString(), TextView.BufferType.Spannable);
                txtvExpandable.Invalidate();
                expandText = _VIEW_MORE;
                isViewMore = true;
                // maxLines was −1 while expanded, so collapsing restores the limit given to
                // RegisterTextView.
                MakeTextViewResizable(registeredMaxLines, isViewMore);
            }
        }

    }
}
