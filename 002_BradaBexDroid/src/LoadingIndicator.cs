/*
 * Shows and hides a modal loading overlay over an Android activity by wrapping AndHUD's shared
 * instance, reached through one lazily created LoadingIndicator. Failures in either call are
 * logged and swallowed so callers never see them.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.Content;
using AndroidHUD;

namespace BradaBex.Droid
{
    public class LoadingIndicator
    {
        Activity _context;

        public static LoadingIndicator _instance;

        public LoadingIndicator()
        {
        }

        /// <summary>
        /// Created on first read while null; assigning null through the setter makes the next read
        /// create a fresh instance.
        /// </summary>
        public static LoadingIndicator Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LoadingIndicator();
                }

                return _instance;
            }
            set { _instance = value; }
        }

        public void Show(Activity context, string title = null)
        {
            try
            {
                _context = context;
                if (string.IsNullOrEmpty(title))
                {
                    title = Strings.Loading;
                }
                // A finishing activity is skipped, so no overlay is attached to a closing screen.
                if (_context != null && !_context.IsFinishing)
                {
                    AndHUD.Shared.Show(_context, title, -1, MaskType.Black);

                }
            }
            catch (Exception e)
            {
                e.LogException();
            }
        }

        public void Dismiss()
        {
            try
            {
                // Passes null and ignores the stored _context, so it dismisses whatever overlay is
                // showing.
                AndHUD.Shared.Dismiss(null);
            }
            catch (Exception e)
            {
                e.LogException();
            }
        }
    }
}
