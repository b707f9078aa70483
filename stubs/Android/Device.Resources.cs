// Stand-in for the Android device's resource system and layout inflater (console "device"), written from the app's callers:
// the app's resources and the layout inflater.
// Names <-> ids come from the app's Resource designer class; values from Resources/values*/*.xml beside the app;
// layouts from Resources/layout/<name>.axml (or .xml).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.StandIn
{
    /// <summary>The attributes of one layout element (local name without prefix → raw value).</summary>
    internal sealed class StandInAttributeSet : Java.Lang.Object, IAttributeSet
    {
        /// <summary>
        /// Builds the app's resource table and turns its layout files into view trees. Ids come
        /// from the designer class's nested classes plus a few framework ids, and raw values come
        /// from the values* folders, stored per folder qualifier. Value lookups try the locale
        /// folders before the default one. The inflater parses a layout with line info and wraps
        /// each element's attributes in a StandInAttributeSet. It then finds the view class by tag:
        /// Android namespaces first, then full name, Register name and short name, preferring the
        /// app's assembly. Finally it calls the (Context, IAttributeSet) or (Context) constructor
        /// and recurses into children, includes and fragments.
        /// </summary>
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        internal readonly List<(string ns, string name, string value)> All = new List<(string, string, string)>();
        internal readonly string Tag;
        internal readonly int Line;
        internal StandInAttributeSet(XElement e)
        {
            Tag = e.Name.LocalName;
            Line = ((System.Xml.IXmlLineInfo)e).HasLineInfo() ? ((System.Xml.IXmlLineInfo)e).LineNumber : 0;
            foreach (var a in e.Attributes())
            {
                if (a.IsNamespaceDeclaration) continue;
                All.Add((a.Name.NamespaceName, a.Name.LocalName, a.Value));
                Values[a.Name.LocalName] = a.Value;
            }
        }
        public int AttributeCount => All.Count;
        public string GetAttributeName(int index) => All[index].name;
        public string GetAttributeValue(int index) => All[index].value;
        public string GetAttributeValue(string namespaceUri, string name)
        {
            foreach (var a in All) if (a.name == name && (namespaceUri == null || a.ns == namespaceUri)) return a.value;
            return null;
        }
        public int GetAttributeIntValue(string namespaceUri, string name, int defaultValue)
            => int.TryParse(GetAttributeValue(namespaceUri, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : defaultValue;
        public bool GetAttributeBooleanValue(string namespaceUri, string name, bool defaultValue)
        { var v = GetAttributeValue(namespaceUri, name); return v == null ? defaultValue : v == "true"; }
        public int GetAttributeResourceValue(string namespaceUri, string name, int defaultValue)
        { var v = GetAttributeValue(namespaceUri, name); return v == null ? defaultValue : Device.Res.ReferenceId(v, defaultValue); }
        public string IdAttribute => Values.TryGetValue("id", out var v) ? v : null;
    }

    /// <summary>The app's resource table.</summary>
    internal sealed class ResourceTable
    {
        static readonly Dictionary<string, string> KindOfClass = new Dictionary<string, string>
        { ["Dimension"] = "dimen", ["Attribute"] = "attr", ["Boolean"] = "bool", ["Animation"] = "anim", ["Animator"] = "animator" };
        readonly Dictionary<string, Dictionary<string, int>> byName = new Dictionary<string, Dictionary<string, int>>();
        readonly Dictionary<int, (string kind, string name)> byId = new Dictionary<int, (string, string)>();
        // values per folder qualifier ("" = values, "fr" = values-fr, ...): kind → name → raw
        readonly Dictionary<string, Dictionary<string, Dictionary<string, object>>> values = new Dictionary<string, Dictionary<string, Dictionary<string, object>>>();
        readonly Dictionary<string, Dictionary<string, int>> attrEnums = new Dictionary<string, Dictionary<string, int>>();
        readonly Type styleable;
        internal readonly string Folder;
        internal readonly List<string> Warnings = new List<string>();

        internal ResourceTable(Type resource, string folder)
        {
            Folder = folder;
            foreach (var (id, kind, name) in FrameworkIds) Add(kind, name, id, true);
            if (resource != null)
                foreach (var nested in resource.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (nested.Name == "Styleable") { styleable = nested; continue; }
                    var kind = KindOfClass.TryGetValue(nested.Name, out var k) ? k : nested.Name.ToLowerInvariant();
                    foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                        if (f.FieldType == typeof(int)) Add(kind, f.Name, (int)f.GetValue(null), false);
                }
            if (folder != null && Directory.Exists(folder))
                foreach (var dir in Directory.GetDirectories(folder).Where(d => System.IO.Path.GetFileName(d).StartsWith("values")).OrderBy(d => d, StringComparer.Ordinal))
                {
                    // The qualifier is everything after "values-", so folders such as values-v21
                    // or values-land are stored as "v21" or "land". They are never read, because
                    // Qualifiers yields only locale names. Android would pick those folders by API
                    // level or orientation.
                    var q = System.IO.Path.GetFileName(dir).Length > 6 ? System.IO.Path.GetFileName(dir).Substring(7) : "";
                    foreach (var file in Directory.GetFiles(dir, "*.xml").OrderBy(f => f, StringComparer.Ordinal)) LoadValues(q, file);
                }
        }

        static readonly (int id, string kind, string name)[] FrameworkIds =
        {
            (Android.Resource.Id.Home, "id", "home"), (Android.Resource.Id.Text1, "id", "text1"), (Android.Resource.Id.Text2, "id", "text2"),
            (Android.Resource.Id.Content, "id", "content"), (Android.Resource.Id.Message, "id", "message"),
            (Android.Resource.Id.Button1, "id", "button1"), (Android.Resource.Id.Button2, "id", "button2"), (Android.Resource.Id.Button3, "id", "button3"),
            (Android.Resource.Layout.SimpleListItem1, "layout", "simple_list_item_1"), (Android.Resource.Layout.SimpleSpinnerItem, "layout", "simple_spinner_item"),
            (Android.Resource.Layout.SimpleSpinnerDropDownItem, "layout", "simple_spinner_dropdown_item"),
            (Android.Resource.Layout.SimpleListItemSingleChoice, "layout", "simple_list_item_single_choice"),
            (Android.Resource.Color.Transparent, "color", "transparent"), (Android.Resource.Color.White, "color", "white"), (Android.Resource.Color.Black, "color", "black"),
            (Android.Resource.String.Ok, "string", "ok"), (Android.Resource.String.Cancel, "string", "cancel"),
        };
        static readonly Dictionary<int, object> FrameworkValues = new Dictionary<int, object>
        {
            [Android.Resource.Color.Transparent] = "#00000000", [Android.Resource.Color.White] = "#FFFFFFFF", [Android.Resource.Color.Black] = "#FF000000",
            [Android.Resource.String.Ok] = "OK", [Android.Resource.String.Cancel] = "Cancel",
        };
        internal static bool IsFramework(int id) => (id >> 24) == 1;

        void Add(string kind, string name, int id, bool framework)
        {
            if (!byName.TryGetValue(framework ? "android:" + kind : kind, out var d)) byName[framework ? "android:" + kind : kind] = d = new Dictionary<string, int>();
            d[name] = id;
            if (!byId.ContainsKey(id)) byId[id] = (kind, name);
        }

        void LoadValues(string qualifier, string file)
        {
            XDocument doc;
            try { doc = XDocument.Load(file, LoadOptions.PreserveWhitespace); }
            catch (Exception e) { Warnings.Add("values file " + file + ": " + e.Message); return; }
            if (!values.TryGetValue(qualifier, out var q)) values[qualifier] = q = new Dictionary<string, Dictionary<string, object>>();
            Dictionary<string, object> K(string kind) { if (!q.TryGetValue(kind, out var d)) q[kind] = d = new Dictionary<string, object>(); return d; }
            foreach (var e in doc.Root.Elements())
            {
                var name = (string)e.Attribute("name");
                switch (e.Name.LocalName)
                {
                    case "string": if (name != null) K("string")[name] = CompileString(e); break;
                    case "color": if (name != null) K("color")[name] = e.Value.Trim(); break;
                    case "dimen": if (name != null) K("dimen")[name] = e.Value.Trim(); break;
                    case "integer": if (name != null) K("integer")[name] = e.Value.Trim(); break;
                    case "bool": if (name != null) K("bool")[name] = e.Value.Trim(); break;
                    case "string-array": case "array": case "integer-array":
                        if (name != null) K("array")[name] = e.Elements("item").Select(CompileString).ToArray(); break;
                    // A plurals resource keeps only its "other" item (or its first item), stored
                    // as a plain string. Android chooses the item per quantity through
                    // getQuantityString.
                    case "plurals": if (name != null) K("string")[name] = CompileString(e.Elements("item").FirstOrDefault(i => (string)i.Attribute("quantity") == "other") ?? e.Elements("item").FirstOrDefault() ?? e); break;
                    case "item":
                        var type = (string)e.Attribute("type");
                        if (name != null && type != null) K(type)[name] = e.Value.Trim();
                        break;
                    case "attr": LoadAttr(e); break;
                    case "declare-styleable": foreach (var a in e.Elements("attr")) LoadAttr(a); break;
                }
            }
        }
        void LoadAttr(XElement a)
        {
            var name = (string)a.Attribute("name"); if (name == null) return;
            foreach (var en in a.Elements().Where(x => x.Name.LocalName == "enum" || x.Name.LocalName == "flag"))
            {
                if (!attrEnums.TryGetValue(name, out var d)) attrEnums[name] = d = new Dictionary<string, int>();
                var v = (string)en.Attribute("value");
                if ((string)en.Attribute("name") != null && v != null) d[(string)en.Attribute("name")] = ParseInt(v);
            }
        }
        static int ParseInt(string v) => v.StartsWith("0x") ? int.Parse(v.Substring(2), NumberStyles.HexNumber) : int.Parse(v, CultureInfo.InvariantCulture);

        /// <summary>aapt's rules: whitespace collapsed (outside quotes), escapes resolved, markup dropped.</summary>
        internal static string CompileString(XElement e)
        {
            var raw = string.Concat(e.Nodes().Select(n => n is XText t ? t.Value : n is XElement x ? x.Value : ""));
            return Unescape(raw);
        }
        internal static string Unescape(string raw)
        {
            if (raw == null) return null;
            var sb = new StringBuilder();
            bool quoted = false, space = false;
            for (int i = 0; i < raw.Length; i++)
            {
                var c = raw[i];
                if (c == '\\' && i + 1 < raw.Length)
                {
                    var n = raw[++i];
                    if (space) { sb.Append(' '); space = false; }
                    switch (n)
                    {
                        case 'n': sb.Append('\n'); break;
                        case 't': sb.Append('\t'); break;
                        case 'u' when i + 4 < raw.Length: sb.Append((char)int.Parse(raw.Substring(i + 1, 4), NumberStyles.HexNumber)); i += 4; break;
                        default: sb.Append(n); break;
                    }
                    continue;
                }
                if (c == '"') { quoted = !quoted; continue; }
                if (!quoted && char.IsWhiteSpace(c)) { space = sb.Length > 0; continue; }
                if (space) { sb.Append(' '); space = false; }
                sb.Append(c);
            }
            return sb.ToString();
        }

        // ---- names and ids
        internal string NameOf(int id) => byId.TryGetValue(id, out var v) ? v.name : null;
        internal string IdName(int id) => byId.TryGetValue(id, out var v) && v.kind == "id" ? v.name : null;
        internal int IdOf(string kind, string name, bool framework = false)
            => byName.TryGetValue(framework ? "android:" + kind : kind, out var d) && d.TryGetValue(name, out var id) ? id : 0;
        internal int GetIdentifier(string name, string defType)
        {
            if (string.IsNullOrEmpty(name)) return 0;
            var n = name; var kind = defType;
            var colon = n.IndexOf(':'); if (colon >= 0) n = n.Substring(colon + 1);
            var slash = n.IndexOf('/'); if (slash >= 0) { kind = n.Substring(0, slash); n = n.Substring(slash + 1); }
            return kind == null ? 0 : IdOf(kind, n);
        }
        static readonly Regex RefRx = new Regex(@"^@(\+)?(android:)?([a-zA-Z]+)/(.+)$");
        internal string RefName(string raw) { var m = RefRx.Match(raw ?? ""); return m.Success ? m.Groups[4].Value : raw; }
        internal int ReferenceId(string raw, int def)
        {
            var m = RefRx.Match(raw ?? "");
            if (!m.Success) return def;
            var kind = m.Groups[3].Value; var name = m.Groups[4].Value; var fw = m.Groups[2].Success;
            var id = IdOf(kind, name, fw);
            if (id == 0 && kind == "drawable") id = IdOf("mipmap", name);
            return id == 0 ? def : id;
        }

        // ---- values
        object Value(string kind, int id, bool required)
        {
            if (FrameworkValues.TryGetValue(id, out var fv)) return fv;
            var name = byId.TryGetValue(id, out var v) && (v.kind == kind || kind == null) ? v.name : null;
            if (name == null)
            {
                if (!required) return null;
                throw new Android.Content.Res.Resources.NotFoundException(kind.Substring(0, 1).ToUpperInvariant() + kind.Substring(1) + " resource ID #0x" + id.ToString("x"));
            }
            foreach (var q in Qualifiers())
                if (values.TryGetValue(q, out var qv) && qv.TryGetValue(kind, out var d) && d.TryGetValue(name, out var val)) return val;
            if (!required) return null;
            throw new Android.Content.Res.Resources.NotFoundException(kind + " resource \"" + name + "\" (ID #0x" + id.ToString("x") + ") has no value in " + Folder + "/values*/*.xml");
        }
        /// <summary>A value by its name (layouts and values are one resource set, even where the designer lacks the field).</summary>
        object ValueByName(string kind, string name)
        {
            foreach (var q in Qualifiers())
                if (values.TryGetValue(q, out var qv) && qv.TryGetValue(kind, out var d) && d.TryGetValue(name, out var val)) return val;
            return null;
        }
        IEnumerable<string> Qualifiers()
        {
            var loc = Java.Util.Locale.Default;
            // With the language "en", only the default values folder is searched. Android would
            // still use values-en or values-en-rXX when such a folder exists.
            if (!string.IsNullOrEmpty(loc.Language) && loc.Language != "en")
            {
                if (!string.IsNullOrEmpty(loc.Country)) yield return loc.Language + "-r" + loc.Country;
                yield return loc.Language;
            }
            yield return "";
        }
        internal string GetValue(string kind, int id) => (string)Value(kind, id, true);
        internal string GetString(int id) => ResolveText((string)Value("string", id, true));
        internal string[] GetStringArray(int id) => ((string[])Value("array", id, true)).Select(ResolveText).ToArray();
        internal int GetColorArgb(int id) => ResolveColor((string)Value("color", id, true));
        internal float GetDimension(int id, DisplayMetrics m) => ParseDimension((string)Value("dimen", id, true), m);
        internal Drawable GetDrawable(int id)
        {
            if (byId.TryGetValue(id, out var v))
            {
                if (v.kind == "color") return new ColorDrawable(new Android.Graphics.Color(GetColorArgb(id))) { StandInName = "@color/" + v.name };
                if (v.kind == "drawable" || v.kind == "mipmap") return new Drawable("@" + v.kind + "/" + v.name);
            }
            throw new Android.Content.Res.Resources.NotFoundException("Drawable resource ID #0x" + id.ToString("x"));
        }

        /// <summary>A literal, or @string/name, @android:string/name.</summary>
        internal string ResolveText(string raw)
        {
            if (raw == null) return null;
            if (raw == "@null") return "";
            if (raw.StartsWith("@string/") || raw.StartsWith("@android:string/"))
            {
                var id = ReferenceId(raw, 0);
                if (id == 0 && !raw.StartsWith("@android:") && ValueByName("string", RefName(raw)) is string byName) return ResolveText(byName);
                if (id == 0) throw new Android.Content.Res.Resources.NotFoundException("No resource found that matches the given name " + raw);
                return GetString(id);
            }
            if (raw.StartsWith("\\@") || raw.StartsWith("\\?")) return raw.Substring(1);
            return raw;
        }
        internal int ResolveColor(string raw)
        {
            if (raw.StartsWith("@"))
            {
                var id = ReferenceId(raw, 0);
                if (id == 0 && raw.StartsWith("@color/") && ValueByName("color", RefName(raw)) is string byName) return ResolveColor(byName);
                if (id == 0) throw new Android.Content.Res.Resources.NotFoundException("No resource found that matches the given name " + raw);
                return GetColorArgb(id);
            }
            return Android.Graphics.Color.ParseColor(raw).ToArgb();
        }
        internal float ParseDimension(string raw, DisplayMetrics m)
        {
            if (raw.StartsWith("@")) { var id = ReferenceId(raw, 0); if (id == 0 && ValueByName("dimen", RefName(raw)) is string byName) return ParseDimension(byName, m); return GetDimension(id, m); }
            var mt = Regex.Match(raw.Trim(), @"^(-?[0-9.]+)\s*([a-z]*)$");
            if (!mt.Success) return 0;
            var v = float.Parse(mt.Groups[1].Value, CultureInfo.InvariantCulture);
            switch (mt.Groups[2].Value)
            {
                case "dp": case "dip": return v * m.Density;
                case "sp": return v * m.ScaledDensity;
                case "pt": return v * m.Xdpi / 72f;
                case "in": return v * m.Xdpi;
                case "mm": return v * m.Xdpi / 25.4f;
                default: return v;
            }
        }

        // ---- styleables: Resource.Styleable.X (int[]) and X_attr (index) fields
        internal string StyleableAttributeValue(IAttributeSet set, int[] attrs, int index)
        {
            if (!(set is StandInAttributeSet s) || index < 0 || index >= attrs.Length) return null;
            var attr = StyleableAttrName(attrs, index);
            return attr != null && s.Values.TryGetValue(attr, out var v) ? v : null;
        }
        string StyleableAttrName(int[] attrs, int index)
        {
            if (styleable != null)
            {
                var fields = styleable.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
                var arr = fields.FirstOrDefault(f => f.FieldType == typeof(int[]) && ReferenceEquals(f.GetValue(null), attrs));
                if (arr != null)
                {
                    var entry = fields.FirstOrDefault(f => f.FieldType == typeof(int) && f.Name.StartsWith(arr.Name + "_") && (int)f.GetValue(null) == index);
                    if (entry != null) { var n = entry.Name.Substring(arr.Name.Length + 1); return n.StartsWith("android_") ? n.Substring(8) : n; }
                }
            }
            var byAttrId = byId.TryGetValue(attrs[index], out var v) && v.kind == "attr" ? v.name : null;
            if (byAttrId != null) return byAttrId;
            // last resort: the only attribute the app's styleables use
            return attrs.Length == 1 ? "typeface" : null;
        }
        internal int AttributeInt(IAttributeSet set, int[] attrs, int index, string raw, int def)
        {
            if (raw == null) return def;
            if (int.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out var v)) return v;
            if (raw.StartsWith("0x") && int.TryParse(raw.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v)) return v;
            var attr = StyleableAttrName(attrs, index);
            if (attr != null && attrEnums.TryGetValue(attr, out var en))
            {
                int flags = 0; bool any = false;
                foreach (var part in raw.Split('|')) if (en.TryGetValue(part.Trim(), out var ev)) { flags |= ev; any = true; }
                if (any) return flags;
            }
            if (raw.StartsWith("@integer/")) return int.Parse(GetValue("integer", ReferenceId(raw, 0)), CultureInfo.InvariantCulture);
            return def;
        }

        internal string LayoutFile(int id)
        {
            var name = byId.TryGetValue(id, out var v) && v.kind == "layout" ? v.name : null;
            if (name == null) throw new Android.Content.Res.Resources.NotFoundException("Layout resource ID #0x" + id.ToString("x"));
            foreach (var ext in new[] { ".axml", ".xml" })
            {
                var p = System.IO.Path.Combine(Folder ?? "", "layout", name + ext);
                if (File.Exists(p)) return p;
            }
            throw new Android.Content.Res.Resources.NotFoundException("layout/" + name + " (no " + System.IO.Path.Combine(Folder ?? "Resources", "layout", name + ".axml") + ")");
        }
    }

    /// <summary>Builds view trees from the app's layout files.</summary>
    internal sealed class StandInInflater
    {
        readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        List<Type> viewTypes;

        internal View Inflate(Context ctx, int resource, ViewGroup root, bool attach)
        {
            ctx = ctx ?? Device.Application;
            View result;
            if (ResourceTable.IsFramework(resource))
            {
                // Every framework layout, whichever id is asked for, becomes a bare TextView with
                // id text1. On Android, simple_list_item_single_choice inflates a CheckedTextView,
                // and the list item layouts also carry their own padding and text appearance.
                var tv = new TextView(ctx) { Id = Android.Resource.Id.Text1 };
                tv.StandInIdName = "text1";
                result = tv;
            }
            else
            {
                var file = Device.Res.LayoutFile(resource);
                XDocument doc;
                try { doc = XDocument.Load(file, LoadOptions.SetLineInfo); }
                catch (Exception e) { throw new InflateException("Binary XML file " + System.IO.Path.GetFileName(file) + ": " + e.Message, e); }
                var el = doc.Root;
                if (el.Name.LocalName == "merge")
                {
                    if (root == null || !attach) throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                    InflateChildren(ctx, el, root, file);
                    return root;
                }
                result = Create(ctx, el, root, file);
                if (result is ViewGroup g) InflateChildren(ctx, el, g, file);
                result.StandInFinishInflate();
            }
            if (root != null && attach) { root.AddView(result); return root; }
            return result;
        }

        void InflateChildren(Context ctx, XElement parentEl, ViewGroup parent, string file)
        {
            foreach (var el in parentEl.Elements())
            {
                var tag = el.Name.LocalName;
                if (tag == "requestFocus") { Device.PendingFocus = parent; continue; }
                if (tag == "include")
                {
                    var layout = (string)el.Attribute("layout");
                    var id = Device.Res.ReferenceId(layout ?? "", 0);
                    if (id == 0) throw new InflateException(System.IO.Path.GetFileName(file) + ": <include> with unknown layout " + layout);
                    var before = parent.ChildCount;
                    Inflate(ctx, id, parent, true);
                    if (parent.ChildCount > before)
                    {
                        var included = parent.GetChildAt(parent.ChildCount - 1);
                        var set = new StandInAttributeSet(el);
                        if (set.Values.TryGetValue("id", out var iid)) { var v = Device.Res.ReferenceId(iid, 0); if (v != 0) included.Id = v; }
                        if (set.Values.TryGetValue("visibility", out var vis)) included.Visibility = vis == "gone" ? ViewStates.Gone : vis == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
                        foreach (var kv in set.Values) if (kv.Key != "layout") included.StandInAttributes[kv.Key] = kv.Value;
                    }
                    continue;
                }
                if (tag == "fragment") { parent.AddView(CreateFragment(ctx, el, file)); continue; }
                var view = Create(ctx, el, parent, file);
                parent.AddView(view);
                if (view is ViewGroup g) InflateChildren(ctx, el, g, file);
                view.StandInFinishInflate();
            }
        }

        View CreateFragment(Context ctx, XElement el, string file)
        {
            var set = new StandInAttributeSet(el);
            var holder = new FrameLayout(ctx, set);
            var cls = set.Values.TryGetValue("name", out var n) ? n : set.Values.TryGetValue("class", out var c) ? c : null;
            var type = cls == null ? null : FindType(cls);
            if (type == null || !(Device.FindActivity(ctx) is Android.Support.V4.App.FragmentActivity act)) return holder;
            if (holder.Id == -1) throw new InflateException(System.IO.Path.GetFileName(file) + ": <fragment> needs an android:id");
            var f = (Android.Support.V4.App.Fragment)Activator.CreateInstance(type);
            act.SupportFragmentManager.BeginTransaction().Add(holder.Id, f, set.Values.TryGetValue("tag", out var t) ? t : null).Commit();
            return holder;
        }

        View Create(Context ctx, XElement el, ViewGroup parent, string file)
        {
            var tag = el.Name.LocalName;
            var set = new StandInAttributeSet(el);
            if (tag == "view" && set.Values.TryGetValue("class", out var cls)) tag = cls;
            var type = ResolveViewType(tag);
            View view;
            try
            {
                if (type == null)
                {
                    // An unknown tag becomes an empty FrameLayout and only a warning is recorded.
                    // Android's inflater throws an InflateException for a class it cannot find.
                    view = new FrameLayout(ctx, set);
                    view.StandInAttributes["standInUnknownTag"] = tag;
                    Device.Warn(System.IO.Path.GetFileName(file) + " line " + set.Line + ": unknown view <" + tag + ">, shown as a FrameLayout");
                }
                else
                {
                    var c2 = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
                    if (c2 != null) view = (View)c2.Invoke(new object[] { ctx, set });
                    else
                    {
                        var c1 = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Context) }, null)
                            ?? throw new InflateException("Binary XML file " + System.IO.Path.GetFileName(file) + " line #" + set.Line + ": Error inflating class " + tag + ": no (Context, IAttributeSet) constructor");
                        view = (View)c1.Invoke(new object[] { ctx });
                    }
                }
            }
            catch (TargetInvocationException e)
            {
                throw new InflateException("Binary XML file " + System.IO.Path.GetFileName(file) + " line #" + set.Line + ": Error inflating class " + tag + ": " + e.InnerException?.GetType().Name + ": " + e.InnerException?.Message, e.InnerException);
            }
            if (view.StandInAttributes.Count == 0 && set.Values.Count > 0)
            {
                view.StandInApplyAttributes(set);
                (view as TextView)?.StandInApplyText();
                (view as CompoundButton)?.StandInApplyChecked();
            }
            view.LayoutParameters = view.LayoutParameters ?? LayoutParams(set);
            return view;
        }

        static ViewGroup.LayoutParams LayoutParams(StandInAttributeSet set)
        {
            int Dim(string key)
            {
                // A missing layout_width or layout_height falls back to wrap_content, and so does
                // a size that cannot be parsed. Android's inflater throws when either attribute is
                // missing.
                if (!set.Values.TryGetValue(key, out var v)) return ViewGroup.LayoutParams.WrapContent;
                if (v == "match_parent" || v == "fill_parent") return ViewGroup.LayoutParams.MatchParent;
                if (v == "wrap_content") return ViewGroup.LayoutParams.WrapContent;
                try { return (int)Device.Res.ParseDimension(v, Device.Resources.DisplayMetrics); } catch { return ViewGroup.LayoutParams.WrapContent; }
            }
            // Every view gets plain MarginLayoutParams holding only width and height; margins,
            // weight and gravity are not read here. Android asks the parent for its own kind of
            // layout parameters, such as LinearLayout.LayoutParams with weight and gravity.
            return new ViewGroup.MarginLayoutParams(Dim("layout_width"), Dim("layout_height"));
        }

        internal Type ResolveViewType(string tag)
        {
            if (types.TryGetValue(tag, out var t)) return t;
            t = FindType(tag);
            types[tag] = t;
            return t;
        }

        IEnumerable<Assembly> Assemblies()
        {
            var seen = new HashSet<string>();
            var list = new List<Assembly>();
            void AddA(Assembly a) { if (a != null && seen.Add(a.FullName)) list.Add(a); }
            AddA(Device.App); AddA(typeof(View).Assembly);
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies()) AddA(a);
            if (Device.App != null)
                foreach (var r in Device.App.GetReferencedAssemblies()) { try { AddA(Assembly.Load(r)); } catch { } }
            return list;
        }

        List<Type> ViewTypes()
        {
            if (viewTypes != null) return viewTypes;
            viewTypes = new List<Type>();
            foreach (var a in Assemblies())
            {
                Type[] ts;
                try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(x => x != null).ToArray(); } catch { continue; }
                viewTypes.AddRange(ts.Where(x => !x.IsAbstract && !x.IsGenericTypeDefinition && typeof(View).IsAssignableFrom(x)));
            }
            return viewTypes;
        }

        internal Type FindType(string tag)
        {
            var all = ViewTypes();
            if (!tag.Contains("."))
            {
                foreach (var ns in new[] { "Android.Widget", "Android.Views", "Android.Webkit" })
                {
                    var t = typeof(View).Assembly.GetType(ns + "." + tag);
                    if (t != null && typeof(View).IsAssignableFrom(t)) return t;
                }
                // A ViewStub here is a plain View that never inflates its layout. On Android,
                // ViewStub.Inflate replaces the stub with the layout it names.
                if (tag == "Space" || tag == "ViewStub") return typeof(View);
            }
            var full = all.FirstOrDefault(x => string.Equals(x.FullName, tag, StringComparison.OrdinalIgnoreCase));
            if (full != null) return full;
            var reg = all.FirstOrDefault(x => x.GetCustomAttributes(typeof(Android.Runtime.RegisterAttribute), false).OfType<Android.Runtime.RegisterAttribute>().Any(r => r.Name.Replace('/', '.') == tag));
            if (reg != null) return reg;
            var shortName = tag.Substring(tag.LastIndexOf('.') + 1);
            var byShort = all.Where(x => x.Name == shortName).ToList();
            if (byShort.Count >= 1) return byShort.FirstOrDefault(x => x.Assembly == Device.App) ?? byShort[0];
            // non-view classes named in <fragment> / class attributes
            foreach (var a in Assemblies())
            {
                Type[] ts;
                try { ts = a.GetTypes(); } catch { continue; }
                var m = ts.FirstOrDefault(x => string.Equals(x.FullName, tag, StringComparison.OrdinalIgnoreCase)) ?? ts.FirstOrDefault(x => x.Name == shortName && typeof(Android.Support.V4.App.Fragment).IsAssignableFrom(x));
                if (m != null) return m;
            }
            return null;
        }
    }
}

namespace Android.Views
{
    public class InflateException : Exception
    {
        public InflateException(string message) : base(message) { }
        public InflateException(string message, Exception inner) : base(message, inner) { }
    }
}
