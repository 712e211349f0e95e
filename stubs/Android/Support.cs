// Stand-in for the Android support libraries the app uses: AppCompat v7 (AppCompatActivity, its
// action bar, Toolbar) and support v4 (NotificationCompat, FileProvider).
using Android.App;
using Android.Content;
using Android.Views;
using StandIn;

namespace Android.Support.V7.App
{
    using Android.Support.V7.Widget;

    public class AppCompatActivity : Activity
    {
        public ActionBar SupportActionBar { get; private set; }
        /// <summary>
        /// The toolbar is ignored and each call makes a new action bar, unlike AppCompat, which
        /// wraps the given toolbar.
        /// </summary>
        public void SetSupportActionBar(Toolbar toolbar) => SupportActionBar = new ActionBar();
    }

    public class ActionBar
    {
        internal bool HomeAsUp;
        /// <summary>
        /// These settings are ignored in this stub; only home-as-up is kept.
        /// </summary>
        public void SetDisplayShowTitleEnabled(bool showTitle) { }
        public void SetDisplayShowHomeEnabled(bool showHome) { }
        public void SetHomeButtonEnabled(bool enabled) { }
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => HomeAsUp = showHomeAsUp;
        public void SetHomeAsUpIndicator(int resId) => Host.Name(resId);
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
    }
}

namespace Android.Support.V4.App
{
    public class NotificationCompat
    {
        public class Builder
        {
            readonly Notification notification = new Notification();
            public Builder(Context context, string channelId) { notification.ChannelId = channelId; }
            public Builder SetContentTitle(string title)
            {
                notification.Title = title;
                return this;
            }
            public Builder SetContentText(string text)
            {
                notification.Text = text;
                return this;
            }
            public Builder SetSmallIcon(int icon)
            {
                Host.Name(icon);
                notification.SmallIcon = icon;
                return this;
            }
            public Builder SetContentIntent(PendingIntent intent)
            {
                notification.ContentIntent = intent;
                return this;
            }
            public Notification Build() => notification;
        }
    }
}

namespace Android.Support.V4.Content
{
    public class FileProvider
    {
        /// <summary>content://AUTHORITY/NAME/PATH for a file under a path of the provider's paths resource; else it throws.</summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) => Host.ContentUri(authority, file);
    }
}
