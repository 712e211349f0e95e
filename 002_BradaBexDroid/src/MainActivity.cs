/*
 * Main selection screen: the user picks a crop from a dialog and, for some crops, a second value
 * (district, type or region) from another dialog, then chooses between a soil-test screen and a
 * PDF preview. The crop text in txtSelectCropValue drives the rest of the screen. It decides which
 * second list is offered, whether the second selector is visible, and which PDF asset is opened.
 * Click handlers are attached in OnResume and removed in OnPause, so the views found in OnCreate
 * must exist before any tap. SelectCropId and SelectDistrictId remember the checked row of each
 * dialog between openings.
 */
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Widget;
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Java.IO;
using System.IO;

namespace BradaBex.Droid
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MainActivity : BaseActivity
    {
        Android.Support.V7.Widget.Toolbar toolBarHeader;
        TextView txtMainLine, txtSoilTest;
        /// <summary>
        /// These are the two tappable rows that open the crop dialog and the second-value dialog.
        /// The visibility of rltSelectDistrict also tells both buttons whether a second value is
        /// required.
        /// </summary>
        RelativeLayout rltSelectCrop, rltSelectDistrict;
        TextView txtSelectCropValue, txtSelectDistrictValue, txtSelectDistrict;
        Button btnYes, btnNo;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Every step is inside one try, so a failure in any lookup or font load skips the rest
            // of the setup and is only logged.
            try
            {
                base.OnCreate(savedInstanceState);
                SetContentView(Resource.Layout.activity_main);
                toolBarHeader = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolBarHeader);
                // This must come after the toolbar lookup, because SetupActionBar installs
                // toolBarHeader as the support action bar.
                SetupActionBar();
                // The title view is searched for inside the toolbar, not across the whole layout.
                TextView txtheaderTitle = toolBarHeader.FindViewById<TextView>(Resource.Id.txtTitle);
                txtheaderTitle.Text = Strings.MainPageTitle;
                txtMainLine = FindViewById<TextView>(Resource.Id.txtMainLine);
                rltSelectCrop = FindViewById<RelativeLayout>(Resource.Id.rltSelectCrop);
                txtSelectCropValue = FindViewById<TextView>(Resource.Id.txtSelectCropValue);
                txtSelectDistrict = FindViewById<TextView>(Resource.Id.txtSelectDistrict);
                rltSelectDistrict = FindViewById<RelativeLayout>(Resource.Id.rltSelectDistrict);
                txtSelectDistrictValue = FindViewById<TextView>(Resource.Id.txtSelectDistrictValue);
                txtSoilTest = FindViewById<TextView>(Resource.Id.txtSoilTest);
                btnYes = FindViewById<Button>(Resource.Id.btnYes);
                btnNo = FindViewById<Button>(Resource.Id.btnNo);

                // FontFactory caches each typeface, so these repeated calls load each font file at
                // most once.
                txtheaderTitle.SetTypeface(FontFactory.GetUbuntuMedium(this), TypefaceStyle.Normal);
                txtMainLine.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtSelectCropValue.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtSelectDistrict.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtSelectDistrictValue.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtSoilTest.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                btnYes.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                btnNo.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);


                // Only labels are set here; the selected-value texts are filled in later by the
                // dialogs.
                txtMainLine.Text = Strings.SelectCrop;
                txtSelectDistrict.Text = Strings.SelectDistrict;
                txtSoilTest.Text = Strings.SoilTest;
                btnYes.Text = Strings.Yes;
                btnNo.Text = Strings.No;

                // Removes a leftover BradaBex.png from the root of external storage each time this
                // screen is created, if one exists.
                String pdfCopyPath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                string DesAddress = System.IO.Path.Combine(pdfCopyPath, "BradaBex.png");
                Java.IO.File file = new Java.IO.File(DesAddress);
                if (file.Exists())
                {
                    file.Delete();
                }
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
                // Handlers are added here and removed in OnPause, so each resume/pause cycle
                // leaves one subscription per view. Without the removal, every return to this
                // screen would add another handler, and a single tap would open several dialogs or
                // start several activities.
                rltSelectCrop.Click += RltSelectCrop_Click;
                rltSelectDistrict.Click += RltSelectDistrict_Click;
                btnYes.Click += BtnYes_Click;
                btnNo.Click += BtnNo_Click;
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
                rltSelectCrop.Click -= RltSelectCrop_Click;
                rltSelectDistrict.Click -= RltSelectDistrict_Click;
                btnYes.Click -= BtnYes_Click;
                btnNo.Click -= BtnNo_Click;
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        /// <summary>
        /// This is the checked row index for the crop dialog, where -1 means no row is pre-checked.
        /// It is set when a crop is picked and passed back as the initial checked item the next
        /// time the dialog opens.
        /// </summary>
        int SelectCropId = -1;
        /// <summary>
        /// This is the checked row index for the second-value dialog. It is reset to -1 whenever a
        /// new crop is picked, because the second list changes with the crop.
        /// </summary>
        int SelectDistrictId = -1;
        private void RltSelectCrop_Click(object sender, EventArgs e)
        {
            try
            {
                // The chosen crop is written into txtSelectCropValue, and SelectDialog also
                // reconfigures the second selector for it.
                SelectDialog(Utility.SelectCropList(), txtSelectCropValue, Strings.SelectCrop);
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        private void RltSelectDistrict_Click(object sender, EventArgs e)
        {
            try
            {
                // The current crop text chooses which second list to show; for example, Rice gives
                // the region list titled SelectRegion. Maize shares the SelectType title but gets
                // its own list. A crop matching no branch opens nothing, and SelectDialog hides
                // the row for those crops.
                if (txtSelectCropValue.Text == Strings.Sugarcane)
                {                  
                    SelectDistrict(Utility.SelectDistrictList(), txtSelectDistrictValue, Strings.SelectDistrict);
                }
                else if (txtSelectCropValue.Text == Strings.Groundnut || txtSelectCropValue.Text == Strings.Bajra || txtSelectCropValue.Text == Strings.Sunflower
                    || txtSelectCropValue.Text == Strings.Jowar)
                {                  
                    SelectDistrict(Utility.SelectType(), txtSelectDistrictValue, Strings.SelectType);
                }
                else if (txtSelectCropValue.Text == Strings.Maize)
                {                   
                    SelectDistrict(Utility.SelectMaize() , txtSelectDistrictValue, Strings.SelectType);
                }
                else if (txtSelectCropValue.Text == Strings.Rice)
                {                    
                    SelectDistrict(Utility.SelectRegion(), txtSelectDistrictValue, Strings.SelectRegion);
                }
                else if(txtSelectCropValue.Text == Strings.Cotton)
                {
                    SelectDistrict(Utility.SelectCottonType(), txtSelectDistrictValue, Strings.SelectType);
                }
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        private void BtnYes_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks run in order: a crop is required first, and a second value is required
                // only while its row is visible. For example, Rice with no region shows
                // SelectDistrictvalidationmsg, while Ragi (row hidden) goes straight on with only
                // the Crop extra.
                if (!string.IsNullOrEmpty(txtSelectCropValue.Text))
                {
                    if (rltSelectDistrict.Visibility == ViewStates.Visible)
                    {
                        if (!string.IsNullOrEmpty(txtSelectDistrictValue.Text))
                        {
                            // SoilTestActivity receives the crop under "Crop" and the second value
                            // under "District", even when that value is a type or a region.
                            Intent intent = new Intent(this, typeof(SoilTestActivity));
                            intent.PutExtra("Crop", txtSelectCropValue.Text.ToString());
                            intent.PutExtra("District", txtSelectDistrictValue.Text.ToString());
                            StartActivity(intent);
                            Utils.EnterAnim(this);
                        }
                        else
                            Utils.ToastMessage(Strings.SelectDistrictvalidationmsg);
                    }
                    else
                    {
                        // With no visible second selector, only "Crop" is sent.
                        Intent intent = new Intent(this, typeof(SoilTestActivity));
                        intent.PutExtra("Crop", txtSelectCropValue.Text.ToString());
                        StartActivity(intent);
                        Utils.EnterAnim(this);
                    }
                }
                else
                    Utils.ToastMessage(Strings.SelectCropvalidationmsg);
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        private void BtnNo_Click(object sender, EventArgs e)
        {
            try
            {
                // The checks are the same as in BtnYes_Click, but a valid selection opens the
                // crop's PDF instead of the soil test. The second value must be chosen, yet
                // PdfLoad uses only the crop.
                if (!string.IsNullOrEmpty(txtSelectCropValue.Text))
                {
                    if (rltSelectDistrict.Visibility == ViewStates.Visible)
                    {
                        if (!string.IsNullOrEmpty(txtSelectDistrictValue.Text))
                        {
                            PdfLoad();
                        }
                        else
                            Utils.ToastMessage(Strings.SelectDistrictvalidationmsg);
                    }
                    else
                    {
                        PdfLoad();
                    }
                }
                else
                    Utils.ToastMessage(Strings.SelectCropvalidationmsg);
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        /// <summary>
        /// Maps the crop text to a title and a PDF file name, which are passed to
        /// PdfPreviewActivity under "Title" and "Pdf". Matching uses Equals, so it is exact and
        /// case-sensitive; for example, Strings.Rice gives Title = Strings.Rice and Pdf = rice.pdf.
        /// </summary>
        private void PdfLoad()
        {
            try
            {
                Intent intent = new Intent(this, typeof(PdfPreviewActivity));

                // Both callers have already checked that the crop text is non-empty, so Equals is
                // called on a non-null string.
                if (txtSelectCropValue.Text.Equals(Strings.Jowar))
                {
                    intent.PutExtra("Title", Strings.Jowar);
                    intent.PutExtra("Pdf", "jowar.pdf");
                }
                else if (txtSelectCropValue.Text.Equals(Strings.Maize))
                {
                    intent.PutExtra("Title", Strings.Maize);
                    intent.PutExtra("Pdf", "maize.pdf");
                }
                else if (txtSelectCropValue.Text.Equals(Strings.Bajra))
                {
                    intent.PutExtra("Title", Strings.Bajra);
                    intent.PutExtra("Pdf", "bhajra.pdf");
                }
                else if (txtSelectCropValue.Text.Equals(Strings.Redgram))
                {
                    intent.PutExtra("Title", Strings.Redgram);
                    intent.PutExtra("Pdf", "redgram.pdf");
                }
                else if (txtSelectCropValue.Text.Equals(Strings.Bengalgram))
                {
                    intent.PutExtra("Title", Strings.Bengalgram);
                    intent.PutExtra("Pdf", "bengalgram.pdf");
                }
                else if (txtSelectCropValue.Text.Equals(Strings.Blackgram))
                {
                    intent.PutExtra("Title", Strings.Blackgram);
                    intent.PutExtra("Pdf", "blackgram.pdf");
                }
                else if (txtSelectCropValue.Text.Equals(Strings.Greengram))
                {
                    intent.PutExtra("Title", Strings.Greengram);
                    intent.PutExtra("Pdf", "greengram.pdf");
                }
                else if (txtSelectCropValue.Text.Equals(Strings.Groundnut))
                {
                    intent.PutExtra("Title", Strings.Groundnut);
                    intent.PutExtra("Pdf", "groundnut.pdf");
                }
                else if (txtSelectCropValue.Text.Equals(Strings.Horsegram))
                {
                    intent.PutExtra("Title", Strings.Horsegram);
                    intent.PutExtra("Pdf", "horsegram.pdf");
                }
                else if (txtSelectCropValue.Text.Equals(Strings.Ragi))
                {
                    intent.PutExtra("Title", Strings.Ragi);
                    intent.PutExtra("Pdf", "ragi.pdf");
                }
                else if (txtSelectCropValue.Text.Equals(Strings.Rice))
                {
                    intent.PutExtra("Title", Strings.Rice);
                    intent.PutExtra("Pdf", "rice.pdf");
                }
                else if (txtSelectCropValue.Text.Equals(Strings.Korra))
                {
                    intent.PutExtra("Title", Strings.Korra);
                    intent.PutExtra("Pdf", "korra.pdf");
                }
                else if (txtSelectCropValue.Text.Equals(Strings.Castor))
                {
                    intent.PutExtra("Title", Strings.Castor);
                    intent.PutExtra("Pdf", "castor.pdf");
                }
                else if (txtSelectCropValue.Text.Equals(Strings.Safflower))
                {
                    intent.PutExtra("Title", Strings.Safflower);
                    intent.PutExtra("Pdf", "safflower.pdf");
                }
                else if (txtSelectCropValue.Text.Equals(Strings.Sunflower))
                {
                    intent.PutExtra("Title", Strings.Sunflower);
                    intent.PutExtra("Pdf", "sunflower.pdf");
                }
                else if (txtSelectCropValue.Text.Equals(Strings.Sesame))
                {
                    intent.PutExtra("Title", Strings.Sesame);
                    intent.PutExtra("Pdf", "sesame.pdf");
                }
                else if (txtSelectCropValue.Text.Equals(Strings.Soyabean))
                {
                    intent.PutExtra("Title", Strings.Soyabean);
                    intent.PutExtra("Pdf", "soyabean.pdf");
                }
                else if (txtSelectCropValue.Text.Equals(Strings.Cotton))
                {
                    intent.PutExtra("Title", Strings.Cotton);
                    intent.PutExtra("Pdf", "cotton.pdf");
                }
                else if (txtSelectCropValue.Text.Equals(Strings.Sugarcane))
                {
                    intent.PutExtra("Title", Strings.Sugarcane);
                    intent.PutExtra("Pdf", "sugarcane.pdf");
                }
                else if (txtSelectCropValue.Text.Equals(Strings.Chilli))
                {
                    intent.PutExtra("Title", Strings.Chilli);
                    intent.PutExtra("Pdf", "chilli.pdf");
                }
                else if (txtSelectCropValue.Text.Equals(Strings.Onion))
                {
                    intent.PutExtra("Title", Strings.Onion);
                    intent.PutExtra("Pdf", "onoin.pdf");
                }                
                // The fade transition is set right after StartActivity so it applies to this
                // launch.
                StartActivity(intent);
                Utils.EnterAnim(this);
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }
        
        /// <summary>
        /// Shows a single-choice dialog over _lstData with SelectCropId pre-checked, writes the
        /// chosen item into txtTitle and closes on the first tap. Although txtTitle is a parameter,
        /// the checked index is always stored in SelectCropId. The second-selector reset runs only
        /// when txtTitle is txtSelectCropValue.
        /// </summary>
        private void SelectDialog(List<string> _lstData, TextView txtTitle, String Title)
        {
            try
            {
                List<string> CategoryItems = _lstData;               
                Android.App.AlertDialog alertDialog = null;
                var builder = new Android.App.AlertDialog.Builder(this, Android.Resource.Style.ThemeHoloLightDialog);
                String leaveitem = null;
                // Copies the list into the array form that SetSingleChoiceItems takes. An empty
                // list gives a dialog with only its title.
                string[] itemlist = new String[(CategoryItems.Count)];
                for (int i = 0; i < CategoryItems.Count; i++)
                {
                    itemlist[i] = CategoryItems[i];
                }
                // args.Which is the tapped row index, and it indexes CategoryItems directly
                // because the array copy keeps the same order.
                builder.SetTitle(Title).SetSingleChoiceItems(itemlist, SelectCropId, (s, args) =>
                {
                    leaveitem = CategoryItems[args.Which];
                    txtTitle.Text = leaveitem;
                    SelectCropId = args.Which;
                    // Picking a crop rebuilds the second selector. Its label depends on the crop,
                    // its old value and checked row are cleared because they belonged to the
                    // previous crop's list, and it is hidden for crops that need no second value.
                    if (txtTitle == txtSelectCropValue)
                    {
                        // For example, Sugarcane labels the row SelectDistrict; Groundnut, Bajra,
                        // Sunflower, Jowar and Maize label it SelectType; and Rice labels it
                        // SelectRegion.
                        if (txtTitle.Text == Strings.Sugarcane)
                        {
                            txtSelectDistrict.Text = Strings.SelectDistrict;                          
                            txtSelectDistrictValue.Text = string.Empty;
                            SelectDistrictId = -1;
                            txtSelectDistrict.Visibility = ViewStates.Visible;
                            rltSelectDistrict.Visibility = ViewStates.Visible;
                        }
                        else if (txtTitle.Text == Strings.Groundnut || txtTitle.Text == Strings.Bajra || txtTitle.Text == Strings.Sunflower
                            || txtTitle.Text == Strings.Jowar || txtTitle.Text == Strings.Maize)
                        {                         
                            txtSelectDistrict.Text = Strings.SelectType;
                            txtSelectDistrictValue.Text = string.Empty;
                            SelectDistrictId = -1;
                            txtSelectDistrict.Visibility = ViewStates.Visible;
                            rltSelectDistrict.Visibility = ViewStates.Visible;
                        }
                        else if (txtTitle.Text == Strings.Rice)
                        {                         
                            txtSelectDistrict.Text = Strings.SelectRegion;
                            txtSelectDistrictValue.Text = string.Empty;
                            SelectDistrictId = -1;
                            txtSelectDistrict.Visibility = ViewStates.Visible;
                            rltSelectDistrict.Visibility = ViewStates.Visible;
                        }
                        else if (txtTitle.Text == Strings.Cotton)
                        {                     
                            txtSelectDistrict.Text = Strings.SelectType;
                            txtSelectDistrictValue.Text = string.Empty;
                            SelectDistrictId = -1;
                            txtSelectDistrict.Visibility = ViewStates.Visible;
                            rltSelectDistrict.Visibility = ViewStates.Visible;
                        }
                        else
                        {                       
                            // Other crops hide both the label and the row, and the Yes and No
                            // handlers then skip the second-value check.
                            txtSelectDistrictValue.Text = string.Empty;
                            SelectDistrictId = -1;
                            txtSelectDistrict.Visibility = ViewStates.Gone;
                            rltSelectDistrict.Visibility = ViewStates.Gone;
                        }
                    }
                    // alertDialog is still null when this lambda is created, but it is assigned by
                    // Create below before the dialog is shown and can be tapped.
                    alertDialog.Dismiss();
                });
                alertDialog = builder.Create();
                // Tapping outside closes the dialog without changing the selection.
                alertDialog.SetCanceledOnTouchOutside(true);
                alertDialog.Show();
                alertDialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        /// <summary>
        /// Uses the same dialog pattern as SelectDialog, but keeps the checked row in
        /// SelectDistrictId. The choice only fills txtTitle and has no effect on other views.
        /// </summary>
        private void SelectDistrict(List<string> _lstData, TextView txtTitle, String Title)
        {
            try
            {
                List<string> CategoryItems = _lstData;
                Android.App.AlertDialog alertDialog = null;
                var builder = new Android.App.AlertDialog.Builder(this, Android.Resource.Style.ThemeHoloLightDialog);
                String leaveitem = null;
                string[] itemlist = new String[(CategoryItems.Count)];
                for (int i = 0; i < CategoryItems.Count; i++)
                {
                    itemlist[i] = CategoryItems[i];
                }
                builder.SetTitle(Title).SetSingleChoiceItems(itemlist, SelectDistrictId, (s, args) =>
                {
                    leaveitem = CategoryItems[args.Which];
                    // Stored before closing, so reopening the same list shows this row checked.
                    SelectDistrictId = args.Which;
                    txtTitle.Text = leaveitem;
                    alertDialog.Dismiss();
                });
                alertDialog = builder.Create();
                alertDialog.SetCanceledOnTouchOutside(true);
                alertDialog.Show();
                alertDialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        /// <summary>
        /// Installs the toolbar as the support action bar and turns off its built-in title, home
        /// and up controls. Only the custom txtTitle view inside the toolbar then shows a title.
        /// </summary>
        private void SetupActionBar()
        {
            try
            {
                SetSupportActionBar(toolBarHeader);
                SupportActionBar.SetDisplayShowTitleEnabled(false);
                SupportActionBar.SetDisplayHomeAsUpEnabled(false);
                SupportActionBar.SetDisplayShowHomeEnabled(false);
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }
    }
}
