/*
 * Shows fertilizer amounts for two fertilizer combinations and fixed advice on secondary
 * nutrients, then exports the screen's content as a PDF. Crop and district from the intent pick a
 * FertilizersUnit, and the nitrogen, phosphorus and potassium levels index its arrays. Share and
 * Download wait for storage permission on API 23 and above, then draw lnrScrollMain to a bitmap,
 * save it as BradaBex.png, embed it as base64 in HTML, load that into an off-screen WebView, and
 * draw the WebView onto a one-page PDF in the public Downloads folder. The layout size recorded
 * once by OnGlobalLayout sets the HTML image size and, tripled, the PDF page size. Share then
 * opens a chooser, and Download posts a notification that opens the PDF.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Pdf;
using Android.Net;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Java.IO;
using System;
using System.IO;
using System.Threading.Tasks;
using static Android.Graphics.Pdf.PdfDocument;

namespace BradaBex.Droid
{
    /// <summary>
    /// The screen is locked to portrait.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class SoilTestResultActivity : BaseActivity, ViewTreeObserver.IOnGlobalLayoutListener
    {
        #region Declaration
        Android.Support.V7.Widget.Toolbar toolBarHeader;
        TextView txtCombination1, txtCombination2, txtCom1NValue, txtCom1PValue, txtCom1KValue, txtCom2NValue, txtCom2PValue, txtCom2KValue;
        Button btnShare, btnDownload;
        FertilizersUnit objFertilizerUnit;
        ScrollView scrMain;
        LinearLayout lnrScrollMain;
        /// <summary>
        /// Both permissions are requested together when write permission is missing. The answer is
        /// matched in OnRequestPermissionsResult by RequestStorage.
        /// </summary>
        private static readonly string[] PermissionsStorage = { Manifest.Permission.ReadExternalStorage, Manifest.Permission.WriteExternalStorage };
        /// <summary>
        /// Set by SaveImage to the external storage root each time an image is saved.
        /// </summary>
        string sdCardPath;
        const int RequestStorage = 0;
        /// <summary>
        /// Created on first export in SafeHTMLToPDF and then reused. A new WebViewCallBack replaces
        /// its client on every export.
        /// </summary>
        WebView webpage;
        /// <summary>
        /// Read from the intent in OnCreate and used as indexes into the FertilizersUnit arrays. A
        /// missing extra gives 0, which selects the first entry.
        /// </summary>
        int _NitrogenLevel, _PhosphorusLevel, _PotassiumLevel;
        /// <summary>
        /// The same id is used by the notification builder and by the channel created on API 26 and
        /// above, so the notification posts to that channel.
        /// </summary>
        private const string channelId = "channel-01";
        const string channelName = "Channel Name";
        /// <summary>
        /// SafeHTMLToPDF assigns the output PDF path here, and ConvartImageToPdf reads it
        /// afterwards for the FileProvider URI. The two must run in that order.
        /// </summary>
        Java.IO.File file;
        /// <summary>
        /// Remembers which button started the export while the permission dialog is open, so
        /// OnRequestPermissionsResult can resume the same action.
        /// </summary>
        bool IsShare;
        string CropValue;
        /// <summary>
        /// Measured once in OnGlobalLayout, in pixels. They stay 0 until the first layout pass
        /// completes.
        /// </summary>
        int lnrWidth, lnrHeight;
        /// <summary>
        /// Computed in ConvartImageToPdf from the display metrics as sizes in inches.
        /// </summary>
        double wInches, wHeight;
        #endregion
        #region Oncreate
        /// <summary>
        /// The whole setup sits in one try block. An exception logs and leaves every view after the
        /// failing step without text or font.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
                SetContentView(Resource.Layout.SoilTestResult);
                // header setup  
                toolBarHeader = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolBarReferftoExpert);
                // Needs toolBarHeader to be assigned first, because SetupActionBar installs it as
                // the support action bar.
                SetupActionBar();
                TextView txtTitle = toolBarHeader.FindViewById<TextView>(Resource.Id.txtHeader);
                txtTitle.Text = Strings.SoilTest;

                txtCombination1 = FindViewById<TextView>(Resource.Id.txtCombination1);
                txtCombination2 = FindViewById<TextView>(Resource.Id.txtCombination2);
                TextView txtFertilizer1NHdr = FindViewById<TextView>(Resource.Id.txtFertilizer1NHdr);
                TextView txtKgAcr1 = FindViewById<TextView>(Resource.Id.txtKgAcr1);
                TextView txtFertilizer1N = FindViewById<TextView>(Resource.Id.txtFertilizer1N);
                txtCom1NValue = FindViewById<TextView>(Resource.Id.txtCom1NValue);
                TextView txtFertilizer1P = FindViewById<TextView>(Resource.Id.txtFertilizer1P);
                txtCom1PValue = FindViewById<TextView>(Resource.Id.txtCom1PValue);
                txtFertilizer1P = FindViewById<TextView>(Resource.Id.txtFertilizer1P);
                TextView txtFertilizer1K = FindViewById<TextView>(Resource.Id.txtFertilizer1K);
                txtCom1KValue = FindViewById<TextView>(Resource.Id.txtCom1KValue);
                TextView txtFertilizer2NHdr = FindViewById<TextView>(Resource.Id.txtFertilizer2NHdr);
                TextView txtKgAcr2 = FindViewById<TextView>(Resource.Id.txtKgAcr2);
                TextView txtFertilizer2N = FindViewById<TextView>(Resource.Id.txtFertilizer2N);
                txtCom2NValue = FindViewById<TextView>(Resource.Id.txtCom2NValue);
                TextView txtFertilizer2P = FindViewById<TextView>(Resource.Id.txtFertilizer2P);
                txtCom2PValue = FindViewById<TextView>(Resource.Id.txtCom2PValue);
                TextView txtFertilizer2K = FindViewById<TextView>(Resource.Id.txtFertilizer2K);
                txtCom2KValue = FindViewById<TextView>(Resource.Id.txtCom2KValue);
                btnShare = FindViewById<Button>(Resource.Id.btnReferShare);
                btnDownload = FindViewById<Button>(Resource.Id.btnReferDownload);
                RelativeLayout rltvScrollMain = FindViewById<RelativeLayout>(Resource.Id.rltvScrollMain);
                scrMain = FindViewById<ScrollView>(Resource.Id.scrMain);
                lnrScrollMain = FindViewById<LinearLayout>(Resource.Id.lnrScrollMain);
                // The listener records lnrScrollMain's measured size after layout. OnGlobalLayout
                // removes it again after the first call.
                ViewTreeObserver viewTreeObserver = lnrScrollMain.ViewTreeObserver;
                viewTreeObserver.AddOnGlobalLayoutListener(this);
                TextView txtKrishivigyan = FindViewById<TextView>(Resource.Id.txtKrishivigyan);
                TextView txtuniversity = FindViewById<TextView>(Resource.Id.txtuniversity);
                TextView txtSuggestionHdr1 = FindViewById<TextView>(Resource.Id.txtSuggestionHdr1);
                TextView txtSecondarySoiltestresult = FindViewById<TextView>(Resource.Id.txtSecondarySoiltestresult);
                TextView txtNutrientHdr = FindViewById<TextView>(Resource.Id.txtNutrientHdr);
                TextView txtSuggestionHdr = FindViewById<TextView>(Resource.Id.txtSuggestionHdr);
                TextView txtSuggestionhdr = FindViewById<TextView>(Resource.Id.txtSuggestionHdr1);
                TextView txtSulphurhdr = FindViewById<TextView>(Resource.Id.txtSulphurhdr);
                TextView txtSulphurValue = FindViewById<TextView>(Resource.Id.txtSulphurValue);
                TextView txtSuggestionSulfurhdr = FindViewById<TextView>(Resource.Id.txtSuggestionSulfurhdr);
                TextView txtZincHdr = FindViewById<TextView>(Resource.Id.txtZincHdr);
                TextView txtSuggestionSprayZinc = FindViewById<TextView>(Resource.Id.txtSuggestionSprayZinc);
                TextView txtSuggestionSoilZinc = FindViewById<TextView>(Resource.Id.txtSuggestionSoilZinc);
                TextView txtIronHdr = FindViewById<TextView>(Resource.Id.txtIronHdr);
                TextView txtSuggestionSprayIron = FindViewById<TextView>(Resource.Id.txtSuggestionSprayIron);
                TextView txtSuggestionSoilIron = FindViewById<TextView>(Resource.Id.txtSuggestionSoilIron);
                TextView txtCopperHdr = FindViewById<TextView>(Resource.Id.txtCopperHdr);
                TextView txtSuggestionSprayCopper = FindViewById<TextView>(Resource.Id.txtSuggestionSprayCopper);
                TextView txtSuggestionSoilCopper = FindViewById<TextView>(Resource.Id.txtSuggestionSoilCopper);
                TextView txtManganeseHdr = FindViewById<TextView>(Resource.Id.txtManganeseHdr);
                TextView txtSuggestionSprayManganese = FindViewById<TextView>(Resource.Id.txtSuggestionSprayManganese);
                TextView txtSuggestionSoilManganese = FindViewById<TextView>(Resource.Id.txtSuggestionSoilManganese);
                TextView txtBoronHdr = FindViewById<TextView>(Resource.Id.txtBoronHdr);
                TextView txtSuggestionSprayBoron = FindViewById<TextView>(Resource.Id.txtSuggestionSprayBoron);
                TextView txtSuggestionSoilBoron = FindViewById<TextView>(Resource.Id.txtSuggestionSoilBoron);
                TextView txtKeyPointHdr = FindViewById<TextView>(Resource.Id.txtKeyPointHdr);
                TextView txtKeyPointBullet1 = FindViewById<TextView>(Resource.Id.txtKeyPointBullet1);
                TextView txtKeyPoint1 = FindViewById<TextView>(Resource.Id.txtKeyPoint1);
                TextView txtKeyPointBullet2 = FindViewById<TextView>(Resource.Id.txtKeyPointBullet2);
                TextView txtKeyPoint2 = FindViewById<TextView>(Resource.Id.txtKeyPoint2);
                TextView txtKeyPointBullet3 = FindViewById<TextView>(Resource.Id.txtKeyPointBullet3);
                TextView txtKeyPoint3 = FindViewById<TextView>(Resource.Id.txtKeyPoint3);
                TextView txtKeyPointBullet4 = FindViewById<TextView>(Resource.Id.txtKeyPointBullet4);
                TextView txtKeyPoint4 = FindViewById<TextView>(Resource.Id.txtKeyPoint4);
                #region Set Text

                txtCombination1.Text = Strings.Combination1;
                txtCombination2.Text = Strings.Combination2;
                txtFertilizer1NHdr.Text = Strings.Fertilizers;
                txtFertilizer2NHdr.Text = Strings.Fertilizers;
                txtFertilizer1N.Text = Strings.Urea;
                txtKgAcr1.Text = Strings.KgACRE;
                txtKgAcr2.Text = Strings.KgACRE;
                txtFertilizer1P.Text = Strings.Singlesuperphosohate;
                txtFertilizer1K.Text = Strings.MOP;
                txtFertilizer2N.Text = Strings.DAP;
                txtFertilizer2P.Text = Strings.Urea;
                txtFertilizer2K.Text = Strings.MOP;
                btnShare.Text = Strings.Share;
                btnDownload.Text = Strings.Download;
                txtKrishivigyan.Text = Strings.Krishivigyan;
                txtuniversity.Text = Strings.University;
                txtSecondarySoiltestresult.Text = Strings.SecondarySoiltestResult;
                txtNutrientHdr.Text = Strings.Nutrient;
                txtSuggestionHdr.Text = Strings.Suggestionspray;
                txtSulphurhdr.Text = Strings.Sulphur;
                txtSuggestionSulfurhdr.Text = Strings.SuggestionSulphur;
                txtZincHdr.Text = Strings.Zinc;
                txtSuggestionSprayZinc.Text = Strings.SuggestionsprayZinc;
                txtSuggestionSoilZinc.Text = Strings.SuggestionsoilZinc;
                txtIronHdr.Text = Strings.Iron;
                txtSuggestionSprayIron.Text = Strings.SuggestionsprayIron;
                txtSuggestionSoilIron.Text = Strings.SuggestionsoilIron;
                txtCopperHdr.Text = Strings.Copper;
                txtSuggestionSprayCopper.Text = Strings.SuggestionsprayCopper;
                txtSuggestionSoilCopper.Text = Strings.SuggestionsoilCopper;
                txtManganeseHdr.Text = Strings.Manganese;
                txtSuggestionSprayManganese.Text = Strings.SuggestionsprayManganese;
                txtSuggestionSoilManganese.Text = Strings.SuggestionsoilManganese;
                txtBoronHdr.Text = Strings.Boron;
                txtSuggestionSprayBoron.Text = Strings.SuggestionsprayBoron;
                txtSuggestionSoilBoron.Text = Strings.SuggestionsoilBoron;
                txtKeyPointHdr.Text = Strings.KeyPoint;
                txtKeyPoint1.Text = Strings.KeyPoint1;
                txtKeyPoint2.Text = Strings.KeyPoint2;
                txtKeyPoint3.Text = Strings.KeyPoint3;
                txtKeyPoint4.Text = Strings.KeyPoint4;
                #endregion
                #region FontSizeSetup
                txtTitle.SetTypeface(FontFactory.GetUbuntuMedium(this), Typeface.Normal);
                txtCombination1.SetTypeface(FontFactory.GetUbuntuMedium(this), Typeface.Normal);
                txtCombination2.SetTypeface(FontFactory.GetUbuntuMedium(this), Typeface.Normal);
                txtFertilizer1N.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtKgAcr1.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtKgAcr2.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtFertilizer1NHdr.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtFertilizer2NHdr.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtFertilizer1P.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtFertilizer1K.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtFertilizer1P.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtFertilizer2K.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtFertilizer2N.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtFertilizer2P.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtCom1NValue.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtCom1PValue.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtCom1KValue.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtCom2NValue.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtCom2PValue.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtCom2KValue.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                btnShare.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                btnDownload.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtKrishivigyan.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtuniversity.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtSuggestionHdr1.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtSecondarySoiltestresult.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtNutrientHdr.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtSuggestionHdr.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtSuggestionhdr.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtSulphurhdr.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtSuggestionSulfurhdr.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtZincHdr.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtSuggestionSprayZinc.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtSuggestionSoilZinc.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtIronHdr.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtSuggestionSprayIron.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtSuggestionSoilIron.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtCopperHdr.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtSuggestionSprayCopper.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtSuggestionSoilCopper.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtManganeseHdr.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtSuggestionSprayManganese.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtSuggestionSoilManganese.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtBoronHdr.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtSuggestionSprayBoron.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtKeyPointHdr.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtKeyPointBullet1.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtKeyPoint1.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtKeyPointBullet2.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtKeyPoint2.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtKeyPointBullet3.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtKeyPoint3.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtKeyPointBullet4.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                txtKeyPoint4.SetTypeface(FontFactory.GetUbuntuRegular(this), Typeface.Normal);
                #endregion
                // The keys "Crop", "District", "Nitrogen", "Phosphorus" and "Potassium" must match
                // what the starting activity puts into the intent.
                CropValue = Intent.GetStringExtra("Crop");
                string DistrictValue = Intent.GetStringExtra("District");
                _NitrogenLevel = Intent.GetIntExtra("Nitrogen", 0);
                _PhosphorusLevel = Intent.GetIntExtra("Phosphorus", 0);
                _PotassiumLevel = Intent.GetIntExtra("Potassium", 0);
                objFertilizerUnit = Utility.SoilTestResult(CropValue, DistrictValue);
                txtCom1NValue.Text = Utility.SingledecimalFormat(objFertilizerUnit.CB1NUrea[_NitrogenLevel]);
                txtCom1PValue.Text = Utility.SingledecimalFormat(objFertilizerUnit.CB1PSSP[_PhosphorusLevel]);
                txtCom1KValue.Text = Utility.SingledecimalFormat(objFertilizerUnit.CB1KMOP[_PotassiumLevel]);
                txtCom2NValue.Text = Utility.SingledecimalFormat(objFertilizerUnit.CB2NDAP[_NitrogenLevel]);
                txtCom2PValue.Text = Utility.SingledecimalFormat(objFertilizerUnit.CB2PUrea[_PhosphorusLevel]);
                txtCom2KValue.Text = Utility.SingledecimalFormat(objFertilizerUnit.CB2KMOP[_PotassiumLevel]);
                // Replaces the generic soil test title set earlier, so the header shows the crop
                // passed in.
                txtTitle.Text = CropValue;
            }
            catch (Exception e)
            {
                e.LogException();
            }
        }
        #endregion
        #region OnResume
        /// <summary>
        /// Click handlers are attached here and removed in OnPause, so the activity holds exactly
        /// one subscription while it is in the foreground. Without the removal, each resume would
        /// add another handler and a click would run the export more than once.
        /// </summary>
        protected override void OnResume()
        {
            try
            {
                base.OnResume();
                btnDownload.Click += BtnDownload_Click;
                btnShare.Click += BtnShare_Click;
            }
            catch (Exception e)
            {
                e.LogException();
            }
        }

        /// <summary>
        /// Mirrors OnResume so that no export can start while the activity is paused.
        /// </summary>
        protected override void OnPause()
        {
            try
            {
                base.OnPause();
                btnDownload.Click -= BtnDownload_Click;
                btnShare.Click -= BtnShare_Click;
            }
            catch (Exception e)
            {
                e.LogException();
            }
        }
        #endregion
        #region onBackpress
        /// <summary>
        /// Leaving the screen deletes the BradaBex.png that SaveImage may have written, so the
        /// temporary image does not stay on external storage. Utils.ExitAnim then applies the exit
        /// transition.
        /// </summary>
        public override void OnBackPressed()
        {
            try
            {
                base.OnBackPressed();
                string sdCardPaths = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                string paths = System.IO.Path.Combine(sdCardPaths, "BradaBex.png");
                Java.IO.File ffile = new Java.IO.File(paths);
                if (ffile.Exists())
                {
                    ffile.Delete();
                }
                Finish();
                Utils.ExitAnim(this);

            }
            catch (Exception e)
            {
                e.LogException();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            try
            {
                switch (item.ItemId)
                {
                    // The toolbar's up arrow, enabled in SetupActionBar, goes through
                    // OnBackPressed, so the PNG is also cleaned up on that path.
                    case Android.Resource.Id.Home:
                        OnBackPressed();
                        return true;

                    default:
                        return base.OnOptionsItemSelected(item);

                }

            }
            catch (Exception e)
            {
                // If handling fails, the item is passed to the base class.
                e.LogException();
                return base.OnOptionsItemSelected(item);
            }
        }
        #endregion
        #region OnRequestPermissionsResult
        /// <summary>
        /// Handles the answer to the request made in PermissionDialog.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Permission[] grantResults)
        {
            try
            {
                // Only the storage request code is handled. grantResults follows the order of
                // PermissionsStorage, so index 0 is the read permission.
                if (requestCode == RequestStorage)
                {
                    // Received permission result for storage permission.
                    // Check if the only required permission has been granted
                    if (grantResults[0] == Permission.Granted)
                    {
                        // Pdf from html 
                        if (IsShare)
                            PdfFromHtml(true);
                        else
                            PdfFromHtml(false);
                    }
                    else
                    {
                        // When permission is denied, no export runs and only a short message is
                        // shown.
                        Toast.MakeText(this, Strings.Storagepermissionmsg, ToastLength.Short).Show();
                    }
                }

            }
            catch (Exception e)
            {
                e.LogException();
            }
        }
        #endregion

        #region Private Method
        /// <summary>
        /// An async void event handler. Any exception thrown before the first await is caught and
        /// logged here.
        /// </summary>
        async void BtnShare_Click(object sender, EventArgs e)
        {
            try
            {
                // From API 23 storage access needs a runtime permission check. On older versions
                // it is granted at install, so export starts directly.
                if ((int)Build.VERSION.SdkInt >= 23)
                {
                    // Sets the field as well as passing true, because if the permission dialog
                    // appears, the export resumes from OnRequestPermissionsResult, which only sees
                    // the field.
                    this.IsShare = true;
                    PermissionDialog(true);
                }
                else
                {
                    // Pdf from html 
                    await PdfFromHtml(true);
                }
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        /// <summary>
        /// Same flow as sharing, but IsShare is false, so the result is a download notification
        /// instead of a chooser.
        /// </summary>
        void BtnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                if ((int)Build.VERSION.SdkInt >= 23)
                {
                    IsShare = false;
                    // Uses the default parameter false. The field set above covers the case where
                    // the permission dialog is shown.
                    PermissionDialog();
                }
                else
                {
                    // Pdf from html 
                    PdfFromHtml();
                }
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }
        /// <summary>
        /// Only the write permission is checked. If it is granted, the export starts at once.
        /// Otherwise both permissions are requested and the export continues in
        /// OnRequestPermissionsResult. The parameter IsShare shadows the field of the same name.
        /// </summary>
        private void PermissionDialog(bool IsShare = false)
        {
            if (CheckSelfPermission(Manifest.Permission.WriteExternalStorage) == (int)Android.Content.PM.Permission.Granted)
            {
                // Pdf from html 
                if (IsShare)
                    PdfFromHtml(true);
                else
                    PdfFromHtml();
            }
            else
                RequestPermissions(PermissionsStorage, RequestStorage);
        }
        /// <summary>
        /// The doubles are truncated to int for the bitmap size. ARGB_8888 uses 4 bytes per pixel,
        /// so a 1080 x 3000 view needs about 13 MB.
        /// </summary>
        private Bitmap ConvertViewToBitMap(ViewGroup view, double width, double height)

        {
            // The canvas draws straight into bmp, so anything drawn on the canvas ends up in the
            // returned bitmap.
            Bitmap bmp = Bitmap.CreateBitmap((int)width, (int)height, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bmp);
            // The background is painted first because View.Draw is called here without the window
            // behind it. With no background, white keeps the image opaque instead of transparent.
            var bgDrawable = view.Background;
            if (bgDrawable != null)
                //has background drawable, then draw it on the canvas
                bgDrawable.Draw(canvas);
            else
                //does not have background drawable, then draw white background on the canvas
                canvas.DrawColor(Color.White);
            // Draws the view and its children at their current layout positions onto the canvas.
            view.Draw(canvas);
            return bmp;

        }
        /// <summary>
        /// Writes the bitmap as BradaBex.png at the root of external storage. FileMode.Create
        /// replaces any existing file. For PNG the quality value 100 has no effect because PNG is
        /// lossless.
        /// </summary>
        private void SaveImage(Bitmap bitmap)
        {
            try
            {
                // Also refreshes the sdCardPath field as a side effect.
                sdCardPath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                string filePath = System.IO.Path.Combine(sdCardPath, "BradaBex.png");
                // The using block closes the stream once compression returns, so the file is
                // complete afterwards.
                using (FileStream stream = new FileStream(filePath, FileMode.Create))
                {
                    bitmap.Compress(Android.Graphics.Bitmap.CompressFormat.Png, 100, stream);
                }
            }
            catch (Exception e)
            {
                e.LogException();
            }
        }
        /// <summary>
        /// Contains no await, so it runs to completion on the caller's thread, and awaiting it does
        /// not wait for the PDF. The loading indicator shown here is dismissed later by
        /// ConvartImageToPdf, or in the catch block here.
        /// </summary>
        private async Task PdfFromHtml(bool IsShare = false)
        {
            try
            {
                LoadingIndicator.Instance.Show(this);
                // The capture uses the view's current Width and Height. The HTML later sizes the
                // image from lnrWidth and lnrHeight, which were recorded at the first layout.
                Bitmap returnedBitmap = ConvertViewToBitMap(lnrScrollMain, lnrScrollMain.Width, lnrScrollMain.Height);
                string sdCardPaths = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                string paths = System.IO.Path.Combine(sdCardPaths, "BradaBex.png");
                Java.IO.File ffile = new Java.IO.File(paths);
                // Removes any PNG left from an earlier export before the new one is written.
                if (ffile.Exists())
                {
                    ffile.Delete();
                }
                SaveImage(returnedBitmap);
                // ConvartImageToPdf is async void and not awaited, so this method returns as soon
                // as that call reaches its first await.
                ConvartImageToPdf(returnedBitmap, "BradaBex_" + DateTime.Now, IsShare);
            }
            catch (Exception e)
            {
                LoadingIndicator.Instance.Dismiss();
                e.LogException();
            }
        }
        /// <summary>
        /// Encodes the bitmap to PNG in memory, turns it into base64, and wraps it in an img tag
        /// with a data URI. SafeHTMLToPDF renders that HTML to a PDF. After a fixed delay, the file
        /// is either shared or announced by a notification.
        /// </summary>
        private async void ConvartImageToPdf(Bitmap bitmap, string filename, bool IsShare)

        {
            try
            {
                MemoryStream stream = new MemoryStream();
                bitmap.Compress(Bitmap.CompressFormat.Png, 90, stream);
                byte[] ba = stream.ToArray();
                string base645 = Convert.ToBase64String(ba);
                var display = WindowManager.DefaultDisplay;
                DisplayMetrics dm = new DisplayMetrics();

                display.GetMetrics(dm);
                // Display width in inches is pixels over dpi. For example, 1080 px at 480 dpi
                // gives 2.25.
                wInches = (double)dm.WidthPixels / (int)dm.DensityDpi;
                wHeight = (double)lnrHeight / (int)dm.DensityDpi;
                // Two empty centered paragraphs come before the image and add space above it. The
                // width and height attributes are the layout's measured pixel size.
                var myHTML = "<p style=\"text-align: center;\"></p>\n<p style=\"text-align: center;\">&nbsp;</p>\n<p style=\"text-align: center;\"><em><strong><img src=\"data:image/png;base64," + base645 + "\"" + "alt=\"\" width=" + lnrWidth + " height=" + lnrHeight + " /></strong></em></p>";
                // The yyyyMMdd_HHmmss pattern keeps separators such as slashes and colons out of
                // the file name. Exports made in the same second get the same name and overwrite
                // each other.
                await this.SafeHTMLToPDF(myHTML, "BradaBex_" + DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                // SafeHTMLToPDF returns once the callback has written the PDF; a further fixed 3.5
                // second wait comes before the file is offered for sharing or opening.
                await Task.Delay(3500);

                //Hidden Progress Indicator
                LoadingIndicator.Instance.Dismiss();
                if (IsShare)
                {
                    // ActionSend with a stream extra hands the PDF to whichever app the user picks
                    // in the chooser.
                    Intent sharingIntent = new Intent(Android.Content.Intent.ActionSend);
                    // The authority is the package name plus ".provider". GetUriForFile throws if
                    // no FileProvider with that authority covers the Downloads directory, and the
                    // catch block then logs the error.
                    Android.Net.Uri uri = FileProvider.GetUriForFile
                            (this, ApplicationContext.PackageName + ".provider", file);

                    sharingIntent.PutExtra(Intent.ExtraStream, uri);
                    sharingIntent.SetType("application/pdf");
                    // Lets the receiving app read the content URI without holding storage
                    // permission itself.
                    sharingIntent.AddFlags(ActivityFlags.GrantReadUriPermission);
                    StartActivity(Intent.CreateChooser(sharingIntent, "Share Pdf via"));
                }
                else
                {
                    // Shows the full path of the saved PDF.
                    Toast.MakeText(this, file.ToString(), ToastLength.Short).Show();
                    Intent i = new Intent();
                    i.SetAction(Intent.ActionView);
                    Android.Net.Uri uri = FileProvider.GetUriForFile
                            (this, ApplicationContext.PackageName + ".provider", file);
                    i.SetDataAndType(uri, "application/pdf");
                    i.AddFlags(ActivityFlags.GrantReadUriPermission);
                    // A request code of 0 and no flags. Tapping the notification starts the
                    // ActionView intent for the PDF.
                    var pIntent = Android.App.PendingIntent.GetActivity(this, 0, i, 0);

                    var notificationBuilder = new NotificationCompat.Builder(this, channelId)
                        .SetContentTitle("Download completed")
                        .SetContentText("BradaBex.pdf")

                        .SetSmallIcon(Resource.Drawable.app_icon)
                        .SetContentIntent(pIntent);

                    var notification = notificationBuilder.Build();
                    // AutoCancel removes the notification once the user taps it.
                    notification.Flags |= Android.App.NotificationFlags.AutoCancel;

                    var notificationManager = (Android.App.NotificationManager)GetSystemService(Android.Content.Context.NotificationService);
                    // API 26 and above drop notifications that have no channel. Creating a channel
                    // whose id already exists does not add a second one.
                    if (Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.O)
                    {
                        var channel = new Android.App.NotificationChannel(
                            channelId, channelName, Android.App.NotificationImportance.High);
                        channel.SetShowBadge(true);
                        notificationManager.CreateNotificationChannel(channel);
                    }

                    // A fixed notification id, so a new download replaces the previous download's
                    // notification instead of adding another one.
                    notificationManager.Notify(1337, notification);
                }

            }
            catch (Exception e)
            {
                //Hidden Progress Indicator
                LoadingIndicator.Instance.Dismiss();
                e.LogException();
            }
        }

        /// <summary>
        /// Sets the file field to Downloads/&lt;filename&gt;.pdf, lays the WebView out at three
        /// times the measured layout size, loads the HTML, and waits until the callback has written
        /// the PDF. For a 1080 x 3000 layout, both the WebView and the PDF page are 3240 x 9000.
        /// </summary>
        public async Task SafeHTMLToPDF(string html, string filename)
        {

            try
            {
                // The PDF goes to the shared Downloads directory, not to app-private storage.
                Java.IO.File path = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).ToString());
                file = new Java.IO.File(path + "/" + filename + ".pdf");
                // Reusing one WebView keeps later exports from creating another off-screen view.
                if (webpage == null)
                    webpage = new WebView(this);
                int width = this.lnrWidth;
                int height = lnrHeight;
                webpage.Settings.LoadWithOverviewMode = true;
                // The WebView is never attached to a window, so this manual Layout call gives it
                // the size it draws at. Without it, the view would have no size to draw into.
                webpage.Layout(0, 0, Convert.ToInt32(width * 3), Convert.ToInt32(height * 3));
                webpage.LoadDataWithBaseURL("", html, "text/html", "UTF-8", null);
                // The page size passed to the callback matches the WebView's layout size, so the
                // whole WebView fits on one PDF page.
                WebViewCallBack callBack = new WebViewCallBack(file.ToString(), Convert.ToInt32(lnrWidth * 3), Convert.ToInt32(lnrHeight * 3));
                webpage.SetWebViewClient(callBack);
                // Resumes only after OnPageFinished has completed Written in its finally block.
                await callBack.Written.Task;

            }
            catch (Exception e)
            {
                e.LogException();
            }

        }
        /// <summary>
        /// Turns a finished page load into a PDF. The WebView is drawn onto a single page of the
        /// stored size, and the result is written to the stored path.
        /// </summary>
        private class WebViewCallBack : WebViewClient
        {

            string fileNameWithPath;
            int lnrWidth, lnrHeight;
            // Completes once OnPageFinished has written the PDF, or failed to.
            public readonly TaskCompletionSource<bool> Written = new TaskCompletionSource<bool>();
            /// <summary>
            /// The width and height given here are the PDF page size. SafeHTMLToPDF passes three
            /// times the measured layout size.
            /// </summary>
            public WebViewCallBack(string path, int lnrWidth, int lnrHeight)
            {
                fileNameWithPath = path;
                this.lnrWidth = lnrWidth;
                this.lnrHeight = lnrHeight;
            }


            /// <summary>
            /// PdfDocument page sizes are in PostScript points, 1/72 inch each. A 3240-wide page is
            /// therefore 45 inches wide, and the WebView is drawn onto it one canvas unit per
            /// point.
            /// </summary>
            public override void OnPageFinished(WebView myWebview, string url)
            {
                PdfDocument document = new PdfDocument();
                // The last argument is the page number. The document only ever has page 1.
                PageInfo pageInfo = new PageInfo.Builder(lnrWidth, lnrHeight, 1).Create();
                Page page = document.StartPage(pageInfo);
                myWebview.Draw(page.Canvas);
                //Finish pdf document
                document.FinishPage(page);
                // The document is written to memory first and then copied to the file. The
                // FileOutputStream is opened with append false, so an existing file with the same
                // name is overwritten.
                Stream memstream = new MemoryStream();
                FileOutputStream output = new FileOutputStream(fileNameWithPath, false);
                try
                {
                    document.WriteTo(memstream);
                    output.Write(((MemoryStream)memstream).ToArray(), 0, (int)memstream.Length);
                }
                catch (Exception e)
                {
                    e.LogException();
                }
                finally
                {
                    // Runs even if writing failed, so both streams are closed and SafeHTMLToPDF
                    // always resumes. TrySetResult does not throw if OnPageFinished runs a second
                    // time for the same callback.
                    output.Close();
                    document.Close();
                    Written.TrySetResult(true);
                }
            }
        }

        /// <summary>
        /// The default title is hidden because the toolbar's own txtHeader shows the title. The up
        /// button uses the back drawable, and its clicks arrive as Android.Resource.Id.Home in
        /// OnOptionsItemSelected.
        /// </summary>
        private void SetupActionBar()
        {
            try
            {
                this.SetSupportActionBar(toolBarHeader);
                this.SupportActionBar.SetDisplayShowTitleEnabled(false);

                this.SupportActionBar.SetHomeButtonEnabled(true);
                this.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                this.SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.back);

            }
            catch (Exception e)
            {
                e.LogException();
            }
        }
        /// <summary>
        /// Called after lnrScrollMain has been laid out. The listener removes itself on the first
        /// call, so the recorded size is the first one, and later size changes are not picked up.
        /// </summary>
        public void OnGlobalLayout()
        {
            lnrScrollMain.ViewTreeObserver.RemoveGlobalOnLayoutListener(this);
            lnrWidth = lnrScrollMain.MeasuredWidth;
            lnrHeight = lnrScrollMain.MeasuredHeight;

        }
        #endregion
    }
}
