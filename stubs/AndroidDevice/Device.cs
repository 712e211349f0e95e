// Stand-in for the phone or emulator that runs the app: it starts the app in the Android stand-in
// (stubs/Android), passes on the user's taps, typing, picks, keys and permission answers, and
// prints the screen. Tests drive the app through it as a user would.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Com.Joanzapata.Pdfview;
using StandIn;

namespace AndroidDevice
{
    public class Device
    {
        readonly StringWriter log = new StringWriter();
        int toastsShown, intentsShown, logShown;

        /// <summary>Starts the app's launcher activity, or the activity named, on a phone of that API level.</summary>
        public Device(string activity = null, int apiLevel = 28)
        {
            Host.ApiLevel = apiLevel;
            // The app's log (standard error, as Android routes it) is shown on the screen.
            Console.SetError(log);
            Host.Start(Assembly.Load("BradaBexDroid"), activity);
        }

        /// <summary>Runs one command (tap, type, pick, back, up, allow, deny, wait) and returns the screen.</summary>
        public string Run(string command)
        {
            string[] words = command.Trim().Split(' ', 3);
            string argument = words.Length > 1 ? words[1] : "";
            Activity top = Host.Top;
            View view = top != null && (words[0] == "tap" || words[0] == "type") ? Find(top, argument) : null;
            switch (words[0])
            {
                case "tap" when view != null && view.Visibility == ViewStates.Visible:
                    Host.Run(() => view.PerformClick());
                    break;
                case "type" when view is EditText edit:
                    Host.Run(() => edit.Text = words.Length > 2 ? words[2] : "");
                    break;
                case "pick" when Host.Dialog != null && int.TryParse(argument, out int item) && item >= 0 && item < Host.Dialog.Items.Length:
                    Host.Run(() => Host.Dialog.Pick(item));
                    break;
                case "back" when top != null:
                    Host.Run(() =>
                    {
                        if (Host.Dialog != null) Host.Dialog.Dismiss();
                        else top.OnBackPressed();
                    });
                    break;
                case "up" when (top as AppCompatActivity)?.SupportActionBar?.HomeAsUp == true:
                    Host.Run(() => top.OnOptionsItemSelected(new HomeItem()));
                    break;
                case "allow" when Host.Pending.Activity != null:
                case "deny" when Host.Pending.Activity != null:
                    Host.Run(() => Host.Answer(words[0] == "allow"));
                    break;
                case "wait" when double.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds):
                    Host.Run(() => { }, seconds);
                    break;
                default:
                    return "cannot: " + command + "\n" + Screen();
            }
            return Screen();
        }

        static View Find(Activity activity, string id)
        {
            try
            {
                return activity.FindViewById<View>(Host.Id("Id", id));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>What the screen shows now; toasts, intents and log lines only once.</summary>
        public string Screen()
        {
            var screen = new StringBuilder();
            Activity top = Host.Top;
            if (Host.Stopped != null)
                screen.AppendLine("app stopped: " + Host.Stopped.GetType().Name + ": " + Host.Stopped.Message);
            else if (top == null)
                screen.AppendLine("app closed");
            else
            {
                string theme = Host.Registration(top.GetType()).Theme;
                screen.AppendLine("[" + top.Intent + (theme == null ? "" : " theme=" + theme) + "]");
                Views(top.Window.Content, screen);
            }
            if (Host.Dialog != null)
            {
                screen.AppendLine("dialog: " + Host.Dialog.Title);
                for (int i = 0; i < Host.Dialog.Items.Length; i++)
                    screen.AppendLine((i == Host.Dialog.Checked ? "  (x) " : "  ( ) ") + i + " " + Host.Dialog.Items[i]);
            }
            foreach (string toast in Host.Toasts.Skip(toastsShown)) screen.AppendLine("toast: " + toast);
            toastsShown = Host.Toasts.Count;
            if (Host.Hud != null) screen.AppendLine("hud: " + Host.Hud);
            foreach (var notification in Host.Notifications) screen.AppendLine("notification " + notification.Key + ": " + notification.Value);
            foreach (var intent in Host.OtherApps.Skip(intentsShown)) screen.AppendLine("intent: " + intent);
            intentsShown = Host.OtherApps.Count;
            if (Host.Pending.Activity != null) screen.AppendLine("permission? " + string.Join(", ", Host.Pending.Permissions) + " (allow | deny)");
            if (Host.Recents != null) screen.AppendLine("recents: " + Host.Recents.Label + " " + Colour(Host.Recents.PrimaryColor) + (Host.Recents.Icon == null ? "" : " icon"));
            if (top?.Window.StatusBarColor != null) screen.AppendLine("status bar: " + Colour(top.Window.StatusBarColor.Value));
            if (Host.Transition != null) screen.AppendLine("transition: " + Host.Transition);
            Host.Transition = null;
            string[] lines = log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines.Skip(logShown)) screen.AppendLine("log: " + line);
            logShown = lines.Length;
            return screen.ToString();
        }

        static string Colour(int argb) => "#" + argb.ToString("X8");

        // Each view that has an id, with its text, its PDF and "(gone)" when hidden.
        static void Views(View view, StringBuilder screen)
        {
            if (view == null) return;
            if (view.Id != View.NoId)
                screen.AppendLine("  " + Host.Name(view.Id).Name + (view.Visibility == ViewStates.Gone ? " (gone)" : "")
                    + (view is TextView text ? ": " + text.Text : "")
                    + (view is PDFView pdf && pdf.Asset != null ? ": " + pdf.Asset + " page " + pdf.Page + " of " + pdf.PageCount : ""));
            if (view is ViewGroup group)
                foreach (View child in group.Children) Views(child, screen);
        }

        sealed class HomeItem : IMenuItem
        {
            public int ItemId => Android.Resource.Id.Home;
        }
    }
}
