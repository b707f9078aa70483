// Stand-in for MvvmCross 5 data binding on Android (MvvmCross.Binding.Droid): one "Target Source, Converter=..."
// clause of an MvxBind attribute, bound to one view. Written from the layouts' bindings and the app's view models
// (string, bool, float and IMvxCommand properties); not the real library.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Android.App;
using Android.Views;
using Android.Widget;

namespace MvvmCross.Binding.Droid.Binding
{
    // "Text PatientName", "Visibility IsShown, Converter=Visibility", "Click ShowScoreCommand", "Text Name, Mode=OneWay".
    internal class MvxBindingDescription
    {
        public string Target { get; set; }
        public string Path { get; set; }
        public string Converter { get; set; }
        public string Mode { get; set; }

        public static List<MvxBindingDescription> Parse(string text)
        {
            var result = new List<MvxBindingDescription>();
            // Clauses and options are split on every semicolon and comma, even inside quoted
            // values, unlike the MvvmCross parser, which keeps quoted text whole.
            foreach (var clause in (text ?? "").Split(';'))
            {
                var trimmed = clause.Trim();
                if (trimmed.Length == 0)
                    continue;
                int space = trimmed.IndexOfAny(new[] { ' ', '\t', '\n', '\r' });
                var description = new MvxBindingDescription { Target = space < 0 ? trimmed : trimmed.Substring(0, space) };
                var parts = space < 0 ? new string[0] : trimmed.Substring(space + 1).Split(',');
                foreach (var rawPart in parts)
                {
                    var part = rawPart.Trim();
                    int equals = part.IndexOf('=');
                    if (equals < 0)
                    {
                        description.Path = part;
                        continue;
                    }
                    var key = part.Substring(0, equals).Trim();
                    var value = part.Substring(equals + 1).Trim().Trim('\'', '"');
                    switch (key)
                    {
                        case "Converter": description.Converter = value; break;
                        case "Mode": description.Mode = value; break;
                        // ConverterParameter, FallbackValue and the rest are not used by the layouts.
                    }
                }
                result.Add(description);
            }
            return result;
        }
    }

    internal class MvxViewBinding : IDisposable
    {
        private readonly View _view;
        private readonly MvxBindingDescription _description;
        private readonly string[] _path;
        private object _source;
        private bool _updatingView;
        private bool _disposed;

        public MvxViewBinding(View view, MvxBindingDescription description)
        {
            _view = view;
            _description = description;
            _path = string.IsNullOrEmpty(description.Path) || description.Path == "."
                ? new string[0]
                : description.Path.Split('.').Select(p => p.Trim()).ToArray();

            if (description.Target == "Click")
                _view.Click += OnViewClick;
            else if (IsTwoWay())
            {
                if (_description.Target == "Text" && _view is EditText editText)
                    editText.TextChanged += OnViewTextChanged;
                else if (_description.Target == "Checked" && _view is CompoundButton button)
                    button.CheckedChange += OnViewCheckedChange;
            }
        }

        public void SetSource(object source)
        {
            if (_source is INotifyPropertyChanged oldSource)
                oldSource.PropertyChanged -= OnSourcePropertyChanged;
            _source = source;
            if (_source is INotifyPropertyChanged newSource)
                newSource.PropertyChanged += OnSourcePropertyChanged;
            UpdateView();
        }

        public void Dispose()
        {
            SetSource(null);
            _disposed = true;
            if (_description.Target == "Click")
                _view.Click -= OnViewClick;
            else if (_description.Target == "Text" && _view is EditText editText)
                editText.TextChanged -= OnViewTextChanged;
            else if (_description.Target == "Checked" && _view is CompoundButton button)
                button.CheckedChange -= OnViewCheckedChange;
        }

        private bool IsTwoWay()
        {
            return _description.Mode == null || _description.Mode == "TwoWay" || _description.Mode == "Default";
        }

        // As MvvmCross, a change raised on another thread updates the view on the UI thread.
        private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change refreshes the view only when it is raised by the source object for the
            // first path step; MvvmCross also listens to the nested objects along a dotted path.
            if (!string.IsNullOrEmpty(e.PropertyName) && _path.Length > 0 && e.PropertyName != _path[0])
                return;
            var activity = _view.Context as Activity ?? Android.StandIn.Device.TopActivity;
            if (activity != null)
                activity.RunOnUiThread(UpdateView);
            else
                UpdateView();
        }

        // Errors are traced, not thrown, as in MvvmCross.
        private void UpdateView()
        {
            if (_disposed || _source == null || _description.Target == "Click")
                return;
            _updatingView = true;
            try
            {
                if (TryGetValue(out var value))
                    MvxTargetSetter.Set(_view, _description.Target, MvxValueConverters.Convert(_description.Converter, value));
            }
            catch (Exception ex)
            {
                MvxBindingTrace.Warning("problem binding " + _description.Target + " " + _description.Path + ": " + (ex.InnerException ?? ex).Message);
            }
            finally
            {
                _updatingView = false;
            }
        }

        private void OnViewClick(object sender, EventArgs e)
        {
            if (_disposed || _source == null || !TryGetValue(out var value))
                return;
            // The command is only checked at click time; the view's Enabled state is never tied to
            // CanExecute here, while the MvvmCross click binding also enables or disables the view
            // as CanExecute changes.
            if (value is ICommand command && command.CanExecute(null))
                command.Execute(null);
        }

        private void OnViewTextChanged(object sender, EventArgs e)
        {
            if (!_updatingView)
                SetSourceValue(((TextView)_view).Text);
        }

        private void OnViewCheckedChange(object sender, EventArgs e)
        {
            if (!_updatingView)
                SetSourceValue(((CompoundButton)_view).Checked);
        }

        // Walks the property path from the source; false when the path cannot be followed (no value to show).
        private bool TryGetValue(out object value)
        {
            value = _source;
            foreach (var name in _path)
            {
                if (value == null)
                    return false;
                var member = FindMember(value.GetType(), name);
                if (member == null)
                {
                    MvxBindingTrace.Warning("no property " + name + " on " + value.GetType().FullName);
                    return false;
                }
                value = member is PropertyInfo property ? property.GetValue(value) : ((FieldInfo)member).GetValue(value);
            }
            return true;
        }

        private void SetSourceValue(object viewValue)
        {
            if (_disposed || _source == null || _path.Length == 0)
                return;
            object owner = _source;
            for (int i = 0; i < _path.Length - 1 && owner != null; i++)
            {
                var step = FindMember(owner.GetType(), _path[i]);
                owner = step is PropertyInfo p ? p.GetValue(owner) : (step as FieldInfo)?.GetValue(owner);
            }
            if (owner == null)
                return;
            var member = FindMember(owner.GetType(), _path[_path.Length - 1]);
            try
            {
                if (member is PropertyInfo property && property.CanWrite)
                    property.SetValue(owner, MvxTargetSetter.ChangeType(viewValue, property.PropertyType));
                else if (member is FieldInfo field)
                    field.SetValue(owner, MvxTargetSetter.ChangeType(viewValue, field.FieldType));
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                MvxBindingTrace.Warning("cannot set " + _description.Path + ": " + ex.Message);
            }
        }

        // The most derived public property (a "new" property hides the base one), else a public field.
        internal static MemberInfo FindMember(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var property = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null && property.GetIndexParameters().Length == 0)
                    return property;
                var field = t.GetField(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null)
                    return field;
            }
            return null;
        }
    }

    // What MvvmCross writes to its debug trace when a binding cannot be made; here on standard error.
    internal static class MvxBindingTrace
    {
        public static void Warning(string message)
        {
            Console.Error.WriteLine("MvxBind:Warning: " + message);
        }
    }

    // The converters the layouts name: Visibility (true -> Visible, false -> Gone) and InvertedVisibility.
    internal static class MvxValueConverters
    {
        public static object Convert(string name, object value)
        {
            switch (name)
            {
                case null:
                case "":
                    return value;
                case "Visibility":
                    return IsATrueValue(value) ? ViewStates.Visible : ViewStates.Gone;
                case "InvertedVisibility":
                    return IsATrueValue(value) ? ViewStates.Gone : ViewStates.Visible;
                default:
                    MvxBindingTrace.Warning("unknown converter " + name);
                    return value;
            }
        }

        // As MvvmCross's visibility converters: bool, numbers > 0, non-empty strings and other non-null objects are true.
        public static bool IsATrueValue(object value)
        {
            switch (value)
            {
                case null: return false;
                case bool b: return b;
                case int i: return i > 0;
                case long l: return l > 0;
                case float f: return f > 0;
                case double d: return d > 0;
                case string s: return s.Length > 0;
                default: return true;
            }
        }
    }

    // Puts a (converted) value into the named target of a view.
    internal static class MvxTargetSetter
    {
        public static void Set(View view, string target, object value)
        {
            switch (target)
            {
                case "Text" when view is TextView textView:
                    var text = value?.ToString() ?? "";
                    if (textView.Text != text)
                        textView.Text = text;
                    return;
                case "Visibility":
                    view.Visibility = value is ViewStates state ? state : (MvxValueConverters.IsATrueValue(value) ? ViewStates.Visible : ViewStates.Gone);
                    return;
                case "Enabled":
                    view.Enabled = MvxValueConverters.IsATrueValue(value);
                    return;
                case "Alpha":
                    view.Alpha = value == null ? 1f : System.Convert.ToSingle(value, CultureInfo.InvariantCulture);
                    return;
                case "Checked" when view is CompoundButton button:
                    var isChecked = MvxValueConverters.IsATrueValue(value);
                    if (button.Checked != isChecked)
                        button.Checked = isChecked;
                    return;
            }
            // Any other settable property of the view (e.g. Text of a custom view that is not a TextView).
            var member = MvxViewBinding.FindMember(view.GetType(), target) as PropertyInfo;
            if (member != null && member.CanWrite)
                member.SetValue(view, ChangeType(value, member.PropertyType));
            else
                MvxBindingTrace.Warning("no target " + target + " on " + view.GetType().FullName);
        }

        public static object ChangeType(object value, Type type)
        {
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : (type == typeof(string) ? "" : null);
            if (type.IsInstanceOfType(value))
                return value;
            if (type == typeof(string))
                return value.ToString();
            if (type == typeof(bool))
                return MvxValueConverters.IsATrueValue(value);
            if (type == typeof(ViewStates))
                return MvxValueConverters.IsATrueValue(value) ? ViewStates.Visible : ViewStates.Gone;
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            return System.Convert.ChangeType(value, underlying, CultureInfo.InvariantCulture);
        }
    }
}
