// Stand-in for Mono.Android (Android.Runtime, Android.Util, Android.Net, Android.Provider, Android.Preferences,
// the framework's Android.Resource/Android.Manifest and a few namespace anchors) on a console "device",
// written from the app's callers.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.OS;

namespace Android.Runtime
{
    public interface IJavaObject { IntPtr Handle { get; } }

    public enum JniHandleOwnership { DoNotTransfer = 0 }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public PreserveAttribute() { }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public sealed class GeneratedEnumAttribute : Attribute { public GeneratedEnumAttribute() { } }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Constructor)]
    public sealed class RegisterAttribute : Attribute
    {
        /// <summary>
        /// Always null here, because this stub has no constructor that takes a name, unlike
        /// Mono.Android's RegisterAttribute(string name).
        /// </summary>
        public string Name { get; }
    }

    public static class ResourceIdManager
    {
        /// <summary>
        /// Does nothing in this stub; in Xamarin.Android it updates the app's generated resource ID
        /// values.
        /// </summary>
        public static void UpdateIdValues() { }
    }

    /// <summary>A System.IO.Stream over a Java OutputStream (write only).</summary>
    public class OutputStreamInvoker : Stream
    {
        public Java.IO.OutputStream BaseOutputStream { get; }
        public OutputStreamInvoker(Java.IO.OutputStream stream) { BaseOutputStream = stream; }
        public override bool CanRead => false;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override void Flush() => BaseOutputStream.Flush();
        public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
        public override void Write(byte[] buffer, int offset, int count) => BaseOutputStream.Write(buffer, offset, count);
        protected override void Dispose(bool disposing) { if (disposing) BaseOutputStream.Close(); base.Dispose(disposing); }
    }
}

namespace Android
{
    /// <summary>The framework resources (android.R); values as in the real platform.</summary>
    public sealed partial class Resource
    {
        public sealed partial class Id
        {
            public const int Home = 16908332;      // 0x0102002c
            public const int Text1 = 16908308;     // 0x01020014
            public const int Text2 = 16908309;     // 0x01020015
            public const int Content = 16908290;   // 0x01020002
            public const int Message = 16908299;   // 0x0102000b
            public const int Button1 = 16908313;   // 0x01020019 (positive)
            public const int Button2 = 16908314;   // 0x0102001a (negative)
            public const int Button3 = 16908315;   // 0x0102001b (neutral)
        }
        public sealed partial class Layout
        {
            public const int SimpleListItem1 = 17367043;            // 0x01090003
            public const int SimpleSpinnerItem = 17367048;          // 0x01090008
            public const int SimpleSpinnerDropDownItem = 17367049;  // 0x01090009
            public const int SimpleListItemSingleChoice = 17367055; // 0x0109000f
        }
        public sealed partial class Color
        {
            public const int Transparent = 17170445;    // 0x0106000d
            public const int White = 17170443;          // 0x0106000b
            public const int Black = 17170444;          // 0x0106000c
        }
        public sealed partial class String
        {
            public const int Ok = 17039370;       // 0x0104000a
            public const int Cancel = 17039360;   // 0x01040000
        }
    }

    public sealed partial class Manifest
    {
        public sealed partial class Permission
        {
            public const string UseFingerprint = "android.permission.USE_FINGERPRINT";
        }
    }
}

namespace Android.Util
{
    /// <summary>The attributes of one layout element, as the inflater read them.</summary>
    public interface IAttributeSet
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string namespaceUri, string name);
        int GetAttributeIntValue(string namespaceUri, string name, int defaultValue);
        bool GetAttributeBooleanValue(string namespaceUri, string name, bool defaultValue);
        int GetAttributeResourceValue(string namespaceUri, string name, int defaultValue);
        string IdAttribute { get; }
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// A new instance starts at fixed phone-like values here (1080x1920 at density 3); on
        /// Android a new DisplayMetrics starts at zero until it is filled from the device.
        /// </summary>
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 1920;
        public float Density { get; set; } = 3f;
        public float ScaledDensity { get; set; } = 3f;
        public float Xdpi { get; set; } = 480f;
    }

    public static class Log
    {
        /// <summary>Stand-in only: every log line written (tag, priority letter, message).</summary>
        public static readonly List<string> StandInLines = new List<string>();
        /// <summary>
        /// Lines are kept in this in-memory list and the result is always 0, whereas Android's
        /// Log.e writes to the system log and returns the number of bytes written.
        /// </summary>
        static int Add(string p, string tag, string msg) { lock (StandInLines) StandInLines.Add(p + "/" + tag + ": " + msg); return 0; }
        public static int Error(string tag, string msg) => Add("E", tag, msg);
    }
}

namespace Android.Net
{
    /// <summary>A URI; file:// and content:// URIs map back to a file of the device.</summary>
    public class Uri : Java.Lang.Object, IParcelable
    {
        readonly string text;
        /// <summary>
        /// A null string gives an empty Uri in this stub; Android's Uri.parse throws on null.
        /// </summary>
        Uri(string text) { this.text = text ?? ""; }
        public static Uri Parse(string uriString) => new Uri(uriString);
        /// <summary>
        /// The absolute path is appended as is, without the percent-encoding that Android's
        /// Uri.fromFile applies to characters such as spaces.
        /// </summary>
        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);
        public string Scheme { get { int i = text.IndexOf(':'); return i > 0 && text.IndexOf('/') > i ? text.Substring(0, i) : (i > 0 && !text.Contains("/") ? text.Substring(0, i) : null); } }
        public string SchemeSpecificPart { get { var s = Scheme; return s == null ? text : text.Substring(s.Length + 1); } }
        string AfterAuthority
        {
            get
            {
                var rest = SchemeSpecificPart;
                if (rest.StartsWith("//")) { int slash = rest.IndexOf('/', 2); return slash < 0 ? "" : rest.Substring(slash); }
                return rest;
            }
        }
        public string EncodedPath { get { var p = AfterAuthority; int q = p.IndexOfAny(new[] { '?', '#' }); return q < 0 ? p : p.Substring(0, q); } }
        public string Path => System.Uri.UnescapeDataString(EncodedPath);
        public override string ToString() => text;
        public override bool Equals(object obj) => obj is Uri u && u.text == text;
        public override int GetHashCode() => text.GetHashCode();
    }

    public class MailTo : Java.Lang.Object
    {
        public const string MailtoScheme = "mailto:";
        public static bool IsMailTo(string url) => url != null && url.StartsWith(MailtoScheme, StringComparison.OrdinalIgnoreCase);
        public static MailTo Parse(string url)
        {
            if (!IsMailTo(url)) throw new Android.Net.ParseException("Not a mailto scheme");
            var m = new MailTo();
            var rest = url.Substring(MailtoScheme.Length);
            int q = rest.IndexOf('?');
            m.To = System.Uri.UnescapeDataString(q < 0 ? rest : rest.Substring(0, q));
            if (q >= 0)
                foreach (var kv in rest.Substring(q + 1).Split('&'))
                {
                    int eq = kv.IndexOf('='); if (eq < 0) continue;
                    var key = kv.Substring(0, eq).ToLowerInvariant(); var val = System.Uri.UnescapeDataString(kv.Substring(eq + 1));
                    m.Headers[key] = val;
                    if (key == "to") m.To = string.IsNullOrEmpty(m.To) ? val : m.To + ", " + val;
                }
            return m;
        }
        public IDictionary<string, string> Headers { get; } = new Dictionary<string, string>();
        public string To { get; private set; }
    }

    public class ParseException : Java.Lang.Exception { public ParseException(string message) : base(message) { } }

    public class ConnectivityManager : Java.Lang.Object
    {
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context)
            => Android.StandIn.Device.GetPreferences((context?.PackageName ?? Android.StandIn.Device.PackageName) + "_preferences");
    }
}

namespace Android.Provider
{
    public class MediaStore : Java.Lang.Object
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";
        public static class Images
        {
            public static class Media
            {
                public static Android.Graphics.Bitmap GetBitmap(ContentResolver cr, Android.Net.Uri url)
                {
                    using (var s = cr.OpenInputStream(url)) return Android.Graphics.BitmapFactory.DecodeStream(s);
                }
            }
        }
    }
}

// Namespaces that the app only imports (a using of a namespace that doesn't exist does not compile).
namespace Android.Database { internal static class NamespaceAnchor { } }
namespace Android.Icu.Util { internal static class NamespaceAnchor { } }
namespace Android.Locations { internal static class NamespaceAnchor { } }
namespace Android.Telephony { internal static class NamespaceAnchor { } }
namespace Android.Support.V7.Widget.Helper { internal static class NamespaceAnchor { } }
namespace Android.Support.Annotation { internal static class NamespaceAnchor { } }
namespace Android.Hardware { internal static class NamespaceAnchor { } }
