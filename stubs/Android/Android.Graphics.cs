// Stand-in for Mono.Android's Android.Graphics (+ .Drawables, .Pdf), Android.Media.ExifInterface and AssetManager on a
// console "device", written from the app's callers. Nothing is rendered: canvases record the drawing calls,
// bitmaps are small in-memory objects saved in a simple own format (PNG/JPEG files are read for their size only).
// Deliberately no Android.Graphics.Point (the app has its own Point; see shared/gaps/external.md §2 item 2).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.Content.Res;
using Android.StandIn;

namespace Android.Graphics
{
    public struct Color : IEquatable<Color>
    {
        readonly int argb;
        public Color(int argb) { this.argb = argb; }
        public Color(byte r, byte g, byte b, byte a) { argb = (a << 24) | (r << 16) | (g << 8) | b; }
        public byte A { get => (byte)(argb >> 24); }
        public byte R { get => (byte)(argb >> 16); }
        public byte G { get => (byte)(argb >> 8); }
        public byte B { get => (byte)argb; }
        public int ToArgb() => argb;
        public bool Equals(Color other) => argb == other.argb;
        public override bool Equals(object obj) => obj is Color c && c.argb == argb;
        public override int GetHashCode() => argb;
        public override string ToString() => "#" + unchecked((uint)argb).ToString("X8");

        /// <summary>#RGB, #ARGB, #RRGGBB, #AARRGGBB or a few names, as Android's parseColor (which throws on anything else).</summary>
        public static Color ParseColor(string colorString)
        {
            var s = (colorString ?? "").Trim();
            if (s.StartsWith("#"))
            {
                var h = s.Substring(1);
                // A three- or four-digit form is widened here by doubling each digit, so "#F80"
                // becomes "#FF8800", and surrounding spaces are trimmed. Android's parseColor
                // accepts only six or eight hex digits after "#" and throws on both of these
                // inputs.
                if (h.Length == 3 || h.Length == 4) h = string.Concat(h.Select(c => new string(c, 2)));
                if (uint.TryParse(h, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var v))
                {
                    if (h.Length == 6) return new Color(unchecked((int)(0xFF000000 | v)));
                    if (h.Length == 8) return new Color(unchecked((int)v));
                }
            }
            switch (s.ToLowerInvariant())
            {
                case "black": return Black; case "white": return White; case "red": return Red; case "green": return Green; case "blue": return Blue;
                case "yellow": return Yellow; case "cyan": return Cyan; case "magenta": return Magenta; case "gray": case "grey": return Gray;
                case "lightgray": case "lightgrey": return LightGray; case "darkgray": case "darkgrey": return DarkGray; case "transparent": return Transparent;
            }
            throw new Java.Lang.IllegalArgumentException("Unknown color");
        }
        static Color C(uint v) => new Color(unchecked((int)v));
        public static Color Transparent => C(0x00000000);
        public static Color Black => C(0xFF000000);
        public static Color White => C(0xFFFFFFFF);
        public static Color Red => C(0xFFFF0000);
        public static Color Green => C(0xFF008000);
        public static Color Blue => C(0xFF0000FF);
        public static Color Yellow => C(0xFFFFFF00);
        public static Color Cyan => C(0xFF00FFFF);
        public static Color Magenta => C(0xFFFF00FF);
        public static Color Gray => C(0xFF808080);
        public static Color LightGray => C(0xFFD3D3D3);
        public static Color DarkGray => C(0xFFA9A9A9);
        public static Color SkyBlue => C(0xFF87CEEB);
    }

    [Flags] public enum PaintFlags { AntiAlias = 1 }
    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

    public class Typeface : Java.Lang.Object
    {
        Typeface(string name, TypefaceStyle style) { StandInName = name; Style = style; }
        /// <summary>Stand-in only: the family or asset name.</summary>
        public string StandInName { get; }
        public TypefaceStyle Style { get; }
        public static Typeface Default { get; } = new Typeface("sans-serif", TypefaceStyle.Normal);
        public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface(familyName ?? "sans-serif", style);
        public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface(family?.StandInName ?? "sans-serif", style);
        public override string ToString() => StandInName + (Style != TypefaceStyle.Normal ? " " + Style : "");
    }

    public class Rect : Java.Lang.Object
    {
        public int Left, Top, Right, Bottom;
        public Rect() { }
        public void Set(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Width() => Right - Left;
        public int Height() => Bottom - Top;
        public override string ToString() => "Rect(" + Left + ", " + Top + " - " + Right + ", " + Bottom + ")";
    }

    public class RectF : Java.Lang.Object
    {
        public float Left, Top, Right, Bottom;
        public RectF() { }
        public RectF(float left, float top, float right, float bottom) { Set(left, top, right, bottom); }
        public void Set(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public float Width() => Right - Left;
        public float Height() => Bottom - Top;
        public float CenterX() => (Left + Right) * 0.5f;
        public float CenterY() => (Top + Bottom) * 0.5f;
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RectF({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", Left, Top, Right, Bottom);
    }

    public class Matrix : Java.Lang.Object
    {
        internal float StandInRotation, StandInScaleX = 1, StandInScaleY = 1;
        public Matrix() { }
        /// <summary>
        /// Only the angle is summed here. Android's postRotate multiplies a full transform matrix.
        /// No shown method changes the two scale fields from 1.
        /// </summary>
        public bool PostRotate(float degrees) { StandInRotation += degrees; return true; }
    }

    public class Paint : Java.Lang.Object
    {
        public enum Style { Fill = 0, Stroke = 1, FillAndStroke = 2 }
        public enum Align { Left = 0, Center = 1 }
        Style style = Style.Fill;
        public Paint() { }
        public Paint(PaintFlags flags) { Flags = flags; }
        public PaintFlags Flags { get; set; }
        public bool AntiAlias { get => (Flags & PaintFlags.AntiAlias) != 0; set => Flags = value ? Flags | PaintFlags.AntiAlias : Flags & ~PaintFlags.AntiAlias; }
        public Color Color { get; set; } = Color.Black;
        public int Alpha { get => Color.A; set => Color = new Color(Color.R, Color.G, Color.B, (byte)Math.Max(0, Math.Min(255, value))); }
        public float StrokeWidth { get; set; }
        public float TextSize { get; set; } = 12f;
        public Align TextAlign { get; set; } = Align.Left;
        public void SetStyle(Style s) { style = s; }
        public void GetTextBounds(string text, int start, int end, Rect bounds)
        {
            // The width is estimated from the character count, not measured from glyphs as on
            // Android. For example, 4 characters at TextSize 20 give ceil(4 × 20 × 0.55) = 44 wide
            // and ceil(15) = 15 high, so the bounds are (0, -15, 44, 0).
            var w = (int)Math.Ceiling((end - start) * TextSize * 0.55f);
            var h = (int)Math.Ceiling(TextSize * 0.75f);
            bounds.Set(0, -h, w, 0);
        }
        internal string StandInDescribe() => string.Format(CultureInfo.InvariantCulture, "{0} {1}{2}{3}", Color, style.ToString().ToLowerInvariant(),
            StrokeWidth > 0 ? " w=" + StrokeWidth.ToString("0.##", CultureInfo.InvariantCulture) : "", " size=" + TextSize.ToString("0.##", CultureInfo.InvariantCulture));
    }

    public class Path : Java.Lang.Object
    {
        internal readonly List<string> StandInOps = new List<string>();
        static string F(float v) => v.ToString("0.##", CultureInfo.InvariantCulture);
        public Path() { }
        public void MoveTo(float x, float y) => StandInOps.Add("M " + F(x) + " " + F(y));
        public void LineTo(float x, float y) => StandInOps.Add("L " + F(x) + " " + F(y));
        public void AddArc(RectF oval, float startAngle, float sweepAngle) => StandInOps.Add("A " + oval + " " + F(startAngle) + " " + F(sweepAngle));
        public void Close() => StandInOps.Add("Z");
        public override string ToString() => string.Join(" ", StandInOps);
    }

    /// <summary>Records what is drawn (one line per call), for the screen and for PDF output.</summary>
    public class Canvas : Java.Lang.Object
    {
        int width, height;
        /// <summary>Stand-in only: the recorded drawing operations.</summary>
        public List<string> StandInOps { get; } = new List<string>();
        internal Canvas(int width, int height) { this.width = width; this.height = height; }
        public int Width => width;
        public int Height => height;
        static string F(float v) => v.ToString("0.##", CultureInfo.InvariantCulture);
        void Op(string s, Paint p) => StandInOps.Add(p == null ? s : s + " [" + p.StandInDescribe() + "]");
        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint) => Op("line " + F(startX) + "," + F(startY) + " " + F(stopX) + "," + F(stopY), paint);
        public void DrawPath(Path path, Paint paint) => Op("path " + path, paint);
        public void DrawRect(RectF rect, Paint paint) => Op("rect " + rect, paint);
        public void DrawCircle(float cx, float cy, float radius, Paint paint) => Op("circle " + F(cx) + "," + F(cy) + " r" + F(radius), paint);
        public void DrawArc(RectF oval, float startAngle, float sweepAngle, bool useCenter, Paint paint) => Op("arc " + oval + " " + F(startAngle) + " " + F(sweepAngle) + (useCenter ? " center" : ""), paint);
        public void DrawText(string text, float x, float y, Paint paint) => Op("text \"" + text + "\" " + F(x) + "," + F(y), paint);
        public void DrawTextOnPath(string text, Path path, float hOffset, float vOffset, Paint paint) => Op("textonpath \"" + text + "\" " + F(hOffset) + "," + F(vOffset) + " on " + path, paint);
    }

    public class Bitmap : Java.Lang.Object
    {
        public enum CompressFormat { Jpeg = 0 }
        internal const string Magic = "SIBM";
        int[] pixels;
        internal Bitmap(int width, int height, int[] pixels) { Width = width; Height = height; this.pixels = pixels; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public bool IsRecycled { get; private set; }
        public void Recycle() { IsRecycled = true; pixels = null; }
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            if (source == null || source.IsRecycled) throw new Java.Lang.IllegalStateException("Can't create a bitmap from a recycled bitmap");
            // Android's createBitmap also throws IllegalArgumentException for a negative x or y
            // and for a width or height of zero or less. This stub checks only the right and
            // bottom edges.
            if (x + width > source.Width || y + height > source.Height) throw new Java.Lang.IllegalArgumentException("x + width must be <= bitmap.width()");
            int[] px = null;
            if (source.pixels != null) { px = new int[width * height]; for (int r = 0; r < height; r++) Array.Copy(source.pixels, (y + r) * source.Width + x, px, r * width, width); }
            int w = width, h = height;
            if (m != null)
            {
                w = (int)Math.Round(w * Math.Abs(m.StandInScaleX)); h = (int)Math.Round(h * Math.Abs(m.StandInScaleY));
                var rot = ((int)Math.Round(m.StandInRotation) % 360 + 360) % 360;
                if (rot == 90 || rot == 270) { var t = w; w = h; h = t; }
                // Android transforms the pixels. This stub only swaps the size for 90 or 270
                // degrees and otherwise keeps the unrotated size. It drops the pixels whenever the
                // matrix changes the size or adds any rotation.
                if (w != width || h != height || rot != 0) px = null;
            }
            return new Bitmap(Math.Max(1, w), Math.Max(1, h), px);
        }
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            if (dstWidth <= 0 || dstHeight <= 0) throw new Java.Lang.IllegalArgumentException("width and height must be > 0");
            if (src.pixels == null) return new Bitmap(dstWidth, dstHeight, null);
            var px = new int[dstWidth * dstHeight];
            // Sampling is always nearest-neighbour and the filter argument is ignored, unlike
            // Android, which filters when it is true. For example, shrinking 4 columns to 2 takes
            // source columns 0 and 2.
            for (int y = 0; y < dstHeight; y++) for (int x = 0; x < dstWidth; x++) px[y * dstWidth + x] = src.pixels[(y * src.Height / dstHeight) * src.Width + x * src.Width / dstWidth];
            return new Bitmap(dstWidth, dstHeight, px);
        }
        /// <summary>Writes the stand-in format: "SIBM", width, height, has-pixels flag, then the ARGB pixels.</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (IsRecycled) throw new Java.Lang.IllegalStateException("Can't compress a recycled bitmap");
            // The format and quality arguments are ignored. The output is never JPEG, only this
            // stub's own layout, which BitmapFactory here reads back.
            var w = new BinaryWriter(stream, System.Text.Encoding.ASCII, true);
            w.Write(System.Text.Encoding.ASCII.GetBytes(Magic));
            w.Write(Width); w.Write(Height); w.Write(pixels != null);
            if (pixels != null) foreach (var p in pixels) w.Write(p);
            w.Flush();
            return true;
        }
        public override string ToString() => "Bitmap " + Width + "x" + Height;
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; } = 1;
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
            public string OutMimeType { get; set; }
        }
        public static Bitmap DecodeFile(string pathName) => DecodeFile(pathName, null);
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            if (pathName == null || !File.Exists(pathName)) return null;
            using (var s = File.OpenRead(pathName)) return DecodeStream(s, null, opts);
        }
        public static Bitmap DecodeStream(Stream s) => DecodeStream(s, null, null);
        public static Bitmap DecodeStream(Stream s, Rect outPadding, Options opts)
        {
            if (s == null) return null;
            var ms = new MemoryStream(); s.CopyTo(ms);
            return DecodeByteArray(ms.ToArray(), 0, (int)ms.Length, opts);
        }
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            if (!Read(data, offset, length, out var w, out var h, out var px, out var mime)) return null;
            if (opts != null) { opts.OutWidth = w; opts.OutHeight = h; opts.OutMimeType = mime; }
            if (opts != null && opts.InJustDecodeBounds) return null;
            // Android rounds the sample size down to a power of two, but this stub divides by the
            // given value. For example, InSampleSize 3 on a 300-wide picture gives 100 here, while
            // Android would use 2 and give 150.
            var sample = opts == null || opts.InSampleSize < 1 ? 1 : opts.InSampleSize;
            var bmp = new Bitmap(w, h, px);
            // Pictures read from PNG, JPEG, GIF or BMP carry only their size, so the sampled
            // bitmap has no pixels either.
            if (sample > 1) { bmp = px != null ? Bitmap.CreateScaledBitmap(bmp, Math.Max(1, w / sample), Math.Max(1, h / sample), false) : new Bitmap(Math.Max(1, w / sample), Math.Max(1, h / sample), null); if (opts != null) { opts.OutWidth = bmp.Width; opts.OutHeight = bmp.Height; } }
            return bmp;
        }

        static bool Read(byte[] d, int off, int len, out int w, out int h, out int[] px, out string mime)
        {
            w = h = 0; px = null; mime = null;
            if (d == null || len < 8) return false;
            if (d[off] == 'S' && d[off + 1] == 'I' && d[off + 2] == 'B' && d[off + 3] == 'M')
            {
                var r = new BinaryReader(new MemoryStream(d, off, len));
                r.ReadBytes(4); w = r.ReadInt32(); h = r.ReadInt32();
                if (r.ReadBoolean() && len >= 13 + 4 * w * h) { px = new int[w * h]; for (int i = 0; i < px.Length; i++) px[i] = r.ReadInt32(); }
                mime = "image/x-standin"; return w > 0 && h > 0;
            }
            if (d[off] == 0x89 && d[off + 1] == 'P' && d[off + 2] == 'N' && d[off + 3] == 'G' && len >= 24)
            {
                w = (d[off + 16] << 24) | (d[off + 17] << 16) | (d[off + 18] << 8) | d[off + 19];
                h = (d[off + 20] << 24) | (d[off + 21] << 16) | (d[off + 22] << 8) | d[off + 23];
                mime = "image/png"; return w > 0 && h > 0;
            }
            if (d[off] == 0xFF && d[off + 1] == 0xD8)
            {
                int i = off + 2, end = off + len;
                while (i + 9 < end)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    int marker = d[i + 1];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    { h = (d[i + 5] << 8) | d[i + 6]; w = (d[i + 7] << 8) | d[i + 8]; mime = "image/jpeg"; return w > 0 && h > 0; }
                    int segLen = (d[i + 2] << 8) | d[i + 3];
                    i += 2 + segLen;
                }
            }
            if (d[off] == 'G' && d[off + 1] == 'I' && d[off + 2] == 'F' && len >= 10)
            { w = d[off + 6] | (d[off + 7] << 8); h = d[off + 8] | (d[off + 9] << 8); mime = "image/gif"; return w > 0 && h > 0; }
            if (d[off] == 'B' && d[off + 1] == 'M' && len >= 26)
            { w = BitConverter.ToInt32(d, off + 18); h = Math.Abs(BitConverter.ToInt32(d, off + 22)); mime = "image/bmp"; return w > 0 && h > 0; }
            return false;
        }
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>A placeholder drawable known by its resource name (nothing is drawn on a console).</summary>
    public class Drawable : Java.Lang.Object
    {
        public Drawable() { }
        internal Drawable(string name) { StandInName = name; }
        /// <summary>Stand-in only: the resource name, e.g. "@drawable/circle".</summary>
        public string StandInName { get; internal set; }
        /// <summary>
        /// The base Drawable here reports 96 for both sizes, and ColorDrawable inherits that.
        /// Android's Drawable and ColorDrawable return -1, meaning no intrinsic size.
        /// </summary>
        public virtual int IntrinsicWidth => 96;
        public virtual int IntrinsicHeight => 96;
        public override string ToString() => StandInName ?? GetType().Name;
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; StandInName = "color " + color; }
        public Color Color { get; set; }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; StandInName = bitmap?.ToString(); }
        public Bitmap Bitmap { get; }
        public override int IntrinsicWidth => Bitmap?.Width ?? 0;
        public override int IntrinsicHeight => Bitmap?.Height ?? 0;
    }
}

namespace Android.Graphics.Pdf
{
    /// <summary>Pages whose canvases record the drawing calls; WriteTo writes a small text "PDF" listing them.</summary>
    public class PdfDocument : Java.Lang.Object
    {
        readonly List<PageInfo> pages = new List<PageInfo>();
        readonly List<List<string>> ops = new List<List<string>>();
        Page current;
        bool closed;
        public PdfDocument() { }

        public class PageInfo : Java.Lang.Object
        {
            internal PageInfo(int w, int h, int n) { PageWidth = w; PageHeight = h; PageNumber = n; }
            public int PageWidth { get; }
            public int PageHeight { get; }
            public int PageNumber { get; }
            public class Builder : Java.Lang.Object
            {
                readonly int w, h, n;
                public Builder(int pageWidth, int pageHeight, int pageNumber)
                {
                    if (pageWidth <= 0 || pageHeight <= 0) throw new Java.Lang.IllegalArgumentException("page size must be > 0");
                    w = pageWidth; h = pageHeight; n = pageNumber;
                }
                public PageInfo Create() => new PageInfo(w, h, n);
            }
        }

        public class Page : Java.Lang.Object
        {
            internal Page(PageInfo info) { Info = info; Canvas = new Canvas(info.PageWidth, info.PageHeight); }
            public Canvas Canvas { get; }
            public PageInfo Info { get; }
        }

        public Page StartPage(PageInfo pageInfo)
        {
            if (closed) throw new Java.Lang.IllegalStateException("document is closed!");
            if (current != null) throw new Java.Lang.IllegalStateException("Previous page not finished!");
            return current = new Page(pageInfo);
        }
        public void FinishPage(Page page)
        {
            if (page == null || page != current) throw new Java.Lang.IllegalStateException("invalid page");
            pages.Add(page.Info); ops.Add(page.Canvas.StandInOps.ToList());
            current = null;
        }
        public void WriteTo(Stream @out)
        {
            if (closed) throw new Java.Lang.IllegalStateException("document is closed!");
            if (current != null) throw new Java.Lang.IllegalStateException("Current page not finished!");
            var w = new StreamWriter(@out, new System.Text.UTF8Encoding(false), 4096, true) { NewLine = "\n" };
            w.WriteLine("%PDF-1.4");
            w.WriteLine("% stand-in PDF written by the console device: the recorded drawing operations, not a renderable document");
            w.WriteLine("% pages: " + pages.Count);
            for (int i = 0; i < pages.Count; i++)
            {
                w.WriteLine("% page " + (i + 1) + " #" + pages[i].PageNumber + " " + pages[i].PageWidth + "x" + pages[i].PageHeight + " ops: " + ops[i].Count);
                foreach (var op in ops[i]) w.WriteLine(op);
            }
            w.WriteLine("%%EOF");
            w.Flush();
        }
        public void Close() { closed = true; }
    }
}

namespace Android.Content.Res
{
}

namespace Android.Media
{
    public enum Orientation { Undefined = 0, Normal = 1, FlipHorizontal = 2, Rotate180 = 3, FlipVertical = 4, Transpose = 5, Rotate90 = 6, Transverse = 7, Rotate270 = 8 }

    /// <summary>EXIF tags: the stand-in bitmaps carry none, so every picture is "normal".</summary>
    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";
        public ExifInterface(string filename) { if (filename == null || !File.Exists(filename)) throw new Java.IO.IOException("file not found: " + filename); }
        public ExifInterface(Stream inputStream) { }
        /// <summary>
        /// Android reads the tag from the file's EXIF data. Here the file or stream is ignored: the
        /// orientation tag always gives Normal, and every other tag gives the default.
        /// </summary>
        public int GetAttributeInt(string tag, int defaultValue) => tag == TagOrientation ? (int)Orientation.Normal : defaultValue;
    }
}
