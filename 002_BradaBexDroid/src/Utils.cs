/*
 * Holds shared helpers: the animation helpers set the transition for the activity change just
 * started or finished, and ToastMessage shows a short toast.
 */
using Android.App;
using Android.Widget;
using System;

namespace BradaBex.Droid
{
    public static class Utils
    {
        public static void EnterAnim(Activity activity)
        {
            activity.OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.hold);
        }

        public static void ExitAnim(Activity activity)
        {
            activity.OverridePendingTransition(Resource.Animation.hold, Resource.Animation.fade_out);
        }

        public static void ToastMessage(string message)
        {
            try
            {
                // The application context lets callers without an activity reference show toasts.
                Toast.MakeText(Android.App.Application.Context, message, ToastLength.Short).Show();
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }
    }
}
