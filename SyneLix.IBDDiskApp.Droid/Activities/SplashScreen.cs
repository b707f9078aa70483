/*
 * Launcher screen shown while MvvmCross starts up. It then opens PinActivity directly and
 * finishes, and NoHistory keeps it off the back stack.
 */
using Android.App;
using Android.Content;
using MvvmCross.Droid.Support.V7.AppCompat;

namespace SyneLix.IBDDiskApp.Droid.Activities
{
    [Activity(Label = "@string/app_name", MainLauncher = true, NoHistory = true)]
    public class SplashScreen : MvxSplashScreenAppCompatActivity
    {
        public SplashScreen() : base(Resource.Layout.SplashScreen)
        {
        }

        protected override void TriggerFirstNavigate()
        {
            StartActivity(new Intent(this, typeof(PinActivity)));
            Finish();
        }
    }
}
