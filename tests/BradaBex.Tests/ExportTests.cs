using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BradaBex.Tests
{
    /// <summary>Jobs 6 and 10 to 14: the guide screen, Download and Share, and the snapshot's clean-up.</summary>
    public class ExportTests
    {
        /// <summary>
        /// Prefix of the content URI the file provider gives for files under external storage; the
        /// tests append the path below that root, such as Download/sugarcane.pdf.
        /// </summary>
        const string Provider = "content://com.bradabex.droid.provider/external_files/";

        [Theory]
        [InlineData(18, 3, "చెరకు/Sugar cane", "sugarcane.pdf")]
        [InlineData(2, 0, "సజ్జ/Bajra", "bhajra.pdf")]
        [InlineData(20, null, "ఉల్లి/Onion", "onoin.pdf")]
        public void No_ChecksTheChoicesThenShowsTheCropsGuide(int crop, int? second, string title, string pdf)
        {
            var device = Phone.Start();
            Assert.Contains("toast: Please Select Any Crop\n", device.Do("tap start_button", "tap btnNo"));
            device.Do("tap rltSelectCrop", "pick " + crop);
            if (second != null) device.Do("tap rltSelectDistrict", "pick " + second);

            string screen = device.Run("tap btnNo");

            // The guide opens with the title and the asset name as extras; the PDF view shows that
            // asset from page 1, and each guide asset here counts one page.
            Assert.StartsWith("[PdfPreviewActivity Title=" + title + " Pdf=" + pdf + "]\n", screen);
            Assert.Contains("  tvHeader: " + title + "\n", screen);
            Assert.Contains("  pdfView: " + pdf + " page 1 of 1\n", screen);
        }

        /// <summary>
        /// Leaves a device on the sugar-cane guide (crop 18, district 3) at the given API level,
        /// which is 28 unless another is passed.
        /// </summary>
        static AndroidDevice.Device AtSugarCaneGuide(int apiLevel = 28)
        {
            var device = Phone.Start(apiLevel: apiLevel);
            device.Do("tap start_button", "tap rltSelectCrop", "pick 18", "tap rltSelectDistrict", "pick 3", "tap btnNo");
            return device;
        }

        [Fact]
        public void GuideDownload_DeniedAsksToAllowStorage()
        {
            var device = AtSugarCaneGuide();

            // Download asks for both storage permissions in one request; a denial only shows a
            // toast and writes no copy.
            Assert.Contains("permission? android.permission.READ_EXTERNAL_STORAGE, android.permission.WRITE_EXTERNAL_STORAGE (allow | deny)\n", device.Run("tap btnDownload"));
            Assert.Contains("toast: Please Allow Storage Permission\n", device.Run("deny"));
            Assert.False(File.Exists(Path.Combine(Phone.Storage, "Download", "sugarcane.pdf")));
        }

        [Fact]
        public void Exports_OnApi23AskForStorageFirst()
        {
            const string Asked = "permission? android.permission.READ_EXTERNAL_STORAGE, android.permission.WRITE_EXTERNAL_STORAGE (allow | deny)\n";

            // At API 23, the guide's Share and the result's Download also ask before they touch
            // storage.
            Assert.Contains(Asked, AtSugarCaneGuide(23).Run("tap btnShare"));
            Assert.Contains(Asked, Phone.AtSugarCaneResult(23).Run("tap btnReferDownload"));
        }

        [Fact]
        public void GuideDownload_CopiesTheGuideAndNotifies()
        {
            var device = AtSugarCaneGuide();
            string copy = Path.Combine(Phone.Storage, "Download", "sugarcane.pdf");

            string screen = device.Do("tap btnDownload", "allow");

            // The copy must match the bundled asset byte for byte; the asset is read from the
            // test's own output folder.
            Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Assets", "sugarcane.pdf")), File.ReadAllBytes(copy));
            Assert.Contains("toast: " + copy + "\n", screen);
            Assert.DoesNotContain("hud:", screen);
            // The notification, id 1337, opens the copy through a VIEW intent on its content URI
            // with read permission granted.
            Assert.Contains("notification 1337: Download completed / sugarcane.pdf -> android.intent.action.VIEW application/pdf " + Provider + "Download/sugarcane.pdf GrantReadUriPermission\n", screen);
            // A second download after the grant asks for nothing more.
            Assert.DoesNotContain("permission?", device.Run("tap btnDownload"));
        }

        [Fact]
        public void GuideShare_CopiesTheGuideAndOffersIt()
        {
            var device = AtSugarCaneGuide();

            string screen = device.Do("tap btnShare", "allow");

            Assert.True(File.Exists(Path.Combine(Phone.Storage, "Download", "sugarcane.pdf")));
            // Share makes the same copy, then offers it through a chooser that wraps a SEND intent
            // whose stream is the copy's content URI.
            Assert.Contains("intent: android.intent.action.CHOOSER android.intent.extra.INTENT=[android.intent.action.SEND application/pdf GrantReadUriPermission android.intent.extra.STREAM=" + Provider + "Download/sugarcane.pdf] android.intent.extra.TITLE=Share Pdf via\n", screen);
        }

        [Fact]
        public void ResultDownload_SavesTheSnapshotAndItsPdfThenNotifies()
        {
            var device = Phone.AtSugarCaneResult();

            // Once the permissions are allowed, the wait HUD shows until the export is done; "wait
            // 4" gives the device 4 seconds before the screen is read.
            Assert.Contains("hud: Please wait..\n", device.Do("tap btnReferDownload", "allow"));
            string screen = device.Run("wait 4");

            byte[] png = File.ReadAllBytes(Path.Combine(Phone.Storage, "BradaBex.png"));
            // Bytes 1 to 3 of the PNG signature spell PNG; byte 0 is 0x89.
            Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(png, 1, 3));
            // Width and height are the big-endian ints at offsets 16 and 20, after the 8-byte
            // signature and the IHDR chunk's length and type; a width of 1080 is the bytes 00 00
            // 04 38.
            int width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19], height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23];
            string pdf = Directory.GetFiles(Path.Combine(Phone.Storage, "Download")).Single();
            // Single requires that the Download folder hold exactly one file, named BradaBex_
            // followed by groups of 8 and 6 digits.
            Assert.Matches(@"BradaBex_\d{8}_\d{6}\.pdf$", pdf);
            string text = File.ReadAllText(pdf);
            Assert.StartsWith("%PDF-", text);
            Assert.Contains("/Count 1 ", text);
            // The one page is three times the snapshot's size, so a width of 1080 pixels gives a
            // MediaBox width of 3240.
            Assert.Contains("/MediaBox [0 0 " + 3 * width + " " + 3 * height + "]", text);
            Assert.Equal(1080, width);
            Assert.DoesNotContain("hud:", screen);
            // The notification text names BradaBex.pdf, while its URI carries the stamped file
            // name.
            Assert.Contains("notification 1337: Download completed / BradaBex.pdf -> android.intent.action.VIEW application/pdf " + Provider + "Download/" + Path.GetFileName(pdf) + " GrantReadUriPermission\n", screen);
        }

        [Fact]
        public void ResultShare_OffersTheNewPdf()
        {
            var device = Phone.AtSugarCaneResult();

            string screen = device.Do("tap btnReferShare", "allow", "wait 4");

            // Share writes the same single stamped PDF and offers that file.
            string pdf = Path.GetFileName(Directory.GetFiles(Path.Combine(Phone.Storage, "Download")).Single());
            Assert.Contains("intent: android.intent.action.CHOOSER android.intent.extra.INTENT=[android.intent.action.SEND application/pdf GrantReadUriPermission android.intent.extra.STREAM=" + Provider + "Download/" + pdf + "] android.intent.extra.TITLE=Share Pdf via\n", screen);
        }

        [Fact]
        public void ResultDownload_AfterADeniedShareSavesInsteadOfSharing()
        {
            var device = Phone.AtSugarCaneResult();
            // A denied share leaves nothing pending: the next allowed Download saves and notifies
            // but sends no share intent.
            Assert.Contains("toast: Please Allow Storage Permission\n", device.Do("tap btnReferShare", "deny"));

            string screen = device.Do("tap btnReferDownload", "allow", "wait 4");

            Assert.Contains("notification 1337: Download completed / BradaBex.pdf", screen);
            Assert.DoesNotContain("intent:", screen);
        }

        [Fact]
        public void Snapshot_IsRemovedLeavingTheResultAndOnOpeningTheCropScreen()
        {
            var device = Phone.AtSugarCaneResult();
            string snapshot = Path.Combine(Phone.Storage, "BradaBex.png");
            device.Do("tap btnReferDownload", "allow");
            // The PNG snapshot exists at the storage root as soon as the export is allowed, before
            // any wait.
            Assert.True(File.Exists(snapshot));

            device.Run("back");
            // Leaving the result screen deletes the snapshot.
            Assert.False(File.Exists(snapshot));

            // A snapshot left from an earlier run is removed when a fresh device opens the crop
            // screen.
            File.WriteAllText(snapshot, "leftover");
            new AndroidDevice.Device().Run("tap start_button");
            Assert.False(File.Exists(snapshot));
        }
    }
}
