/*
 * Checks the grading bands and the dose-table lookup directly on Utility, without driving the app.
 * The theory calls each grading method by name through reflection, with values just below, on and
 * above band boundaries. It compares the result with the Strings field named by the expected
 * grade. The SoilTestResult facts check that some rows are keyed by the second choice, and that
 * unmatched crops or keys still return a unit object.
 */
using Xunit;

namespace BradaBex.Tests
{
    /// <summary>The rules the jobs rest on: the grading bands and the dose table's lookup.</summary>
    public class RulesTests
    {
        /// <summary>
        /// Each group brackets a boundary. For example, PhLevel gives Acidic at 6.9, Neutral at 7
        /// and 7.2, and Basic at 7.5. ZincLevel is still Low at 0.55 and gives More at 0.6, so its
        /// boundary lies above 0.55 and no higher than 0.6.
        /// </summary>
        [Theory]
        [InlineData(nameof(Utility.PhLevel), 6.9, nameof(Strings.Acidic))]
        [InlineData(nameof(Utility.PhLevel), 7, nameof(Strings.Neutral))]
        [InlineData(nameof(Utility.PhLevel), 7.2, nameof(Strings.Neutral))]
        [InlineData(nameof(Utility.PhLevel), 7.5, nameof(Strings.Basic))]
        [InlineData(nameof(Utility.EcLevel), 0.5, nameof(Strings.Low))]
        [InlineData(nameof(Utility.EcLevel), 0.6, nameof(Strings.Arbitrator))]
        [InlineData(nameof(Utility.EcLevel), 1, nameof(Strings.Hight))]
        [InlineData(nameof(Utility.OrganicLevel), 0.49, nameof(Strings.Low))]
        [InlineData(nameof(Utility.OrganicLevel), 0.5, nameof(Strings.Arbitrator))]
        [InlineData(nameof(Utility.OrganicLevel), 0.75, nameof(Strings.Hight))]
        [InlineData(nameof(Utility.NitrogenLevel), 279, nameof(Strings.Low))]
        [InlineData(nameof(Utility.NitrogenLevel), 280, nameof(Strings.Arbitrator))]
        [InlineData(nameof(Utility.NitrogenLevel), 560, nameof(Strings.Hight))]
        [InlineData(nameof(Utility.PhosphorusLevel), 9.9, nameof(Strings.Low))]
        [InlineData(nameof(Utility.PhosphorusLevel), 10, nameof(Strings.Arbitrator))]
        [InlineData(nameof(Utility.PhosphorusLevel), 25, nameof(Strings.Hight))]
        [InlineData(nameof(Utility.PotassiumLevel), 119, nameof(Strings.Low))]
        [InlineData(nameof(Utility.PotassiumLevel), 120, nameof(Strings.Arbitrator))]
        [InlineData(nameof(Utility.PotassiumLevel), 280, nameof(Strings.Hight))]
        [InlineData(nameof(Utility.SulphurLevel), 9.9, nameof(Strings.Low))]
        [InlineData(nameof(Utility.SulphurLevel), 10, nameof(Strings.SulphurMedium))]
        [InlineData(nameof(Utility.SulphurLevel), 15, nameof(Strings.Hight))]
        [InlineData(nameof(Utility.ZincLevel), 0.5, nameof(Strings.Low))]
        [InlineData(nameof(Utility.ZincLevel), 0.55, nameof(Strings.Low))]
        [InlineData(nameof(Utility.ZincLevel), 0.6, nameof(Strings.More))]
        [InlineData(nameof(Utility.IronLevel), 4, nameof(Strings.Low))]
        [InlineData(nameof(Utility.IronLevel), 4.5, nameof(Strings.Low))]
        [InlineData(nameof(Utility.IronLevel), 5, nameof(Strings.More))]
        [InlineData(nameof(Utility.BoronLevel), 0.49, nameof(Strings.Low))]
        [InlineData(nameof(Utility.BoronLevel), 0.495, nameof(Strings.Low))]
        [InlineData(nameof(Utility.BoronLevel), 0.5, nameof(Strings.More))]
        [InlineData(nameof(Utility.ManganeseLevel), 1.9, nameof(Strings.Low))]
        [InlineData(nameof(Utility.ManganeseLevel), 1.95, nameof(Strings.Low))]
        [InlineData(nameof(Utility.ManganeseLevel), 2, nameof(Strings.More))]
        [InlineData(nameof(Utility.CoppeerLevel), 0.19, nameof(Strings.Low))]
        [InlineData(nameof(Utility.CoppeerLevel), 0.195, nameof(Strings.Low))]
        [InlineData(nameof(Utility.CoppeerLevel), 0.2, nameof(Strings.Suficient))]
        public void Grading_FollowsEachRulesBandsAndBoundaries(string rule, double value, string grade)
        {
            // The grade is passed as a field name, so its text is read from the static Strings
            // field. A null grade would expect the empty string.
            string expected = grade == null ? "" : (string)typeof(Strings).GetField(grade).GetValue(null);

            // The method named by rule must be public and static and take one double. Invoke
            // returns object, so Equal compares the string values through Equals.
            Assert.Equal(expected, typeof(Utility).GetMethod(rule).Invoke(null, new object[] { value }));
        }

        [Fact]
        public void SoilTestResult_KeysSomeCropsBySecondChoiceAndIgnoresItForTheRest()
        {
            // The first Urea dose for Maize differs by season: 260.4 for Rabi against 217 for
            // Kharif. This shows that the second choice selects the row for Maize.
            Assert.Equal(260.4, Utility.SoilTestResult(Strings.Maize, Strings.Rabi).CB1NUrea[0]);
            Assert.Equal(217, Utility.SoilTestResult(Strings.Maize, Strings.WriteKahrif).CB1NUrea[0]);
            Assert.Equal(21.7, Utility.SoilTestResult(Strings.Redgram, Strings.Rabi).CB1NUrea[0]);
            // Sugarcane is keyed by district, so Nellore picks its own row.
            Assert.Equal(244.125, Utility.SoilTestResult(Strings.Sugarcane, Strings.Nellore).CB1NUrea[0]);
        }

        [Fact]
        public void SoilTestResult_GivesAnEmptyUnitForACropOrKeyWithNoRow()
        {
            // For a key with no row, the lookup still returns a unit, but its arrays are null.
            Assert.Null(Utility.SoilTestResult(Strings.Sugarcane, "").CB1NUrea);
            // An unknown crop also returns an object rather than null, so reading Crop does not
            // throw.
            Assert.Null(Utility.SoilTestResult("Wheat", "").Crop);
        }
    }
}
