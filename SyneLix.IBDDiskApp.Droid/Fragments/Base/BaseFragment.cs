/*
 * Provides the base for MvvmCross fragments that inflate a layout with data binding. Subclasses
 * give the layout id through FragmentId. OnCreateView inflates that layout with BindingInflate so
 * the bindings attach to the fragment's view model. The generic subclass adds a typed ViewModel
 * property, and FragmentAction gives a host-set callback.
 */
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Core.ViewModels;
using MvvmCross.Binding.Droid.BindingContext;
using SyneLix.IBDDiskApp.Droid.Helpers;
using Android.Runtime;

namespace SyneLix.IBDDiskApp.Droid.Fragments.Base
{
    [Preserve(AllMembers = true)]
    public abstract class BaseFragment : MvxFragment
    {
        protected BaseFragment() : base()
        {
            // A retained fragment object survives activity recreation such as rotation, so its
            // fields, including FragmentAction, keep their values.
            RetainInstance = true;
        }
        protected abstract int FragmentId { get; }

		public MvxFragmentActivity ParentActivity
		{
			// This is null when the fragment is detached or its activity is not an
			// MvxFragmentActivity.
			get { return Activity as MvxFragmentActivity; }
		}
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The base view is discarded, and the binding-inflated layout is returned instead.
			base.OnCreateView(inflater, container, savedInstanceState);

			return this.BindingInflate(FragmentId, null);
		}
        public virtual FragmentActions FragmentAction { get; set; }
    }

    public abstract class BaseFragment<TViewModel> : BaseFragment where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            // The cast throws InvalidCastException if the base holds a view model of another type.
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }

    }
}
