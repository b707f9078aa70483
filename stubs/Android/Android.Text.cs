// Stand-in for Mono.Android's Android.Text (+ .Method, .Style) on a console "device", written from the app's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Graphics;
using Android.Views;
using Java.Lang;

namespace Android.Text
{
    public enum SpanTypes { InclusiveExclusive = 17, InclusiveInclusive = 18, ExclusiveExclusive = 33, ExclusiveInclusive = 34, Paragraph = 51 }
    public enum BreakStrategy { Simple = 0 }
    public enum FromHtmlOptions { ModeLegacy = 0 }

    public interface ISpanned : ICharSequence { }
    public interface ISpannable : ISpanned { }
    public interface IEditable : ICharSequence { void Clear(); }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
        /// <summary>The new text (a string, so ToString() gives it).</summary>
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }

    public interface ITextWatcher
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(ICharSequence s, int start, int count, int after);
        void OnTextChanged(ICharSequence s, int start, int before, int count);
    }

    /// <summary>Text with spans; the spans are kept so that clickable ones can be tapped.</summary>
    public class SpannableStringBuilder : Java.Lang.Object, ISpannable, IEditable
    {
        string text;
        internal readonly List<Java.Lang.Object> StandInSpans = new List<Java.Lang.Object>();
        public SpannableStringBuilder(string text) { this.text = text ?? ""; }
        /// <summary>
        /// Only the text and the spans of another SpannableStringBuilder are kept; spans of any
        /// other ICharSequence are lost.
        /// </summary>
        public SpannableStringBuilder(ICharSequence text) { this.text = text?.ToString() ?? ""; if (text is SpannableStringBuilder s) StandInSpans.AddRange(s.StandInSpans); }
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            // Only the span object is kept, and start, end and flags are dropped, unlike Android,
            // which records each span's range so spans can be queried by position.
            if (start < 0 || end > text.Length || start > end) throw new IndexOutOfBoundsException("setSpan (" + start + " ... " + end + ") ends beyond length " + text.Length);
            StandInSpans.Add(what);
        }
        public void Clear() { text = ""; StandInSpans.Clear(); }
        public char CharAt(int index) => text[index];
        public int Length() => text.Length;
        public override string ToString() => text;
        public IEnumerator<char> GetEnumerator() => text.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => text.GetEnumerator();
    }

    public static class Html
    {
        /// <summary>Drops the tags, keeps line breaks and decodes entities (enough for a text console).</summary>
        public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlOptions.ModeLegacy);
        /// <summary>
        /// The flags are ignored and every tag is stripped, so no style or URL spans come out,
        /// unlike Android, which turns tags such as b and a into spans.
        /// </summary>
        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            var s = source ?? "";
            s = Regex.Replace(s, @"<\s*br\s*/?\s*>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<\s*/\s*(p|div|h\d|li)\s*>", "\n\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<\s*li[^>]*>", "• ", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]+>", "");
            s = System.Net.WebUtility.HtmlDecode(s);
            return new SpannableStringBuilder(s.TrimEnd('\n'));
        }
    }

    /// <summary>The lines of a text as a console lays them out (new lines, then wrapped at a fixed width).</summary>
    public class Layout : Java.Lang.Object
    {
        readonly List<int> ends = new List<int>();
        readonly List<int> starts = new List<int>();
        internal Layout(string text, int width)
        {
            text = text ?? "";
            int pos = 0;
            foreach (var line in text.Split('\n'))
            {
                int i = 0;
                do
                {
                    int len = System.Math.Min(width, line.Length - i);
                    starts.Add(pos + i); ends.Add(pos + i + len);
                    i += len;
                } while (i < line.Length);
                pos += line.Length + 1;
            }
            if (ends.Count > 0) ends[ends.Count - 1] = System.Math.Min(ends[ends.Count - 1], text.Length);
        }
        public int LineCount => ends.Count;
        public int GetLineEnd(int line) => line < 0 ? 0 : line >= ends.Count ? ends[ends.Count - 1] : (line < ends.Count - 1 ? ends[line] + (starts[line + 1] > ends[line] ? 1 : 0) : ends[line]);
    }

    public class TextPaint : Paint
    {
        public bool UnderlineText { get; set; }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod { }
    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        static readonly LinkMovementMethod instance = new LinkMovementMethod();
        public static IMovementMethod Instance => instance;
    }
    public class ScrollingMovementMethod : Java.Lang.Object, IMovementMethod
    {
        static readonly ScrollingMovementMethod instance = new ScrollingMovementMethod();
        public static IMovementMethod Instance => instance;
    }
}

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object { }
    public abstract class ClickableSpan : CharacterStyle
    {
        protected ClickableSpan() { }
        public abstract void OnClick(View widget);
        /// <summary>
        /// Does nothing in this stub, unlike Android, where the default sets the paint's color to
        /// the link color and turns underlining on.
        /// </summary>
        public virtual void UpdateDrawState(TextPaint ds) { }
    }
}
