// Stand-in for the Java bindings of Mono.Android (Java.Lang, Java.IO, Java.Util) on a console "device",
// written from the app's callers. Kept minimal on purpose: no String/Exception/StringBuilder/List<T>/Math
// clashes for files that import System and Java.* together (only the types the app names qualified or safely).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Java.Lang
{
    public class Object : Android.Runtime.IJavaObject, IDisposable
    {
        public Object() { }
        public Object(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) { }
        /// <summary>
        /// Handle is always IntPtr.Zero in this stub, unlike Xamarin.Android, where it is the JNI
        /// reference to the Java peer object.
        /// </summary>
        public IntPtr Handle => IntPtr.Zero;
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        protected virtual void Dispose(bool disposing) { }
        // As in Xamarin: plain values convert to Java objects (for params Java.Lang.Object[] format arguments etc.).
        public static implicit operator Object(string value) => value == null ? null : new String(value);
        /// <summary>Stand-in only: the plain value behind a converted Java object (or the object itself).</summary>
        public virtual object StandInValue => this;
    }

    public interface ICharSequence : IEnumerable<char>
    {
        char CharAt(int index);
        int Length();
        string ToString();
    }

    public class String : Object, ICharSequence
    {
        readonly string value;
        public String(string value) { this.value = value ?? ""; }
        /// <summary>
        /// An end past the string's length is clamped here, and an end before the start gives an
        /// empty result; Java's subSequence throws StringIndexOutOfBoundsException in both cases.
        /// </summary>
        public string SubSequence(int start, int end) => value.Substring(start, Math.Max(0, Math.Min(end, value.Length) - start));
        public char CharAt(int index) => value[index];
        public int Length() => value.Length;
        public override string ToString() => value;
        public override object StandInValue => value;
        public IEnumerator<char> GetEnumerator() => value.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => value.GetEnumerator();
    }

    public class Exception : System.Exception
    {
        public Exception(string message) : base(message) { }
    }

    public class Integer : Object
    {
        readonly int value;
        public static int ParseInt(string s)
        {
            if (!int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var v))
                throw new Java.Lang.NumberFormatException("For input string: \"" + s + "\"");
            return v;
        }
        public override string ToString() => value.ToString(CultureInfo.InvariantCulture);
    }

    public class NumberFormatException : Exception
    {
        public NumberFormatException(string message) : base(message) { }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) { Path = NormalizePath(path); }
        public File(File parent, string child) { Path = System.IO.Path.Combine(parent?.Path ?? "", child ?? ""); }
        static string NormalizePath(string p) => p ?? "";
        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);
        public bool Delete()
        {
            if (System.IO.File.Exists(Path)) { System.IO.File.Delete(Path); return true; }
            if (System.IO.Directory.Exists(Path) && System.IO.Directory.GetFileSystemEntries(Path).Length == 0) { System.IO.Directory.Delete(Path); return true; }
            return false;
        }
        /// <summary>
        /// Both arguments are ignored, and no permission changes; the call only reports whether the
        /// path exists, whereas Java's setReadable changes the permission and reports whether that
        /// worked.
        /// </summary>
        public bool SetReadable(bool readable, bool ownerOnly) => Exists();
        public override string ToString() => Path;
    }

    public class FileDescriptor : Java.Lang.Object
    {
        internal FileDescriptor(string path) { StandInPath = path; }
        /// <summary>Stand-in only: the file this descriptor is open on.</summary>
        public string StandInPath { get; }
    }

    public class IOException : Java.Lang.Exception
    {
        public IOException(string message) : base(message) { }
    }

    public abstract class OutputStream : Java.Lang.Object
    {
        public abstract void Write(byte[] buffer, int offset, int count);
        public virtual void Flush() { }
        public virtual void Close() { }
    }

    public class FileOutputStream : OutputStream
    {
        readonly System.IO.FileStream stream;
        public FileOutputStream(FileDescriptor fd)
        {
            if (fd?.StandInPath == null) throw new IOException("invalid file descriptor");
            // The stream reopens the file by the descriptor's path and always writes at its end,
            // rather than writing through the open descriptor at its current position as Java
            // does.
            stream = new System.IO.FileStream(fd.StandInPath, System.IO.FileMode.Append, System.IO.FileAccess.Write);
        }
        public override void Write(byte[] buffer, int offset, int count) { stream.Write(buffer, offset, count); stream.Flush(); }
        public override void Flush() => stream.Flush();
        public override void Close() => stream.Dispose();
        protected override void Dispose(bool disposing) { if (disposing) stream.Dispose(); }
    }
}

namespace Java.Util
{
    public enum CalendarField
    {
        Era = 0, Year = 1, Month = 2, WeekOfYear = 3, WeekOfMonth = 4, Date = 5, DayOfMonth = 5, DayOfYear = 6,
        DayOfWeek = 7, DayOfWeekInMonth = 8, AmPm = 9, Hour = 10, HourOfDay = 11, Minute = 12, Second = 13, Millisecond = 14
    }

    public class TimeZone : Java.Lang.Object
    {
        internal readonly TimeZoneInfo Info;
        TimeZone(TimeZoneInfo info) { Info = info; }
        public static TimeZone Default => new TimeZone(TimeZoneInfo.Local);
    }

    public class Date : Java.Lang.Object
    {
        public Date(long millis) { Time = millis; }
        /// <summary>Milliseconds since 1970-01-01 UTC.</summary>
        public long Time { get; set; }
        /// <summary>
        /// The time-zone name is left out here; Java's Date.toString prints it between the time and
        /// the year.
        /// </summary>
        public override string ToString() => DateTimeOffset.FromUnixTimeMilliseconds(Time).ToLocalTime().ToString("ddd MMM dd HH:mm:ss yyyy", CultureInfo.InvariantCulture);
    }

    /// <summary>A Gregorian calendar over local (or given) time, millisecond precision.</summary>
    public class Calendar : Java.Lang.Object
    {
        TimeZoneInfo zone;
        DateTime local; // wall-clock time in zone
        Calendar(TimeZoneInfo zone) { this.zone = zone; local = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, zone); local = DateTime.SpecifyKind(local, DateTimeKind.Unspecified); }
        public static Calendar Instance => new Calendar(TimeZoneInfo.Local);
        public static Calendar GetInstance(TimeZone zone) => new Calendar(zone?.Info ?? TimeZoneInfo.Local);
        public long TimeInMillis
        {
            get => new DateTimeOffset(TimeZoneInfo.ConvertTimeToUtc(local, zone), TimeSpan.Zero).ToUnixTimeMilliseconds();
            set => local = DateTime.SpecifyKind(TimeZoneInfo.ConvertTimeFromUtc(DateTimeOffset.FromUnixTimeMilliseconds(value).UtcDateTime, zone), DateTimeKind.Unspecified);
        }
        public int Get(CalendarField field)
        {
            switch (field)
            {
                case CalendarField.Era: return 1;
                case CalendarField.Year: return local.Year;
                case CalendarField.Month: return local.Month - 1;
                case CalendarField.Date: return local.Day;
                case CalendarField.DayOfYear: return local.DayOfYear;
                case CalendarField.DayOfWeek: return (int)local.DayOfWeek + 1;
                case CalendarField.WeekOfYear: return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(local, CalendarWeekRule.FirstDay, System.DayOfWeek.Sunday);
                // A week here is always days 1 to 7, 8 to 14 and so on, while Java's WEEK_OF_MONTH
                // counts calendar weeks that start on the first day of the week.
                case CalendarField.WeekOfMonth: return (local.Day - 1) / 7 + 1;
                case CalendarField.DayOfWeekInMonth: return (local.Day - 1) / 7 + 1;
                case CalendarField.AmPm: return local.Hour < 12 ? 0 : 1;
                case CalendarField.Hour: return local.Hour % 12;
                case CalendarField.HourOfDay: return local.Hour;
                case CalendarField.Minute: return local.Minute;
                case CalendarField.Second: return local.Second;
                case CalendarField.Millisecond: return local.Millisecond;
            }
            return 0;
        }
        /// <summary>
        /// Era, WeekOfYear, WeekOfMonth and DayOfWeekInMonth are silently ignored here, whereas
        /// Java's Calendar.set applies them.
        /// </summary>
        public void Set(CalendarField field, int value)
        {
            var d = local;
            switch (field)
            {
                case CalendarField.Year: local = Make(value, d.Month - 1, d.Day, d.Hour, d.Minute, d.Second, d.Millisecond); break;
                case CalendarField.Month: local = Make(d.Year, value, d.Day, d.Hour, d.Minute, d.Second, d.Millisecond); break;
                case CalendarField.Date: local = Make(d.Year, d.Month - 1, value, d.Hour, d.Minute, d.Second, d.Millisecond); break;
                case CalendarField.HourOfDay: local = d.Date.AddHours(value).AddMinutes(d.Minute).AddSeconds(d.Second).AddMilliseconds(d.Millisecond); break;
                case CalendarField.Hour: local = d.Date.AddHours((d.Hour >= 12 ? 12 : 0) + value).AddMinutes(d.Minute).AddSeconds(d.Second).AddMilliseconds(d.Millisecond); break;
                case CalendarField.Minute: local = d.Date.AddHours(d.Hour).AddMinutes(value).AddSeconds(d.Second).AddMilliseconds(d.Millisecond); break;
                case CalendarField.Second: local = d.Date.AddHours(d.Hour).AddMinutes(d.Minute).AddSeconds(value).AddMilliseconds(d.Millisecond); break;
                case CalendarField.Millisecond: local = d.Date.AddHours(d.Hour).AddMinutes(d.Minute).AddSeconds(d.Second).AddMilliseconds(value); break;
                case CalendarField.DayOfYear: local = new DateTime(d.Year, 1, 1).AddDays(value - 1) + d.TimeOfDay; break;
                case CalendarField.DayOfWeek: local = d.AddDays(value - 1 - (int)d.DayOfWeek); break;
                case CalendarField.AmPm: if ((d.Hour >= 12 ? 1 : 0) != value) local = d.AddHours(value == 1 ? 12 : -12); break;
            }
        }
        public void Set(int year, int month, int date, int hourOfDay, int minute, int second) => local = Make(year, month, date, hourOfDay, minute, second, local.Millisecond);
        // lenient like Java: month/day overflow rolls over
        static DateTime Make(int year, int month0, int day, int hour, int minute, int second, int ms)
            => new DateTime(year, 1, 1).AddMonths(month0).AddDays(day - 1).AddHours(hour).AddMinutes(minute).AddSeconds(second).AddMilliseconds(ms);
        public override string ToString() => local.ToString("o", CultureInfo.InvariantCulture);
    }

    public class Locale : Java.Lang.Object
    {
        /// <summary>
        /// The default is fixed at en_US, not taken from the device settings as on Android.
        /// </summary>
        static Locale defaultLocale = new Locale("en", "US");
        public Locale(string language, string country) { Language = language ?? ""; Country = country ?? ""; }
        public string Language { get; }
        public string Country { get; }
        public static Locale Default => defaultLocale;
        public override string ToString() => Country.Length > 0 ? Language + "_" + Country : Language;
        internal static void StandInReset() => defaultLocale = new Locale("en", "US");
    }
}
