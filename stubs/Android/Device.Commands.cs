// Stand-in for the Android device (console "device"), written from the app's callers: the commands the console and
// the tests use, and the text rendering of the top window.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using RecyclerView = Android.Support.V7.Widget.RecyclerView;
using ViewPager = Android.Support.V4.View.ViewPager;

namespace Android.StandIn
{
    public static partial class Device
    {
        /// <summary>
        /// Drives the app the way a finger, keyboard, sensor or file manager would on a device, and
        /// renders the top window as text. Most commands start with Require and find their target
        /// by id name in the top dialog, or else in the top activity, or in a numbered row of a
        /// list when a row is given. They run the app's handlers inside AppCall and end with Pump.
        /// A failed lookup raises a DeviceException that names the view, row or item count
        /// involved, where Android would raise no error of its own.
        /// </summary>
        internal static string TextOf(View v)
        {
            if (v == null) return "";
            if (v is TextView t) return t.Text;
            return string.Join(" | ", Walk(v).OfType<TextView>().Where(x => x.StandInVisibleWithin(v)).Select(x => x.Text).Where(x => !string.IsNullOrEmpty(x)));
        }

        // ------------------------------------------------------------------ finding views
        /// <summary>The id name shown for a view: its name in Resource.Id, else a stand-in name, else null.</summary>
        public static string IdNameOf(View v) => v == null ? null : (v.Id != -1 && v.Id != 0 ? Res?.IdName(v.Id) : null) ?? v.StandInIdName;

        static View TopRoot(out Dialog dialog)
        {
            dialog = TopDialog;
            if (dialog != null) return dialog.Window.DecorView;
            var a = TopActivity ?? throw new DeviceException("no activity is running (the app is closed)");
            return a.Window.DecorView;
        }

        /// <summary>The first shown view with that id name in the top window (the top dialog if one is open).</summary>
        public static View FindView(string idName) => FindShown(TopRoot(out _), idName);
        public static T FindView<T>(string idName) where T : View => FindView(idName) as T;

        static View FindShown(View root, string idName)
            => Walk(root).FirstOrDefault(v => IdNameOf(v) == idName && v.StandInVisibleWithin(root));

        static IEnumerable<(View list, IList<View> rows)> Lists(View root)
        {
            foreach (var v in Walk(root))
            {
                if (!v.StandInVisibleWithin(root)) continue;
                if (v is RecyclerView rv) yield return (v, rv.StandInHolders.Select(h => h.ItemView).ToList());
                else if (v is AdapterView av && !(v is Spinner)) yield return (v, av.StandInRows);
            }
        }

        static View Need(string idName, int? row, out Dialog dialog, out View rowRoot)
        {
            var root = TopRoot(out dialog);
            rowRoot = null;
            if (row == null)
            {
                var v = FindShown(root, idName);
                if (v == null && dialog != null)
                {
                    var b = DialogButton(dialog, idName);
                    if (b != null) return b;
                }
                if (v == null) throw new DeviceException("no view '" + idName + "' on the screen" + (dialog != null ? " (a dialog is open)" : ""));
                return v;
            }
            foreach (var (list, rows) in Lists(root))
            {
                if (IdNameOf(list) == idName)
                {
                    if (row < 0 || row >= rows.Count) throw new DeviceException("'" + idName + "' has " + rows.Count + " rows; no row " + row);
                    rowRoot = rows[row.Value];
                    return rowRoot;
                }
            }
            foreach (var (list, rows) in Lists(root))
            {
                if (row < 0 || row >= rows.Count) continue;
                var v = FindShown(rows[row.Value], idName);
                if (v != null) { rowRoot = rows[row.Value]; return v; }
            }
            throw new DeviceException("no view '" + idName + "' in row " + row + " of any list on the screen" + (dialog != null ? " (a dialog is open)" : ""));
        }

        static View DialogButton(Dialog d, string name)
        {
            var n = name.ToLowerInvariant();
            return Walk(d.Window.DecorView).FirstOrDefault(v => v is Button b && v.StandInVisibleWithin(d.Window.DecorView)
                && ((v.StandInRole ?? "") == n || string.Equals(b.Text, name, StringComparison.OrdinalIgnoreCase)
                    || (n == "ok" && v.StandInRole == "positive") || (n == "cancel" && v.StandInRole == "negative")));
        }

        // ------------------------------------------------------------------ commands
        /// <summary>Taps the view with that id name (in row N of a list when row is given; dialog buttons also by text or "positive"/"negative").</summary>
        public static void Tap(string idName, int? row = null)
        {
            Require();
            View v;
            try { v = Need(idName, row, out _, out var rowRoot); }
            catch (DeviceException) when (row == null && (idName == "home" || idName == "up") && TopActivity is Android.Support.V7.App.AppCompatActivity ac)
            {
                AppCall(ac.StandInNavigateUp); Pump(); return;
            }
            TapView(v);
            Pump();
        }

        /// <summary>What a finger on the view does: touch listeners, then the first clickable view from it upwards.</summary>
        public static void TapView(View view)
        {
            if (!view.IsShown) throw new DeviceException("'" + (IdNameOf(view) ?? view.GetType().Name) + "' is not visible");
            bool consumed = false;
            AppCall(() =>
            {
                var cx = view.Width / 2f; var cy = view.Height / 2f;
                if (view.StandInHasTouchListener || OverridesTouch(view.GetType()))
                {
                    consumed = view.StandInDispatchTouch(new MotionEvent(MotionEventActions.Down, cx, cy));
                    view.StandInDispatchTouch(new MotionEvent(MotionEventActions.Up, cx, cy));
                }
            });
            if (consumed) return;
            for (var v = view; v != null; v = v.StandInParent)
            {
                if (v.StandInParent is AdapterView list && !(list is Spinner) && !v.HasOnClickListeners)
                {
                    var pos = list.StandInRows.IndexOf(v);
                    if (pos >= 0) { AppCall(() => list.PerformItemClick(v, pos, list.GetItemIdAtPosition(pos))); return; }
                }
                bool clickable = v.HasOnClickListeners || v.Clickable || v is CompoundButton || v is EditText;
                // The first clickable span always fires, wherever the text is tapped and whether
                // or not a movement method is set. On Android only the span under the finger
                // reacts, and only when the TextView has a LinkMovementMethod.
                if (v is TextView tv && !v.HasOnClickListeners && tv.StandInClickableSpans.Any())
                {
                    AppCall(() => tv.StandInClickableSpans.First().OnClick(tv));
                    return;
                }
                if (!clickable) continue;
                if (!v.Enabled) throw new DeviceException("'" + (IdNameOf(v) ?? v.GetType().Name) + "' is disabled");
                var target = v;
                AppCall(() =>
                {
                    if (target is EditText) { target.RequestFocus(); KeyboardShown = true; }
                    target.PerformClick();
                });
                return;
            }
            throw new DeviceException("'" + (IdNameOf(view) ?? view.GetType().Name) + "' does not react to taps");
        }
        static bool OverridesTouch(Type t)
        {
            var m = t.GetMethod("OnTouchEvent", new[] { typeof(MotionEvent) });
            return m != null && m.DeclaringType.Assembly != typeof(View).Assembly;
        }

        /// <summary>Types into an EditText as a keyboard does: focus it, select what is there, then one character at a time
        /// into the focused field ("{del}" = the delete key, "{enter}" = the enter key).</summary>
        public static void Type(string idName, string text)
        {
            Require();
            var v = Need(idName, null, out var dialog, out _);
            var et = v as EditText ?? Walk(v).OfType<EditText>().FirstOrDefault(x => x.StandInVisibleWithin(v));
            if (et == null) throw new DeviceException("'" + idName + "' is a " + v.GetType().Name + ", not a text field");
            if (!et.Enabled) throw new DeviceException("'" + idName + "' is disabled");
            AppCall(() => { et.RequestFocus(); KeyboardShown = true; if (et.Text.Length > 0) et.SelectAll(); });
            Drain();
            var window = et.StandInFindWindow();
            int i = 0;
            text = text ?? "";
            while (i < text.Length)
            {
                var target = window?.StandInFocused as EditText ?? et;
                if (text.Substring(i).StartsWith("{del}", StringComparison.OrdinalIgnoreCase))
                {
                    i += 5;
                    AppCall(() =>
                    {
                        var down = target.StandInDispatchKey(new KeyEvent(KeyEventActions.Down, Keycode.Del));
                        target.StandInDispatchKey(new KeyEvent(KeyEventActions.Up, Keycode.Del));
                        if (!down) target.StandInDeleteBack();
                    });
                }
                else if (text.Substring(i).StartsWith("{enter}", StringComparison.OrdinalIgnoreCase))
                {
                    i += 7;
                    AppCall(() =>
                    {
                        var down = target.StandInDispatchKey(new KeyEvent(KeyEventActions.Down, Keycode.Enter));
                        target.StandInDispatchKey(new KeyEvent(KeyEventActions.Up, Keycode.Enter));
                        // An enter key that no key listener consumes always sends ImeAction.Done.
                        // A real soft keyboard sends the action set by the field's imeOptions,
                        // such as Next or Search.
                        if (!down) target.StandInEditorAction(Android.Views.InputMethods.ImeAction.Done);
                    });
                }
                else
                {
                    var c = text[i++];
                    AppCall(() => target.StandInTypeChar(c));
                }
                Drain();
            }
            Pump();
        }

        /// <summary>Picks a date in the open date picker dialog (kept within its MinDate/MaxDate) and confirms it.</summary>
        public static DateTime Pick(DateTime date)
        {
            Require();
            var d = TopDialog;
            DatePicker picker = (d as DatePickerDialog)?.DatePicker ?? (d != null ? Walk(d.Window.DecorView).OfType<DatePicker>().FirstOrDefault() : null);
            if (picker == null && d == null && TopActivity != null) picker = Walk(TopActivity.Window.DecorView).OfType<DatePicker>().FirstOrDefault(p => p.IsShown);
            if (picker == null) throw new DeviceException("no date picker is open");
            var chosen = picker.StandInClamp(date);
            AppCall(() => picker.UpdateDate(chosen.Year, chosen.Month - 1, chosen.Day));
            if (d != null && d.StandInButtons.ContainsKey(-1)) AppCall(() => d.StandInClickButton(-1));
            Pump();
            return chosen;
        }

        /// <summary>Picks a time in the open time picker dialog and confirms it.</summary>
        public static void PickTime(int hour, int minute)
        {
            Require();
            var d = TopDialog;
            TimePicker picker = (d as TimePickerDialog)?.TimePicker ?? (d != null ? Walk(d.Window.DecorView).OfType<TimePicker>().FirstOrDefault() : null);
            if (picker == null) throw new DeviceException("no time picker is open");
            if (hour < 0 || hour > 23 || minute < 0 || minute > 59) throw new DeviceException("no such time " + hour + ":" + minute);
            AppCall(() => { picker.Hour = hour; picker.Minute = minute; });
            if (d.StandInButtons.ContainsKey(-1)) AppCall(() => d.StandInClickButton(-1));
            Pump();
        }

        /// <summary>Chooses item N of a spinner (ItemSelected is raised in the next layout pass, as on Android).</summary>
        public static void Select(string idName, int position)
        {
            Require();
            var v = Need(idName, null, out _, out _);
            if (!(v is Spinner sp)) throw new DeviceException("'" + idName + "' is a " + v.GetType().Name + ", not a spinner");
            if (!sp.Enabled) throw new DeviceException("'" + idName + "' is disabled");
            if (position < 0 || position >= sp.Count) throw new DeviceException("'" + idName + "' has " + sp.Count + " items; no item " + position);
            AppCall(() => sp.SetSelection(position));
            Pump();
        }

        /// <summary>Swipes row N of a list (opens its swipe menu), or swipes a ViewPager to page N.</summary>
        public static void Swipe(string idName, int row)
        {
            Require();
            var v = Need(idName, null, out _, out _);
            if (v is ViewPager vp)
            {
                var count = vp.Adapter?.Count ?? 0;
                if (row < 0 || row >= count) throw new DeviceException("'" + idName + "' has " + count + " pages; no page " + row);
                AppCall(() => vp.SetCurrentItem(row, true));
                Pump(); return;
            }
            IList<View> rows = v is RecyclerView rv ? rv.StandInHolders.Select(h => h.ItemView).ToList() : v is AdapterView av ? av.StandInRows : null;
            if (rows == null) throw new DeviceException("'" + idName + "' is a " + v.GetType().Name + ", not a list or pager");
            if (row < 0 || row >= rows.Count) throw new DeviceException("'" + idName + "' has " + rows.Count + " rows; no row " + row);
            var swipeable = Walk(rows[row]).OfType<IStandInSwipeable>().FirstOrDefault();
            if (swipeable != null) AppCall(swipeable.StandInSwipeOpen);
            if (v is RecyclerView r) AppCall(() => r.StandInSwipe(row));
            else if (swipeable == null) throw new DeviceException("row " + row + " of '" + idName + "' has no swipe menu");
            Pump();
        }

        /// <summary>The back key: the top dialog first (cancelled if cancelable), else the top activity's OnBackPressed.</summary>
        public static void Back()
        {
            Require();
            var d = TopDialog;
            if (d != null) AppCall(d.OnBackPressed);
            else
            {
                var a = TopActivity ?? throw new DeviceException("no activity is running (the app is closed)");
                AppCall(a.OnBackPressed);
            }
            Pump();
        }

        /// <summary>Taps the n-th tab of the app's tab bar (the view whose id name is tab_N).</summary>
        public static void Tab(int n)
        {
            Require();
            var root = TopRoot(out var dialog);
            var v = FindShown(root, "tab_" + n) ?? throw new DeviceException("no tab " + n + " (no view 'tab_" + n + "' on the screen" + (dialog != null ? "; a dialog is open" : "") + ")");
            TapView(v);
            Pump();
        }

        /// <summary>Hands a file to the app as a file manager does: ACTION_VIEW with its file:// URI.</summary>
        public static void Open(string filePath)
        {
            Require();
            var full = System.IO.Path.GetFullPath(filePath);
            if (!File.Exists(full)) throw new DeviceException("no file " + full);
            var uri = Android.Net.Uri.FromFile(new Java.IO.File(full));
            var intent = new Intent(Intent.ActionView).SetDataAndType(uri, MimeTypeOf(full)).AddFlags(ActivityFlags.NewTask | ActivityFlags.GrantReadUriPermission);
            // The activity is chosen only by whether one of its intent filters lists ACTION_VIEW.
            // The filter's data scheme and MIME type are not compared, and the first match wins.
            // Android matches the URI and type against the filter and offers a chooser when
            // several activities qualify.
            var type = AppTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract && t.GetCustomAttributes(typeof(IntentFilterAttribute), false).OfType<IntentFilterAttribute>().Any(f => f.Actions.Contains(Intent.ActionView)))
                    ?? LauncherActivity() ?? throw new DeviceException("no activity takes ACTION_VIEW and none is the launcher");
            intent.SetClass(Application, type);
            StartActivity(Application, intent, -1, null);
            Pump();
        }

        /// <summary>Fires the earliest alarm (a repeating one is set again); returns it, or null when none is set.</summary>
        public static StandInAlarm FireNextAlarm()
        {
            Require();
            var next = alarms.OrderBy(a => a.WallMillis).FirstOrDefault();
            if (next == null) return null;
            alarms.Remove(next);
            if (next.IntervalMillis > 0)
                alarms.Add(new StandInAlarm { Type = next.Type, TriggerAtMillis = next.TriggerAtMillis + next.IntervalMillis, IntervalMillis = next.IntervalMillis, WallMillis = next.WallMillis + next.IntervalMillis, Operation = next.Operation, Method = next.Method });
            AppCall(() => SendPendingIntent(next.Operation));
            Pump();
            return next;
        }

        /// <summary>Touches the fingerprint sensor with the enrolled finger: the last pending authentication succeeds.</summary>
        public static bool TouchFinger()
        {
            Require();
            var f = fingerprints.LastOrDefault(x => x.cancel == null || !x.cancel.IsCanceled);
            if (f.cb == null) { Pump(); return false; }
            fingerprints.Remove(f);
            AppCall(() => f.cb.OnAuthenticationSucceeded(new Android.Support.V4.Hardware.Fingerprint.FingerprintManagerCompat.AuthenticationResult(f.crypto)));
            Pump();
            return true;
        }

        /// <summary>Opens notification N of the active ones (its content intent is sent; auto-cancel ones go away).</summary>
        public static void OpenNotification(int index)
        {
            Require();
            var active = notifications.Where(n => n.Active).ToList();
            if (index < 0 || index >= active.Count) throw new DeviceException(active.Count + " notifications are shown; no notification " + index);
            var n = active[index];
            if ((n.Notification.Flags & NotificationFlags.AutoCancel) != 0) n.Active = false;
            if (n.Notification.ContentIntent == null) throw new DeviceException("the notification has no content intent");
            AppCall(() => SendPendingIntent(n.Notification.ContentIntent));
            Pump();
        }

        // ------------------------------------------------------------------ screen
        /// <summary>The top window as text: the activity's visible views (id name, type, text, state), list rows numbered,
        /// and an open dialog as a block.</summary>
        public static string Screen()
        {
            Require();
            var sb = new StringBuilder();
            var a = TopActivity;
            if (a == null) { sb.AppendLine("(no activity: the app is closed)"); return sb.ToString(); }
            var title = (a as Android.Support.V7.App.AppCompatActivity)?.SupportActionBar.Title ?? a.Title;
            sb.AppendLine("== " + a.GetType().Name + (string.IsNullOrEmpty(title) ? "" : " \"" + title + "\"") + " ==");
            if (a.StandInHasWindow) Render(sb, a.Window.DecorView, a.Window.DecorView, 0, a.Window);
            foreach (var d in dialogs.Where(d => d.StandInOwner == a || d.StandInOwner == null).ToList())
            {
                sb.AppendLine("+-- dialog (" + (d.StandInFragmentOwner?.GetType().Name ?? d.GetType().Name) + ") " + new string('-', 20));
                var body = new StringBuilder();
                Render(body, d.Window.DecorView, d.Window.DecorView, 0, d.Window);
                foreach (var line in body.ToString().Split('\n').Where(l => l.Length > 0)) sb.AppendLine("| " + line.TrimEnd('\r'));
                sb.AppendLine("+" + new string('-', 36));
            }
            return sb.ToString();
        }

        static void Render(StringBuilder sb, View v, View root, int depth, Window w)
        {
            if (v.Visibility != ViewStates.Visible) return;
            var line = Describe(v, w);
            int childDepth = depth;
            if (line != null) { sb.Append(new string(' ', 2 * depth)).AppendLine(line); childDepth = depth + 1; }
            if (v is RecyclerView || (v is AdapterView && !(v is Spinner)))
            {
                var rows = v is RecyclerView rv ? rv.StandInHolders.Select(h => h.ItemView).ToList() : ((AdapterView)v).StandInRows;
                for (int i = 0; i < rows.Count; i++)
                {
                    if (rows[i].Visibility != ViewStates.Visible) continue;
                    sb.Append(new string(' ', 2 * childDepth)).Append("[" + i + "] ").AppendLine(RowText(rows[i]));
                }
                return;
            }
            if (v is Spinner) return;
            if (v is ViewGroup g)
                foreach (var c in g.StandInChildren.ToList())
                    if (g.StandInChildShown(c)) Render(sb, c, root, childDepth, w);
        }

        static string RowText(View row)
        {
            var parts = new List<string>();
            foreach (var v in Walk(row))
            {
                if (!v.StandInVisibleWithin(row)) continue;
                var id = IdNameOf(v);
                string s = null;
                if (v is CompoundButton cb) s = (cb.Checked ? "[x]" : "[ ]") + (string.IsNullOrEmpty(cb.Text) ? "" : " \"" + OneLine(cb.Text, 40) + "\"");
                else if (v is TextView t && !string.IsNullOrEmpty(t.Text)) s = "\"" + OneLine(t.Text, 40) + "\"";
                else if (v is ImageView iv && id != null) s = iv.StandInImage != null ? "(" + iv.StandInImage + ")" : "(no image)";
                else if (id != null && v.HasOnClickListeners) s = "(tap)";
                if (s == null) continue;
                if (!v.Enabled) s += " (disabled)";
                parts.Add(id != null ? id + "=" + s : s);
            }
            return parts.Count == 0 ? "(empty row)" : string.Join(" | ", parts);
        }

        static string Describe(View v, Window w)
        {
            var id = IdNameOf(v);
            var type = v.GetType().Name;
            var sb = new StringBuilder();
            string detail = null;
            switch (v)
            {
                case Spinner sp:
                    var items = sp.StandInItemTexts;
                    detail = (sp.SelectedItemPosition >= 0 && sp.SelectedItemPosition < items.Count ? "\"" + OneLine(items[sp.SelectedItemPosition], 40) + "\"" : "(nothing selected)")
                             + " items: " + string.Join(" / ", items.Select((s, i) => i + "=" + OneLine(s, 20)));
                    break;
                case CompoundButton cb: detail = (cb.Checked ? "[x]" : "[ ]") + (string.IsNullOrEmpty(cb.Text) ? "" : " \"" + OneLine(cb.Text, 60) + "\""); break;
                case EditText et:
                    detail = et.Text.Length > 0 ? "\"" + OneLine(et.Text, 60) + "\"" : "(empty)";
                    if (!string.IsNullOrEmpty(et.Hint)) detail += " hint: \"" + OneLine(et.Hint, 40) + "\"";
                    break;
                case TextView tv:
                    if (!string.IsNullOrEmpty(tv.Text)) detail = "\"" + OneLine(tv.Text, 100) + "\"";
                    else if (!string.IsNullOrEmpty(tv.Hint)) detail = "hint: \"" + OneLine(tv.Hint, 40) + "\"";
                    break;
                case ImageView iv: detail = iv.StandInImage != null ? "image " + iv.StandInImage : "no image"; break;
                case DatePicker dp: detail = dp.DateTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); break;
                case TimePicker tp: detail = tp.Hour.ToString("00") + ":" + tp.Minute.ToString("00"); break;
                case Android.Webkit.WebView wv: detail = wv.Url != null ? "url: " + wv.Url : "(blank)"; break;
                case Android.Support.V7.Widget.Toolbar tb: detail = string.IsNullOrEmpty(tb.Title) ? null : "\"" + tb.Title + "\""; break;
                case ViewPager vp: detail = "page " + vp.CurrentItem + " of " + (vp.Adapter?.Count ?? 0); break;
                case RecyclerView rv: detail = rv.StandInHolders.Count + " rows"; break;
                case AdapterView av: detail = av.StandInRows.Count + " rows"; break;
                case ProgressBar pb: detail = pb.Indeterminate ? "(busy)" : pb.Progress + "/" + pb.Max; break;
            }
            bool isCustom = v.GetType().Assembly != typeof(View).Assembly;
            if (v.StandInDrawOps != null) detail = (detail == null ? "" : detail + " ") + "drawn: " + v.StandInDrawOps.Count + " ops";
            bool interesting = id != null || detail != null || v.HasOnClickListeners || (isCustom && !(v is ViewGroup));
            if (!interesting) return null;
            if (id == "content" && v.StandInWindow != null) return null;
            sb.Append(id ?? "-").Append(' ').Append(type);
            if (detail != null) sb.Append(' ').Append(detail);
            if (!v.Enabled) sb.Append(" (disabled)");
            if (v.Selected) sb.Append(" (selected)");
            if (w != null && w.StandInFocused == v) sb.Append(" (focused)");
            if (v is TextView t2 && !string.IsNullOrEmpty(t2.Error)) sb.Append(" error: \"" + t2.Error + "\"");
            if (v.HasOnClickListeners && !(v is Button) && !(v is CompoundButton)) sb.Append(" (tap)");
            if (v is Android.Support.V4.Widget.DrawerLayout dl && dl.StandInChildren.Any(c => dl.StandInIsDrawer(c) && dl.StandInIsOpen(c))) sb.Append(" (drawer open)");
            return sb.ToString();
        }
    }
}
