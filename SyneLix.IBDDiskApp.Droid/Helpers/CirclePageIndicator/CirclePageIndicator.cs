/*
 * Draws one outlined dot per page of a bound ViewPager, plus a filled dot that marks the current
 * page and slides between dots while the pager scrolls. SetViewPager registers the view as the
 * pager's page-change listener and takes the pager's current item. The pager's scroll callbacks
 * then update the current page, offset and scroll state and call Invalidate, and OnDraw lays out
 * the dots from the stored view size. Each callback is also passed on to the optional listener set
 * through SetOnPageChangeListener.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;

namespace SyneLix.IBDDiskApp.Droid.Helpers.CirclePageIndicator
{
    /// <summary>
    /// Row of dots under a ViewPager, the current page filled (after Jake Wharton's CirclePageIndicator).
    /// </summary>
    [Preserve(AllMembers = true)]
    public class CirclePageIndicator : View, PageIndicator
    {
        private readonly Paint paintPageFill = new Paint(PaintFlags.AntiAlias);
        private readonly Paint paintStroke = new Paint(PaintFlags.AntiAlias);
        private readonly Paint paintFill = new Paint(PaintFlags.AntiAlias);

        private ViewPager mViewPager;
        private ViewPager.IOnPageChangeListener mListener;
        /// <summary>
        /// The page the filled dot starts from while scrolling; together with mPageOffset it gives
        /// the dot's fractional position.
        /// </summary>
        private int mCurrentPage;
        /// <summary>
        /// The page last selected, used to place the filled dot while the pager is idle.
        /// </summary>
        private int mSnapPage;
        private float mPageOffset;
        private int mScrollState;

        private float mRadius;
        private int indicatorWidth;
        private int indicatorHeight;

        public CirclePageIndicator(Context context) : base(context)
        {
            Init();
        }

        public CirclePageIndicator(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        private void Init()
        {
            var metrics = Resources.DisplayMetrics;
            // Scale taken from the screen's horizontal dpi against a 160 dpi baseline, falling
            // back to 1 when the metric is zero or negative. The radius is 4 of these units and
            // the outline is 1 unit wide.
            float density = metrics.Xdpi / 160f;
            if (density <= 0)
            {
                density = 1f;
            }
            mRadius = 4 * density;

            paintPageFill.SetStyle(Paint.Style.Fill);
            paintPageFill.Color = Color.ParseColor("#D8D8D8");

            paintStroke.SetStyle(Paint.Style.Stroke);
            paintStroke.Color = Color.ParseColor("#9B9B9B");
            paintStroke.StrokeWidth = density;

            paintFill.SetStyle(Paint.Style.Fill);
            paintFill.Color = Color.ParseColor("#4A4A4A");
        }

        public void SetViewPager(ViewPager view)
        {
            // Binding the same pager again does nothing, so the listener is never added twice.
            if (mViewPager == view)
            {
                return;
            }
            if (mViewPager != null)
            {
                mViewPager.RemoveOnPageChangeListener(this);
            }
            // The adapter is needed because OnDraw counts the pages through it.
            if (view.Adapter == null)
            {
                throw new InvalidOperationException("ViewPager does not have adapter instance.");
            }
            mViewPager = view;
            mViewPager.AddOnPageChangeListener(this);
            mCurrentPage = mViewPager.CurrentItem;
            mSnapPage = mCurrentPage;
            Invalidate();
        }

        public void SetCurrentItem(int item)
        {
            if (mViewPager == null)
            {
                throw new InvalidOperationException("ViewPager has not been bound.");
            }
            // The pager animates to the page, while the indicator jumps there at once because both
            // page fields are set.
            mViewPager.SetCurrentItem(item, true);
            mCurrentPage = item;
            mSnapPage = item;
            Invalidate();
        }

        public void SetOnPageChangeListener(ViewPager.IOnPageChangeListener listener)
        {
            mListener = listener;
        }

        public void OnPageScrollStateChanged(int state)
        {
            // Stored so OnPageSelected and OnDraw can tell an idle pager from one that is being
            // dragged or settling.
            mScrollState = state;

            if (mListener != null)
            {
                mListener.OnPageScrollStateChanged(state);
            }
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
            // position is the left one of the two visible pages and positionOffset runs from 0 to
            // 1 toward the next page, so the filled dot is drawn in between.
            mCurrentPage = position;
            mPageOffset = positionOffset;
            Invalidate();

            if (mListener != null)
            {
                mListener.OnPageScrolled(position, positionOffset, positionOffsetPixels);
            }
        }

        public void OnPageSelected(int position)
        {
            mSnapPage = position;
            // When the pager is idle, no scroll callbacks will follow, so the dot is moved here;
            // otherwise OnPageScrolled keeps moving it.
            if (mScrollState == ViewPager.ScrollStateIdle)
            {
                mCurrentPage = position;
                mPageOffset = 0;
                Invalidate();
            }

            if (mListener != null)
            {
                mListener.OnPageSelected(position);
            }
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            // Kept for OnDraw. Before the first layout both values are 0, and OnDraw then falls
            // back to a row starting at the left edge.
            indicatorWidth = w;
            indicatorHeight = h;
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            if (mViewPager == null || mViewPager.Adapter == null)
            {
                return;
            }
            int count = mViewPager.Adapter.Count;
            if (count == 0)
            {
                return;
            }
            // If pages were removed and the current page no longer exists, this moves to the last
            // page and skips the frame; SetCurrentItem invalidates, so the next draw uses the
            // corrected page.
            if (mCurrentPage >= count)
            {
                SetCurrentItem(count - 1);
                return;
            }

            // Dots are spaced three radii apart, and the row of width count * 3r is centred. With
            // radius 4, three pages and width 100: spacing 12, left (100 - 36) / 2 = 32, dot
            // centres at 36, 48 and 60.
            float threeRadius = mRadius * 3;
            float dY = indicatorHeight > 0 ? indicatorHeight / 2f : mRadius * 2;
            float left = indicatorWidth > 0 ? (indicatorWidth - count * threeRadius) / 2f : 0;
            float dX0 = left + mRadius;

            // the pages
            for (int i = 0; i < count; i++)
            {
                float dX = dX0 + i * threeRadius;
                canvas.DrawCircle(dX, dY, mRadius, paintPageFill);
                canvas.DrawCircle(dX, dY, mRadius, paintStroke);
            }

            // the current page, following the scroll
            float cX = dX0 + (mScrollState == ViewPager.ScrollStateIdle ? mSnapPage : mCurrentPage + mPageOffset) * threeRadius;
            // When idle, the dot sits on the selected page; while scrolling, it sits at the
            // current page plus the offset. In the example above, page 0 at offset 0.5 puts the
            // filled dot at 36 + 0.5 * 12 = 42.
            canvas.DrawCircle(cX, dY, mRadius, paintFill);
        }
    }
}
