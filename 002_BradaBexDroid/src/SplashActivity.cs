/*
 * Launcher screen shown at startup: it styles a single start button and, when pressed, opens the
 * main screen and finishes itself. NoHistory plus the Finish call keep it off the back stack, so
 * Back from the main screen does not return here.
 */
using Android.App;
using Android.OS;
using Android.Content.PM;
using Android.Graphics;
using Android.Widget;
using Android.Views;
using System;

namespace BradaBex.Droid
{
    [Activity(Theme = "@style/SplashTheme", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait, NoHistory = true)]
    public class SplashActivity : BaseActivity
    {
        Button btnStart;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
                SetContentView(Resource.Layout.activity_splash);
                // Clears the translucent-status flag so the status bar does not overlay this
                // layout.
                Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                btnStart = FindViewById<Button>(Resource.Id.start_button);
                btnStart.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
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
                // The handler is subscribed on resume and removed on pause, so it is attached once
                // while the screen is visible.
                btnStart.Click += BtnStart_Click;
            }
            catch(Exception ex)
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
                Finish();
                // This is called after StartActivity and Finish so the fade applies to this
                // switch.
                Utils.EnterAnim(this);
            }
            catch(Exception ex)
            {
                ex.LogException();
            }
        }
    }
}
