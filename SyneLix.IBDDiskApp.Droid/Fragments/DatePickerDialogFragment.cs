/*
 * Keeps an activity, a date and a date-set listener, stored once by its constructor in read-only
 * fields; it overrides none of DialogFragment's members, so the dialog it shows is just the
 * default one.
 */
using System;
using Android.App;
using Android.Icu.Util;
using Android.OS;
using Android.Widget;

namespace SyneLix.IBDDiskApp.Droid.Fragments
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class DatePickerDialogFragment : DialogFragment
    {
        readonly Activity _context;
        readonly DateTime _date;
        readonly DatePickerDialog.IOnDateSetListener _listener;

        public DatePickerDialogFragment(Activity context, DateTime date, DatePickerDialog.IOnDateSetListener listener)
        {
            _context = context;
            _date = date;
            _listener = listener;
        }
    }
}
