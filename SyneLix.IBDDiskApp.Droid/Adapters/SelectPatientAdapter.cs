/*
 * Lists patients to choose from; tapping one closes the current screen and opens the assessment
 * screen for that patient. OnBindViewHolder tags each row with its position and builds the
 * displayed name. OnClick reads the tag back to pick the patient, so the list must still match
 * what was bound when a row is tapped.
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
using Newtonsoft.Json;

namespace SyneLix.IBDDiskApp.Droid.Adapters
{
    [Preserve(AllMembers = true)]
    public class SelectPatientAdapter : RecyclerView.Adapter ,View.IOnClickListener
    {
        /// <summary>
        /// Last holder created or bound; between calls it is tied to no particular row.
        /// </summary>
        SelectPatientViewHolder ViewHolder;
        List<IPatient> PatientsList;
        private Context Context { get; set; }

        public SelectPatientAdapter(Context context, List<IPatient> patientsList)
        {
            Context = context;
            PatientsList = patientsList;
        }

        /// <summary>
        /// Swaps only the list reference; bound rows show the new list only after the RecyclerView
        /// is notified of the change.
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
                Resource.Layout.itemSelectPatientLayout, parent, false);
            ViewHolder = new SelectPatientViewHolder(view);
            return ViewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ViewHolder = (SelectPatientViewHolder)holder;

            IPatient patient = PatientsList[position];

            // The position tag lets the shared click handler find this row's patient.
            ViewHolder.rlItem.Tag = position;
            // Made visible again because a recycled row may have hidden the name for an earlier
            // patient who had none.
            ViewHolder.tvPatientName.Visibility = ViewStates.Visible;


			// The name shows as first and last name joined by a space when both are non-empty, and
			// otherwise as whichever one is non-empty; e.g. a null LastName with a non-empty
			// FirstName shows only FirstName. With neither name, the view is hidden and only the
			// ID remains.
			if ((patient.FirstName != null && patient.LastName != null) && (!(patient.LastName).Equals("") && !(patient.FirstName).Equals("")))
            {
                ViewHolder.tvPatientName.Text = patient.FirstName +" "+patient.LastName;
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
                       
            ViewHolder.rlItem.SetOnClickListener(this);

            ViewHolder.PatientID.Text = patient.PatientId;


        }

        public void OnClick(View view)
        {
            switch (view.Id)
            {
                case Resource.Id.rlSelectPatientItem: //When click on Patient item
                    // The tag is parsed back to a position. The Context is then cast to Activity
                    // and finished before the next screen starts, so this adapter must be built
                    // with an Activity or the cast throws.
                    IPatient patient = PatientsList[int.Parse(view.Tag.ToString())];
                    

                    ((Activity)Context).Finish();
                    // The assessment screen receives HomeVisible set to true and the chosen
                    // patient serialized as JSON under PatientDetails.
                    var assessmentIntent = new Intent(Context, typeof(AssessmentActivity));
                    assessmentIntent.PutExtra("HomeVisible", true);
                    assessmentIntent.PutExtra("PatientDetails", JsonConvert.SerializeObject(patient));
                    Context.StartActivity(assessmentIntent);
                    
                   

                    break;
            }
        }
    }

    /// <summary>
    /// Holds the three views of one patient row, found once when the row is created.
    /// </summary>
    public class SelectPatientViewHolder : RecyclerView.ViewHolder
    {
        public RelativeLayout rlItem;
        public TextView tvPatientName;
        public TextView PatientID;

        public SelectPatientViewHolder(View itemView) : base(itemView)
        {
            rlItem = itemView.FindViewById<RelativeLayout>(Resource.Id.rlSelectPatientItem);
            tvPatientName = itemView.FindViewById<TextView>(Resource.Id.tvPatientFN);
            PatientID = itemView.FindViewById<TextView>(Resource.Id.tvPatientID);
        }
    }

}
