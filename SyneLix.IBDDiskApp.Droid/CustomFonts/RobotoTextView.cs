/*
 * Text view that reads a typeface choice from its XML attributes and applies it through ViewParams
 * when it is inflated from a layout. The constructor that takes only a context skips this, so such
 * a view keeps the default typeface.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace SyneLix.IBDDiskApp.Droid.CustomFonts
{
    /// <summary>
    /// Text view with the Roboto typeface given by the "typeface" attribute (RobotoTextView styleable).
    /// </summary>
    [Preserve(AllMembers = true)]
    public class RobotoTextView : TextView
    {
        private TypedArray typedArray;

        public RobotoTextView(Context context) : base(context)
        {
        }

        public RobotoTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init(context, attrs);
        }

        private void Init(Context context, IAttributeSet attrs)
        {
            try
            {
                typedArray = context.ObtainStyledAttributes(attrs, Resource.Styleable.RobotoTextView);
                // Reads index 0 of the styleable and uses 4 when the attribute is absent. Any
                // exception is only logged, and the view is still created.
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
