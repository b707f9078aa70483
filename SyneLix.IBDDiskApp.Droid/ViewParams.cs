using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Widget;

namespace SyneLix.IBDDiskApp.Droid
{
    /// <summary>
    /// Applies the Roboto typeface chosen by the "typeface" attribute of the RobotoTextView styleable
    /// (same numbering as Android-RobotoTextView: 0 thin ... 4 regular, 5 italic, 6 medium ...).
    /// The Roboto variants are the system sans-serif families, so no font asset is needed.
    /// </summary>
    public class ViewParams
    {
        /// <summary>
        /// Created on the first read of Instance and kept for the life of the process, together
        /// with its typeface cache.
        /// </summary>
        private static ViewParams instance;

        /// <summary>
        /// One Typeface per index, so each one is created only once. An unknown index is cached
        /// under its own key as well.
        /// </summary>
        private readonly Dictionary<int, Typeface> typefaces = new Dictionary<int, Typeface>();

        private ViewParams()
        {
        }

        public static ViewParams Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ViewParams();
                }
                return instance;
            }
        }

        /// <summary>
        /// Sets the Roboto typeface of the given index on the view.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="view">The text view (TextView, Button, EditText, Switch, CheckBox).</param>
        /// <param name="typefaceIndex">Index of the "typeface" enum of the RobotoTextView styleable.</param>
        public void SetTypeface(Context context, TextView view, int typefaceIndex)
        {
            // A null view is ignored rather than thrown on.
            if (view == null)
            {
                return;
            }

            Typeface typeface;
            if (!typefaces.TryGetValue(typefaceIndex, out typeface))
            {
                // Example: index 6 is created once as sans-serif-medium Normal, and later calls
                // with 6 reuse that object.
                typeface = CreateTypeface(typefaceIndex);
                typefaces[typefaceIndex] = typeface;
            }
            view.Typeface = typeface;
        }

        private static Typeface CreateTypeface(int typefaceIndex)
        {
            // Index 4 (regular) has no case of its own. It falls to default, as does any unmapped
            // value such as 20 or -1, giving sans-serif Normal.
            switch (typefaceIndex)
            {
                case 0:
                    return Typeface.Create("sans-serif-thin", TypefaceStyle.Normal);
                case 1:
                    return Typeface.Create("sans-serif-thin", TypefaceStyle.Italic);
                case 2:
                    return Typeface.Create("sans-serif-light", TypefaceStyle.Normal);
                case 3:
                    return Typeface.Create("sans-serif-light", TypefaceStyle.Italic);
                case 5:
                    return Typeface.Create("sans-serif", TypefaceStyle.Italic);
                case 6:
                    return Typeface.Create("sans-serif-medium", TypefaceStyle.Normal);
                case 7:
                    return Typeface.Create("sans-serif-medium", TypefaceStyle.Italic);
                case 8:
                    return Typeface.Create("sans-serif", TypefaceStyle.Bold);
                case 9:
                    return Typeface.Create("sans-serif", TypefaceStyle.BoldItalic);
                case 10:
                    return Typeface.Create("sans-serif-black", TypefaceStyle.Normal);
                case 11:
                    return Typeface.Create("sans-serif-black", TypefaceStyle.Italic);
                case 12:
                    return Typeface.Create("sans-serif-condensed", TypefaceStyle.Normal);
                case 13:
                    return Typeface.Create("sans-serif-condensed", TypefaceStyle.Italic);
                case 14:
                    return Typeface.Create("sans-serif-condensed", TypefaceStyle.Bold);
                case 15:
                    return Typeface.Create("sans-serif-condensed", TypefaceStyle.BoldItalic);
                default:
                    return Typeface.Create("sans-serif", TypefaceStyle.Normal);
            }
        }
    }
}
