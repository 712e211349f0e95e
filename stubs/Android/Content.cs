// Stand-in for Mono.Android's Android.Content, .Content.PM and .Content.Res: contexts, intents,
// permissions, and the app's resources and assets read from next to its assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using StandIn;

namespace Android.Content
{
    public abstract class Context
    {
        public const string NotificationService = "notification";

        public AssetManager Assets { get; } = new AssetManager();
        public Resources Resources { get; } = new Resources();
        public Context ApplicationContext => Application.Context;
        public string PackageName => Host.PackageName;

        /// <summary>
        /// Only the notification service exists here: any other name gives null, and each call
        /// makes a new NotificationManager.
        /// </summary>
        public object GetSystemService(string name) => name == NotificationService ? new NotificationManager() : null;
        public Permission CheckSelfPermission(string permission) => Host.Granted.Contains(permission) ? Permission.Granted : Permission.Denied;
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        /// <summary>An intent naming an activity starts it; any other is for another app.</summary>
        public void StartActivity(Intent intent)
        {
            // An implicit intent is never resolved against installed apps; it is only recorded in
            // Host.OtherApps, so nothing throws when no app could handle it, as Android would.
            if (intent.Target != null) Host.Launch(intent);
            else Host.OtherApps.Add(intent);
        }
    }

    [Flags]
    public enum ActivityFlags { GrantReadUriPermission = 1 }

    public class Intent
    {
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        internal readonly Type Target;
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(Context packageContext, Type type) { Target = type; }

        public string Action { get; private set; }
        public string Type { get; private set; }
        public Android.Net.Uri Data { get; private set; }
        public ActivityFlags Flags { get; private set; }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }
        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }
        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            return SetType(type);
        }
        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }
        public Intent PutExtra(string name, string value) => Put(name, value);
        public Intent PutExtra(string name, int value) => Put(name, value);
        public Intent PutExtra(string name, IParcelable value) => Put(name, value);
        public string GetStringExtra(string name) => extras.TryGetValue(name, out object value) ? value as string : null;
        public int GetIntExtra(string name, int defaultValue) => extras.TryGetValue(name, out object value) && value is int number ? number : defaultValue;

        public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser).Put(ExtraIntent, target).Put(ExtraTitle, title);

        Intent Put(string name, object value)
        {
            extras[name] = value;
            return this;
        }

        public override string ToString() =>
            string.Join(" ", new[] { Target?.Name, Action, Type, Data?.ToString(), Flags == 0 ? null : Flags.ToString() }
                .Concat(extras.Select(e => e.Key + "=" + (e.Value is Intent ? "[" + e.Value + "]" : e.Value)))
                .Where(part => part != null));
    }
}

namespace Android.Content.PM
{
    public enum Permission { Granted = 0, Denied = -1 }

    public enum ScreenOrientation { Portrait = 1 }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }

        public string GetString(int id) => Host.Value("string", Host.Name(id).Name).Value;
        public Color GetColor(int id) => Color.ParseColor(Host.Value("color", Host.Name(id).Name).Value);
    }

    public class AssetManager
    {
        /// <summary>
        /// Reads the whole file from the Assets folder beside the app's assembly into memory; a
        /// missing file throws from File.ReadAllBytes.
        /// </summary>
        public Stream Open(string fileName) => new MemoryStream(File.ReadAllBytes(Path.Combine(Host.AppDir, "Assets", fileName)));
    }
}
