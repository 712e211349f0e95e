using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace BradaBex.Tests
{
    /// <summary>Jobs 1 to 5 and 15: the launch screens and the crop screen.</summary>
    public class CropScreenTests
    {
        [Fact]
        public void Launch_StartOpensTheCropScreenAndTheSplashLeavesTheStack()
        {
            var device = Phone.Start();
            // The splash screen prints its activity with the theme from its registration, then its
            // one view that has an id; StartsWith pins these as the first lines.
            Assert.StartsWith("[SplashActivity theme=@style/SplashTheme]\n  start_button: Start\n", device.Screen());

            string screen = device.Run("tap start_button");

            Assert.StartsWith("[MainActivity]\n", screen);
            foreach (string text in new[] { "txtTitle: Fertilizer Calculator", "txtMainLine: Select crop/ పంట", "txtSoilTest: Soil test/భూసార పరీక్షలు", "btnYes: Yes/అవును", "btnNo: No/లేదు", "transition: fade_in/hold" })
                Assert.Contains(text + "\n", screen);
            // Back from the crop screen closes the app, which shows that the splash activity
            // finished rather than staying under MainActivity.
            Assert.StartsWith("app closed", device.Run("back"));
        }

        [Fact]
        public void Landing_StartOpensTheCropScreen()
        {
            // Starts the named activity instead of the launcher one; its Start button leads to the
            // same crop screen with the same fade_in/hold transition.
            var device = Phone.Start("LandingActivity");
            Assert.Contains("btnStart: Start\n", device.Screen());

            string screen = device.Run("tap btnStart");

            Assert.StartsWith("[MainActivity]\n", screen);
            Assert.Contains("transition: fade_in/hold\n", screen);
            Assert.StartsWith("app closed", device.Run("back"));
        }

        [Fact]
        public void CropChoice_ShowsTheCropsAndTheSecondRowThatTheCropNeeds()
        {
            var device = Phone.Start();
            device.Run("tap start_button");

            string dialog = device.Run("tap rltSelectCrop");
            // The crop dialog lists every entry of Utility.SelectCropList in order, numbered from
            // 0, with none checked before the first pick.
            Assert.Contains("dialog: Select crop/ పంట\n" + string.Concat(Utility.SelectCropList().Select((crop, i) => "  ( ) " + i + " " + crop + "\n")), dialog);

            // Crop 18 is sugar cane, whose second row asks for a district; pick 3 of that list
            // gives E.Godavari.
            string screen = device.Do("pick 18", "tap rltSelectDistrict", "pick 3");
            Assert.Contains("txtSelectCropValue: చెరకు/Sugar cane\n  txtSelectDistrict: Select District\n  rltSelectDistrict\n  txtSelectDistrictValue: E.Godavari\n", screen);
            // Reopening the dialog marks the earlier pick with (x).
            Assert.Contains("  (x) 18 చెరకు/Sugar cane\n", device.Run("tap rltSelectCrop"));

            // Changing to crop 10 renames the second row to Select Region and clears the value
            // picked for the old crop.
            screen = device.Run("pick 10");
            Assert.Contains("txtSelectDistrict: Select Region\n  rltSelectDistrict\n  txtSelectDistrictValue: \n", screen);
            Assert.Contains("txtSelectDistrict: Select Type\n  rltSelectDistrict\n", device.Do("tap rltSelectCrop", "pick 17"));
            Assert.Contains("txtSelectDistrict: Select Type\n  rltSelectDistrict\n", device.Do("tap rltSelectCrop", "pick 1"));
            // Crops 17 and 1 keep a Select Type row, while crop 3 hides the row: both views print
            // as (gone) but keep their last text.
            Assert.Contains("txtSelectDistrict (gone): Select Type\n  rltSelectDistrict (gone)\n", device.Do("tap rltSelectCrop", "pick 3"));
        }

        [Theory]
        [InlineData(18, "Select District", nameof(Utility.SelectDistrictList))]
        [InlineData(7, "Select Type", nameof(Utility.SelectType))]
        [InlineData(1, "Select Type", nameof(Utility.SelectMaize))]
        [InlineData(10, "Select Region", nameof(Utility.SelectRegion))]
        [InlineData(17, "Select Type", nameof(Utility.SelectCottonType))]
        public void SecondChoice_ShowsTheCropsListAndThePick(int crop, string title, string list)
        {
            var device = Phone.Start();
            device.Do("tap start_button", "tap rltSelectCrop", "pick " + crop);
            // Calls the static, parameterless Utility method that the InlineData names, so the
            // dialog is compared with that list item by item.
            var items = (List<string>)typeof(Utility).GetMethod(list).Invoke(null, null);

            string dialog = device.Run("tap rltSelectDistrict");

            Assert.Contains("dialog: " + title + "\n" + string.Concat(items.Select((item, i) => "  ( ) " + i + " " + item + "\n")), dialog);
            // Picking item 1 shows that item as the row's value.
            Assert.Contains("txtSelectDistrictValue: " + items[1] + "\n", device.Run("pick 1"));
        }

        [Fact]
        public void Yes_ChecksTheChoicesThenOpensTheSoilTestWithThem()
        {
            var device = Phone.Start();
            device.Run("tap start_button");

            // Yes checks the crop first and the second row next, and each missing choice gives its
            // own toast.
            Assert.Contains("toast: Please Select Any Crop\n", device.Run("tap btnYes"));
            Assert.Contains("toast: Please Select Any District\n", device.Do("tap rltSelectCrop", "pick 18", "tap btnYes"));
            string screen = device.Do("tap rltSelectDistrict", "pick 3", "tap btnYes");
            // With both chosen, the soil-test activity opens with the crop and the district as
            // intent extras, which the device prints in the activity header.
            Assert.StartsWith("[SoilTestActivity Crop=చెరకు/Sugar cane District=E.Godavari]\n", screen);
            Assert.Contains("transition: fade_in/hold\n", screen);

            // After back, crop 3 has no second row, so the soil-test screen gets only a Crop
            // extra, even though a district was picked before.
            Assert.StartsWith("[SoilTestActivity Crop=కంది/Redgram]\n", device.Do("back", "tap rltSelectCrop", "pick 3", "tap btnYes"));
        }

        [Fact]
        public void RecentsAndStatusBar_EachScreenSetsThem()
        {
            var device = Phone.Start();
            // The splash, crop and soil-test screens each set the recents entry (label, ARGB
            // colour, icon) and the status bar to the same colour.
            foreach (string screen in new[] { device.Screen(), device.Run("tap start_button"), device.Do("tap rltSelectCrop", "pick 3", "tap btnYes") })
            {
                Assert.Contains("recents: BradaBex #FF2E7D32 icon\n", screen);
                Assert.Contains("status bar: #FF2E7D32\n", screen);
            }
        }
    }
}
