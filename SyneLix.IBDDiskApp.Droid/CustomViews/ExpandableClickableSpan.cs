/*
 * Clickable span that draws its text sky blue and underlined and passes every tap to the listener
 * given at construction; ExpandableTextView uses it for its expand and collapse label.
 */
using Android.Graphics;
using Android.Runtime;
using Android.Text.Style;
using SyneLix.IBDDiskApp.Droid.Utils;

namespace SyneLix.IBDDiskApp.Droid.CustomViews
{
    [global::Android.Runtime.Preserve(AllMembers = true)]
    public class ExpandableClickableSpan : ClickableSpan
    {
        public IExpandableListner expandableLisner;
        public ExpandableClickableSpan(IExpandableListner expandableLisner)
        {
            this.expandableLisner = expandableLisner;
        }

        public override void OnClick(Android.Views.View widget)
        {
           expandableLisner.OnClick();
        }

        public override void UpdateDrawState(Android.Text.TextPaint ds)
        {
            // The base link styling is not called, so the theme's link colour is never applied.
            ds.Color = Color.SkyBlue;
            ds.UnderlineText = true;
        }
    }
}
