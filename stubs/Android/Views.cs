// Stand-in for Mono.Android's Android.Views, .Widget and .Webkit: the view tree built from the
// app's layouts, its sizes from the host's layout pass, clicks and text events, windows, toasts,
// and a WebView that loads the HTML it is given and then tells its client.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using StandIn;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum WindowManagerFlags { TranslucentStatus = 0x4000000, DrawsSystemBarBackgrounds = int.MinValue }

    [Flags]
    public enum SoftInput { AdjustPan = 32 }

    public interface IMenuItem
    {
        int ItemId { get; }
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    public class Display
    {
        public void GetMetrics(DisplayMetrics outMetrics)
        {
            outMetrics.WidthPixels = Host.DisplayWidth;
            outMetrics.DensityDpi = Host.DensityDpi;
        }
    }

    public class Window
    {
        internal View Content;
        internal readonly ViewTreeObserver Observer = new ViewTreeObserver();
        internal WindowManagerFlags Flags;
        internal Color? StatusBarColor;
        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;
        public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;
        public void SetStatusBarColor(Color color) => StatusBarColor = color;
        /// <summary>
        /// The drawable is ignored, unlike Android, which sets it as the window background.
        /// </summary>
        public void SetBackgroundDrawable(Drawable drawable) { }
    }

    public sealed class ViewTreeObserver
    {
        public interface IOnGlobalLayoutListener
        {
            void OnGlobalLayout();
        }

        readonly List<IOnGlobalLayoutListener> listeners = new List<IOnGlobalLayoutListener>();
        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => listeners.Add(listener);
        public void RemoveGlobalOnLayoutListener(IOnGlobalLayoutListener victim) => listeners.Remove(victim);
        internal void DispatchOnGlobalLayout()
        {
            foreach (IOnGlobalLayoutListener listener in listeners.ToArray()) listener.OnGlobalLayout();
        }
    }

    public class View
    {
        public const int NoId = -1;
        readonly ViewTreeObserver observer = new ViewTreeObserver();

        public View(Context context) { Context = context; }
        public Context Context { get; }
        public int Id { get; set; } = NoId;
        public ViewStates Visibility { get; set; }
        public Drawable Background { get; set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }
        public ViewTreeObserver ViewTreeObserver => (Context as Activity)?.Window.Observer ?? observer;
        public event EventHandler Click;

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        /// <summary>
        /// Sets the measured and the actual size together and keeps no position, unlike Android,
        /// where layout places the view and the measured size comes only from measure.
        /// </summary>
        public void Layout(int l, int t, int r, int b) => SetFrame(r - l, b - t);
        internal void SetFrame(int width, int height)
        {
            Width = MeasuredWidth = width;
            Height = MeasuredHeight = height;
        }

        /// <summary>
        /// Draws nothing, unlike Android, which draws the background, the content and the children
        /// onto the canvas.
        /// </summary>
        public virtual void Draw(Canvas canvas) { }

        /// <summary>Null when no view has the id; a view of another type throws, as on Android.</summary>
        public T FindViewById<T>(int id) where T : View => (T)Find(id);
        internal virtual View Find(int id) => Id == id ? this : null;
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();
        public ViewGroup(Context context) : base(context) { }
        public void AddView(View child) => Children.Add(child);
        internal override View Find(int id) => base.Find(id) ?? Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class TextView : View
    {
        string text = "";
        public TextView(Context context) : base(context) { }
        public virtual string Text
        {
            get => text;
            set => text = value ?? "";
        }
        public void SetTypeface(Typeface tf, TypefaceStyle style) { }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                TextChanged?.Invoke(this, new TextChangedEventArgs(base.Text, 0, 0, 0));
            }
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
    }

    public class ScrollView : ViewGroup
    {
        public ScrollView(Context context) : base(context) { }
    }

    public enum ToastLength { Short, Long }

    public class Toast
    {
        readonly string text;
        Toast(string text) { this.text = text; }
        /// <summary>
        /// The duration is ignored and Show only records the text for the device's screen, unlike
        /// Android, which shows the toast for a short or long time.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);
        public void Show() => Host.Toasts.Add(text);
    }
}

namespace Android.Webkit
{
    using Android.Views;

    public class WebSettings
    {
        public bool LoadWithOverviewMode { get; set; }
    }

    public class WebViewClient
    {
        public virtual void OnPageFinished(WebView view, string url) { }
    }

    public class WebView : View
    {
        WebViewClient client;
        public WebView(Context context) : base(context) { }
        public WebSettings Settings { get; } = new WebSettings();
        internal string Html;
        public void SetWebViewClient(WebViewClient client) => this.client = client;

        /// <summary>The page loads on the UI thread after this call returns, then the client hears of it.</summary>
        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            // Only the HTML is kept: the MIME type, the encoding and the history URL are ignored
            // and nothing is rendered, unlike Android's WebView.
            Html = data;
            Host.Post(() => client?.OnPageFinished(this, baseUrl));
        }
    }
}
