// Stand-in for an Android device's screen and touch (console "device" for the Mono.Android stand-in), written from the
// app's callers: boots the device, starts the app and reads one command a line, printing what happened and the screen after each.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Android.StandIn
{
    public static class DeviceConsole
    {
        const string Help = "commands: tap ID [ROW] | type ID TEXT | pick YYYY-MM-DD | pick HH:MM | select ID N | swipe ID ROW | back | tab N | open FILE | alarm | finger | notification [N] | screen | quit";

        public static void Run(Assembly app, string dataFolder, TextReader input, TextWriter output)
        {
            var seen = new Seen();
            try { Device.Boot(app, dataFolder); }
            catch (Exception e) { output.WriteLine("boot failed: " + e.GetType().Name + ": " + e.Message); return; }
            output.WriteLine("device: " + app.GetName().Name + ", data in " + Device.DataFolder);
            try { Device.Start(); }
            catch (DeviceException e) { output.WriteLine("error: " + e.Message); }
            catch (Exception e) { PrintException(output, e); }
            Report(output, seen);
            output.WriteLine(SafeScreen());
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                output.WriteLine("> " + line);
                var parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                var cmd = parts[0].ToLowerInvariant();
                if (cmd == "quit" || cmd == "exit") break;
                try
                {
                    switch (cmd)
                    {
                        case "tap":
                            Args(parts, 2, 3);
                            Device.Tap(parts[1], parts.Length > 2 ? Int(parts[2]) : (int?)null); break;
                        case "type":
                            if (parts.Length < 2) throw new DeviceException("usage: type ID TEXT");
                            var rest = line.Substring(line.IndexOf(parts[1], 4, StringComparison.Ordinal) + parts[1].Length);
                            Device.Type(parts[1], rest.StartsWith(" ") ? rest.Substring(1) : rest); break;
                        case "pick":
                            Args(parts, 2, 2);
                            if (parts[1].Contains(":"))
                            {
                                var hm = parts[1].Split(':');
                                if (hm.Length != 2) throw new DeviceException("usage: pick HH:MM");
                                Device.PickTime(Int(hm[0]), Int(hm[1]));
                            }
                            else
                            {
                                if (!DateTime.TryParseExact(parts[1], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)) throw new DeviceException("usage: pick YYYY-MM-DD");
                                var chosen = Device.Pick(d);
                                if (chosen != d.Date) output.WriteLine("(the picker allows only up to its limits: picked " + chosen.ToString("yyyy-MM-dd") + ")");
                            }
                            break;
                        case "select": Args(parts, 3, 3); Device.Select(parts[1], Int(parts[2])); break;
                        case "swipe": Args(parts, 3, 3); Device.Swipe(parts[1], Int(parts[2])); break;
                        case "back": Device.Back(); break;
                        case "tab": Args(parts, 2, 2); Device.Tab(Int(parts[1])); break;
                        case "open": if (parts.Length < 2) throw new DeviceException("usage: open FILE"); Device.Open(line.Substring(5).Trim()); break;
                        case "alarm":
                            var a = Device.FireNextAlarm();
                            output.WriteLine(a == null ? "no alarm is set" : "fired: " + a);
                            break;
                        case "finger": if (!Device.TouchFinger()) output.WriteLine("nothing is waiting for a fingerprint"); break;
                        case "notification": Device.OpenNotification(parts.Length > 1 ? Int(parts[1]) : Device.Notifications.Count(n => n.Active) - 1); break;
                        case "screen": Device.Pump(); break;
                        case "help": output.WriteLine(Help); continue;
                        default: throw new DeviceException("unknown command '" + parts[0] + "'; " + Help);
                    }
                }
                catch (DeviceException e) { output.WriteLine("error: " + e.Message); }
                catch (Exception e) { PrintException(output, e); }
                Report(output, seen);
                output.WriteLine(SafeScreen());
            }
        }

        static void Args(string[] parts, int min, int max)
        {
            if (parts.Length < min || parts.Length > max) throw new DeviceException("wrong number of arguments for '" + parts[0] + "'; " + Help);
        }
        static int Int(string s)
        {
            if (!int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var v)) throw new DeviceException("'" + s + "' is not a number");
            return v;
        }

        static string SafeScreen()
        {
            try { return Device.Screen(); }
            catch (Exception e) { return "(screen: " + e.GetType().Name + ": " + e.Message + ")"; }
        }

        sealed class Seen { public int Toasts, Shares, Notifications, Alarms, Errors, Warnings; public System.Collections.Generic.Dictionary<Android.StandIn.StandInPrint, string> Prints = new System.Collections.Generic.Dictionary<StandInPrint, string>(); }

        static void Report(TextWriter o, Seen s)
        {
            var toasts = Device.Toasts; foreach (var t in toasts.Skip(s.Toasts)) o.WriteLine("toast: " + t); s.Toasts = toasts.Count;
            var notes = Device.Notifications; foreach (var n in notes.Skip(s.Notifications)) o.WriteLine(n); s.Notifications = notes.Count;
            var shares = Device.Shares; foreach (var x in shares.Skip(s.Shares)) o.WriteLine(x); s.Shares = shares.Count;
            var alarms = Device.AlarmLog; foreach (var x in alarms.Skip(s.Alarms)) o.WriteLine(x); s.Alarms = alarms.Count;
            foreach (var p in Device.Prints)
            {
                var now = p.ToString();
                if (!s.Prints.TryGetValue(p, out var before) || before != now) { o.WriteLine(now); s.Prints[p] = now; }
            }
            var warns = Device.Warnings; foreach (var w in warns.Skip(s.Warnings)) o.WriteLine("warning: " + w); s.Warnings = warns.Count;
            var errs = Device.Errors; foreach (var e in errs.Skip(s.Errors)) PrintException(o, e); s.Errors = errs.Count;
        }

        static void PrintException(TextWriter o, Exception e)
        {
            o.WriteLine("app exception: " + e.GetType().FullName + ": " + e.Message);
            foreach (var l in (e.StackTrace ?? "").Split('\n').Select(x => x.Trim()).Where(x => x.Length > 0).Take(4)) o.WriteLine("    " + l);
            if (e.InnerException != null) o.WriteLine("  caused by " + e.InnerException.GetType().FullName + ": " + e.InnerException.Message);
        }
    }
}
