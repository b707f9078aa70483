using Android.Content;
using Android.Widget;
using Android.Util;
using Android.Content.Res;
using Android.Runtime;
using System;
using SyneLix.IBDDiskApp.Droid.Util;

namespace SyneLix.IBDDiskApp.Droid.CustomViews
{
    [Preserve(AllMembers = true)]
    public class CustomSwitch : Switch, CompoundButton.IOnCheckedChangeListener
    {
        #region fields

        private ISwitchCheckedChange switchCheckedChange;
        TypedArray typedArray;
        #endregion

        public CustomSwitch(Context context) : base(context)
        {
            Init();
        }

        public CustomSwitch(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
            SetFont(context, attrs);
        }

        public CustomSwitch(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Init();
            SetFont(context, attrs);
        }


        /// <summary>
        /// Initializes CompoundButton.OnCheckedChangeListener and OnChangeTrackBackground()
        /// </summary>
        private void Init()
        {
            // The track is set before the listener is attached, so the initial checked state gets
            // its drawable without raising a callback.
            OnChangeTrackBackground();
            // The switch listens to itself so the track follows every checked change. Callers
            // attach their handler through SetSwitchCheckedChangeListner; setting another listener
            // directly would stop the track updates.
            SetOnCheckedChangeListener(this);
        }

        /// <summary>
        /// This method is used to set font type.
        /// </summary>
        /// <param name="context">  Context.</param>
        /// <param name="attrs">    Attributes.</param>
        private void SetFont(Context context, IAttributeSet attrs)
        {
            try
            {
                typedArray = context.ObtainStyledAttributes(attrs, Resource.Styleable.RobotoTextView);
                // When the attribute is absent the default here is 4, unlike the edit text.
                ViewParams.Instance.SetTypeface(context, this, typedArray.GetInt(0, 4));
                typedArray.Recycle();
            }
            catch (Java.Lang.Exception)
            {
            }
        }

        /// <summary>
        /// Implementation of CompoundButton.OnCheckedChangeListener.
        /// Called when a object in view hierarchy gets selected or deselected.
        /// </summary>
        /// <param name="buttonView">    Button view.</param>
        /// <param name="isChecked">     If set to <c>true</c> is checked.</param>
        public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
        {
            // The track is refreshed before the external handler runs.
            OnChangeTrackBackground();

            // A handler is optional; without one only the track changes.
            if (switchCheckedChange != null)
            {
                switchCheckedChange.OnCheckedChanged(buttonView, isChecked);
            }
        }

        /// <summary>
        /// This method is used to set track background accordingly.
        /// </summary>
        private void OnChangeTrackBackground()
        {
            if (Checked)
            {
                SetTrackResource(Resource.Drawable.track_switch_shape_checked);
            }
            else
            {
                SetTrackResource(Resource.Drawable.track_switch_shape_unchecked);
            }
        }

        /// <summary>
        /// This method is used to set Switch Checked Changed Listner
        /// </summary>
        /// <param name="switchCheckedChange">Switch checked change.</param>
        public void SetSwitchCheckedChangeListner(ISwitchCheckedChange switchCheckedChange)
        {
            // Only one handler is kept, and a later call replaces it. Passing null removes it.
            this.switchCheckedChange = switchCheckedChange;
        }
    }
}
