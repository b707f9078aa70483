using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using System;

namespace SyneLix.IBDDiskApp.Droid.CustomViews
{
    /// <summary>
    /// Custom edit text.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class CustomEditText : EditText
    {
        /// <summary>
        /// The  type face typed array
        /// </summary>
        private TypedArray typedArray;
        /// <summary>
        /// Initializes a new instance of the  <see cref="T:IBDDiskApp.Droid.CustomViews.CustomEditText"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        public CustomEditText(Context context) : base(context) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:IBDDiskApp.Droid.CustomViews.CustomEditText"/> class.
        /// </summary>
        /// <param name="javaReference">Java reference.</param>
        /// <param name="transfer">Transfer.</param>
        protected CustomEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:IBDDiskApp.Droid.CustomViews.CustomEditText"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="attrs">Attrs.</param>
        public CustomEditText(Context context,IAttributeSet attrs):base(context,attrs)
        {
            // Only the constructors that receive layout attributes apply the styled typeface. A
            // view built in code with just a context keeps the default typeface.
            Init(context, attrs);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:IBDDiskApp.Droid.CustomViews.CustomEditText"/> class.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="attrs"></param>
        /// <param name="defStyle"></param>

        public CustomEditText(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Init(context, attrs);
        }

        /// <summary>
        /// Initializes style with respect to context and atttributes.
        /// </summary>
        /// <param name="context">  Context.</param>
        /// <param name="attrs">    Attrs.</param>
        private void Init(Context context, IAttributeSet attrs)
        {
            try
            {
                typedArray = context.ObtainStyledAttributes(attrs, Resource.Styleable.RobotoTextView);
                // Reads index 0 of the RobotoTextView styleable. When the layout does not set it,
                // 6 is used instead.
                ViewParams.Instance.SetTypeface(context, this, typedArray.GetInt(0, 6));
                // Recycle hands the array back to the framework for reuse, so it must not be read
                // after this line.
                typedArray.Recycle();
            }
            catch (Exception ex)
            {
                // Any failure is only logged. The view then keeps its default typeface instead of
                // breaking layout inflation.
                Log.Error("exception: ", ex.Message);
            }
        }
    }
}
