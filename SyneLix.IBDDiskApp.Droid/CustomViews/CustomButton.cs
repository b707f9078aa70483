/*
 * Button that takes its typeface from a styled layout attribute. Only the two constructors that
 * receive an attribute set run Init, so a button built in code from just a context keeps the
 * default typeface.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace SyneLix.IBDDiskApp.Droid.CustomViews
{
    [global::Android.Runtime.Preserve(AllMembers = true)]
    public class CustomButton : Button
    {
        private TypedArray typedArray;

        public CustomButton(Context context) : base(context)
        {
        }

        protected CustomButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public CustomButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init(context, attrs);
        }

        public CustomButton(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Init(context, attrs);
        }

        private void Init(Context context, IAttributeSet attrs)
        {
            try
            {
                // Reads the RobotoTextView styleable and passes the int at index 0, or 4 when it
                // is unset, to ViewParams.Instance.SetTypeface. Any exception is only logged, so
                // the button is still created.
                typedArray = context.ObtainStyledAttributes(attrs, Resource.Styleable.RobotoTextView);
                ViewParams.Instance.SetTypeface(context, this, typedArray.GetInt(0, 4));
                typedArray.Recycle();
            }
            catch (Exception e)
            {
                Log.Error("exception: ", e.Message);
            }
        }

    }
}
