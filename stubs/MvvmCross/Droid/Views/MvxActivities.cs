// Stand-in for the MvvmCross 5 Android activities (MvvmCross.Droid.Support.V7.AppCompat, MvvmCross.Droid.Support.V4),
// written from the app's activities: OnCreate runs the app's Setup once (MvxAndroidSetupSingleton), then builds the
// view model if none was set; SetContentView(int) inflates the layout and binds its MvxBind attributes; assigning
// ViewModel re-binds the views.
using Android.OS;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Platform;
using MvvmCross.Droid.Views;

namespace MvvmCross.Droid.Support.V7.AppCompat
{
    public class MvxAppCompatActivity : Android.Support.V7.App.AppCompatActivity, IMvxBindingContextOwner
    {
        public MvxAppCompatActivity()
        {
            BindingContext = new MvxBindingContext();
        }

        public IMvxBindingContext BindingContext { get; set; }

        public IMvxViewModel ViewModel
        {
            get { return BindingContext.DataContext as IMvxViewModel; }
            set { BindingContext.DataContext = value; }
        }

        protected override void OnCreate(Bundle bundle)
        {
            MvxAndroidSetupSingleton.EnsureInitialized(this);
            base.OnCreate(bundle);
            if (ViewModel == null)
                ViewModel = MvxViewModelLoader.CreateFor(this);
        }

        public override void SetContentView(int layoutResID)
        {
            SetContentView(this.BindingInflate(layoutResID, null));
        }

        protected override void OnDestroy()
        {
            BindingContext.ClearAllBindings();
            base.OnDestroy();
        }
    }

    public class MvxAppCompatActivity<TViewModel> : MvxAppCompatActivity where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }
    }

    // The launcher base: runs the setup, shows the splash layout, then lets the app start its first screen.
    public class MvxSplashScreenAppCompatActivity : MvxAppCompatActivity
    {
        public const int NoContent = 0;
        private readonly int _resourceId;

        protected MvxSplashScreenAppCompatActivity(int resourceId = NoContent)
        {
            _resourceId = resourceId;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (_resourceId != NoContent)
                SetContentView(_resourceId);
            TriggerFirstNavigate();
        }

        // MvvmCross starts the registered IMvxAppStart here; the app has none and overrides this.
        protected virtual void TriggerFirstNavigate()
        {
        }
    }
}

namespace MvvmCross.Droid.Support.V4
{
    // Named by the app's BaseFragment (`Activity as MvxFragmentActivity`); none of the app's activities is one.
    public class MvxFragmentActivity : Android.Support.V4.App.FragmentActivity
    {
    }
}
