/*
 * Shows a patient's assessment history as a swipeable list in which up to three rows can be marked
 * for comparison. OnBindViewHolder stores each row's position in view tags and registers the
 * adapter as the click and swipe listener. OnClick reads those tags back to toggle a row's
 * selection, open its result screen or ask the callback to delete it. The three selection slots
 * are adapter state shared by binding and clicking: binding draws them, clicking changes them and
 * then rebinds the rows. EndMenuOpened keeps only one swipe menu open at a time.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Tubb.Smrv;
using Com.Tubb.Smrv.Listener;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using SyneLix.IBDDiskApp.Core.Classes;
using System;
using System.Collections.Generic;
using Android.App;
using SyneLix.IBDDiskApp.Droid.Activities;
using Java.Lang;
using Newtonsoft.Json;

namespace SyneLix.IBDDiskApp.Droid.Adapters
{
    [Preserve(AllMembers = true)]
    public class HistoryItemAdapter : RecyclerView.Adapter, View.IOnClickListener, ISwipeSwitchListener
    {
        /// <summary>
        /// Last holder created, bound or taken from a remove button's tag; each of those reassigns
        /// it, so between calls it stands for no particular row.
        /// </summary>
        HistoryItemViewHolder ViewHolder;
        Android.App.Dialog alertDialog;
        List<IAssessment> mListAssessments;
        private IPatient mPatient;
        /// <summary>
        /// Receives compare-button visibility changes and delete requests; it is called without a
        /// null check, so it must be set before rows are clicked.
        /// </summary>
        public IRecyclerCallBack recyclerCallBack;
        private Context Context { get; set; }
		/// <summary>
		/// Swipe layout whose menu opened most recently, kept so it can be closed when another
		/// row's menu opens.
		/// </summary>
		private SwipeMenuLayout PreSwipeLayout;

		/// <summary>
		/// The three comparison slots, each holding an adapter position or -1 when empty. A
		/// position never sits in two slots, because OnClick only fills a slot with a position that
		/// is absent from the other two.
		/// </summary>
		int FirstPosition = -1;
		int SecondPosition = -1;
		int ThirdPosition = -1;

        public HistoryItemAdapter(Context context, List<IAssessment> Assessments,
            IRecyclerCallBack recyclerCallBack, IPatient mPatient = null)
        {
            Context = context;
            mListAssessments = Assessments;
            this.mPatient = mPatient;
            this.recyclerCallBack = recyclerCallBack;
        }

        public override int ItemCount
        {
            // Row count follows the list passed to the constructor, which the adapter holds by
            // reference.
            get { return mListAssessments.Count; }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.From(Context).Inflate(
                Resource.Layout.itemHistoryLayout, parent, false);
            ViewHolder = new HistoryItemViewHolder(view);
            return ViewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Positions are stored as tags because one click handler serves all rows and can
            // identify a row only from the view that was clicked.
            ViewHolder = (HistoryItemViewHolder)holder;

            ViewHolder.rlHeaderLayout.Tag = position;
            ViewHolder.rlScore.Tag = position;
            ViewHolder.rlComparisonCheck.Tag = position;
            
            // Reset to the unselected look first because holders are recycled; without this, a row
            // reused for an unselected position would keep the checkmark and grey background of
            // its earlier position.
            ViewHolder.imgSelect.SetImageResource(Resource.Drawable.circle);
            ViewHolder.rlHeaderLayout.SetBackgroundResource(Resource.Color.white);

            ViewHolder.rlScore.SetOnClickListener(this);
            ViewHolder.rlComparisonCheck.SetOnClickListener(this);

            // The remove button carries the holder itself rather than a position, so the delete
            // branch can close this row's swipe menu and read the position from rlScore.
            ViewHolder.txtvRemove.Tag = ViewHolder;
            ViewHolder.txtvRemove.SetOnClickListener(this);

            ViewHolder.swipableView.SwipeEnable = true;
            ViewHolder.swipableView.SetSwipeListener(this);

            // A row is drawn as selected if its position is in any of the three slots; e.g. with
            // FirstPosition 2 and ThirdPosition 5, rows 2 and 5 get the checkmark.
            if ((FirstPosition == position) || (SecondPosition == position) || (ThirdPosition == position))
            {
                ViewHolder.imgSelect.SetImageResource(Resource.Drawable.checkmark);
                ViewHolder.rlHeaderLayout.SetBackgroundResource(Resource.Color.light_grey);
            }

			// Dates not later than DateTime.MinValue count as unset and leave both date and time
			// blank.
			if (mListAssessments[position].Assessment_Date.LocalDateTime > DateTime.MinValue)
            {
                // Dates are day-first for country codes GB, AU and NZ and month-first for every
                // other code; e.g. day 3 of month 4 shows as 03-04-yyyy in GB and 04-03-yyyy
                // elsewhere.
                var Dateformat = AppSettings.CountryCode.Equals("GB") || AppSettings.CountryCode.
                    Equals("AU") || AppSettings.CountryCode.Equals("NZ") ? "dd-MM-yyyy" : "MM-dd-yyyy";
                
                ViewHolder.tvDate.Text = HelperMethods.DisplayFormmatedDate(
                    Dateformat, mListAssessments[position].Assessment_Date.LocalDateTime);

                // Locale-dependent AM/PM markers are made upper case; e.g. "07:30 p.m." and "07:30
                // pm" both end up as "07:30 PM".
                ViewHolder.tvTime.Text = HelperMethods.DisplayFormmatedDate("hh:mm a",
                    mListAssessments[position].Assessment_Date.LocalDateTime).Replace("a.m.", "AM").Replace("p.m.", "PM").Replace("am", "AM").Replace("pm", "PM");
            }
            else
            {
                ViewHolder.tvDate.Text = "";
                ViewHolder.tvTime.Text = "";
            }

            // A null score is shown as blank text so a recycled row does not keep the score of its
            // earlier position.
            if(mListAssessments[position].Assessment_Score != null)
            {
                ViewHolder.tvScore.Text = mListAssessments[position].Assessment_Score;
            }
            else
            {
                ViewHolder.tvScore.Text = "";
            }
        }

        public void OnClick(View view)
        {
            switch (view.Id)
            {
                case Resource.Id.rlComparisonCheck:

                    // The branch is chosen by the first empty slot. A row not in any slot fills
                    // that empty slot, and a row already in a slot is cleared from it instead, so
                    // a second click deselects. Example: starting empty, clicking row 4 and then
                    // row 7 gives First=4 and Second=7. Clicking row 4 again takes the
                    // ThirdPosition == -1 branch, which clears First and leaves only 7.
                    if(FirstPosition == -1)
                    {
						if ((SecondPosition != Integer.ParseInt(view.Tag.ToString()))
					       && (ThirdPosition != Integer.ParseInt(view.Tag.ToString())))
						{
							FirstPosition = Integer.ParseInt(view.Tag.ToString());
						}
						else if (SecondPosition == Integer.ParseInt(view.Tag.ToString()))
						{
							SecondPosition = -1;
						}
						else if (ThirdPosition == Integer.ParseInt(view.Tag.ToString()))
						{
							ThirdPosition = -1;
						}
                    }
					else if (SecondPosition == -1)
					{
						if ((FirstPosition != Integer.ParseInt(view.Tag.ToString())) 
						    && (ThirdPosition != Integer.ParseInt(view.Tag.ToString())))
						{
							SecondPosition = Integer.ParseInt(view.Tag.ToString());
						}
						else if (FirstPosition == Integer.ParseInt(view.Tag.ToString()))
						{
							FirstPosition = -1;
						}
						else if (ThirdPosition == Integer.ParseInt(view.Tag.ToString()))
						{
							ThirdPosition = -1;
						}
					}
					else if(ThirdPosition == -1)
					{
						if ((FirstPosition != Integer.ParseInt(view.Tag.ToString()))
							&& (SecondPosition != Integer.ParseInt(view.Tag.ToString())))
						{
							ThirdPosition = Integer.ParseInt(view.Tag.ToString());
						}
						else if (FirstPosition == Integer.ParseInt(view.Tag.ToString()))
						{
							FirstPosition = -1;
						}
						else if (SecondPosition == Integer.ParseInt(view.Tag.ToString()))
						{
							SecondPosition = -1;
						}
					}
                    else
                    {
						// When all three slots are full, a row that is already selected is cleared
						// and any other row is ignored, so at most three rows are ever selected.
						if (FirstPosition == Integer.ParseInt(view.Tag.ToString()))
						{
							FirstPosition = -1;
						}
						else if (SecondPosition == Integer.ParseInt(view.Tag.ToString()))
						{
							SecondPosition = -1;
						}
						else if (ThirdPosition == Integer.ParseInt(view.Tag.ToString()))
						{
							ThirdPosition = -1;
						}
                    }
                    
					// The compare button is shown while at least two slots hold a position. In the
					// example above, First=4 and Second=7 show it; after row 4 is deselected only
					// Second is set, so the button is hidden. The callback always receives all
					// three slots, with -1 marking the empty ones.
					if ((FirstPosition != -1 && SecondPosition != -1) 
					    || ((FirstPosition != -1 && ThirdPosition != -1)) 
					    || ((SecondPosition != -1 && ThirdPosition != -1))
					    || ((FirstPosition != -1 && SecondPosition != -1 && ThirdPosition != -1)))
					{
						recyclerCallBack.VisibleCompareButton(FirstPosition, SecondPosition, ThirdPosition, true);
					}
					else
					{
						recyclerCallBack.VisibleCompareButton(FirstPosition, SecondPosition, ThirdPosition, false);
					}

                    // Rebinds the rows so that the checkmarks and backgrounds are redrawn from the
                    // updated slots.
                    NotifyDataSetChanged();
                    break;
                
                case Resource.Id.redioError_ok:
                    if (alertDialog != null) alertDialog.Dismiss();
                    break;
                
                case Resource.Id.rlScore: //Open Assessment
                    
                    // Opens the result screen for the assessment at the tagged position,
                    // identified by its APIID, with AlertNeeded set to false. The patient is added
                    // as JSON only when the constructor received one.
                    Intent resultIntent = new Intent(Context, typeof(AssessmentResultActivity));
                    var bundle = new Bundle();
                    bundle.PutBoolean("AlertNeeded", false);
                    bundle.PutString("APIID", mListAssessments[Integer.ParseInt(view.Tag.ToString())].APIID);

                    if (mPatient != null)
                    {
                        bundle.PutString("PatientDetails", JsonConvert.SerializeObject(mPatient));
                    }

                    resultIntent.PutExtras(bundle);
                    Context.StartActivity(resultIntent);
                    break;

                case Resource.Id.txtvRemove: //Assessment delete

                    // The tag holds the row's holder. The row's menu is closed before the callback
                    // receives the position read from rlScore's tag; the adapter does not change
                    // the list itself.
                    ViewHolder = (HistoryItemViewHolder)view.Tag;
                    ViewHolder.swipableView.SmoothCloseMenu();
                    recyclerCallBack.DeleteItem(Integer.ParseInt(ViewHolder.rlScore.Tag.ToString()));
                    
                    break;
            }
        }

        public void BeginMenuClosed(SwipeMenuLayout layout) { }

        public void BeginMenuOpened(SwipeMenuLayout layout) { }

        public void EndMenuClosed(SwipeMenuLayout layout) { }

        public void EndMenuOpened(SwipeMenuLayout layout)
        {
            // Keeps at most one swipe menu open. The first menu that opens is only remembered;
            // when a different row's menu finishes opening, the remembered one is closed and
            // replaced. Reopening the same row changes nothing.
            if (PreSwipeLayout == null)
            {
                PreSwipeLayout = layout;
            }
            else if (PreSwipeLayout != layout)
            {
                PreSwipeLayout.SmoothCloseMenu();
                PreSwipeLayout = layout;
            }
        }
    }

    /// <summary>
    /// Looks up the views of one history row once, so that binding reuses them instead of searching
    /// the layout each time.
    /// </summary>
    public class HistoryItemViewHolder : RecyclerView.ViewHolder
    {
        public LinearLayout rlHeaderLayout;
        public ImageView imgSelect;
        public TextView tvDate;
        public TextView tvTime;
        public TextView tvScore;
        public RelativeLayout rlScore;
        public RelativeLayout rlComparisonCheck;
        public readonly SwipeHorizontalMenuLayout swipableView;
        public readonly TextView txtvRemove;

        public HistoryItemViewHolder(View itemView) : base(itemView)
        {
			rlHeaderLayout = itemView.FindViewById<LinearLayout>(Resource.Id.rlHeaderLayout);
            imgSelect = itemView.FindViewById<ImageView>(Resource.Id.imgSelect);
            tvDate = itemView.FindViewById<TextView>(Resource.Id.tvDate);
            tvTime = itemView.FindViewById<TextView>(Resource.Id.tvTime);
            tvScore = itemView.FindViewById<TextView>(Resource.Id.tvScore);
            rlScore = itemView.FindViewById<RelativeLayout>(Resource.Id.rlScore);
            rlComparisonCheck = itemView.FindViewById<RelativeLayout>(Resource.Id.rlComparisonCheck);
            txtvRemove = itemView.FindViewById<TextView>(Resource.Id.txtvRemove);
            swipableView = itemView.FindViewById<SwipeHorizontalMenuLayout>(Resource.Id.msrvSwipeMenu);
        }
    }
}
