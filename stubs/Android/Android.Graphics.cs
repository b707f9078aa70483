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
        public Color(uint argb) { this.argb = unchecked((int)argb); }
        public Color(byte r, byte g, byte b) : this(r, g, b, (byte)255) { }
        public Color(byte r, byte g, byte b, byte a) { argb = (a << 24) | (r << 16) | (g << 8) | b; }
        public Color(int r, int g, int b) : this((byte)r, (byte)g, (byte)b, (byte)255) { }
        public Color(int r, int g, int b, int a) : this((byte)r, (byte)g, (byte)b, (byte)a) { }
        public byte A { get => (byte)(argb >> 24); }
        public byte R { get => (byte)(argb >> 16); }
        public byte G { get => (byte)(argb >> 8); }
        public byte B { get => (byte)argb; }
        public int ToArgb() => argb;
        public static implicit operator int(Color c) => c.argb;
        public static bool operator ==(Color a, Color b) => a.argb == b.argb;
        public static bool operator !=(Color a, Color b) => a.argb != b.argb;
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
        public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);
        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);
        public static int GetAlphaComponent(int color) => (color >> 24) & 0xFF;
        public static int GetRedComponent(int color) => (color >> 16) & 0xFF;
        public static int GetGreenComponent(int color) => (color >> 8) & 0xFF;
        public static int GetBlueComponent(int color) => color & 0xFF;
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
        public static Color Orange => C(0xFFFFA500);
        public static Color SkyBlue => C(0xFF87CEEB);
        public static Color Purple => C(0xFF800080);
        public static Color Brown => C(0xFFA52A2A);
        public static Color Pink => C(0xFFFFC0CB);
    }

    [Flags] public enum PaintFlags { AntiAlias = 1, FilterBitmap = 2, Dither = 4, UnderlineText = 8, StrikeThruText = 16, FakeBoldText = 32 }
    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

    public class Typeface : Java.Lang.Object
    {
        Typeface(string name, TypefaceStyle style) { StandInName = name; Style = style; }
        /// <summary>Stand-in only: the family or asset name.</summary>
        public string StandInName { get; }
        public TypefaceStyle Style { get; }
        public bool IsBold => (Style & TypefaceStyle.Bold) != 0;
        public bool IsItalic => (Style & TypefaceStyle.Italic) != 0;
        public static Typeface Default { get; } = new Typeface("sans-serif", TypefaceStyle.Normal);
        public static Typeface DefaultBold { get; } = new Typeface("sans-serif", TypefaceStyle.Bold);
        public static Typeface SansSerif { get; } = new Typeface("sans-serif", TypefaceStyle.Normal);
        public static Typeface Serif { get; } = new Typeface("serif", TypefaceStyle.Normal);
        public static Typeface Monospace { get; } = new Typeface("monospace", TypefaceStyle.Normal);
        public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface(familyName ?? "sans-serif", style);
        public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface(family?.StandInName ?? "sans-serif", style);
        public static Typeface CreateFromAsset(AssetManager mgr, string path) => new Typeface(path, TypefaceStyle.Normal);
        public static Typeface CreateFromFile(string path) => new Typeface(path, TypefaceStyle.Normal);
        public override string ToString() => StandInName + (Style != TypefaceStyle.Normal ? " " + Style : "");
    }

    public class Rect : Java.Lang.Object
    {
        public int Left, Top, Right, Bottom;
        public Rect() { }
        public Rect(int left, int top, int right, int bottom) { Set(left, top, right, bottom); }
        public Rect(Rect r) { Set(r.Left, r.Top, r.Right, r.Bottom); }
        public void Set(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Width() => Right - Left;
        public int Height() => Bottom - Top;
        public int CenterX() => (Left + Right) / 2;
        public int CenterY() => (Top + Bottom) / 2;
        public bool Contains(int x, int y) => x >= Left && x < Right && y >= Top && y < Bottom;
        public bool IsEmpty => Left >= Right || Top >= Bottom;
        public override string ToString() => "Rect(" + Left + ", " + Top + " - " + Right + ", " + Bottom + ")";
    }

    public class RectF : Java.Lang.Object
    {
        public float Left, Top, Right, Bottom;
        public RectF() { }
        public RectF(float left, float top, float right, float bottom) { Set(left, top, right, bottom); }
        public RectF(Rect r) { Set(r.Left, r.Top, r.Right, r.Bottom); }
        public RectF(RectF r) { Set(r.Left, r.Top, r.Right, r.Bottom); }
        public void Set(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public float Width() => Right - Left;
        public float Height() => Bottom - Top;
        public float CenterX() => (Left + Right) * 0.5f;
        public float CenterY() => (Top + Bottom) * 0.5f;
        public bool Contains(float x, float y) => x >= Left && x < Right && y >= Top && y < Bottom;
        public void Inset(float dx, float dy) { Left += dx; Top += dy; Right -= dx; Bottom -= dy; }
        public void Offset(float dx, float dy) { Left += dx; Top += dy; Right += dx; Bottom += dy; }
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RectF({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", Left, Top, Right, Bottom);
    }

    public class Matrix : Java.Lang.Object
    {
        internal float StandInRotation, StandInScaleX = 1, StandInScaleY = 1;
        public Matrix() { }
        public void Reset() { StandInRotation = 0; StandInScaleX = StandInScaleY = 1; }
        public bool PostRotate(float degrees) { StandInRotation += degrees; return true; }
        public bool PostRotate(float degrees, float px, float py) => PostRotate(degrees);
        public bool PreRotate(float degrees) => PostRotate(degrees);
        public void SetRotate(float degrees) { StandInRotation = degrees; }
        public void SetRotate(float degrees, float px, float py) { StandInRotation = degrees; }
        public bool PostScale(float sx, float sy) { StandInScaleX *= sx; StandInScaleY *= sy; return true; }
        public bool PreScale(float sx, float sy) => PostScale(sx, sy);
        public void SetScale(float sx, float sy) { StandInScaleX = sx; StandInScaleY = sy; }
        public bool PostTranslate(float dx, float dy) => true;
        public bool PreTranslate(float dx, float dy) => true;
    }

    public static class PorterDuff
    {
        public enum Mode { Clear = 0, Src = 1, Dst = 2, SrcOver = 3, DstOver = 4, SrcIn = 5, DstIn = 6, SrcOut = 7, DstOut = 8, SrcAtop = 9, DstAtop = 10, Xor = 11, Multiply = 13, Screen = 14 }
    }

    public class Paint : Java.Lang.Object
    {
        public enum Style { Fill = 0, Stroke = 1, FillAndStroke = 2 }
        public enum Align { Left = 0, Center = 1, Right = 2 }
        public enum Cap { Butt = 0, Round = 1, Square = 2 }
        public enum Join { Miter = 0, Round = 1, Bevel = 2 }
        Style style = Style.Fill;
        public Paint() { }
        public Paint(PaintFlags flags) { Flags = flags; }
        public Paint(Paint paint) { if (paint != null) { Flags = paint.Flags; Color = paint.Color; StrokeWidth = paint.StrokeWidth; TextSize = paint.TextSize; TextAlign = paint.TextAlign; style = paint.style; Typeface = paint.Typeface; } }
        public PaintFlags Flags { get; set; }
        public bool AntiAlias { get => (Flags & PaintFlags.AntiAlias) != 0; set => Flags = value ? Flags | PaintFlags.AntiAlias : Flags & ~PaintFlags.AntiAlias; }
        public bool FakeBoldText { get; set; }
        public bool Dither { get; set; }
        public bool FilterBitmap { get; set; }
        public Color Color { get; set; } = Color.Black;
        public int Alpha { get => Color.A; set => Color = new Color(Color.R, Color.G, Color.B, (byte)Math.Max(0, Math.Min(255, value))); }
        public void SetARGB(int a, int r, int g, int b) => Color = new Color(r, g, b, a);
        public float StrokeWidth { get; set; }
        public float TextSize { get; set; } = 12f;
        public Align TextAlign { get; set; } = Align.Left;
        public Cap StrokeCap { get; set; }
        public Join StrokeJoin { get; set; }
        public Typeface Typeface { get; set; }
        public Typeface SetTypeface(Typeface typeface) { Typeface = typeface; return typeface; }
        public void SetStyle(Style s) { style = s; }
        public Style GetStyle() => style;
        public void SetShadowLayer(float radius, float dx, float dy, Color shadowColor) { }
        public void ClearShadowLayer() { }
        public Java.Lang.Object SetPathEffect(Java.Lang.Object effect) => effect;
        public Java.Lang.Object SetShader(Java.Lang.Object shader) => shader;
        /// <summary>A console font: every character is 0.55 em wide, glyphs are 0.75 em high.</summary>
        public float MeasureText(string text) => (text?.Length ?? 0) * TextSize * 0.55f;
        public float MeasureText(string text, int start, int end) => (end - start) * TextSize * 0.55f;
        public void GetTextBounds(string text, int start, int end, Rect bounds)
        {
            var w = (int)Math.Ceiling((end - start) * TextSize * 0.55f);
            var h = (int)Math.Ceiling(TextSize * 0.75f);
            bounds.Set(0, -h, w, 0);
        }
        public float Ascent() => -TextSize * 0.75f;
        public float Descent() => TextSize * 0.25f;
        internal string StandInDescribe() => string.Format(CultureInfo.InvariantCulture, "{0} {1}{2}{3}", Color, style.ToString().ToLowerInvariant(),
            StrokeWidth > 0 ? " w=" + StrokeWidth.ToString("0.##", CultureInfo.InvariantCulture) : "", " size=" + TextSize.ToString("0.##", CultureInfo.InvariantCulture));
    }

    public class Path : Java.Lang.Object
    {
        public enum Direction { Cw = 0, Ccw = 1 }
        public enum FillType { Winding = 0, EvenOdd = 1 }
        internal readonly List<string> StandInOps = new List<string>();
        static string F(float v) => v.ToString("0.##", CultureInfo.InvariantCulture);
        public Path() { }
        public Path(Path src) { if (src != null) StandInOps.AddRange(src.StandInOps); }
        public void MoveTo(float x, float y) => StandInOps.Add("M " + F(x) + " " + F(y));
        public void LineTo(float x, float y) => StandInOps.Add("L " + F(x) + " " + F(y));
        public void RLineTo(float dx, float dy) => StandInOps.Add("l " + F(dx) + " " + F(dy));
        public void QuadTo(float x1, float y1, float x2, float y2) => StandInOps.Add("Q " + F(x1) + " " + F(y1) + " " + F(x2) + " " + F(y2));
        public void CubicTo(float x1, float y1, float x2, float y2, float x3, float y3) => StandInOps.Add("C " + F(x1) + " " + F(y1) + " " + F(x2) + " " + F(y2) + " " + F(x3) + " " + F(y3));
        public void AddArc(RectF oval, float startAngle, float sweepAngle) => StandInOps.Add("A " + oval + " " + F(startAngle) + " " + F(sweepAngle));
        public void ArcTo(RectF oval, float startAngle, float sweepAngle) => AddArc(oval, startAngle, sweepAngle);
        public void ArcTo(RectF oval, float startAngle, float sweepAngle, bool forceMoveTo) => AddArc(oval, startAngle, sweepAngle);
        public void AddCircle(float x, float y, float radius, Direction dir) => StandInOps.Add("O " + F(x) + " " + F(y) + " r" + F(radius));
        public void AddRect(RectF rect, Direction dir) => StandInOps.Add("R " + rect);
        public void AddOval(RectF oval, Direction dir) => StandInOps.Add("E " + oval);
        public void Close() => StandInOps.Add("Z");
        public void Reset() => StandInOps.Clear();
        public void Rewind() => StandInOps.Clear();
        public bool IsEmpty => StandInOps.Count == 0;
        public void SetFillType(FillType ft) { }
        public override string ToString() => string.Join(" ", StandInOps);
    }

    /// <summary>Records what is drawn (one line per call), for the screen and for PDF output.</summary>
    public class Canvas : Java.Lang.Object
    {
        int width, height;
        /// <summary>Stand-in only: the recorded drawing operations.</summary>
        public List<string> StandInOps { get; } = new List<string>();
        public Canvas() { }
        public Canvas(Bitmap bitmap) { SetBitmap(bitmap); }
        internal Canvas(int width, int height) { this.width = width; this.height = height; }
        public void SetBitmap(Bitmap bitmap) { width = bitmap?.Width ?? 0; height = bitmap?.Height ?? 0; }
        public int Width => width;
        public int Height => height;
        static string F(float v) => v.ToString("0.##", CultureInfo.InvariantCulture);
        void Op(string s, Paint p) => StandInOps.Add(p == null ? s : s + " [" + p.StandInDescribe() + "]");
        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint) => Op("line " + F(startX) + "," + F(startY) + " " + F(stopX) + "," + F(stopY), paint);
        public void DrawLines(float[] pts, Paint paint) => Op("lines " + string.Join(" ", pts.Select(F)), paint);
        public void DrawPath(Path path, Paint paint) => Op("path " + path, paint);
        public void DrawRect(RectF rect, Paint paint) => Op("rect " + rect, paint);
        public void DrawRect(Rect r, Paint paint) => Op("rect " + r, paint);
        public void DrawRect(float left, float top, float right, float bottom, Paint paint) => Op("rect " + new RectF(left, top, right, bottom), paint);
        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint) => Op("roundrect " + rect + " " + F(rx) + "," + F(ry), paint);
        public void DrawOval(RectF oval, Paint paint) => Op("oval " + oval, paint);
        public void DrawCircle(float cx, float cy, float radius, Paint paint) => Op("circle " + F(cx) + "," + F(cy) + " r" + F(radius), paint);
        public void DrawArc(RectF oval, float startAngle, float sweepAngle, bool useCenter, Paint paint) => Op("arc " + oval + " " + F(startAngle) + " " + F(sweepAngle) + (useCenter ? " center" : ""), paint);
        public void DrawText(string text, float x, float y, Paint paint) => Op("text \"" + text + "\" " + F(x) + "," + F(y), paint);
        public void DrawText(string text, int start, int end, float x, float y, Paint paint) => DrawText(text.Substring(start, end - start), x, y, paint);
        public void DrawTextOnPath(string text, Path path, float hOffset, float vOffset, Paint paint) => Op("textonpath \"" + text + "\" " + F(hOffset) + "," + F(vOffset) + " on " + path, paint);
        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) => Op("bitmap " + bitmap?.Width + "x" + bitmap?.Height + " at " + F(left) + "," + F(top), paint);
        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint) => Op("bitmap " + bitmap?.Width + "x" + bitmap?.Height + " to " + dst, paint);
        public void DrawBitmap(Bitmap bitmap, Rect src, RectF dst, Paint paint) => Op("bitmap " + bitmap?.Width + "x" + bitmap?.Height + " to " + dst, paint);
        public void DrawBitmap(Bitmap bitmap, Matrix matrix, Paint paint) => Op("bitmap " + bitmap?.Width + "x" + bitmap?.Height, paint);
        public void DrawColor(Color color) => Op("color " + color, null);
        public void DrawColor(Color color, PorterDuff.Mode mode) => Op("color " + color, null);
        public void DrawARGB(int a, int r, int g, int b) => DrawColor(new Color(r, g, b, a));
        public void DrawPaint(Paint paint) => Op("paint", paint);
        public int Save() { StandInOps.Add("save"); return StandInOps.Count; }
        public void Restore() => StandInOps.Add("restore");
        public void RestoreToCount(int saveCount) => StandInOps.Add("restore");
        public void Translate(float dx, float dy) => StandInOps.Add("translate " + F(dx) + "," + F(dy));
        public void Rotate(float degrees) => StandInOps.Add("rotate " + F(degrees));
        public void Rotate(float degrees, float px, float py) => StandInOps.Add("rotate " + F(degrees) + " about " + F(px) + "," + F(py));
        public void Scale(float sx, float sy) => StandInOps.Add("scale " + F(sx) + "," + F(sy));
        public bool ClipRect(Rect rect) { StandInOps.Add("clip " + rect); return true; }
        public bool ClipRect(RectF rect) { StandInOps.Add("clip " + rect); return true; }
        public bool ClipRect(float left, float top, float right, float bottom) { StandInOps.Add("clip " + new RectF(left, top, right, bottom)); return true; }
        public bool ClipPath(Path path) { StandInOps.Add("clip " + path); return true; }
    }

    public class Bitmap : Java.Lang.Object
    {
        public enum CompressFormat { Jpeg = 0, Png = 1, Webp = 2 }
        public enum Config { Alpha8 = 1, Rgb565 = 3, Argb4444 = 4, Argb8888 = 5 }
        internal const string Magic = "SIBM";
        int[] pixels;
        internal Bitmap(int width, int height, int[] pixels) { Width = width; Height = height; this.pixels = pixels; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public bool IsRecycled { get; private set; }
        public bool IsMutable => true;
        public bool HasAlpha => true;
        public int ByteCount => Width * Height * 4;
        public int RowBytes => Width * 4;
        public Config GetConfig() => Config.Argb8888;
        /// <summary>Stand-in only: ARGB pixels, or null when only the size is known.</summary>
        public int[] StandInPixels => pixels;
        public void Recycle() { IsRecycled = true; pixels = null; }
        public int GetPixel(int x, int y) => pixels == null ? 0 : pixels[y * Width + x];
        public void SetPixel(int x, int y, int color) { if (pixels == null) pixels = new int[Width * Height]; pixels[y * Width + x] = color; }
        public void SetPixel(int x, int y, Color color) => SetPixel(x, y, color.ToArgb());
        public void EraseColor(int c) { pixels = Enumerable.Repeat(c, Width * Height).ToArray(); }
        public void EraseColor(Color c) => EraseColor(c.ToArgb());
        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            if (width <= 0 || height <= 0) throw new Java.Lang.IllegalArgumentException("width and height must be > 0");
            return new Bitmap(width, height, width * height <= 1 << 20 ? new int[width * height] : null);
        }
        public static Bitmap CreateBitmap(Bitmap source) => new Bitmap(source.Width, source.Height, (int[])source.pixels?.Clone());
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height) => CreateBitmap(source, x, y, width, height, null, false);
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            if (source == null || source.IsRecycled) throw new Java.Lang.IllegalStateException("Can't create a bitmap from a recycled bitmap");
            if (x + width > source.Width || y + height > source.Height) throw new Java.Lang.IllegalArgumentException("x + width must be <= bitmap.width()");
            int[] px = null;
            if (source.pixels != null) { px = new int[width * height]; for (int r = 0; r < height; r++) Array.Copy(source.pixels, (y + r) * source.Width + x, px, r * width, width); }
            int w = width, h = height;
            if (m != null)
            {
                w = (int)Math.Round(w * Math.Abs(m.StandInScaleX)); h = (int)Math.Round(h * Math.Abs(m.StandInScaleY));
                var rot = ((int)Math.Round(m.StandInRotation) % 360 + 360) % 360;
                if (rot == 90 || rot == 270) { var t = w; w = h; h = t; }
                if (w != width || h != height || rot != 0) px = null;
            }
            return new Bitmap(Math.Max(1, w), Math.Max(1, h), px);
        }
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            if (dstWidth <= 0 || dstHeight <= 0) throw new Java.Lang.IllegalArgumentException("width and height must be > 0");
            if (src.pixels == null) return new Bitmap(dstWidth, dstHeight, null);
            var px = new int[dstWidth * dstHeight];
            for (int y = 0; y < dstHeight; y++) for (int x = 0; x < dstWidth; x++) px[y * dstWidth + x] = src.pixels[(y * src.Height / dstHeight) * src.Width + x * src.Width / dstWidth];
            return new Bitmap(dstWidth, dstHeight, px);
        }
        /// <summary>Writes the stand-in format: "SIBM", width, height, has-pixels flag, then the ARGB pixels.</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (IsRecycled) throw new Java.Lang.IllegalStateException("Can't compress a recycled bitmap");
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
            public Bitmap.Config InPreferredConfig { get; set; } = Bitmap.Config.Argb8888;
            public bool InMutable { get; set; }
            public bool InScaled { get; set; } = true;
            public int InDensity { get; set; }
            public int InTargetDensity { get; set; }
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
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => DecodeByteArray(data, offset, length, null);
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            if (!Read(data, offset, length, out var w, out var h, out var px, out var mime)) return null;
            if (opts != null) { opts.OutWidth = w; opts.OutHeight = h; opts.OutMimeType = mime; }
            if (opts != null && opts.InJustDecodeBounds) return null;
            var sample = opts == null || opts.InSampleSize < 1 ? 1 : opts.InSampleSize;
            var bmp = new Bitmap(w, h, px);
            if (sample > 1) { bmp = px != null ? Bitmap.CreateScaledBitmap(bmp, Math.Max(1, w / sample), Math.Max(1, h / sample), false) : new Bitmap(Math.Max(1, w / sample), Math.Max(1, h / sample), null); if (opts != null) { opts.OutWidth = bmp.Width; opts.OutHeight = bmp.Height; } }
            return bmp;
        }
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) => DecodeResource(res, id, null);
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id, Options opts)
        {
            if (opts != null) { opts.OutWidth = 96; opts.OutHeight = 96; opts.OutMimeType = "image/png"; if (opts.InJustDecodeBounds) return null; }
            return Device.Res.NameOf(id) == null ? null : new Bitmap(96, 96, null);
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
        public Rect Bounds { get; set; } = new Rect();
        public virtual int IntrinsicWidth => 96;
        public virtual int IntrinsicHeight => 96;
        public int Alpha { get; set; } = 255;
        public void SetAlpha(int alpha) => Alpha = alpha;
        public void SetBounds(int left, int top, int right, int bottom) => Bounds = new Rect(left, top, right, bottom);
        public void SetColorFilter(Color color, PorterDuff.Mode mode) { }
        public void ClearColorFilter() { }
        public void SetTint(int tintColor) { }
        public Drawable Mutate() => this;
        public virtual void Draw(Canvas canvas) => canvas.StandInOps.Add("drawable " + StandInName);
        public override string ToString() => StandInName ?? GetType().Name;
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable() { }
        public ColorDrawable(Color color) { Color = color; StandInName = "color " + color; }
        public Color Color { get; set; }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; StandInName = bitmap?.ToString(); }
        public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap) : this(bitmap) { }
        public Bitmap Bitmap { get; }
        public override int IntrinsicWidth => Bitmap?.Width ?? 0;
        public override int IntrinsicHeight => Bitmap?.Height ?? 0;
    }

    public class GradientDrawable : Drawable
    {
        public GradientDrawable() { StandInName = "gradient"; }
        public void SetColor(int argb) { }
        public void SetColor(Color color) { }
        public void SetCornerRadius(float radius) { }
        public void SetStroke(int width, Color color) { }
        public void SetShape(int shape) { }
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
            public Rect ContentRect => new Rect(0, 0, PageWidth, PageHeight);
            public class Builder : Java.Lang.Object
            {
                readonly int w, h, n;
                public Builder(int pageWidth, int pageHeight, int pageNumber)
                {
                    if (pageWidth <= 0 || pageHeight <= 0) throw new Java.Lang.IllegalArgumentException("page size must be > 0");
                    w = pageWidth; h = pageHeight; n = pageNumber;
                }
                public Builder SetContentRect(Rect contentRect) => this;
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
        public IList<PageInfo> Pages => pages.ToList();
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
    /// <summary>The app's assets: files under Assets/ beside the app assembly.</summary>
    public class AssetManager : Java.Lang.Object
    {
        internal AssetManager() { }
        string P(string fileName) => System.IO.Path.Combine(Device.AssetsFolder ?? "", fileName ?? "");
        public Stream Open(string fileName)
        {
            var p = P(fileName);
            if (!File.Exists(p)) throw new Java.IO.IOException(fileName);
            return File.OpenRead(p);
        }
        public string[] List(string path)
        {
            var p = P(path);
            return Directory.Exists(p) ? Directory.GetFileSystemEntries(p).Select(System.IO.Path.GetFileName).OrderBy(x => x, StringComparer.Ordinal).ToArray() : new string[0];
        }
    }
}

namespace Android.Media
{
    public enum Orientation { Undefined = 0, Normal = 1, FlipHorizontal = 2, Rotate180 = 3, FlipVertical = 4, Transpose = 5, Rotate90 = 6, Transverse = 7, Rotate270 = 8 }

    /// <summary>EXIF tags: the stand-in bitmaps carry none, so every picture is "normal".</summary>
    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";
        public const string TagDatetime = "DateTime";
        public const string TagImageWidth = "ImageWidth";
        public const string TagImageLength = "ImageLength";
        public ExifInterface(string filename) { if (filename == null || !File.Exists(filename)) throw new Java.IO.IOException("file not found: " + filename); }
        public ExifInterface(Stream inputStream) { }
        public int GetAttributeInt(string tag, int defaultValue) => tag == TagOrientation ? (int)Orientation.Normal : defaultValue;
        public string GetAttribute(string tag) => tag == TagOrientation ? "1" : null;
        public void SetAttribute(string tag, string value) { }
        public void SaveAttributes() { }
    }

    public class RingtoneManager : Java.Lang.Object
    {
        public static Android.Net.Uri GetDefaultUri(RingtoneType type) => Android.Net.Uri.Parse("content://settings/system/notification_sound");
    }
    [Flags] public enum RingtoneType { Ringtone = 1, Notification = 2, Alarm = 4, All = 7 }
}
