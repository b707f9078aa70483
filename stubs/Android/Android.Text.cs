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
    public enum BreakStrategy { Simple = 0, HighQuality = 1, Balanced = 2 }
    public enum FromHtmlOptions { ModeLegacy = 0, ModeCompact = 63 }
    [Flags]
    public enum InputTypes
    {
        Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4, TextVariationEmailAddress = 0x20, TextVariationPersonName = 0x60,
        TextVariationPassword = 0x80, TextVariationVisiblePassword = 0x90, NumberVariationPassword = 0x10, DatetimeVariationDate = 0x10,
        TextFlagCapWords = 0x2000, TextFlagCapSentences = 0x4000, TextFlagMultiLine = 0x20000, TextFlagNoSuggestions = 0x80000, NumberFlagDecimal = 0x2000
    }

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

    public static class TextUtils
    {
        public enum TruncateAt { Start = 0, Middle = 1, End = 2, Marquee = 3 }
        public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);
        public static bool IsEmpty(ICharSequence str) => str == null || str.Length() == 0;
        public static string Join(string delimiter, IEnumerable<object> tokens) => string.Join(delimiter, tokens);
        public static bool IsDigitsOnly(string str) => str != null && str.All(char.IsDigit);
        public static string HtmlEncode(string s) => System.Net.WebUtility.HtmlEncode(s);
    }

    /// <summary>Text with spans; the spans are kept so that clickable ones can be tapped.</summary>
    public class SpannableStringBuilder : Java.Lang.Object, ISpannable, IEditable
    {
        string text;
        internal readonly List<Java.Lang.Object> StandInSpans = new List<Java.Lang.Object>();
        public SpannableStringBuilder() { text = ""; }
        public SpannableStringBuilder(string text) { this.text = text ?? ""; }
        public SpannableStringBuilder(ICharSequence text) { this.text = text?.ToString() ?? ""; if (text is SpannableStringBuilder s) StandInSpans.AddRange(s.StandInSpans); }
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end > text.Length || start > end) throw new IndexOutOfBoundsException("setSpan (" + start + " ... " + end + ") ends beyond length " + text.Length);
            StandInSpans.Add(what);
        }
        public void RemoveSpan(Java.Lang.Object what) => StandInSpans.Remove(what);
        public SpannableStringBuilder Append(string s) { text += s; return this; }
        public SpannableStringBuilder Append(ICharSequence s) { text += s?.ToString(); return this; }
        public SpannableStringBuilder Replace(int start, int end, string tb) { text = text.Substring(0, start) + tb + text.Substring(end); return this; }
        public SpannableStringBuilder Insert(int where, string tb) { text = text.Insert(where, tb); return this; }
        public SpannableStringBuilder Delete(int start, int end) { text = text.Remove(start, end - start); return this; }
        public void Clear() { text = ""; StandInSpans.Clear(); }
        public char CharAt(int index) => text[index];
        public int Length() => text.Length;
        public override string ToString() => text;
        public IEnumerator<char> GetEnumerator() => text.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => text.GetEnumerator();
    }

    public class SpannableString : SpannableStringBuilder
    {
        public SpannableString(string source) : base(source) { }
        public SpannableString(ICharSequence source) : base(source) { }
    }

    public static class Html
    {
        /// <summary>Drops the tags, keeps line breaks and decodes entities (enough for a text console).</summary>
        public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlOptions.ModeLegacy);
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
        public static string ToHtml(ISpanned text) => System.Net.WebUtility.HtmlEncode(text?.ToString() ?? "");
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
        public int GetLineStart(int line) => line < 0 || line >= starts.Count ? 0 : starts[line];
        public int GetLineVisibleEnd(int line) => line < 0 || line >= ends.Count ? 0 : ends[line];
        public int GetEllipsisCount(int line) => 0;
    }

    public class TextPaint : Paint
    {
        public TextPaint() { }
        public TextPaint(PaintFlags flags) : base(flags) { }
        public bool UnderlineText { get; set; }
        public int LinkColor { get; set; }
        public int BgColor { get; set; }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod { }
    public interface ITransformationMethod { }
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
    public class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod();
    }
    public class HideReturnsTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        public static HideReturnsTransformationMethod Instance { get; } = new HideReturnsTransformationMethod();
    }
    public class DigitsKeyListener : Java.Lang.Object
    {
        public static DigitsKeyListener GetInstance(string accepted) => new DigitsKeyListener();
    }
}

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object { }
    public abstract class ClickableSpan : CharacterStyle
    {
        protected ClickableSpan() { }
        public abstract void OnClick(View widget);
        public virtual void UpdateDrawState(TextPaint ds) { }
    }
    public class ForegroundColorSpan : CharacterStyle { public ForegroundColorSpan(Color color) { ForegroundColor = color.ToArgb(); } public ForegroundColorSpan(int color) { ForegroundColor = color; } public int ForegroundColor { get; } }
    public class BackgroundColorSpan : CharacterStyle { public BackgroundColorSpan(Color color) { } }
    public class UnderlineSpan : CharacterStyle { public UnderlineSpan() { } }
    public class StyleSpan : CharacterStyle { public StyleSpan(TypefaceStyle style) { Style = style; } public TypefaceStyle Style { get; } }
    public class RelativeSizeSpan : CharacterStyle { public RelativeSizeSpan(float proportion) { } }
    public class AbsoluteSizeSpan : CharacterStyle { public AbsoluteSizeSpan(int size) { } public AbsoluteSizeSpan(int size, bool dip) { } }
}
