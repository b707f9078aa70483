using Android.Support.V4.View;

namespace SyneLix.IBDDiskApp.Droid.Helpers.CirclePageIndicator
{
    /// <summary>
    /// A page indicator bound to a ViewPager (after com.viewpagerindicator.PageIndicator).
    /// </summary>
    public interface PageIndicator : ViewPager.IOnPageChangeListener
    {
        /// <summary>
        /// Binds the indicator to the pager (the pager must have its adapter).
        /// </summary>
        void SetViewPager(ViewPager view);

        /// <summary>
        /// Moves the pager and the indicator to the given page.
        /// </summary>
        void SetCurrentItem(int item);

        /// <summary>
        /// Listener to which the page changes of the bound pager are forwarded.
        /// </summary>
        void SetOnPageChangeListener(ViewPager.IOnPageChangeListener listener);
    }
}
