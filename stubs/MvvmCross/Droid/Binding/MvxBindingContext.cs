// Stand-in for MvvmCross 5 data binding on Android (MvvmCross.Binding, MvvmCross.Binding.Droid), written from the
// app's callers: the Mvx activities/fragments own a binding context, BaseFragment calls this.BindingInflate(id, null),
// and the layouts carry local:MvxBind="Text PatientName; Visibility AssessmentResultVisibility, Converter=Visibility;
// Click ShowScoreCommand". A small engine: view model -> view on PropertyChanged (plus view -> view model for the
// Text of an EditText and Checked of a CompoundButton, as MvvmCross does), commands run on Click, all bindings
// re-applied when the owner's view model (DataContext) is replaced.
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Binding;

namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContext
    {
        object DataContext { get; set; }
        void ClearAllBindings();
    }

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }

    public class MvxBindingContext : IMvxBindingContext
    {
        private readonly List<MvxViewBinding> _bindings = new List<MvxViewBinding>();
        private object _dataContext;

        public MvxBindingContext(object dataContext = null)
        {
            _dataContext = dataContext;
        }

        public object DataContext
        {
            get { return _dataContext; }
            set
            {
                _dataContext = value;
                foreach (var binding in _bindings)
                    binding.SetSource(value);
            }
        }

        // Reads the MvxBind attribute of root and of every view below it and binds them to the DataContext.
        public void RegisterBindingsFor(View root)
        {
            if (root == null)
                return;
            if (root.StandInAttributes != null && root.StandInAttributes.TryGetValue("MvxBind", out var text))
            {
                foreach (var description in MvxBindingDescription.Parse(text))
                {
                    var binding = new MvxViewBinding(root, description);
                    _bindings.Add(binding);
                    binding.SetSource(_dataContext);
                }
            }
            if (root is ViewGroup group)
            {
                for (int i = 0; i < group.ChildCount; i++)
                    RegisterBindingsFor(group.GetChildAt(i));
            }
        }

        public void ClearAllBindings()
        {
            foreach (var binding in _bindings)
                binding.Dispose();
            _bindings.Clear();
        }
    }
}

namespace MvvmCross.Binding.Droid.BindingContext
{
    public static class MvxBindingContextOwnerExtensions
    {
        // Inflates the layout with the owner's context (the activity, or the fragment's activity) and binds it.
        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup)
        {
            var inflater = LayoutInflater.From(ContextOf(owner));
            var view = inflater.Inflate(resourceId, viewGroup, viewGroup != null);
            owner.EnsureBindingContext().RegisterBindingsFor(view);
            return view;
        }

        internal static MvxBindingContext EnsureBindingContext(this IMvxBindingContextOwner owner)
        {
            if (!(owner.BindingContext is MvxBindingContext context))
            {
                context = new MvxBindingContext(owner.BindingContext?.DataContext);
                owner.BindingContext = context;
            }
            return context;
        }

        private static Context ContextOf(IMvxBindingContextOwner owner)
        {
            if (owner is Context context)
                return context;
            if (owner is Android.Support.V4.App.Fragment fragment && fragment.Activity != null)
                return fragment.Activity;
            return Android.StandIn.Device.TopActivity;
        }
    }
}
