/*
 * Gives the app's portrait activities a shared look. On creation it colors the status bar, and on
 * every resume it sets the entry shown for the app in the recent-tasks screen: label, icon and
 * color, all taken from app resources. Subclasses get this by calling base.OnCreate and
 * base.OnResume. Each step runs inside its own try/catch, so an exception is handed to
 * LogException rather than escaping the lifecycle method.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;

namespace BradaBex.Droid
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class BaseActivity : AppCompatActivity
    {

        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);

                StatusbarColor();
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        protected override void OnResume()
        {
            try
            {
                base.OnResume();

                // Despite its name, this holds the app_name text, which becomes the label of the
                // recents entry.
                string resourceimg = Resources.GetString(Resource.String.app_name);
                Bitmap bitmap = BitmapFactory.DecodeResource(Resources, Resource.Drawable.app_icon);
                // Label, icon and colorStatusBar are combined here; this repeats on each resume,
                // so whichever activity comes to the front sets it again.
                ActivityManager.TaskDescription taskDesc = new ActivityManager.TaskDescription(resourceimg, bitmap, Resources.GetColor(Resource.Color.colorStatusBar));
                SetTaskDescription(taskDesc);
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        private void StatusbarColor()
        {
            try
            {
                // API level 21 is where Window.SetStatusBarColor exists; on older devices the
                // block is skipped and the default bar color stays.
                if ((int)Build.VERSION.SdkInt >= 21)
                {
                    // Without clearing translucency and adding DrawsSystemBarBackgrounds, the
                    // color set on the next lines would not be drawn by the window.
                    Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                    Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                    Window.SetStatusBarColor(Resources.GetColor(Resource.Color.colorStatusBar));
                }
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }
    }
}
