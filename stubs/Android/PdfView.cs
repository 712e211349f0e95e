// Stand-in for the PdfView binding (Com.Joanzapata.Pdfview): FromAsset(name)...Load() opens the
// asset through the view's context, checks it is a PDF, counts its pages and shows the default
// page (1-based); a missing asset fails the load. Nothing is rendered.
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Views;

namespace Com.Joanzapata.Pdfview
{
    public class PDFView : View
    {
        internal string Asset;
        internal int Page, PageCount;

        public PDFView(Context context) : base(context) { }

        public Configurator FromAsset(string assetName) => new Configurator(this, assetName);

        public class Configurator
        {
            readonly PDFView view;
            readonly string asset;
            int defaultPage = 1;

            internal Configurator(PDFView view, string asset)
            {
                this.view = view;
                this.asset = asset;
            }
            public Configurator DefaultPage(int defaultPage)
            {
                this.defaultPage = defaultPage;
                return this;
            }
            public Configurator ShowMinimap(bool showMinimap) => this;
            public Configurator SwipeVertical(bool swipeVertical) => this;
            public Configurator EnableSwipe(bool enableSwipe) => this;

            public void Load()
            {
                string pdf;
                using (var reader = new StreamReader(view.Context.Assets.Open(asset), Encoding.Latin1)) pdf = reader.ReadToEnd();
                if (!pdf.StartsWith("%PDF-")) throw new InvalidDataException(asset + " is not a PDF");
                view.PageCount = Regex.Matches(pdf, @"/Type\s*/Page\b").Count;
                view.Asset = asset;
                view.Page = defaultPage;
            }
        }
    }
}
