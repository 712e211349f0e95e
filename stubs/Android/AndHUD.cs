// Stand-in for AndHUD (the AndroidHUD package): Show puts the text over the activity, Dismiss
// removes it; the device prints it.
using Android.Content;
using StandIn;

namespace AndroidHUD
{
    public enum MaskType { None = 1, Clear, Black }

    public class AndHUD
    {
        public static AndHUD Shared { get; } = new AndHUD();
        public void Show(Context context, string status = null, int progress = -1, MaskType maskType = MaskType.Black) => Host.Hud = status;
        public void Dismiss(Context context = null) => Host.Hud = null;
    }
}
