/*
 * Shows the start screen with a single button. OnCreate inflates the layout and styles the button.
 * The click handler is attached in OnResume and removed in OnPause, so it only fires while the
 * screen is in front and is never subscribed twice. Tapping the button opens MainActivity and
 * finishes this activity, so pressing back from MainActivity does not return here.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;

namespace BradaBex.Droid
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class LandingActivity : BaseActivity
    {
        Button btnStart;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
                SetContentView(Resource.Layout.landing);

                // Must come after SetContentView, since FindViewById searches the inflated layout;
                // a missing button would make the next lines throw into the catch.
                btnStart = FindViewById<Button>(Resource.Id.btnStart);
                btnStart.SetTypeface(FontFactory.GetUbuntuRegular(this), Android.Graphics.TypefaceStyle.Normal);
                btnStart.Text = Strings.Start;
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
                // Paired with the removal in OnPause, so each pause/resume cycle leaves exactly
                // one subscription.
                btnStart.Click += BtnStart_Click;                
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        protected override void OnPause()
        {
            try
            {
                base.OnPause();
                btnStart.Click -= BtnStart_Click;
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        private void BtnStart_Click(object sender, EventArgs e)
        {
            try
            {
                StartActivity(typeof(MainActivity));
                // Removes the landing screen from the back stack once MainActivity has been
                // started.
                Finish();
                Utils.EnterAnim(this);
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }
    }
}
