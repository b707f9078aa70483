/*
 * Lets the user set a reminder's date, time, repeat option and snooze time, then saves it through
 * the view model and schedules a local notification. On inflate, the views are looked up and the
 * click listeners attached. The stored reminder is then awaited from the view model, and only
 * after that are the labels and spinners filled from _selectedDate and the view model's values.
 * _selectedDate is the working value that both pickers edit and that SaveReminder copies back to
 * the view model. The two pickers share isShown so that only one dialog opens at a time, and a
 * layout listener hides the bottom bar while the soft keyboard takes screen space.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using SyneLix.IBDDiskApp.Core.Classes;
using SyneLix.IBDDiskApp.Core.ViewModels.Settings;
using SyneLix.IBDDiskApp.Droid.Activities.Base;
using SyneLix.IBDDiskApp.Droid.CustomViews.Calendar;
using SyneLix.IBDDiskApp.Droid.Native;
using Java.Util;
using static Android.App.DatePickerDialog;

namespace SyneLix.IBDDiskApp.Droid.Activities
{
    [Preserve(AllMembers = true)]
    [Activity(Label = "@string/app_name",
        ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.StateAlwaysHidden | SoftInput.AdjustResize,
        Theme = "@style/AppTheme.Base")]
    public class AddReminderActivity : BaseMvxAppCompatActivity<AddReminderViewModel>, CustomAlertDialog.ICustomAlertDialog
    {
        Button btnSave;
        RelativeLayout rlDate;
        RelativeLayout rlTime;
        RelativeLayout rlRepeat;
        RelativeLayout rlSnoozeTime;
        TextView tvDateValue;
        /// <summary>
        /// Working copy of the reminder's date and time. Each picker replaces one part and keeps
        /// the other, and the value is written to the view model only on save.
        /// </summary>
        DateTime _selectedDate;
        /// <summary>
        /// True while a date or time dialog is open. It is cleared on dismiss and after a value is
        /// set, so repeated taps do not stack dialogs.
        /// </summary>
        bool isShown;
        TextView tvTimeValue;
        Spinner SpinnerRepeatValue;
        Spinner SpinnerSnoozeTimeValue;

        TextView tvRepeatValue;
        TextView tvSnoozeTimeValue;
        string[] RepeatValues;
        string[] SnoozeTimeValues;
        /// <summary>
        /// Id of the notification channel registered in CreateNotificationChannel.
        /// </summary>
        public static readonly string CHANNEL_ID = "ibd_disk_location_notification";

        private View decorView;
        private Rect rectDisplayFrame;
        private LinearLayout linear_bottomlayout;

        /// <summary>
        /// Spinner items kept in adapter order, so a spinner position indexes straight into these
        /// lists. Each item's Value is its position plus one.
        /// </summary>
        List<ComboValue> RepeatList;
        List<ComboValue> SnoozeList;

        protected async override void OnInflateView(Bundle bundle, string title)
        {
            SetContentView(Resource.Layout.activity_add_reminder);
            //do not show toolbar here 
            base.OnInflateView(bundle, Resource.String.addreminder_title, false);

            IntViews();
            HandleEvents();
            // Awaited before WireView because WireView reads the selected date and the stored
            // repeat and snooze values from the view model.
            await ViewModel.GetReminder();
            _selectedDate = ViewModel.SelectedDate;
            WireView();

            CreateNotificationChannel();

            //soft keyboard issue.
            decorView = Window.DecorView;
            // GlobalLayout runs on every layout pass of the window, which lets the screen follow
            // the soft keyboard appearing and disappearing.
            decorView.ViewTreeObserver.GlobalLayout += GlobalLayout;
        }

        void IntViews()
        {
            btnSave = FindViewById<Button>(Resource.Id.btnSave);
            rlDate = FindViewById<RelativeLayout>(Resource.Id.rlDate);
            rlTime = FindViewById<RelativeLayout>(Resource.Id.rlTime);
            rlRepeat = FindViewById<RelativeLayout>(Resource.Id.rlRepeat);
            rlSnoozeTime = FindViewById<RelativeLayout>(Resource.Id.rlSnoozeTime);
            tvDateValue = FindViewById<TextView>(Resource.Id.tvDateValue);
            tvTimeValue = FindViewById<TextView>(Resource.Id.tvTimeValue);
            SpinnerRepeatValue = FindViewById<Spinner>(Resource.Id.spinnerRepeatValue);
            tvRepeatValue = FindViewById<TextView>(Resource.Id.tvRepeatValue);
            SpinnerSnoozeTimeValue = FindViewById<Spinner>(Resource.Id.spinnerSnoozeTimeValue);
            tvSnoozeTimeValue = FindViewById<TextView>(Resource.Id.tvSnoozeTimeValue);
            linear_bottomlayout = FindViewById<LinearLayout>(Resource.Id.bottomLayout);
        }
        void HandleEvents()
        {
            rlDate.SetOnClickListener(this);
            rlTime.SetOnClickListener(this);
            rlRepeat.SetOnClickListener(this);
            rlSnoozeTime.SetOnClickListener(this);
            btnSave.SetOnClickListener(this);
        }
        void WireView()
        {
            //repeat values resources
            RepeatValues = Resources.GetStringArray(Resource.Array.repeat_list);

            //snooze time list
            SnoozeTimeValues = Resources.GetStringArray(Resource.Array.snooze_time_list);

            //repeat spinner
            RepeatList = new List<ComboValue>();
            // Values start at 1: the counter is bumped before use, so the first option gets Value
            // 1, the second 2, and so on.
            int i = 0;

            foreach (var option in RepeatValues)
            {
                i++;
                var item = new ComboValue
                {
                    Title = option,
                    Value = i
                };
                RepeatList.Add(item);
            }

            //snooze time spinner
            SnoozeList = new List<ComboValue>();
            i = 0;

            foreach (var option in SnoozeTimeValues)
            {
                i++;
                var item = new ComboValue
                {
                    Title = option,
                    Value = i
                };
                SnoozeList.Add(item);
            }

            //time valu
            tvTimeValue.Text = HelperMethods.DisplayFormmatedDate("hh:mm a", _selectedDate).Replace("a.m.", "AM").Replace("p.m.", "PM").Replace("am", "AM").Replace("pm", "PM");
            //date value
            string displayDateFormat = AppSettings.CountryCode.Equals("GB") || AppSettings.CountryCode.Equals("AU") || AppSettings.CountryCode.Equals("NZ") ? "dd/MM/yyyy" : "MM/dd/yyyy";
            // The line above rewrites lowercase or dotted am/pm markers as AM/PM. The day-first
            // format is used only for the GB, AU and NZ country codes, so the third day of the
            // fifth month shows as 03/05/... there and as 05/03/... elsewhere.
            tvDateValue.Text = HelperMethods.DisplayFormmatedDate(displayDateFormat, _selectedDate);

            //repeat value
            LoadRepeatValues();
            //snoozing time
            LoadSnoozeTimeValues();
        }

        /// <summary>
        /// Handles the clicks registered in HandleEvents. The repeat and snooze rows open the
        /// matching spinner's dropdown by simulating a click on it.
        /// </summary>
        public override void OnViewClick(View view)
        {
            base.OnViewClick(view);
            switch (view.Id)
            {
                case Resource.Id.rlDate:
                    ShowDatePicker();
                    break;
                case Resource.Id.rlTime:
                    ShowTimePicker();
                    break;
                case Resource.Id.rlRepeat:
                    SpinnerRepeatValue.PerformClick();
                    break;
                case Resource.Id.rlSnoozeTime:
                    SpinnerSnoozeTimeValue.PerformClick();
                    break;
                case Resource.Id.btnSave:
                    SaveReminder();
                    break;
                default:
                    break;
            }
        }

        void LoadSnoozeTimeValues()
        {
            SpinnerSnoozeTimeValue.ItemSelected += SpinnerSnoozeTimeValue_ItemSelected;
            ArrayAdapter arrayAdapter = new ArrayAdapter<ComboValue>(this, Android.Resource.Layout.SimpleListItem1, SnoozeList);
            arrayAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            SpinnerSnoozeTimeValue.Adapter = arrayAdapter;
            // Stored values are 1-based while spinner positions are 0-based, so a SnoozeValue of 3
            // selects position 2.
            SpinnerSnoozeTimeValue.SetSelection(ViewModel.SnoozeValue - 1, true);
        }

        void LoadRepeatValues()
        {
            SpinnerRepeatValue.ItemSelected += SpinnerRepeatValue_ItemSelected;
            ArrayAdapter arrayAdapter = new ArrayAdapter<ComboValue>(this, Android.Resource.Layout.SimpleListItem1, RepeatList);
            arrayAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            SpinnerRepeatValue.Adapter = arrayAdapter;
            // Same 1-based to 0-based mapping as the snooze spinner: a RepeatValue of 1 selects
            // the first option.
            SpinnerRepeatValue.SetSelection(ViewModel.RepeatValue - 1, true);
        }

        void SpinnerSnoozeTimeValue_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // e.Position follows SnoozeList order, so the label shows that item's title and the
            // view model receives its 1-based Value.
            var snoozeItem = SnoozeList.ElementAt(e.Position);
            tvSnoozeTimeValue.Text = snoozeItem.Title;
            ViewModel.SnoozeValue = snoozeItem.Value;
        }

        void SpinnerRepeatValue_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            var repeatItem = RepeatList.ElementAt(e.Position);
            tvRepeatValue.Text = repeatItem.Title;
            ViewModel.RepeatValue = repeatItem.Value;
        }

        void ShowDatePicker()
        {
            // Does nothing while another picker is already open.
            if (!isShown)
            {
                isShown = true;

                // The dialog opens on the current selection. DatePickerDialog takes a zero-based
                // month, hence Month - 1.
                DatePickerDialog dateDialog = new DatePickerDialog(this, (ds, de) =>
                {
                    RunOnUiThread(() =>
                    {
                        Java.Util.Calendar dt = Java.Util.Calendar.Instance;
                        // The dialog reports a zero-based month, which the Calendar stores as is.
                        // Reading it back adds one to get the 1-based DateTime month.
                        dt.Set(de.Year, de.Month, de.DayOfMonth, 0, 0, 0);

                        var YYYY = dt.Get(CalendarField.Year);
                        var MM = dt.Get(CalendarField.Month) + 1;
                        var DD = dt.Get(CalendarField.Date);

                        // Keeps the hour and minute already chosen and zeroes the seconds.
                        DateTime selectedDate = new DateTime(YYYY, MM, DD, _selectedDate.Hour, _selectedDate.Minute, 0);

                        SetSelectedDate(selectedDate);
                    });
                }, _selectedDate.Year, _selectedDate.Month - 1, _selectedDate.Day);

                DateTime dateTimeNow = DateTime.Now;
                DateTime dateTimetoCompare = new DateTime(1970, 1, 1);
                TimeSpan ts = dateTimeNow - dateTimetoCompare;
                int days = ts.Days;
                // MinDate is in milliseconds since the epoch. The whole days elapsed up to now are
                // converted back to milliseconds, giving a day boundary; 20000 days, for example,
                // yields 1,728,000,000,000 ms, so earlier days cannot be picked.
                dateDialog.DatePicker.MinDate = (long)TimeSpan.FromDays(days).TotalMilliseconds;

                // Clearing isShown on dismiss lets a later tap open a picker again, whether or not
                // a date was set.
                dateDialog.DismissEvent += DateDialog_DismissEvent;

                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this);
                string currentLanguage = prefs.GetString("language", "");
                string forCulture = currentLanguage + "-" + AppSettings.CountryCode;
                // For French with the MA country code, the OK and Cancel buttons are relabelled
                // from the app's own strings, with the dialog itself as their click listener.
                if (forCulture.Equals("fr-MA"))
                {
                    dateDialog.SetButton((int)DialogButtonType.Positive, this.Resources.GetString(Resource.String.ok), dateDialog);
                    dateDialog.SetButton((int)DialogButtonType.Negative, this.Resources.GetString(Resource.String.cancel), dateDialog);
                }
                dateDialog.Show();
            }
        }

        void ShowTimePicker()
        {
            if (!isShown)
            {
                isShown = true;

                // The dialog opens at the selected hour and minute, and false requests a 12-hour
                // clock.
                TimePickerDialog timeDialog = new TimePickerDialog(this, (ts, te) =>
                {
                    RunOnUiThread(() =>
                    {

                        Java.Util.Calendar dt = Java.Util.Calendar.Instance;
                        dt.Set(CalendarField.Year, this._selectedDate.Year);
                        dt.Set(CalendarField.Month, this._selectedDate.Month - 1);
                        dt.Set(CalendarField.Date, this._selectedDate.Day);
                        dt.Set(CalendarField.HourOfDay, te.HourOfDay);
                        dt.Set(CalendarField.Minute, te.Minute);
                        // The Calendar starts from the selected day and applies only the picked
                        // hour and minute, with seconds zeroed, so the date part stays unchanged.
                        dt.Set(CalendarField.Second, 0);

                        var YYYY = dt.Get(CalendarField.Year);
                        var MM = dt.Get(CalendarField.Month) + 1;
                        var DD = dt.Get(CalendarField.Date);
                        var HR = dt.Get(CalendarField.HourOfDay);
                        var mins = dt.Get(CalendarField.Minute);
                        var ss = dt.Get(CalendarField.Second);

                        DateTime selectedDate = new DateTime(YYYY, MM, DD, HR, mins, ss);

                        SetSelectedTime(selectedDate);
                    });
                }, _selectedDate.Hour, _selectedDate.Minute, false);

                timeDialog.DismissEvent += DateDialog_DismissEvent;
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this);
                string currentLanguage = prefs.GetString("language", "");
                string forCulture = currentLanguage + "-" + AppSettings.CountryCode;
                if (forCulture.Equals("fr-MA"))
                {
                    timeDialog.SetButton((int)DialogButtonType.Positive, this.Resources.GetString(Resource.String.ok), timeDialog);
                    timeDialog.SetButton((int)DialogButtonType.Negative, this.Resources.GetString(Resource.String.cancel), timeDialog);
                }
                timeDialog.Show();
            }
        }

        private void DateDialog_DismissEvent(object sender, EventArgs e)
        {
            isShown = false;
        }

        /// <summary>
        /// Stores the new value and refreshes the time label with AM/PM in upper case. isShown is
        /// also cleared here, matching the dismiss handler.
        /// </summary>
        void SetSelectedTime(DateTime newDateTime)
        {
            _selectedDate = newDateTime;
            tvTimeValue.Text = HelperMethods.DisplayFormmatedDate("hh:mm a", newDateTime).Replace("a.m.", "AM").Replace("p.m.", "PM").Replace("am", "AM").Replace("pm", "PM");
            isShown = false;
        }

        /// <summary>
        /// Same flow for the date label, using the day-first format only for GB, AU and NZ.
        /// </summary>
        void SetSelectedDate(DateTime newDateTime)
        {
            _selectedDate = newDateTime;
            string displayDateFormat = AppSettings.CountryCode.Equals("GB") || AppSettings.CountryCode.Equals("AU") || AppSettings.CountryCode.Equals("NZ") ? "dd/MM/yyyy" : "MM/dd/yyyy";
            tvDateValue.Text = HelperMethods.DisplayFormmatedDate(displayDateFormat, newDateTime);
            isShown = false;
        }

        protected override void AttachBaseContext(Context @base)
        {
            // Wraps the base context through LocaleHelper before the activity uses it.
            base.AttachBaseContext(LocaleHelper.wrap(@base));
        }

        /// <summary>
        /// async void because it runs from a click. The selection is copied to the view model first
        /// so that SaveReminder persists it. Nothing further happens when the save returns false.
        /// </summary>
        private async void SaveReminder()
        {
            ViewModel.SelectedDate = _selectedDate;
            var result = await ViewModel.SaveReminder();

            if (result)
            {
                // On success, the repeat option, the message, the trigger time in milliseconds and
                // a snooze time of 0 are stored through HelperMethods. The local notification for
                // the selected date is scheduled only after that.
                HelperMethods.SetRepeatValue(this, ViewModel.RepeatValue);

                Java.Util.Date javaDate = HelperMethods.DateTimeToNativeDate(ViewModel.SelectedDate);

                Java.Util.Calendar calendar = Java.Util.Calendar.GetInstance(Java.Util.TimeZone.Default);

                calendar.TimeInMillis = javaDate.Time;

                // Setting and then reading TimeInMillis gives back the same count as
                // javaDate.Time.
                long convertedDate = calendar.TimeInMillis;

                HelperMethods.SetNotificationMessage(this, ViewModel.NotificationMessage);
                HelperMethods.SetNotificatoionTime(this, convertedDate);
                HelperMethods.SetSnoozeNotificatoionTime(this, 0);
                Native.NotificationManager.SetLocalNotification(this, ViewModel.SelectedDate);
                ShowCustomAlert();
            }
        }

        private void ShowCustomAlert()
        {
            // This activity is passed as the listener, so the user's choice arrives in
            // OnContinueSave or OnDontSave.
            CustomAlertDialog customAlertDialog = CustomAlertDialog.NewInstance(false, null, Resources.GetString(Resource.String.reminder_save_message), null, this.Resources.GetString(Resource.String.ok), true);
            customAlertDialog.SetListner(this);
            customAlertDialog.Show(this.SupportFragmentManager.BeginTransaction(), "dialog");
        }

        public void OnContinueSave()
        {
            // Goes back and then finishes, which closes the screen once the save is confirmed.
            OnBackPressed();
            this.Finish();
        }

        public void OnDontSave()
        {
            //Do Nothing
        }

        /// <summary>
        /// Any gap between the screen height and the bottom of the visible frame is treated as the
        /// keyboard. For a 1920 px screen with a frame ending at 1200, KeypadHeight is 720 and the
        /// bottom layout is hidden; once the frame reaches 1920 again, the layout is shown.
        /// </summary>
        void GlobalLayout(object sender, EventArgs e)
        {
            rectDisplayFrame = new Rect();
            decorView.GetWindowVisibleDisplayFrame(rectDisplayFrame);

            int ScreenHeight = decorView.Context.Resources.DisplayMetrics.HeightPixels;

            int KeypadHeight = ScreenHeight - rectDisplayFrame.Bottom;

            if (KeypadHeight > 0)
                linear_bottomlayout.Visibility = ViewStates.Gone;
            else
                linear_bottomlayout.Visibility = ViewStates.Visible;
        }

        void CreateNotificationChannel()
        {
            // NotificationChannel exists only from API level 26, so earlier versions skip creating
            // one.
            if ((int)Build.VERSION.SdkInt < 26)
            {
                return;
            }

            var name = Resources.GetString(Resource.String.channel_name);
            var description = Resources.GetString(Resource.String.channel_name);
            var channel = new NotificationChannel(CHANNEL_ID, name, NotificationImportance.Default)
            {
                Description = description
            };

            var notificationManager = (Android.App.NotificationManager)GetSystemService(NotificationService);
            // Android keeps one channel per id, so calling this on each inflate does not add
            // further channels.
            notificationManager.CreateNotificationChannel(channel);
        }
    }
}
