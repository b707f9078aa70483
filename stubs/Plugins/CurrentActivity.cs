// Stand-in for the Plugin.CurrentActivity NuGet, written from the app's callers (imported by PinActivity and
// AssessmentActivity; used by the app's messenger/permission helpers): the current activity is the one the
// device shows on top.
using Android.App;
using Android.Content;
using Android.OS;

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; set; }
        Context AppContext { get; }
        void Init(Application application, Bundle bundle);
        void Init(Activity activity, Bundle bundle);
    }

    public class CurrentActivityImplementation : ICurrentActivity
    {
        private Activity _activity;

        // The device's top activity; a value set by the app is only used while the device shows none.
        public Activity Activity
        {
            // The plugin returns the activity last set, whereas here the device's top activity
            // wins.
            get { return Android.StandIn.Device.TopActivity ?? _activity; }
            set { _activity = value; }
        }

        public Context AppContext => Activity?.ApplicationContext;

        // The device reports its top activity itself: nothing to register.
        public void Init(Application application, Bundle bundle)
        {
        }

        public void Init(Activity activity, Bundle bundle)
        {
            _activity = activity;
        }
    }

    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CurrentActivityImplementation();
    }
}
