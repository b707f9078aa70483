using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V7.AppCompat;

namespace SyneLix.IBDDiskApp.Droid.Activities.Base
{
    /// <summary>
    /// Base of the app's screens: the subclass inflates its layout in OnInflateView and then sets up
    /// the top bar (title, subtitle, back button) and, on the home screen, the bottom tab bar.
    /// </summary>
    [Preserve(AllMembers = true)]
    public abstract class BaseMvxAppCompatActivity<TViewModel> : MvxAppCompatActivity<TViewModel>, View.IOnClickListener
        where TViewModel : class, IMvxViewModel
    {
        #region Fields
        private TextView txtvTitle;
        private TextView txtvSubTitle;
        private View imageBack;
        private View tabBar;
        private static readonly int[] TabIds = { Resource.Id.tab_0, Resource.Id.tab_1, Resource.Id.tab_2 };
        #endregion

        #region Activity LifeCycle Events
        /// <summary>
        /// OnInflateView runs after base.OnCreate, so a subclass that reads ViewModel in its hook
        /// finds it already set.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            OnInflateView(bundle, Title);
        }

        /// <summary>
        /// The subclass sets its content view here.
        /// </summary>
        protected virtual void OnInflateView(Bundle bundle, string title)
        {
        }

        /// <summary>
        /// Sets up the top bar and the tab bar found in the content view.
        /// </summary>
        /// <param name="titleResId">string resource of the title.</param>
        /// <param name="showSubTitle">show the subtitle (a tappable line under the title).</param>
        /// <param name="subTitle">text of the subtitle.</param>
        /// <param name="showTabs">show the bottom tab bar.</param>
        /// <param name="disableTabs">show the tab bar without letting its tabs be tapped.</param>
        /// <param name="showBack">show the back button, which closes the screen.</param>
        protected void OnInflateView(Bundle bundle, int titleResId, bool showSubTitle, string subTitle = "", bool showTabs = false, bool disableTabs = false, bool showBack = false)
        {
            // Call this only after SetContentView; before that every lookup below returns null and
            // its setup is skipped. Each part of the bar is optional per layout.
            txtvTitle = FindViewById<TextView>(Resource.Id.txtv_nav_title);
            if (txtvTitle != null)
            {
                txtvTitle.Text = Resources.GetString(titleResId);
            }

            // the subtitle is tappable: on the patient search screen it registers a new patient.
            txtvSubTitle = FindViewById<TextView>(Resource.Id.btnRegister);
            // The listener is attached even when the subtitle is hidden. The base OnViewClick has
            // no case for btnRegister, so a subclass override must handle it.
            if (txtvSubTitle != null)
            {
                txtvSubTitle.Text = subTitle;
                txtvSubTitle.Visibility = showSubTitle ? ViewStates.Visible : ViewStates.Gone;
                txtvSubTitle.SetOnClickListener(this);
            }

            imageBack = FindViewById<View>(Resource.Id.image_back);
            if (imageBack != null)
            {
                imageBack.Visibility = showBack ? ViewStates.Visible : ViewStates.Gone;
                imageBack.SetOnClickListener(this);
            }

            tabBar = FindViewById<View>(Resource.Id.tab_layout);
            // When tab_layout exists and tabs are enabled, all three TabIds must also be in the
            // layout; a missing one makes SetOnClickListener run on null.
            if (tabBar != null)
            {
                tabBar.Visibility = showTabs ? ViewStates.Visible : ViewStates.Gone;
                // Disabled tabs stay visible but get no listener, so tapping them does nothing.
                if (showTabs && !disableTabs)
                {
                    foreach (int tabId in TabIds)
                    {
                        FindViewById<View>(tabId).SetOnClickListener(this);
                    }
                }
            }
        }
        #endregion

        #region Click Events
        /// <summary>
        /// Goes through the virtual OnViewClick so subclasses can add their own ids and fall back
        /// to base for the back button and the tabs.
        /// </summary>
        public void OnClick(View view)
        {
            OnViewClick(view);
        }

        public virtual void OnViewClick(View view)
        {
            switch (view.Id)
            {
                case Resource.Id.image_back:
                    Finish();
                    break;
                // Tab positions follow the order of TabIds: tab_0 is 0 and tab_2 is 2.
                case Resource.Id.tab_0:
                    OnTabChange(0);
                    break;
                case Resource.Id.tab_1:
                    OnTabChange(1);
                    break;
                case Resource.Id.tab_2:
                    OnTabChange(2);
                    break;
            }
        }

        /// <summary>
        /// A tab of the bottom bar was tapped.
        /// </summary>
        public virtual void OnTabChange(int tabPosition)
        {
        }
        #endregion
    }
}
