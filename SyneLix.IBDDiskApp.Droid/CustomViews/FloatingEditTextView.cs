using System;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace SyneLix.IBDDiskApp.Droid.CustomViews
{
    /// <summary>
    /// Text input with a label: an EditText whose label is its hint (android:hint of the layout),
    /// with the Roboto typeface of the other custom views.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class FloatingEditTextView : EditText
    {
        private TypedArray typedArray;

        public FloatingEditTextView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Only this constructor applies the typeface; the context-only one keeps the default font.
        /// </summary>
        public FloatingEditTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init(context, attrs);
        }

        private void Init(Context context, IAttributeSet attrs)
        {
            try
            {
                typedArray = context.ObtainStyledAttributes(attrs, Resource.Styleable.RobotoTextView);
                // Index 0 is the first attribute of the RobotoTextView styleable; 4 is used when
                // the layout sets none.
                ViewParams.Instance.SetTypeface(context, this, typedArray.GetInt(0, 4));
                typedArray.Recycle();
            }
            catch (Exception e)
            {
                // A failure is only logged and the field keeps the default typeface.
                Log.Error("exception: ", e.Message);
            }
        }

        /// <summary>
        /// Sets the text of the field.
        /// </summary>
        /// <param name="text">Text.</param>
        public void SetText(string text)
        {
            // Null becomes an empty string, so this method never sets Text to null.
            Text = text ?? string.Empty;
        }
    }
}
