// Stand-in for the swipe-menu recycler view library (Xamarin binding of tubb's SwipeMenuRecyclerView, Com.Tubb.Smrv),
// written from the app's adapters (TabPatientsAdapter, HistoryItemAdapter): each row is a SwipeHorizontalMenuLayout
// whose menu (the row's delete button) shows when the row is swiped; SwipeEnable, SetSwipeListener and
// SmoothCloseMenu as they call them. On the device, "swipe ID ROW" on the list opens that row's end (right) menu
// and tells the listener EndMenuOpened; SmoothCloseMenu hides it again and tells EndMenuClosed.
using Android.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Tubb.Smrv.Listener;

namespace Com.Tubb.Smrv.Listener
{
    // "Begin" is the menu at the start side (left), "End" the one at the end side (right).
    public interface ISwipeSwitchListener
    {
        void BeginMenuClosed(SwipeMenuLayout layout);
        void BeginMenuOpened(SwipeMenuLayout layout);
        void EndMenuClosed(SwipeMenuLayout layout);
        void EndMenuOpened(SwipeMenuLayout layout);
    }
}

namespace Com.Tubb.Smrv
{
    public class SwipeMenuLayout : FrameLayout, Android.StandIn.IStandInSwipeable
    {
        private ISwipeSwitchListener _listener;
        private View _openMenu;

        public SwipeMenuLayout(Context context) : base(context)
        {
        }

        public SwipeMenuLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool SwipeEnable { get; set; } = true;

        public void SetSwipeListener(ISwipeSwitchListener listener)
        {
            _listener = listener;
        }

        // The menus start closed, hidden under the content.
        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();
            foreach (var menu in new[] { BeginMenu(), EndMenu() })
                if (menu != null)
                    menu.Visibility = ViewStates.Gone;
        }

        public void SmoothOpenBeginMenu() => Open(BeginMenu(), false);

        public void SmoothOpenEndMenu() => Open(EndMenu(), true);

        public void SmoothCloseMenu()
        {
            if (_openMenu == null)
                return;
            bool end = _openMenu == EndMenu();
            _openMenu.Visibility = ViewStates.Gone;
            _openMenu = null;
            if (end)
                _listener?.EndMenuClosed(this);
            else
                _listener?.BeginMenuClosed(this);
        }

        // The device's "swipe ID ROW" on the row holding this layout: open the end (right) menu, or the begin
        // (left) menu if that is the only one.
        public void StandInSwipeOpen()
        {
            if (EndMenu() != null)
                SmoothOpenEndMenu();
            else
                SmoothOpenBeginMenu();
        }

        private void Open(View menu, bool end)
        {
            if (menu == null || !SwipeEnable || _openMenu == menu)
                return;
            SmoothCloseMenu();
            _openMenu = menu;
            menu.Visibility = ViewStates.Visible;
            if (end)
                _listener?.EndMenuOpened(this);
            else
                _listener?.BeginMenuOpened(this);
        }

        // The library finds its parts by id: smContentView, smMenuViewLeft, smMenuViewRight. Without those ids,
        // the second child is taken as the end menu.
        private View BeginMenu() => ChildWithId("smMenuViewLeft");

        private View EndMenu()
        {
            var right = ChildWithId("smMenuViewRight");
            if (right != null || ChildWithId("smMenuViewLeft") != null)
                return right;
            return ChildCount > 1 ? GetChildAt(1) : null;
        }

        private View ChildWithId(string name)
        {
            for (int i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (child.StandInAttributes != null && child.StandInAttributes.TryGetValue("id", out var id) && id.EndsWith("/" + name))
                    return child;
            }
            return null;
        }
    }

    public class SwipeHorizontalMenuLayout : SwipeMenuLayout
    {
        public SwipeHorizontalMenuLayout(Context context) : base(context)
        {
        }

        public SwipeHorizontalMenuLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    // The list of the swipe rows; the rows' layouts open their menus themselves.
    public class SwipeMenuRecyclerView : RecyclerView
    {
        public SwipeMenuRecyclerView(Context context) : base(context)
        {
        }

        public SwipeMenuRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
