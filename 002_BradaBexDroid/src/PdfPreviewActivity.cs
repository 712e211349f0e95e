/*
 * Shows a PDF bundled in the app's assets, named by the "Pdf" intent extra and titled by "Title",
 * and lets the user share it or save it to the public Downloads folder. Both buttons follow the
 * same path. On API 23 and later, PermissionDialog either proceeds or asks for storage access, and
 * OnRequestPermissionsResult resumes the work using the IsShare field to remember which button was
 * pressed. AssestsFileDownload opens the asset and the target file, and CopyAssetFiles copies
 * asynchronously. After the copy, a share chooser opens or a notification is posted that opens the
 * saved file. The loading indicator is shown when the copy starts and dismissed on both success
 * and failure.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Joanzapata.Pdfview;
using Java.IO;
using Android.Net;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using System.Timers;


namespace BradaBex.Droid
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class PdfPreviewActivity : BaseActivity
    {
        Android.Support.V7.Widget.Toolbar toolBarHeader;
        /// <summary>
        /// Both permissions are requested together; PermissionDialog checks only the write
        /// permission, and the result handler reads only the first entry, ReadExternalStorage.
        /// </summary>
        readonly string[] PermissionsStorage = { Android.Manifest.Permission.ReadExternalStorage, Android.Manifest.Permission.WriteExternalStorage };
        PDFView pdfView;
        Button btnShare, btnDownload;
        /// <summary>
        /// Carries the chosen action across the asynchronous permission prompt. The IsShare
        /// parameters of the methods below hide this field inside those methods.
        /// </summary>
        bool IsShare = false;
        /// <summary>
        /// Request code matched in OnRequestPermissionsResult to recognize this prompt's answer.
        /// </summary>
        const int RequestStorage = 0;
        /// <summary>
        /// The asset name serves both as the path inside assets and as the file name under
        /// Downloads, e.g. "a.pdf" becomes Downloads/a.pdf.
        /// </summary>
        private string Pdf;
        /// <summary>
        /// Set by AssestsFileDownload before the copy and read afterwards by CopyAssetFiles to
        /// build the FileProvider URI, so the copy must not start without it.
        /// </summary>
        private Java.IO.File file;
        private Java.IO.File directory = null;
        /// <summary>
        /// Used both by the notification builder and, on API 26 and later, for the channel created
        /// with that id.
        /// </summary>
        private string channelId = "channel-01";
        private string channelName = "Channel Name";
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
                SetContentView(Resource.Layout.pdf_view);
                toolBarHeader = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
                SetupActionBar();

                TextView header = toolBarHeader.FindViewById<TextView>(Resource.Id.tvHeader);

                pdfView = FindViewById<PDFView>(Resource.Id.pdfView);
                btnShare = FindViewById<Button>(Resource.Id.btnShare);
                btnDownload = FindViewById<Button>(Resource.Id.btnDownload);

                btnShare.Text = Strings.Share;
                btnDownload.Text = Strings.Download;

                btnShare.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                btnDownload.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);

                header.Text = Intent.GetStringExtra("Title");
                header.SetTypeface(FontFactory.GetUbuntuMedium(this), TypefaceStyle.Normal);

                Pdf = Intent.GetStringExtra("Pdf");

                // Rendered straight from the asset; no file is written unless the user shares or
                // downloads.
                pdfView.FromAsset(Intent.GetStringExtra("Pdf"))
                    .DefaultPage(1)
                    .ShowMinimap(false)
                    .SwipeVertical(true)
                    .EnableSwipe(true)
                    .Load();
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        protected override void OnResume()
        {
            try
            {
                base.OnResume();
                btnShare.Click += BtnShare_Click;
                btnDownload.Click += BtnDownload_Click;
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        protected override void OnPause()
        {
            try
            {
                base.OnPause();
                btnShare.Click -= BtnShare_Click;
                btnDownload.Click -= BtnDownload_Click;
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        private void BtnShare_Click(object sender, EventArgs e)
        {
            try
            {
                // From API level 23 storage needs the runtime permission check; below 23 it is
                // granted at install, so the copy starts directly.
                if ((int)Build.VERSION.SdkInt >= 23)
                {
                    // Set before asking so that, if a prompt appears, OnRequestPermissionsResult
                    // can tell share from download.
                    IsShare = true;
                    PermissionDialog(IsShare);
                }
                else
                {
                    AssestsFileDownload(true);
                }
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        private void BtnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                if ((int)Build.VERSION.SdkInt >= 23)
                {
                    IsShare = false;
                    PermissionDialog(false);
                }
                else
                {
                    AssestsFileDownload(false);
                }
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        private void AssestsFileDownload(bool IsShare = false)
        {
            try
            {
                LoadingIndicator.Instance.Show(this);
                // The same asset name is written each time, and FileOutputStream overwrites any
                // earlier copy of that file.
                directory = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).ToString());
                AssetManager assetManager = Assets;
                Stream inputStream = null;
                OutputStream outputStream = null;
                inputStream = assetManager.Open(Pdf);
                file = new Java.IO.File(directory + "/" + Pdf);
                outputStream = new FileOutputStream(file);

                // CopyAssetFiles is async void, so this call returns at its first await; the catch
                // here only sees failures from opening the streams, and later failures are handled
                // inside CopyAssetFiles.
                CopyAssetFiles(inputStream, outputStream, IsShare);
            }
            catch (Exception ex)
            {
                // The indicator was shown above, and the copy never started, so it is dismissed
                // here.
                LoadingIndicator.Instance.Dismiss();
                ex.LogException();
            }
        }

        private async void CopyAssetFiles(Stream input, OutputStream output, bool IsShare)
        {
            try
            {
                byte[] buffer = new byte[BUFFER_SIZE];
                int count;

                // The loop ends only when ReadAsync returns 0; each pass writes exactly count
                // bytes, so a short final read (e.g. 452 of 1024) is not padded.
                while ((count = await input.ReadAsync(buffer, 0, buffer.Length)) > 0)
                {
                    await output.WriteAsync(buffer, 0, count);
                }

                output.Flush();
                output.Close();
                // Nulling the stream makes output?.Close() in finally skip the already closed
                // stream; if an exception happens earlier, finally closes it instead.
                output = null;

                LoadingIndicator.Instance.Dismiss();

                if (IsShare)
                {
                    // Share files

                    Intent intent = new Intent(Intent.ActionSend);
                    // GetUriForFile needs an authority matching a FileProvider registered by the
                    // app; other apps receive a content URI rather than a raw file path.
                    Android.Net.Uri uri = FileProvider.GetUriForFile(this, ApplicationContext.PackageName + ".provider", file);
                    intent.PutExtra(Intent.ExtraStream, uri);
                    intent.SetType("application/pdf");
                    // Lets the receiving app read the content URI without holding storage
                    // permission itself.
                    intent.AddFlags(ActivityFlags.GrantReadUriPermission);
                    StartActivity(Intent.CreateChooser(intent, "Share Pdf via"));
                }
                else
                {
                    //Open file and Notification

                    Toast.MakeText(this, file.ToString(), ToastLength.Short).Show();

                    Intent viewIntent = new Intent();
                    viewIntent.SetAction(Intent.ActionView);
                    Android.Net.Uri path = FileProvider.GetUriForFile(this, ApplicationContext.PackageName + ".provider", file);
                    viewIntent.SetDataAndType(path, "application/pdf");
                    viewIntent.AddFlags(ActivityFlags.GrantReadUriPermission);
                    // Wraps the view intent so that tapping the notification opens the saved PDF
                    // in a viewer.
                    Android.App.PendingIntent resultIntent = Android.App.PendingIntent.GetActivity(this, 0, viewIntent, 0);

                    NotificationCompat.Builder builder = new NotificationCompat.Builder(this, channelId);
                    Notification notification = builder.SetContentTitle("Download completed")
                    .SetContentText(Pdf)
                    .SetSmallIcon(Resource.Drawable.app_icon)
                    .SetContentIntent(resultIntent)
                    .Build();
                    // AutoCancel removes the notification once the user taps it.
                    notification.Flags |= NotificationFlags.AutoCancel;
                    NotificationManager notificationManager = (NotificationManager)GetSystemService(NotificationService);

                    // From API 26 a notification needs a channel; creating one with an existing id
                    // again leaves it in place, so repeated downloads are harmless.
                    if ((int)Build.VERSION.SdkInt >= 26)
                    {
                        NotificationChannel channel = new NotificationChannel(channelId, channelName, NotificationImportance.High);
                        channel.SetShowBadge(true);
                        notificationManager.CreateNotificationChannel(channel);
                    }
                    // A fixed id means a later download replaces the previous notification instead
                    // of adding another.
                    notificationManager.Notify(1337, notification);
                }
            }
            catch (Exception ex)
            {
                LoadingIndicator.Instance.Dismiss();
                ex.LogException();
            }
            finally
            {
                // Runs on every path, so the asset stream is closed even when the copy fails.
                input.Close();
                output?.Close();
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            try
            {
                if (requestCode == RequestStorage)
                {
                    // Index 0 matches the first requested permission, ReadExternalStorage.
                    if (grantResults[0] == Permission.Granted)
                    {
                        if (IsShare)
                        {
                            AssestsFileDownload(true);
                        }
                        else
                        {
                            AssestsFileDownload(false);
                        }
                    }
                    else
                    {
                        // On denial nothing is copied; the user sees a message and can press the
                        // button again.
                        Toast.MakeText(this, Strings.Storagepermissionmsg, ToastLength.Short).Show();
                    }
                }
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        public override void OnBackPressed()
        {
            try
            {
                // The toolbar's Home arrow also routes here, so both ways out share the ExitAnim
                // transition.
                base.OnBackPressed();
                Finish();
                Utils.ExitAnim(this);
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            try
            {
                switch (item.ItemId)
                {
                    // The Home id belongs to the up arrow enabled in SetupActionBar.
                    case Android.Resource.Id.Home:
                        OnBackPressed();
                        return true;
                    default:
                        return base.OnOptionsItemSelected(item);
                }
            }
            catch (Exception ex)
            {
                ex.LogException();
                // After an exception, selection falls back to the base handling.
                return base.OnOptionsItemSelected(item);
            }
        }

        private void PermissionDialog(bool IsShare = false)
        {
            // If write access is already granted, the copy starts at once; otherwise the system
            // prompt is shown and the answer arrives later in OnRequestPermissionsResult.
            if ((int)CheckSelfPermission(Android.Manifest.Permission.WriteExternalStorage) == (int)Permission.Granted)
            {
                if (IsShare)
                {
                    AssestsFileDownload(true);
                }
                else
                {
                    AssestsFileDownload(false);
                }
            }
            else
            {
                RequestPermissions(PermissionsStorage, RequestStorage);
            }
        }

        private void SetupActionBar()
        {
            try
            {
                SetSupportActionBar(toolBarHeader);
                // The built-in title is hidden because the layout's tvHeader shows the "Title"
                // extra instead.
                SupportActionBar.SetDisplayShowTitleEnabled(false);
                SupportActionBar.SetHomeButtonEnabled(true);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_back);
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        /// <summary>
        /// Chunk size for each read and write in CopyAssetFiles.
        /// </summary>
        private static int BUFFER_SIZE = 1024;
    }
}
