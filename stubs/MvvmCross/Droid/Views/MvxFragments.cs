// Stand-in for the MvvmCross 5 support fragments (MvvmCross.Droid.Support.V4), written from the app's fragments:
// OnCreate builds the view model if none was set (the app also assigns ViewModel itself, in OnCreate, OnCreateView
// or OnResume: that re-binds the views inflated with BindingInflate); the bindings go with the fragment's view.
using Android.OS;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Platform;
using MvvmCross.Droid.Views;

namespace MvvmCross.Droid.Support.V4
{
    public class MvxFragment : Android.Support.V4.App.Fragment, IMvxBindingContextOwner
    {
        public MvxFragment()
        {
            BindingContext = new MvxBindingContext();
        }

        public IMvxBindingContext BindingContext { get; set; }

        public IMvxViewModel ViewModel
        {
            get { return BindingContext.DataContext as IMvxViewModel; }
            set { BindingContext.DataContext = value; }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            if (Activity != null)
                MvxAndroidSetupSingleton.EnsureInitialized(Activity);
            base.OnCreate(savedInstanceState);
            if (ViewModel == null)
                ViewModel = MvxViewModelLoader.CreateFor(this);
        }

        public override void OnDestroyView()
        {
            BindingContext.ClearAllBindings();
            base.OnDestroyView();
        }
    }

    public class MvxFragment<TViewModel> : MvxFragment where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }
    }

    public class MvxDialogFragment : Android.Support.V4.App.DialogFragment, IMvxBindingContextOwner
    {
        public MvxDialogFragment()
        {
            BindingContext = new MvxBindingContext();
        }

        public IMvxBindingContext BindingContext { get; set; }

        public IMvxViewModel ViewModel
        {
            get { return BindingContext.DataContext as IMvxViewModel; }
            set { BindingContext.DataContext = value; }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            if (Activity != null)
                MvxAndroidSetupSingleton.EnsureInitialized(Activity);
            base.OnCreate(savedInstanceState);
            if (ViewModel == null)
                ViewModel = MvxViewModelLoader.CreateFor(this);
        }

        public override void OnDestroyView()
        {
            BindingContext.ClearAllBindings();
            base.OnDestroyView();
        }
    }

    public class MvxDialogFragment<TViewModel> : MvxDialogFragment where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }
    }
}
