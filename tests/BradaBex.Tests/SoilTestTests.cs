/*
 * Drives the app through Phone's helpers. Each test starts from the launcher, picks a crop by its
 * list position and, optionally, a second choice. It then sends commands and checks the returned
 * screen text, where each view appears as a line indented by two spaces in the form "id: text".
 * The tests cover grades shown while typing, Calculate's required-field checks in order, the doses
 * on the result screen, and closing screens with back and up.
 */
using Xunit;

namespace BradaBex.Tests
{
    /// <summary>Jobs 7 to 9 and 14: grading, Calculate, the result and the way back.</summary>
    public class SoilTestTests
    {
        [Fact]
        public void Grading_EachFieldShowsItsGradeAsItIsTyped()
        {
            // Crop 3 is picked with no second choice, which is enough for grading because grades
            // do not depend on the crop.
            var device = Phone.AtSoilTest(3);
            var fields = new[]
            {
                ("edtPH 6.5", "txtPHLevel: ఆమ్లం"),
                ("edtEc 1.2", "txtEcLevel: ఎక్కువ"),
                ("edtorganiccarbon 0.6", "txtOrganicCarbonLevel: మధ్యస్తము"),
                ("edtAvailableNitrogen 300", "txtAvialableNitrogenLevel: మధ్యస్తము"),
                ("edtAvailablePhosphorus 5", "txtAvialablePhosphorusLevel: తక్కువ"),
                ("edtAvailablePotassium 300", "txtAvialablePotassiumLevel: ఎక్కువ"),
                ("edtAvailableSulphur 12", "txtAvialableSulphurLevel: మద్యస్తము"),
                ("edtAvailableZinc 0.7", "txtAvialableZincLevel: సరిపడినంత"),
                ("edtAvailableIron 3", "txtAvialableIronLevel: తక్కువ"),
                ("edtAvailableBoron 0.6", "txtAvialableBoronLevel: సరిపడినంత"),
                ("edtAvailableManganese 1", "txtAvialableManganeseLevel: తక్కువ"),
                ("edtAvailableCopper 0.3", "txtAvialableCopperLevel: సరిపడినంత"),
            };
            // Each Run returns the screen after that single command. Matching with two leading
            // spaces and a trailing newline makes each grade match a whole line rather than a
            // prefix.
            foreach (var (typing, grade) in fields)
                Assert.Contains("  " + grade + "\n", device.Run("type " + typing));

            // Typing a field with no value clears it, and its grade line becomes empty.
            Assert.Contains("  txtAvialableNitrogenLevel: \n", device.Run("type edtAvailableNitrogen"));
        }

        [Fact]
        public void Calculate_AsksForTheFirstEmptyFieldThenSendsTheGrades()
        {
            var device = Phone.AtSoilTest(18, 3);

            // With every field empty, the first toast asks for organic carbon. Each later tap
            // fills one more field and asks for the next, in the order nitrogen, phosphorus,
            // potassium. Those messages use the lower-cased Strings label.
            Assert.Contains("toast: Please enter organic carbon %/సేంద్రీయ కర్బనం %\n", device.Run("tap btnCalculate"));
            Assert.Contains("toast: Please enter " + Strings.AvailableNitrogen.ToLower() + "\n", device.Do("type edtorganiccarbon 0.4", "tap btnCalculate"));
            Assert.Contains("toast: Please enter " + Strings.AvailablePhosphorus.ToLower() + "\n", device.Do("type edtAvailableNitrogen 600", "tap btnCalculate"));
            Assert.Contains("toast: Please enter " + Strings.AvailablePotassium.ToLower() + "\n", device.Do("type edtAvailablePhosphorus 12", "tap btnCalculate"));

            // With nitrogen 600, phosphorus 12 and potassium 50, the header shows Nitrogen=2,
            // Phosphorus=1 and Potassium=0. By RulesTests' bands these are high (at least 560),
            // medium (10 up to 25) and low (below 120). So grades are sent as 0 low, 1 medium and
            // 2 high.
            string screen = device.Do("type edtAvailablePotassium 50", "tap btnCalculate");

            Assert.StartsWith("[SoilTestResultActivity Crop=చెరకు/Sugar cane District=E.Godavari Nitrogen=2 Phosphorus=1 Potassium=0]\n", screen);
        }

        [Fact]
        public void Result_ShowsBothCombinationsForTheGrades()
        {
            // Screen reads the current screen without sending a command. The inputs are medium
            // nitrogen, low phosphorus and high potassium.
            string screen = Phone.AtSugarCaneResult().Screen();

            Assert.Contains("  txtHeader: చెరకు/Sugar cane\n", screen);
            // Combination 1 uses Single superphosphate for phosphorus and MOP for potassium.
            // Combination 2 shows the same potassium dose of 59.8.
            Assert.Contains("  txtCom1NValue: 145.4\n  txtFertilizer1P: " + Strings.Singlesuperphosohate + "\n  txtCom1PValue: 312.5\n  txtFertilizer1K: " + Strings.MOP + "\n  txtCom1KValue: 59.8\n", screen);
            Assert.Contains("  txtCom2NValue: 87\n  txtFertilizer2P: " + Strings.Urea + "\n  txtCom2PValue: 139.3\n  txtFertilizer2K: " + Strings.MOP + "\n  txtCom2KValue: 59.8\n", screen);
            foreach (string text in new[] { "txtCombination1: Combination 1", "txtCombination2: Combination 2", "txtSuggestionSprayZinc: " + Strings.SuggestionsprayZinc, "txtSuggestionSoilBoron: " + Strings.SuggestionsoilBoron, "txtKeyPoint4: " + Strings.KeyPoint4 })
                Assert.Contains("  " + text + "\n", screen);
        }

        /// <summary>
        /// Each row gives the crop position, the optional second choice and the six expected doses.
        /// Compare crop 18 with district 7 here against district 3 in the previous test: N1 is
        /// 195.3 instead of 145.4 and P2 is 201.7 instead of 139.3, while P1 stays at 312.5 and
        /// both K values stay at 59.8.
        /// </summary>
        [Theory]
        [InlineData(3, null, "17.4", "156.3", "0", "43.5", "0.5", "0")]
        [InlineData(7, 1, "26", "125", "24.9", "34.8", "15.6", "24.9")]
        [InlineData(18, 7, "195.3", "312.5", "59.8", "87", "201.7", "59.8")]
        public void Result_TakesTheRowOfTheCropAndItsSecondChoice(int crop, int? second, string n1, string p1, string k1, string n2, string p2, string k2)
        {
            // Every row uses the same medium, low and high inputs, so the differences come only
            // from the crop and the second choice.
            string screen = Phone.AtSoilTest(crop, second).CalculateMediumLowHigh();

            Assert.Contains($"  txtCom1NValue: {n1}\n", screen);
            Assert.Contains($"  txtCom1PValue: {p1}\n", screen);
            Assert.Contains($"  txtCom1KValue: {k1}\n", screen);
            Assert.Contains($"  txtCom2NValue: {n2}\n", screen);
            Assert.Contains($"  txtCom2PValue: {p2}\n", screen);
            Assert.Contains($"  txtCom2KValue: {k2}\n", screen);
        }

        [Fact]
        public void BackAndUp_CloseTheScreenOnTopWithTheExitTransition()
        {
            var device = Phone.AtSugarCaneResult();

            // Up on the result screen returns to the soil test screen with the hold/fade_out exit
            // transition.
            string screen = device.Run("up");
            Assert.StartsWith("[SoilTestActivity ", screen);
            Assert.Contains("transition: hold/fade_out\n", screen);
            // Calculate opens the result again without any toast, so the typed values survived the
            // return.
            Assert.StartsWith("[SoilTestResultActivity ", device.Run("tap btnCalculate"));
            Assert.StartsWith("[SoilTestActivity ", device.Run("back"));
            // MainActivity holds btnYes, which reopens the soil test directly.
            Assert.StartsWith("[MainActivity]\n", device.Run("up"));
            Assert.StartsWith("[SoilTestActivity ", device.Run("tap btnYes"));
            // Back gives the same exit transition as up.
            screen = device.Run("back");
            Assert.StartsWith("[MainActivity]\n", screen);
            Assert.Contains("transition: hold/fade_out\n", screen);
        }
    }
}
