/*
 * Shows the patient list as swipeable rows. Tapping a row opens that patient's profile, and
 * swiping reveals a remove button that reports the row's position to iRecyclerItemSelection.
 * Binding stores the position in rlItem's tag and the holder in the remove button's tag, and
 * OnClick reads both back. EndMenuOpened keeps one swipe menu open at a time by closing the one
 * opened before.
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
    public class TabPatientsAdapter : RecyclerView.Adapter ,View.IOnClickListener, ISwipeSwitchListener
    {
        /// <summary>
        /// Last holder created, bound or taken from a remove button's tag; between calls it stands
        /// for no particular row.
        /// </summary>
        TabPatientsViewHolder ViewHolder;
        private List<IPatient> PatientsList;
        /// <summary>
        /// Receives the position of a row whose remove button was tapped; it is used without a null
        /// check.
        /// </summary>
        public IRecyclerItemSelection iRecyclerItemSelection;
        private Context Context { get; set; }
        /// <summary>
        /// Swipe layout whose menu opened most recently.
        /// </summary>
        private SwipeMenuLayout PreSwipeLayout;

        public TabPatientsAdapter(Context context, List<IPatient> patientsList, 
            IRecyclerItemSelection iRecyclerItemSelection)
        {
            Context = context;
            PatientsList = patientsList;
            this.iRecyclerItemSelection = iRecyclerItemSelection;
        }

        /// <summary>
        /// Swaps only the list reference; rows show the new list only after the RecyclerView is
        /// notified.
        /// </summary>
        public void SetCurrentList(List<IPatient> patientsList)
        {
            PatientsList = patientsList;
        }

        public override int ItemCount
        {
            get { return PatientsList.Count; }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.From(Context).Inflate(
                Resource.Layout.itemPatientsLayout, parent, false);
            ViewHolder = new TabPatientsViewHolder(view);
            return ViewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ViewHolder = (TabPatientsViewHolder)holder;

            IPatient patient = PatientsList[position];

            // Both click branches read this position tag: the row branch directly and the delete
            // branch through the holder.
            ViewHolder.rlItem.Tag = position;
            // Made visible again because a recycled row may have hidden the name for an earlier
            // patient with no name.
            ViewHolder.tvPatientName.Visibility = ViewStates.Visible;

            // Same naming rule as the patient picker: first and last name when both are non-empty,
            // otherwise whichever is non-empty; e.g. a null FirstName with LastName set shows only
            // LastName. With neither name, the view is hidden.
            if ((patient.FirstName != null && patient.LastName != null) && (!(patient.LastName).Equals("") && !(patient.FirstName).Equals("")))
            {
                ViewHolder.tvPatientName.Text = patient.FirstName + " " + patient.LastName;
            }
            else if ((patient.FirstName != null) && (!(patient.FirstName).Equals("")))
            {
                ViewHolder.tvPatientName.Text = patient.FirstName;
            }
            else if ((patient.LastName != null) && (!(patient.LastName).Equals("")))
            {
                ViewHolder.tvPatientName.Text = patient.LastName;
            }
            else
            {
                ViewHolder.tvPatientName.Visibility = ViewStates.Gone;
            }
       
            // The remove button carries its holder so the delete branch can close this row's menu
            // and read its position.
            ViewHolder.txtvRemove.Tag = ViewHolder;
            ViewHolder.txtvRemove.SetOnClickListener(this);

            // Routes this row's menu events to EndMenuOpened, so opening it closes any other open
            // row.
            ViewHolder.swipableView.SwipeEnable = true;
            ViewHolder.swipableView.SetSwipeListener(this);

            ViewHolder.PatientID.Tag = position;
            ViewHolder.rlItem.SetOnClickListener(this);

            ViewHolder.PatientID.Text = patient.PatientId;
                       

        }

        public void OnClick(View view)
        {
            switch (view.Id)
            {
                case Resource.Id.rlSelectPatientItem: //When click on Patient item
                    // The profile screen receives the tapped patient as JSON; unlike the patient
                    // picker, this screen is not finished.
                    IPatient patient = PatientsList[Integer.ParseInt(view.Tag.ToString())];
                    Intent profileIntent = new Intent(Context, typeof(PatientsProfileActivity));
                    profileIntent.PutExtra("PatientDetails", JsonConvert.SerializeObject(patient));
                    Context.StartActivity(profileIntent);

                    break;

                case Resource.Id.txtvRemove: //Patient delete

                    // This row's menu is closed first, then its position is passed to
                    // iRecyclerItemSelection; the adapter removes nothing itself.
                    ViewHolder = (TabPatientsViewHolder)view.Tag;
                    ViewHolder.swipableView.SmoothCloseMenu();
                    iRecyclerItemSelection.OnItemSelected(Integer.ParseInt(ViewHolder.rlItem.Tag.ToString()));

                    break;
            }
        }

        public void BeginMenuClosed(SwipeMenuLayout layout) { }

        public void BeginMenuOpened(SwipeMenuLayout layout) { }

        public void EndMenuClosed(SwipeMenuLayout layout) { }

        public void EndMenuOpened(SwipeMenuLayout layout)
        {
            // The first menu that opens is only remembered; when a different row's menu finishes
            // opening, the remembered one is closed and replaced, so at most one stays open.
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
    /// Holds the views of one patient row, including the swipe layout and its remove button, found
    /// once when the row is created.
    /// </summary>
    public class TabPatientsViewHolder : RecyclerView.ViewHolder
    {
        public RelativeLayout rlItem;
        public TextView tvPatientName;
        public TextView PatientID;
        public readonly SwipeHorizontalMenuLayout swipableView;
        public readonly TextView txtvRemove;

        public TabPatientsViewHolder(View itemView) : base(itemView)
        {
            rlItem = itemView.FindViewById<RelativeLayout>(Resource.Id.rlSelectPatientItem);
            tvPatientName = itemView.FindViewById<TextView>(Resource.Id.tvPatientFN);
            PatientID = itemView.FindViewById<TextView>(Resource.Id.tvPatientID);
            txtvRemove = itemView.FindViewById<TextView>(Resource.Id.txtvRemove);
            swipableView = itemView.FindViewById<SwipeHorizontalMenuLayout>(Resource.Id.msrvSwipeMenu);
        }
    }
}
