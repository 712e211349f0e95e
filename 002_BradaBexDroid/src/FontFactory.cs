/*
 * Loads the three Ubuntu font weights from the app's assets on first request and caches each in a
 * static field, so later calls from any activity reuse one Typeface instead of reading the file
 * again.
 */
using Android.Content;
using Android.Graphics;

namespace BradaBex.Droid
{
    public class FontFactory
    {
        /// <summary>
        /// Each stays null until first requested and is shared across all instances.
        /// </summary>
        static Typeface t1, t2, t3;
        public FontFactory()
        {
        }

        public static Typeface GetUbuntuRegular(Context c)
        {
            if (t1 == null)
            {
                t1 = Typeface.CreateFromAsset(c.Assets, "ubuntu_regular.ttf");
            }
            return t1;
        }

        public static Typeface GetUbuntuMedium(Context c)
        {
            if (t2 == null)
            {
                t2 = Typeface.CreateFromAsset(c.Assets, "ubuntu_medium.ttf");
            }
            return t2;
        }

        public static Typeface GetUbuntuBold(Context c)
        {
            if (t3 == null)
            {
                t3 = Typeface.CreateFromAsset(c.Assets, "ubuntu_bold.ttf");
            }
            return t3;
        }
    }
}
