// Stand-in for Mono.Android's Android.App: activities and their registration, the application
// context, dialogs, notifications and the recents entry, as far as the app calls them.
using System;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using StandIn;

namespace Android.App
{
    /// <summary>Registers an activity, as Xamarin merges it into the manifest.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public string Theme { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    public class Application : Context
    {
        public static Context Context { get; internal set; }
    }

    public class Activity : Context
    {
        internal bool Resumed;

        public Intent Intent { get; set; }
        public Window Window { get; } = new Window();
        public IWindowManager WindowManager { get; } = new DisplayWindowManager();
        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        public virtual void OnBackPressed() => Finish();
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        public void SetContentView(int layoutResID) => Window.Content = Host.Inflate(this, layoutResID);
        public T FindViewById<T>(int id) where T : View => Window.Content?.FindViewById<T>(id);

        public void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            Host.Finish(this);
        }

        /// <summary>
        /// Only records the two animation resource names, joined by a slash, in Host.Transition; no
        /// animation runs.
        /// </summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim) =>
            Host.Transition = Host.Name(enterAnim).Name + "/" + Host.Name(exitAnim).Name;
        public void SetTaskDescription(ActivityManager.TaskDescription taskDescription) => Host.Recents = taskDescription;
        public void RequestPermissions(string[] permissions, int requestCode) => Host.Request(this, permissions, requestCode);

        internal void PerformCreate() => OnCreate(null);
        internal void PerformResume()
        {
            Resumed = true;
            OnResume();
        }
        internal void PerformPause()
        {
            Resumed = false;
            OnPause();
        }

        sealed class DisplayWindowManager : IWindowManager
        {
            public Display DefaultDisplay { get; } = new Display();
        }
    }

    public class ActivityManager
    {
        public class TaskDescription
        {
            public TaskDescription(string label, Bitmap icon, int colorPrimary)
            {
                Label = label;
                Icon = icon;
                PrimaryColor = colorPrimary;
            }
            public string Label { get; }
            public Bitmap Icon { get; }
            public int PrimaryColor { get; }
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public class Dialog
    {
        internal bool CanceledOnTouchOutside;
        public Window Window { get; } = new Window();
        public void SetCanceledOnTouchOutside(bool cancel) => CanceledOnTouchOutside = cancel;
        /// <summary>
        /// The cast makes Show throw InvalidCastException for a Dialog that is not an AlertDialog,
        /// which Android would show.
        /// </summary>
        public void Show() => Host.Dialog = (AlertDialog)this;
        public void Dismiss()
        {
            if (Host.Dialog == this) Host.Dialog = null;
        }
    }

    public class AlertDialog : Dialog
    {
        internal string Title;
        internal string[] Items = new string[0];
        internal int Checked = -1;
        internal EventHandler<DialogClickEventArgs> Handler;

        /// <summary>The user taps item which of the list.</summary>
        internal void Pick(int which)
        {
            Checked = which;
            Handler?.Invoke(this, new DialogClickEventArgs(which));
        }

        public class Builder
        {
            readonly AlertDialog dialog = new AlertDialog();
            /// <summary>
            /// The context and theme are ignored; the theme never reaches the dialog.
            /// </summary>
            public Builder(Context context, int themeResId) { }
            public Builder SetTitle(string title)
            {
                dialog.Title = title;
                return this;
            }
            public Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.Items = items;
                dialog.Checked = checkedItem;
                dialog.Handler = handler;
                return this;
            }
            /// <summary>
            /// Every call returns the same dialog object, while Android's builder makes a new
            /// dialog each time.
            /// </summary>
            public AlertDialog Create() => dialog;
        }
    }

    [Flags]
    public enum NotificationFlags { AutoCancel = 16 }

    public enum NotificationImportance { High = 4 }

    public enum PendingIntentFlags { }

    public class Notification
    {
        internal string ChannelId, Title, Text;
        internal int SmallIcon;
        internal PendingIntent ContentIntent;
        public NotificationFlags Flags { get; set; }
        public override string ToString() => Title + " / " + Text + " -> " + ContentIntent?.Intent;
    }

    public class NotificationChannel
    {
        /// <summary>
        /// Only the id is kept; the name and importance are ignored, and SetShowBadge below does
        /// nothing.
        /// </summary>
        public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; }
        public string Id { get; }
        public void SetShowBadge(bool showBadge) { }
    }

    public class NotificationManager
    {
        public void CreateNotificationChannel(NotificationChannel channel) => Host.Channels.Add(channel.Id);
        public void Notify(int id, Notification notification) => Host.Notify(id, notification);
    }

    public class PendingIntent
    {
        internal Intent Intent;
        /// <summary>
        /// The context, request code and flags are ignored; the result only wraps the intent.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            new PendingIntent { Intent = intent };
    }
}
