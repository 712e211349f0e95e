/*
 * Soil test input screen: the user types measured soil values, each field is graded as it changes,
 * and Calculate passes the crop, the district and the nitrogen, phosphorus and potassium grades on
 * to SoilTestResultActivity. OnCreate finds the views, sets fonts and label texts, and reads the
 * crop and district passed in. OnResume attaches the click and text handlers, and OnPause detaches
 * them. Each text handler parses its field as a double, shows the grade string that a Utility
 * method returns for it, and clears the grade on empty or unparseable input. Only the nitrogen,
 * phosphorus and potassium handlers also store their grade as a FertilizersLevel field, which is
 * what the button sends.
 */
using System;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Widget;
using Android.Graphics;
using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.Content;
using Android.Util;
using Android.Text;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace BradaBex.Droid
{
	/// <summary>
	/// Portrait only. AdjustPan pans the window so the focused field stays visible above the soft
	/// keyboard, instead of resizing the layout.
	/// </summary>
	[Activity(WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = ScreenOrientation.Portrait)]
    public class SoilTestActivity : BaseActivity
    {
        /// <summary>
        /// Custom toolbar that SetupActionBar installs as the support action bar; its own title
        /// TextView carries the header text.
        /// </summary>
        private Toolbar toolBarHeader;
        /// <summary>
        /// Input fields, one per soil measurement; the handlers attached in OnResume reparse their
        /// text on every change.
        /// </summary>
        private EditText edtOrganicCarbon, edtAvialableNitrogen, edtAvialablePhosphorus, edtAvialablePotassium, edtAvialableSulphur,
                       edtAvialableZinc, edtAvialableIron, edtAvialableBoron, edtAvialableManganese, edtAvialableCopper,edtPH,edtEc;
        /// <summary>
        /// Opens SoilTestResultActivity once the required fields pass the checks in
        /// BtnCalculate_Click.
        /// </summary>
        private Button btnCalculate;
        /// <summary>
        /// Grade labels, one beside each input, each written only by that input's text handler. An
        /// empty grade means missing or unparseable input, and BtnCalculate_Click relies on that
        /// for the three main nutrients.
        /// </summary>
        private TextView txtOrganicCarbonLevel, txtAvialableSulphurLevel, txtAvialableZincLevel, txtAvialableIronLevel, txtAvialableBoronLevel, txtAvialableManganeseLevel, txtAvialableCopperLevel, txtAvialableNitrogenLevel,
                        txtAvialablePhosphorusLevel, txtAvialablePotassiumLevel,txtPHLevel,txtEcLevel;

        /// <summary>
        /// Crop and district exactly as received in the starting Intent; they are never changed
        /// here, only forwarded to the result screen.
        /// </summary>
        private string CropValue;
        private string DistrictValue;
        /// <summary>
        /// Grades of the three main nutrients as enum values, set by their text handlers and sent
        /// as ints by BtnCalculate_Click. They are not reset when a field is cleared, so the button
        /// checks the grade labels instead.
        /// </summary>
        private FertilizersLevel Nitrogenfertilizer, Potassiumfertilizer, Phosphorusfertilizer;


        /// <summary>
        /// Builds the screen once: layout, action bar, view lookups, fonts, label texts, then the
        /// Intent extras. Everything sits in one try block, so an exception is logged and every
        /// later step is skipped, including the remaining field lookups, which then stay null.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                // The base call must come first so the activity is initialised before the layout
                // is set.
                base.OnCreate(savedInstanceState);

                // Must run before any FindViewById below, since they search this layout.
                SetContentView(Resource.Layout.activity_soiltest);

                toolBarHeader = FindViewById<Toolbar>(Resource.Id.toolbar_header);
                // Needs toolBarHeader, which is assigned on the line above.
                SetupActionBar();

                // Looked up inside the toolbar rather than the whole activity. The built-in title
                // is hidden in SetupActionBar, so this TextView is the only header text.
                TextView txtToolBarHeader = toolBarHeader.FindViewById<TextView>(Resource.Id.action_bar_title);
                txtToolBarHeader.Text = Strings.SoilTest;

                // Label views are locals because they only need a font and text once; the inputs
                // are kept as fields for the handlers.
                TextView txtphphos = FindViewById<TextView>(Resource.Id.txtphphos);
                edtPH = FindViewById<EditText>(Resource.Id.edtPH);
                TextView txtEc = FindViewById<TextView>(Resource.Id.txtEc);
                edtEc = FindViewById<EditText>(Resource.Id.edtEc);

                TextView txtorganiccarbon = FindViewById<TextView>(Resource.Id.txtorganiccarbon);
                edtOrganicCarbon = FindViewById<EditText>(Resource.Id.edtorganiccarbon);

                TextView txtAvailableNitrogen = FindViewById<TextView>(Resource.Id.txtAvailableNitrogen);
                edtAvialableNitrogen = FindViewById<EditText>(Resource.Id.edtAvailableNitrogen);

                TextView txtAvailablePhosphorus = FindViewById<TextView>(Resource.Id.txtAvailablePhosphorus);
                edtAvialablePhosphorus = FindViewById<EditText>(Resource.Id.edtAvailablePhosphorus);

                TextView txtAvailablePotassium = FindViewById<TextView>(Resource.Id.txtAvailablePotassium);
                edtAvialablePotassium = FindViewById<EditText>(Resource.Id.edtAvailablePotassium);

                TextView txtAvailableSulphur = FindViewById<TextView>(Resource.Id.txtAvailableSulphur);
                edtAvialableSulphur = FindViewById<EditText>(Resource.Id.edtAvailableSulphur);

                TextView txtAvailableZinc = FindViewById<TextView>(Resource.Id.txtAvailableZinc);
                edtAvialableZinc = FindViewById<EditText>(Resource.Id.edtAvailableZinc);

                TextView txtAvailableIron = FindViewById<TextView>(Resource.Id.txtAvailableIron);
                edtAvialableIron = FindViewById<EditText>(Resource.Id.edtAvailableIron);

                TextView txtAvailableBoron = FindViewById<TextView>(Resource.Id.txtAvailableBoron);
                edtAvialableBoron = FindViewById<EditText>(Resource.Id.edtAvailableBoron);

                TextView txtAvailableManganese = FindViewById<TextView>(Resource.Id.txtAvailableManganese);
                edtAvialableManganese = FindViewById<EditText>(Resource.Id.edtAvailableManganese);

                TextView txtAvailableCopper = FindViewById<TextView>(Resource.Id.txtAvailableCopper);
                edtAvialableCopper = FindViewById<EditText>(Resource.Id.edtAvailableCopper);

               

                // Grade labels start empty until a handler writes them. They are fields because
                // the text handlers write them and the button check reads them.
                txtPHLevel = FindViewById<TextView>(Resource.Id.txtPHLevel);
                txtEcLevel = FindViewById<TextView>(Resource.Id.txtEcLevel);
                txtOrganicCarbonLevel = FindViewById<TextView>(Resource.Id.txtOrganicCarbonLevel);
                txtAvialableSulphurLevel = FindViewById<TextView>(Resource.Id.txtAvialableSulphurLevel);
                txtAvialableZincLevel = FindViewById<TextView>(Resource.Id.txtAvialableZincLevel);
                txtAvialableIronLevel = FindViewById<TextView>(Resource.Id.txtAvialableIronLevel);
                txtAvialableBoronLevel = FindViewById<TextView>(Resource.Id.txtAvialableBoronLevel);
                txtAvialableManganeseLevel = FindViewById<TextView>(Resource.Id.txtAvialableManganeseLevel);
                txtAvialableCopperLevel = FindViewById<TextView>(Resource.Id.txtAvialableCopperLevel);
                txtAvialableNitrogenLevel = FindViewById<TextView>(Resource.Id.txtAvialableNitrogenLevel);
                txtAvialablePhosphorusLevel = FindViewById<TextView>(Resource.Id.txtAvialablePhosphorusLevel);
                txtAvialablePotassiumLevel = FindViewById<TextView>(Resource.Id.txtAvialablePotassiumLevel);


                btnCalculate = FindViewById<Button>(Resource.Id.btnCalculate);

                // The header gets the medium face; every other label, input, the button and each
                // grade view below gets the regular face.
                txtToolBarHeader.SetTypeface(FontFactory.GetUbuntuMedium(this), TypefaceStyle.Normal);
                txtphphos.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                edtPH.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtEc.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                edtEc.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtorganiccarbon.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                edtOrganicCarbon.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtAvailableNitrogen.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                edtAvialableNitrogen.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtAvailablePhosphorus.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                edtAvialablePhosphorus.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtAvailablePotassium.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                edtAvialablePotassium.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtAvailableSulphur.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                edtAvialableSulphur.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtAvailableZinc.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                edtAvialableZinc.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtAvailableIron.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                edtAvialableIron.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtAvailableBoron.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                edtAvialableBoron.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtAvailableManganese.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                edtAvialableManganese.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtAvailableCopper.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                edtAvialableCopper.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                
                btnCalculate.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);

                txtPHLevel.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtEcLevel.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtOrganicCarbonLevel.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtAvialableSulphurLevel.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtAvialableZincLevel.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtAvialableIronLevel.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtAvialableBoronLevel.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtAvialableManganeseLevel.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtAvialableCopperLevel.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtAvialableNitrogenLevel.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtAvialablePhosphorusLevel.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);
                txtAvialablePotassiumLevel.SetTypeface(FontFactory.GetUbuntuRegular(this), TypefaceStyle.Normal);

                // Label texts come from Strings rather than the layout, the same source the toasts
                // in BtnCalculate_Click use for field names.
                txtphphos.Text = Strings.PhPhos;
                txtEc.Text = Strings.Ec;

                txtorganiccarbon.Text = Strings.OrganicCarbon;
                txtAvailableNitrogen.Text = Strings.AvailableNitrogen;
                txtAvailablePhosphorus.Text = Strings.AvailablePhosphorus;
                txtAvailablePotassium.Text = Strings.AvailablePotassium;
                txtAvailableSulphur.Text = Strings.AvailableSulphur;
                txtAvailableZinc.Text = Strings.AvailableZinc;
                txtAvailableIron.Text = Strings.AvailableIron;
                txtAvailableBoron.Text = Strings.AvailableBoron;
                txtAvailableManganese.Text = Strings.AvailableManganese;
                txtAvailableCopper.Text = Strings.AvailableCopper;
                btnCalculate.Text = Strings.Calculate;
                // GetStringExtra returns null when the extra is absent; the value is passed on to
                // the result screen as it is, null included.
                CropValue = Intent.GetStringExtra("Crop");
                DistrictValue = Intent.GetStringExtra("District");

            }
            catch (Exception ex)
            {
                // Only logs; the activity stays open with whatever setup finished before the
                // failure.
                ex.LogException();
            }
        }

        /// <summary>
        /// Handlers are attached here and removed in OnPause, so they run only while the screen is
        /// in the foreground.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            btnCalculate.Click += BtnCalculate_Click;

            edtOrganicCarbon.TextChanged += EdtOrganicCarbon_TextChanged;
            edtAvialableSulphur.TextChanged += EdtAvialableSulphur_TextChanged;
            edtAvialableZinc.TextChanged += EdtAvialableZinc_TextChanged;
            edtAvialableIron.TextChanged += EdtAvialableIron_TextChanged;
            edtAvialableBoron.TextChanged += EdtAvialableBoron_TextChanged;
            edtAvialableManganese.TextChanged += EdtAvialableManganese_TextChanged;
            edtAvialableCopper.TextChanged += EdtAvialableCopper_TextChanged;
            edtAvialableNitrogen.TextChanged += EdtAvialableNitrogen_TextChanged;
            edtAvialablePhosphorus.TextChanged += EdtAvialablePhosphorus_TextChanged;
            edtAvialablePotassium.TextChanged += EdtAvialablePotassium_TextChanged;
            edtPH.TextChanged += EdtPH_TextChanged;
            edtEc.TextChanged += EdtEc_TextChanged;
            // Text restored after the process was killed arrives before these handlers are
            // attached, so the three grades that Calculate sends are taken from it here.
            EdtAvialableNitrogen_TextChanged(edtAvialableNitrogen, new TextChangedEventArgs(edtAvialableNitrogen.Text, 0, 0, 0));
            EdtAvialablePhosphorus_TextChanged(edtAvialablePhosphorus, new TextChangedEventArgs(edtAvialablePhosphorus.Text, 0, 0, 0));
            EdtAvialablePotassium_TextChanged(edtAvialablePotassium, new TextChangedEventArgs(edtAvialablePotassium.Text, 0, 0, 0));
           
        }

        /// <summary>
        /// Mirrors OnResume one for one. Without these removals, the next OnResume would add each
        /// handler a second time, and every change would run it twice.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            btnCalculate.Click -= BtnCalculate_Click;

            edtOrganicCarbon.TextChanged -= EdtOrganicCarbon_TextChanged;
            edtAvialableSulphur.TextChanged-= EdtAvialableSulphur_TextChanged;
            edtAvialableZinc.TextChanged-= EdtAvialableZinc_TextChanged;
            edtAvialableIron.TextChanged-= EdtAvialableIron_TextChanged;
            edtAvialableBoron.TextChanged-= EdtAvialableBoron_TextChanged;
            edtAvialableManganese.TextChanged-= EdtAvialableManganese_TextChanged;
            edtAvialableCopper.TextChanged-= EdtAvialableCopper_TextChanged;
            edtAvialableNitrogen.TextChanged-= EdtAvialableNitrogen_TextChanged;
            edtAvialablePhosphorus.TextChanged-= EdtAvialablePhosphorus_TextChanged;
            edtAvialablePotassium.TextChanged-= EdtAvialablePotassium_TextChanged;
            edtPH.TextChanged -= EdtPH_TextChanged;
            edtEc.TextChanged -= EdtEc_TextChanged;
             
        }

        /// <summary>
        /// Base handling runs first, then Finish is requested explicitly, and the exit transition
        /// from Utils.ExitAnim is applied after that request.
        /// </summary>
        public override void OnBackPressed()
        {
            try
            {
                base.OnBackPressed();
                Finish();
                Utils.ExitAnim(this);
            }
            catch (Exception ex)
            {
                ex.LogException();
            }
        }

        /// <summary>
        /// Routes the toolbar's up arrow to the same path as the hardware back key, so both use the
        /// exit transition.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            try
            {
                int id = item.ItemId;

                #region SwitchCase
                switch (id)
                {
                    // The id the support action bar reports for the home-as-up button enabled in
                    // SetupActionBar.
                    case Android.Resource.Id.Home:
                        OnBackPressed();
                        return true;
                }
                #endregion

                return base.OnOptionsItemSelected(item);
            }
            catch (Exception ex)
            {
                ex.LogException();
                // On failure the item goes to base handling rather than being reported as handled.
                return base.OnOptionsItemSelected(item);
            }
        }

        private void EdtOrganicCarbon_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // e.Text is the whole current content of the field, not just the inserted
                // characters, so the full value is reparsed on each keystroke.
                if (!string.IsNullOrEmpty(e.Text.ToString()))
                {
                    txtOrganicCarbonLevel.Text = Utility.OrganicLevel(Convert.ToDouble(e.Text.ToString()));
                }
                else
                {
                    txtOrganicCarbonLevel.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Blanking the grade on any failure keeps a stale grade from sitting beside text
                // that no longer parses.
                txtOrganicCarbonLevel.Text = string.Empty;
                ex.LogException();
            }
        }

        /// <summary>
        /// Same pattern as the organic carbon handler, using Utility.SulphurLevel; the grade is
        /// only shown and never sent on.
        /// </summary>
        private void EdtAvialableSulphur_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(e.Text.ToString()))
                {
                    txtAvialableSulphurLevel.Text = Utility.SulphurLevel(Convert.ToDouble(e.Text.ToString()));
                }
                else
                {
                    txtAvialableSulphurLevel.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                txtAvialableSulphurLevel.Text = string.Empty;
                ex.LogException();
            }
        }

        /// <summary>
        /// Same pattern with Utility.ZincLevel; display only.
        /// </summary>
        private void EdtAvialableZinc_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(e.Text.ToString()))
                {
                    txtAvialableZincLevel.Text = Utility.ZincLevel(Convert.ToDouble(e.Text.ToString()));
                }
                else
                {
                    txtAvialableZincLevel.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                txtAvialableZincLevel.Text = string.Empty;
                ex.LogException();
            }
        }

        /// <summary>
        /// Same pattern with Utility.IronLevel; display only.
        /// </summary>
        private void EdtAvialableIron_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(e.Text.ToString()))
                {
                    txtAvialableIronLevel.Text = Utility.IronLevel(Convert.ToDouble(e.Text.ToString()));
                }
                else
                {
                    txtAvialableIronLevel.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                txtAvialableIronLevel.Text = string.Empty;
                ex.LogException();
            }
        }

        /// <summary>
        /// Same pattern with Utility.BoronLevel; display only.
        /// </summary>
        private void EdtAvialableBoron_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(e.Text.ToString()))
                {
                    txtAvialableBoronLevel.Text = Utility.BoronLevel(Convert.ToDouble(e.Text.ToString()));
                }
                else
                {
                    txtAvialableBoronLevel.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                txtAvialableBoronLevel.Text = string.Empty;
                ex.LogException();
            }
        }

        /// <summary>
        /// Same pattern with Utility.ManganeseLevel; display only.
        /// </summary>
        private void EdtAvialableManganese_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(e.Text.ToString()))
                {
                    txtAvialableManganeseLevel.Text = Utility.ManganeseLevel(Convert.ToDouble(e.Text.ToString()));
                }
                else
                {
                    txtAvialableManganeseLevel.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                txtAvialableManganeseLevel.Text = string.Empty;
                ex.LogException();
            }
        }

        /// <summary>
        /// Same pattern with Utility.CoppeerLevel; display only.
        /// </summary>
        private void EdtAvialableCopper_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(e.Text.ToString()))
                {
                    txtAvialableCopperLevel.Text = Utility.CoppeerLevel(Convert.ToDouble(e.Text.ToString()));
                }
                else
                {
                    txtAvialableCopperLevel.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                txtAvialableCopperLevel.Text = string.Empty;
                ex.LogException();
            }
        }

        /// <summary>
        /// Besides showing the grade, maps it to Nitrogenfertilizer: text equal to Strings.Low,
        /// Strings.Arbitrator or Strings.Hight gives Low, Medium or More. The comparison is exact
        /// and case-sensitive, so a grade string that matches none of the three leaves the field as
        /// it was.
        /// </summary>
        private void EdtAvialableNitrogen_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(e.Text.ToString()))
                {                   
                    txtAvialableNitrogenLevel.Text = Utility.NitrogenLevel(Convert.ToDouble(e.Text.ToString()));

                   // Compares against the label just written, so the stored enum follows whatever
                   // grade is on screen.
                   if(txtAvialableNitrogenLevel.Text.Equals(Strings.Low))
                    {
                        Nitrogenfertilizer = FertilizersLevel.Low;
                    }
                   else if (txtAvialableNitrogenLevel.Text.Equals(Strings.Arbitrator))
                    {
                        Nitrogenfertilizer = FertilizersLevel.Medium;
                    }
                   else if (txtAvialableNitrogenLevel.Text.Equals(Strings.Hight))
                    {
                        Nitrogenfertilizer = FertilizersLevel.More;
                    }                    
                }
                else
                {
                    // Clearing the text clears only the label; Nitrogenfertilizer keeps its last
                    // value, and the empty label is what stops BtnCalculate_Click.
                    txtAvialableNitrogenLevel.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // A failed parse, for example "-" alone, lands here. The empty label blocks
                // Calculate even though the enum still holds the previous grade.
                txtAvialableNitrogenLevel.Text = string.Empty;
                ex.LogException();
            }
        }

        /// <summary>
        /// Same mapping as the nitrogen handler, with Utility.PhosphorusLevel feeding
        /// Phosphorusfertilizer.
        /// </summary>
        private void EdtAvialablePhosphorus_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(e.Text.ToString()))
                {
                    txtAvialablePhosphorusLevel.Text = Utility.PhosphorusLevel(Convert.ToDouble(e.Text.ToString()));

                    if (txtAvialablePhosphorusLevel.Text.Equals(Strings.Low))
                    {
                        Phosphorusfertilizer = FertilizersLevel.Low;
                    }
                    else if (txtAvialablePhosphorusLevel.Text.Equals(Strings.Arbitrator))
                    {
                        Phosphorusfertilizer = FertilizersLevel.Medium;
                    }
                    else if (txtAvialablePhosphorusLevel.Text.Equals(Strings.Hight))
                    {
                        Phosphorusfertilizer = FertilizersLevel.More;
                    }
                }
                else
                {
                    // As with nitrogen, only the label is cleared; Phosphorusfertilizer keeps its
                    // last value.
                    txtAvialablePhosphorusLevel.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                txtAvialablePhosphorusLevel.Text = string.Empty;
                ex.LogException();
            }
        }

        /// <summary>
        /// Same mapping as the nitrogen handler, with Utility.PotassiumLevel feeding
        /// Potassiumfertilizer.
        /// </summary>
        private void EdtAvialablePotassium_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(e.Text.ToString()))
                {
                    txtAvialablePotassiumLevel.Text = Utility.PotassiumLevel(Convert.ToDouble(e.Text.ToString()));

                    if (txtAvialablePotassiumLevel.Text.Equals(Strings.Low))
                    {
                        Potassiumfertilizer = FertilizersLevel.Low;
                    }
                    else if (txtAvialablePotassiumLevel.Text.Equals(Strings.Arbitrator))
                    {
                        Potassiumfertilizer = FertilizersLevel.Medium;
                    }
                    else if (txtAvialablePotassiumLevel.Text.Equals(Strings.Hight))
                    {
                        Potassiumfertilizer = FertilizersLevel.More;
                    }
                }
                else
                {
                    // As with nitrogen, only the label is cleared; Potassiumfertilizer keeps its
                    // last value.
                    txtAvialablePotassiumLevel.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                txtAvialablePotassiumLevel.Text = string.Empty;
                ex.LogException();
            }
        }

        /// <summary>
        /// Grades pH with Utility.PhLevel, following the same empty and parse-failure rules as the
        /// other fields; the result is display only.
        /// </summary>
        private void EdtPH_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(e.Text.ToString()))
                {
                    txtPHLevel.Text = Utility.PhLevel(Convert.ToDouble(e.Text.ToString()));
                }
                else
                {
                    txtPHLevel.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                txtPHLevel.Text = string.Empty;
                ex.LogException();
            }
        }


        /// <summary>
        /// Grades EC with Utility.EcLevel; display only, with the same clearing on empty or failed
        /// input.
        /// </summary>
        private void EdtEc_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(e.Text.ToString()))
                {
                    txtEcLevel.Text = Utility.EcLevel(Convert.ToDouble(e.Text.ToString()));
                }
                else
                {
                    txtEcLevel.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                txtEcLevel.Text = string.Empty;
                ex.LogException();
            }
        }

        /// <summary>
        /// Checks the fields in a fixed order and stops at the first problem with a single toast.
        /// Example: organic carbon is filled, but the nitrogen text failed to parse so its label is
        /// empty; the toast names available nitrogen, and phosphorus and potassium are not checked
        /// at all.
        /// </summary>
        private void BtnCalculate_Click(object sender, EventArgs e)
        {
            try
            {
                // Only organic carbon and the three main nutrients are required, and the three
                // must show a grade; pH, EC and the micronutrients are graded on screen but never
                // sent on, so an empty one does not block the result.
                if(string.IsNullOrEmpty(edtOrganicCarbon.Text))
                {
                    // The field name is lowercased and placed into the format slot of
                    // Strings.PleaseEntermsg.
                    Utils.ToastMessage(string.Format(Strings.PleaseEntermsg, Strings.OrganicCarbon.ToLower()));
                    return;
                }
                // Checking the label as well as the input catches text that failed to parse,
                // because the handler's catch clears only the label.
                if (string.IsNullOrEmpty(edtAvialableNitrogen.Text) || string.IsNullOrEmpty(txtAvialableNitrogenLevel.Text))
                {
                    Utils.ToastMessage(string.Format(Strings.PleaseEntermsg, Strings.AvailableNitrogen.ToLower()));
                    return;
                }
                if (string.IsNullOrEmpty(edtAvialablePhosphorus.Text) || string.IsNullOrEmpty(txtAvialablePhosphorusLevel.Text))
                {
                    Utils.ToastMessage(string.Format(Strings.PleaseEntermsg, Strings.AvailablePhosphorus.ToLower()));
                    return;
                }
                if (string.IsNullOrEmpty(edtAvialablePotassium.Text) || string.IsNullOrEmpty(txtAvialablePotassiumLevel.Text))
                {
                    Utils.ToastMessage(string.Format(Strings.PleaseEntermsg, Strings.AvailablePotassium.ToLower()));
                    return;
                }

                // The extras carry crop and district unchanged, plus the three grades under the
                // keys "Nitrogen", "Phosphorus" and "Potassium"; the result screen has to read the
                // same keys.
                Intent intent = new Intent(this, typeof(SoilTestResultActivity));
                intent.PutExtra("Crop", CropValue);
                intent.PutExtra("District", DistrictValue);
                // Enums are sent as their int values, so the receiver has to cast back to
                // FertilizersLevel.
                intent.PutExtra("Nitrogen", (int)Nitrogenfertilizer);
                intent.PutExtra("Phosphorus", (int)Phosphorusfertilizer);
                intent.PutExtra("Potassium", (int)Potassiumfertilizer);

                // This activity is not finished, so going back from the result returns here with
                // the fields as typed; EnterAnim is applied after StartActivity.
                StartActivity(intent);
                Utils.EnterAnim(this);
                             
            }
            catch (Exception ex)
            {
                // Only logs; no toast is shown, and the result screen does not open.
                ex.LogException();
            }
        }

        /// <summary>
        /// Installs the toolbar as the support action bar with its built-in title hidden and a
        /// back-arrow up button. Clicks on that button reach OnOptionsItemSelected as
        /// Android.Resource.Id.Home.
        /// </summary>
        private void SetupActionBar()
        {
            try
            {
                SetSupportActionBar(toolBarHeader);
                // Hidden because OnCreate writes the header into the toolbar's own
                // action_bar_title TextView.
                SupportActionBar.SetDisplayShowTitleEnabled(false);
                SupportActionBar.SetHomeButtonEnabled(true);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                // The drawable replaces the default up indicator; it has no effect unless the two
                // calls above enable the home button.
                SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_arrow_back);
            }
            catch (Exception ex)
            {
                // Only logs; OnCreate carries on with the view lookups after this returns.
                ex.LogException();
            }
        }
    }
}
