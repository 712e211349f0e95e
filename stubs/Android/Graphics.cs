// Stand-in for Mono.Android's Android.Graphics, .Graphics.Drawables and .Graphics.Pdf. No renderer
// is rebuilt: a Bitmap holds its pixels and writes a real PNG, a Canvas fills them, and a
// PdfDocument writes a real PDF with one page per finished page; views draw nothing more.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Android.Content.Res;
using StandIn;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;
        public Color(int argb) { this.argb = argb; }
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Transparent => new Color(0);

        /// <summary>#RRGGBB or #AARRGGBB.</summary>
        public static Color ParseColor(string colorString)
        {
            // Only the hex forms are handled; colour names that Android accepts are not
            // recognised, and any string whose length is not seven is taken as already carrying
            // alpha.
            uint value = Convert.ToUInt32(colorString.Substring(1), 16);
            return new Color(unchecked((int)(colorString.Length == 7 ? value | 0xFF000000 : value)));
        }

        public static implicit operator int(Color color) => color.argb;
    }

    public enum TypefaceStyle { Normal }

    public class Typeface
    {
        public const TypefaceStyle Normal = TypefaceStyle.Normal;
        Typeface() { }

        /// <summary>Fails on a missing font asset, as on Android.</summary>
        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            // Only checks that the asset can be opened; no font is loaded.
            mgr.Open(path).Dispose();
            return new Typeface();
        }
    }

    public sealed class Bitmap
    {
        public sealed class Config
        {
            public static Config Argb8888 { get; } = new Config();
        }

        public sealed class CompressFormat
        {
            public static CompressFormat Png { get; } = new CompressFormat();
        }

        internal readonly int[] Pixels;
        internal Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
            Pixels = new int[width * height];
        }
        public int Width { get; }
        public int Height { get; }

        /// <summary>
        /// The config is ignored; the pixels start as all zero, that is, fully transparent.
        /// </summary>
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);

        /// <summary>Writes the pixels as a PNG (RGBA, 8 bits); quality does not apply to PNG.</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            var header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, Width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), Height);
            header[8] = 8;
            header[9] = 6;
            var data = new MemoryStream();
            using (var zlib = new ZLibStream(data, CompressionLevel.Fastest))
            {
                var row = new byte[1 + 4 * Width];
                for (int y = 0; y < Height; y++)
                {
                    for (int x = 0; x < Width; x++)
                    {
                        int pixel = Pixels[y * Width + x];
                        row[1 + 4 * x] = (byte)(pixel >> 16);
                        row[2 + 4 * x] = (byte)(pixel >> 8);
                        row[3 + 4 * x] = (byte)pixel;
                        row[4 + 4 * x] = (byte)(pixel >> 24);
                    }
                    zlib.Write(row);
                }
            }
            stream.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(stream, "IHDR", header);
            Chunk(stream, "IDAT", data.ToArray());
            Chunk(stream, "IEND", new byte[0]);
            return true;
        }

        static void Chunk(Stream stream, string type, byte[] data)
        {
            byte[] chunk = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            var number = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
            stream.Write(number);
            stream.Write(chunk);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in chunk)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            BinaryPrimitives.WriteUInt32BigEndian(number, ~crc);
            stream.Write(number);
        }
    }

    public static class BitmapFactory
    {
        /// <summary>A blank bitmap of the PNG drawable's size, or null if the file is no PNG.</summary>
        public static Bitmap DecodeResource(Resources res, int id)
        {
            byte[] png = File.ReadAllBytes(Host.FilePath("drawable", Host.Name(id).Name));
            // Android decodes the pixels; here they are left blank and only the width and height
            // are read from the PNG header, and any file that is not a PNG, such as a JPEG, gives
            // null.
            if (png.Length < 24 || Encoding.ASCII.GetString(png, 1, 3) != "PNG") return null;
            return new Bitmap(BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));
        }
    }

    public class Canvas
    {
        readonly Bitmap bitmap;
        /// <summary>
        /// A canvas made without a bitmap drops every draw call.
        /// </summary>
        public Canvas() { }
        public Canvas(Bitmap bitmap) { this.bitmap = bitmap; }
        public void DrawColor(Color color)
        {
            if (bitmap != null) Array.Fill(bitmap.Pixels, (int)color);
        }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable
    {
        public abstract void Draw(Canvas canvas);
    }

    public class ColorDrawable : Drawable
    {
        readonly Color color;
        public ColorDrawable(Color color) { this.color = color; }
        public override void Draw(Canvas canvas) => canvas.DrawColor(color);
    }
}

namespace Android.Graphics.Pdf
{
    public class PdfDocument
    {
        public sealed class PageInfo
        {
            PageInfo(int width, int height)
            {
                PageWidth = width;
                PageHeight = height;
            }
            public int PageWidth { get; }
            public int PageHeight { get; }

            public sealed class Builder
            {
                readonly int width, height;
                /// <summary>
                /// The page number is ignored.
                /// </summary>
                public Builder(int pageWidth, int pageHeight, int pageNumber)
                {
                    width = pageWidth;
                    height = pageHeight;
                }
                public PageInfo Create() => new PageInfo(width, height);
            }
        }

        public sealed class Page
        {
            internal Page(PageInfo info) { Info = info; }
            /// <summary>
            /// The page canvas has no bitmap, so whatever is drawn on a page is lost and WriteTo
            /// writes each page with an empty content stream.
            /// </summary>
            public Canvas Canvas { get; } = new Canvas();
            public PageInfo Info { get; }
        }

        readonly List<PageInfo> pages = new List<PageInfo>();

        public Page StartPage(PageInfo pageInfo) => new Page(pageInfo);
        public void FinishPage(Page page) => pages.Add(page.Info);

        public void WriteTo(Stream output)
        {
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((p, i) => (3 + 2 * i) + " 0 R")) + "] /Count " + pages.Count + " >>",
            };
            for (int i = 0; i < pages.Count; i++)
            {
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + pages[i].PageWidth + " " + pages[i].PageHeight + "] /Contents " + (4 + 2 * i) + " 0 R >>");
                objects.Add("<< /Length 0 >>\nstream\n\nendstream");
            }
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            output.Write(Encoding.ASCII.GetBytes(pdf.ToString()));
        }

        /// <summary>
        /// Does nothing; the document stays usable after Close.
        /// </summary>
        public void Close() { }
    }
}
