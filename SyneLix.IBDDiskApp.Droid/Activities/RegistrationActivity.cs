/*
 * Hosts the registration flow. It reads an optional "Pin" extra and hands it to
 * RegistrationViewModel. It then picks the base setup options by whether CountryCode is "GB" and
 * shows the first step. MoveToFragment builds a fragment that shares this activity's view model
 * and registers the activity as its FragmentActions. It then puts the fragment into
 * fragment_container and pushes it onto the back stack unless it is the initial step. Activity
 * results are forwarded to the current fragment, and the keyboard is hidden before each step
 * change.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using MvvmCross.Core.ViewModels;
using Android.OS;
using SyneLix.IBDDiskApp.Droid.Activities.Base;
using SyneLix.IBDDiskApp.Droid.Fragments.Base;
using Android.Support.V4.App;
using SyneLix.IBDDiskApp.Core.ViewModels;
using SyneLix.IBDDiskApp.Droid.Helpers;
using SyneLix.IBDDiskApp.Core.Classes;
using Android.Views;
using Android.Views.InputMethods;
using Android.Content.Res;
using SyneLix.IBDDiskApp.Droid.Fragments;
using Android.Locations;
using MvvmCross.Platform;
using Android.Runtime;

namespace SyneLix.IBDDiskApp.Droid.Activities
{
    [Preserve(AllMembers = true)]
    [Activity(Label = "@string/app_name", ScreenOrientation = ScreenOrientation.SensorPortrait, WindowSoftInputMode = Android.Views.SoftInput.StateHidden | Android.Views.SoftInput.AdjustResize,
		Theme = "@style/AppTheme.Base")]
    public class RegistrationActivity : BaseMvxAppCompatActivity<RegistrationViewModel>, FragmentActions
    {
        #region Activity LifeCycle Events
        /// <summary>
        /// Holds the current step, which OnActivityResult forwards results to.
        /// </summary>
        private BaseFragment fragment;
        InputMethodManager inputMethodManager;
        private string Pin = null;
        protected override void OnInflateView(Bundle bundle, string title)
        {
            SetContentView(Resource.Layout.activity_registration);

            if (Intent.Extras!=null)
            {
                if (Intent.HasExtra("Pin"))
                {
                    Pin = Intent.GetStringExtra("Pin");
                }
            }

            // The view model gets null when no "Pin" extra was supplied.
            ViewModel.Pin = this.Pin;

            if (AppSettings.CountryCode.Equals("GB"))
                base.OnInflateView(bundle, Resource.String.login_createacount, false, "", true, true, false);
            else
                base.OnInflateView(bundle, Resource.String.login_createacount, false, "", false, false, true);
            // isInitial is true, so the first step is not put on the back stack, and Back from it
            // leaves the activity instead of showing an empty container.
            MoveToFragment(0, true);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The toolbar Up arrow acts like Back, which pops a step or closes the activity.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Passes straight through to the base ViewModel. The fragments are given this same
        /// instance, so they all share one registration state.
        /// </summary>
        public new RegistrationViewModel ViewModel
        {
            get { return base.ViewModel; }
            set
            {
                base.ViewModel = value;
            }
        }
        #endregion


        #region "Fragments Listeners"
        public void MoveToFragment(int postion, bool isInitial = false, bool isLast = false)
        {
            HideSoftKeyboard();
            // PopBackStack runs later rather than at once, so BackStackEntryCount does not drop
            // during the loop. With 3 entries the loop asks for 3 pops, which clears the whole
            // stack before the new step goes in.
            if (isLast)
            {
                for (var i = 0; i < SupportFragmentManager.BackStackEntryCount; ++i)
                {
                    SupportFragmentManager.PopBackStack();
                }
            }

            FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
            if (postion == 0)
                fragment = new RegistrationFirstStepPersonalDetailsFragment { ViewModel= ViewModel};
            else
                fragment = new RegistrationFirstStepPersonalDetailsFragment{ViewModel = ViewModel};
            // Lets the fragment call back into this activity through FragmentActions, for example
            // to call MoveToFragment or GetPin.
            fragment.FragmentAction = this;
            transaction.Replace(Resource.Id.fragment_container, fragment);
            if (!isInitial)
            {
                // The back-stack entry is named by the fragment's full type name.
                transaction.AddToBackStack(fragment.GetType().FullName);
            }
            transaction.Commit();
        }

        public void TakeAction(int actionID)
        {

        }
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (fragment != null)
            {
                // The support fragment's OnActivityResult takes an int, so the Result enum is
                // cast.
                fragment.OnActivityResult(requestCode, (int)resultCode, data);
            }
        }

        public void HideSoftKeyboard()
        {
            // With nothing focused there is no window token to hide the keyboard from.
            if (CurrentFocus == null)
                return;

            inputMethodManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
            inputMethodManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);

            // Clearing focus stops the view that just lost the keyboard from bringing it back.
            CurrentFocus.ClearFocus();
        }

        /// <summary>
        /// Returns the "Pin" extra read in OnInflateView, or null if the intent had none.
        /// </summary>
        public string GetPin()
        {
            return Pin;
        }
        #endregion


        protected override void AttachBaseContext(Context @base)
        {
            base.AttachBaseContext(LocaleHelper.wrap(@base));
        }


    }
}
