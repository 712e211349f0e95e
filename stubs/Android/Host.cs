// Stand-in for the Android system that hosts the app (no Android can run on this machine). It
// reads the app's manifest, resources and assets next to the app's assembly, keeps the activity
// stack and runs the lifecycle on one UI thread, and keeps what the system shows (toasts, dialog,
// notifications, intents for other apps, permission requests, HUD, recents, transition) for the
// device (stubs/AndroidDevice) to print.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Views;
using Android.Widget;

namespace StandIn
{
    public static class Host
    {
        public const int DisplayWidth = 1080, DensityDpi = 480, LineHeight = 60;
        internal static readonly XNamespace AndroidXml = "http://schemas.android.com/apk/res/android";

        internal static string AppDir { get; private set; }
        internal static XDocument Manifest { get; private set; }
        internal static string PackageName => (string)Manifest.Root.Attribute("package");
        public static readonly List<Activity> Stack = new List<Activity>();
        public static readonly List<string> Toasts = new List<string>();
        public static readonly List<Intent> OtherApps = new List<Intent>();
        public static readonly SortedDictionary<int, Notification> Notifications = new SortedDictionary<int, Notification>();
        internal static readonly HashSet<string> Channels = new HashSet<string>(), Granted = new HashSet<string>();
        public static AlertDialog Dialog { get; internal set; }
        public static string Hud { get; internal set; }
        public static ActivityManager.TaskDescription Recents { get; internal set; }
        public static string Transition { get; set; }
        public static Exception Stopped { get; private set; }
        public static (Activity Activity, int Code, string[] Permissions) Pending { get; private set; }
        public static Activity Top => Stack.LastOrDefault();
        /// <summary>The API level that Build.VERSION.SdkInt gives; 28 unless the device says otherwise.</summary>
        public static int ApiLevel { get; set; } = 28;

        static Looper looper = new Looper();
        static Type resource;

        /// <summary>Starts the app: the launcher activity, or the one named.</summary>
        public static void Start(Assembly app, string activity = null)
        {
            Stack.Clear(); Toasts.Clear(); OtherApps.Clear(); Notifications.Clear(); Channels.Clear(); Granted.Clear();
            Dialog = null; Hud = null; Recents = null; Transition = null; Stopped = null; Pending = default;
            looper = new Looper();
            AppDir = Path.GetDirectoryName(app.Location);
            Manifest = XDocument.Load(Path.Combine(AppDir, "AndroidManifest.xml"));
            resource = app.GetTypes().Single(t => t.Name == "Resource" && t.GetNestedType("Id") != null);
            Application.Context = new Application();
            // With no name given, the class with MainLauncher set is started, otherwise the type
            // with that simple name; Single throws if none or more than one match.
            Type launcher = app.GetTypes().Single(t => activity == null ? Registration(t)?.MainLauncher == true : t.Name == activity);
            Run(() => Launch(new Intent(Application.Context, launcher)));
        }

        internal static ActivityAttribute Registration(Type type) => type.GetCustomAttribute<ActivityAttribute>(false);

        /// <summary>Runs a user action on the UI thread, then the work it left pending, for the given time.</summary>
        public static void Run(Action action, double seconds = 0)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(looper);
            try
            {
                Guard(action);
                // Unlike a real looper, this loop ends once the queue stays empty until the
                // deadline: with seconds at 0 it runs the work already queued, including work that
                // work posts, and returns at the first empty moment.
                DateTime end = DateTime.UtcNow.AddSeconds(seconds);
                while (looper.Queue.TryTake(out Action work, (int)Math.Max(0, (end - DateTime.UtcNow).TotalMilliseconds))) Guard(work);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        // An exception that escapes the app's code stops the app, as on Android.
        static void Guard(Action action)
        {
            // Once the app has stopped, every later action is skipped until Start clears Stopped.
            if (Stopped != null) return;
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Stopped = ex;
                Stack.Clear();
                Dialog = null;
                Hud = null;
            }
        }

        internal static void Post(Action action) => looper.Post(_ => action(), null);

        internal static void Launch(Intent intent) => Post(() =>
        {
            ActivityAttribute registration = Registration(intent.Target)
                ?? throw new InvalidOperationException("Unable to find explicit activity class " + intent.Target.Name + "; have you declared this activity?");
            // The theme is only looked up so that a missing style throws; it is never applied.
            if (registration.Theme != null) Value("style", registration.Theme.Substring(registration.Theme.IndexOf('/') + 1));
            Activity top = Top;
            if (top != null)
            {
                if (top.Resumed) top.PerformPause();
                if (Registration(top.GetType()).NoHistory) Stack.Remove(top);
            }
            var activity = (Activity)Activator.CreateInstance(intent.Target);
            activity.Intent = intent;
            Stack.Add(activity);
            activity.PerformCreate();
            Resume(activity);
        });

        internal static void Finish(Activity activity) => Post(() =>
        {
            bool wasTop = Top == activity;
            if (activity.Resumed) activity.PerformPause();
            Stack.Remove(activity);
            if (wasTop && Top != null) Resume(Top);
        });

        static void Resume(Activity activity)
        {
            activity.PerformResume();
            if (activity.Window.Content == null) return;
            Measure(activity.Window.Content);
            activity.Window.Observer.DispatchOnGlobalLayout();
        }

        // The layout pass: every view is as wide as the display; a leaf is one line high, a
        // container as high as its children, a gone view has no height.
        static int Measure(View view)
        {
            int height = view.Visibility == ViewStates.Gone ? 0 : view is ViewGroup group ? group.Children.Sum(Measure) : LineHeight;
            view.SetFrame(DisplayWidth, height);
            return height;
        }

        internal static void Request(Activity activity, string[] permissions, int code)
        {
            Pending = (activity, code, permissions);
            if (permissions.All(p => Granted.Contains(p) || !Declared(p))) Answer(false);
        }

        /// <summary>The user's answer to the pending permission request.</summary>
        public static void Answer(bool allow)
        {
            var (activity, code, permissions) = Pending;
            Pending = default;
            if (allow) Granted.UnionWith(permissions.Where(Declared));
            Post(() => activity.OnRequestPermissionsResult(code, permissions,
                permissions.Select(p => Granted.Contains(p) ? Permission.Granted : Permission.Denied).ToArray()));
        }

        static bool Declared(string permission) =>
            Manifest.Descendants("uses-permission").Any(e => (string)e.Attribute(AndroidXml + "name") == permission);

        internal static void Notify(int id, Notification notification)
        {
            // From API 26 a notification on a channel that was never created is dropped.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 26 && !Channels.Contains(notification.ChannelId)) return;
            Notifications[id] = notification;
        }

        internal static Android.Net.Uri ContentUri(string authority, Java.IO.File file)
        {
            XElement provider = Manifest.Descendants("provider").FirstOrDefault(p => (string)p.Attribute(AndroidXml + "authorities") == authority)
                ?? throw new ArgumentException("Couldn't find meta-data for provider with authority " + authority);
            string paths = (string)provider.Element("meta-data").Attribute(AndroidXml + "resource");
            string full = Path.GetFullPath(file.AbsolutePath);
            // Only external-path entries are searched; other root kinds in the paths file are
            // never matched, unlike FileProvider.
            foreach (XElement entry in XDocument.Load(FilePath("xml", paths.Substring(paths.IndexOf('/') + 1))).Root.Elements("external-path"))
            {
                string root = Path.GetFullPath(Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, (string)entry.Attribute("path") ?? ".")).TrimEnd('/') + "/";
                if (full.StartsWith(root))
                    return new Android.Net.Uri("content://" + authority + "/" + (string)entry.Attribute("name") + "/" + full.Substring(root.Length));
            }
            throw new ArgumentException("Failed to find configured root that contains " + full);
        }

        /// <summary>The id of a resource in the app's Resource class, such as ("Id", "btnStart").</summary>
        public static int Id(string kind, string name) =>
            resource.GetNestedType(kind)?.GetField(name)?.GetRawConstantValue() as int?
            ?? throw new Resources.NotFoundException("No resource " + kind + "." + name);

        /// <summary>The kind and name of a resource id, such as ("Layout", "landing").</summary>
        public static (string Kind, string Name) Name(int id)
        {
            foreach (Type kind in resource.GetNestedTypes())
                foreach (FieldInfo field in kind.GetFields())
                    if ((int)field.GetRawConstantValue() == id) return (kind.Name, field.Name);
            throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
        }

        internal static string FilePath(string folder, string name) =>
            Directory.GetDirectories(Path.Combine(AppDir, "Resources"), folder + "*").SelectMany(Directory.GetFiles)
                .FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name)
            ?? throw new Resources.NotFoundException("No file " + folder + "/" + name);

        internal static XElement Value(string tag, string name) =>
            Directory.GetFiles(Path.Combine(AppDir, "Resources", "values"), "*.xml").SelectMany(f => XDocument.Load(f).Root.Elements(tag))
                .FirstOrDefault(e => (string)e.Attribute("name") == name)
            ?? throw new Resources.NotFoundException("No " + tag + " " + name);

        internal static View Inflate(Context context, int layout) =>
            Build(context, XDocument.Load(FilePath("layout", Name(layout).Name)).Root);

        static View Build(Context context, XElement element)
        {
            string tag = element.Name.LocalName;
            // Only the id, visibility and text attributes are read below; every other layout
            // attribute is ignored, and a child under a view that is not a ViewGroup throws
            // InvalidCastException.
            Type type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => typeof(View).IsAssignableFrom(t) && (tag.Contains('.')
                    ? string.Equals(t.FullName, tag, StringComparison.OrdinalIgnoreCase)
                    : t.Name == tag && (t.Namespace == "Android.Widget" || t.Namespace == "Android.Views" || t.Namespace == "Android.Webkit")))
                ?? throw new InvalidOperationException("Binary XML file: Error inflating class " + tag);
            var view = (View)Activator.CreateInstance(type, context);
            string id = (string)element.Attribute(AndroidXml + "id");
            if (id != null) view.Id = Id("Id", id.Substring(id.IndexOf('/') + 1));
            string visibility = (string)element.Attribute(AndroidXml + "visibility");
            view.Visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            string text = (string)element.Attribute(AndroidXml + "text");
            if (text != null && view is TextView textView)
                textView.Text = text.StartsWith("@string/") ? Value("string", text.Substring(8)).Value : text;
            foreach (XElement child in element.Elements()) ((ViewGroup)view).AddView(Build(context, child));
            return view;
        }

        /// <summary>The UI thread's queue: await continuations, page loads and lifecycle steps.</summary>
        sealed class Looper : SynchronizationContext
        {
            public readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
            public override void Post(SendOrPostCallback d, object state) => Queue.Add(() => d(state));
            /// <summary>
            /// Send runs the callback at once on the calling thread instead of waiting for the UI
            /// thread.
            /// </summary>
            public override void Send(SendOrPostCallback d, object state) => d(state);
        }
    }
}
