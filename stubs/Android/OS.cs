// Stand-in for Mono.Android's Android.OS, .Net, .Util, .Text, .Runtime, Android.Manifest,
// Android.Resource and Java.IO: the API level, external storage under the folder that
// EXTERNAL_STORAGE names, content URIs, display metrics, text events and real files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Android.OS
{
    public sealed class Bundle { }

    public interface IParcelable { }

    public enum BuildVersionCodes { O = 26 }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)StandIn.Host.ApiLevel;
        }
    }

    public static class Environment
    {
        public static string DirectoryDownloads => "Download";

        public static Java.IO.File ExternalStorageDirectory
        {
            get
            {
                string root = System.Environment.GetEnvironmentVariable("EXTERNAL_STORAGE");
                return Folder(string.IsNullOrEmpty(root) ? Path.Combine(Path.GetTempPath(), "sdcard") : root);
            }
        }

        public static Java.IO.File GetExternalStoragePublicDirectory(string type) =>
            Folder(Path.Combine(ExternalStorageDirectory.AbsolutePath, type));

        /// <summary>
        /// Unlike Android, whose external-storage getters may return a folder that does not exist
        /// yet, this stub creates the folder on every call.
        /// </summary>
        static Java.IO.File Folder(string path)
        {
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }
    }
}

namespace Android.Net
{
    public sealed class Uri : Android.OS.IParcelable
    {
        readonly string text;
        internal Uri(string text) { this.text = text; }
        public override string ToString() => text;
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        public int WidthPixels { get; set; }
        public int DensityDpi { get; set; }
    }
}

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
        /// <summary>
        /// start, before and after are dropped here, unlike Mono.Android, which exposes them as
        /// Start, BeforeCount and AfterCount.
        /// </summary>
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after) { Text = text; }
        public IEnumerable<char> Text { get; }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }

    /// <summary>The platform's own resource ids (android.R).</summary>
    public static class Resource
    {
        public static class Id
        {
            public const int Home = 16908332;
        }
        public static class Style
        {
            public const int ThemeHoloLightDialog = 16973939;
        }
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string pathname) { Path = pathname; }
        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public bool Exists() => System.IO.File.Exists(Path) || Directory.Exists(Path);
        /// <summary>
        /// Only files are deleted, and a directory gives false here, while Java's delete also
        /// removes an empty directory.
        /// </summary>
        public bool Delete()
        {
            if (!System.IO.File.Exists(Path)) return false;
            System.IO.File.Delete(Path);
            return true;
        }
        public override string ToString() => Path;
    }

    public abstract class OutputStream
    {
        public abstract void Write(byte[] buffer, int off, int len);
        public Task WriteAsync(byte[] buffer, int off, int len)
        {
            Write(buffer, off, len);
            return Task.CompletedTask;
        }
        public virtual void Flush() { }
        public virtual void Close() { }
    }

    public class FileOutputStream : OutputStream
    {
        readonly FileStream stream;
        public FileOutputStream(File file) : this(file.Path, false) { }
        public FileOutputStream(string name, bool append) { stream = new FileStream(name, append ? FileMode.Append : FileMode.Create, FileAccess.Write); }
        public override void Write(byte[] buffer, int off, int len) => stream.Write(buffer, off, len);
        public override void Flush() => stream.Flush();
        public override void Close() => stream.Dispose();
    }
}
