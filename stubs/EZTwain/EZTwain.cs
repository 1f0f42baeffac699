// Stand-in for Atalasoft.EZTwain, the TWAIN scanning library. The scanner is a device and is not
// rebuilt: each subfolder of the scanners folder is a scanner named after the folder, and its
// image files, in name order, are the sheets in its feeder. The scanners folder is "scanners"
// beside the executable, or the folder named by the environment variable EZTWAIN_SCANNERS.
// The library's own work is done for real: pixel type, resolution, blank-page removal, smart
// threshold, the multipage PDF file (PDFsharp) and the error codes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Atalasoft.EZTwain
{
    public static class EZTwain
    {
        private const int ErrNoSource = 1, ErrNoSheet = 2, ErrBadValue = 3, ErrNoFile = 4, ErrWrite = 5;
        private static readonly string[] ImageExtensions = { ".bmp", ".gif", ".jpeg", ".jpg", ".png", ".tif", ".tiff" };

        private static int lastError;
        private static string lastErrorText = "";
        private static Queue<string> sources;
        private static Queue<string> feeder;
        private static int pixelType = 2;
        private static double resolution = 300;
        private static int xferCount = -1;
        private static int acquired;
        private static bool blankPageMode;
        private static double blankPageThreshold;
        private static bool appendFlag;
        private static PdfDocument document;
        private static string documentPath;

        private static string ScannersFolder
        {
            get { return Environment.GetEnvironmentVariable("EZTWAIN_SCANNERS") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scanners"); }
        }

        private static bool Fail(int code, string text)
        {
            lastError = code;
            lastErrorText = text;
            return false;
        }

        /// <summary>The replacement has no vendor licensing.</summary>
        public static void UniversalLicense(string licensee, int key)
        {
        }

        /// <summary>There is no driver dialog to hide.</summary>
        public static void SetHideUI(bool hide)
        {
        }

        public static void SetFileAppendFlag(bool append)
        {
            appendFlag = append;
        }

        public static bool GetSourceList()
        {
            string folder = ScannersFolder;
            string[] names = Directory.Exists(folder) ? Directory.GetDirectories(folder).Select(Path.GetFileName).ToArray() : new string[0];
            Array.Sort(names, StringComparer.Ordinal);
            sources = new Queue<string>(names);
            return sources.Count > 0;
        }

        public static bool GetNextSourceName(StringBuilder name)
        {
            if (sources == null || sources.Count == 0)
                return false;
            name.Length = 0;
            name.Append(sources.Dequeue());
            return true;
        }

        public static bool OpenSource(string name)
        {
            lastError = 0;
            lastErrorText = "";
            string folder = Path.Combine(ScannersFolder, name);
            if (name.Length == 0 || !Directory.Exists(folder))
                return Fail(ErrNoSource, "No scanner named '" + name + "'");
            string[] sheets = Directory.GetFiles(folder).Where(f => ImageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant())).ToArray();
            Array.Sort(sheets, StringComparer.Ordinal);
            feeder = new Queue<string>(sheets);
            acquired = 0;
            return true;
        }

        public static bool CloseSource()
        {
            feeder = null;
            return true;
        }

        /// <summary>Each sheet is one image, so both sides come as they are.</summary>
        public static bool EnableDuplex(bool enable)
        {
            return true;
        }

        /// <summary>0 black and white, 1 gray, 2 colour.</summary>
        public static bool SetPixelType(int type)
        {
            if (type < 0 || type > 2)
                return Fail(ErrBadValue, "Pixel type " + type + " is not supported");
            pixelType = type;
            return true;
        }

        /// <summary>The bit depth follows the pixel type: 1 for black and white, 8 for gray, 24 for colour.</summary>
        public static bool SetBitDepth(int depth)
        {
            // This stub ignores the depth, unlike EZTwain, which sets it on the open source.
            return true;
        }

        public static bool SetResolution(double dpi)
        {
            if (dpi <= 0)
                return Fail(ErrBadValue, "Resolution " + dpi + " is not supported");
            resolution = dpi;
            return true;
        }

        /// <summary>-1 takes every sheet in the feeder.</summary>
        public static bool SetXferCount(int count)
        {
            xferCount = count;
            return true;
        }

        /// <summary>Other capabilities have nothing to act on in a folder of images.</summary>
        public static bool SetCapability(int capability, int value)
        {
            return true;
        }

        public static bool SetCapability(int capability, double value)
        {
            // This stub ignores the value, so ICAP_ROTATION has no effect here; EZTwain sets the
            // capability on the open source.
            return true;
        }

        public static bool SetAutoScan(bool enable)
        {
            // This stub ignores the flag, unlike EZTwain, which sets automatic feeding on the
            // source.
            return true;
        }

        public static bool SetMultiTransfer(bool enable)
        {
            return true;
        }

        /// <summary>The sheets always come from the feeder.</summary>
        public static bool SelectFeeder(bool feed)
        {
            return true;
        }

        public static bool SetBlankPageMode(int mode)
        {
            blankPageMode = mode != 0;
            return true;
        }

        /// <summary>A sheet whose share of dark pixels is under this value is blank.</summary>
        public static bool SetBlankPageThreshold(double threshold)
        {
            blankPageThreshold = threshold;
            return true;
        }

        public static int BeginMultipageFile(string path)
        {
            // This stub always writes PDF whatever the extension, unlike EZTwain, which picks the
            // file format from the extension.
            document = appendFlag && File.Exists(path) ? PdfReader.Open(path, PdfDocumentOpenMode.Modify) : new PdfDocument();
            documentPath = path;
            return 0;
        }

        public static bool IsDone()
        {
            return feeder == null || feeder.Count == 0 || (xferCount >= 0 && acquired >= xferCount);
        }

        /// <summary>The next sheet as a DIB handle, or IntPtr.Zero when the feeder is empty.</summary>
        public static IntPtr Acquire(IntPtr hwnd)
        {
            if (feeder == null)
            {
                Fail(ErrNoSheet, "No scanner is open");
                return IntPtr.Zero;
            }
            try
            {
                while (!IsDone())
                {
                    byte[] luminance;
                    Bitmap sheet;
                    using (Image image = Image.FromFile(feeder.Dequeue()))
                    using (Bitmap color = new Bitmap(image))
                    {
                        luminance = Luminance(color);
                        if (blankPageMode && luminance.Count(l => l < 128) < blankPageThreshold * luminance.Length)
                            continue;
                        if (pixelType == 0)
                            sheet = BlackAndWhite(luminance, color.Width, color.Height, 128);
                        else if (pixelType == 1)
                            sheet = Gray(luminance, color.Width, color.Height);
                        else
                            sheet = color.Clone(new Rectangle(0, 0, color.Width, color.Height), PixelFormat.Format24bppRgb);
                    }
                    sheet.SetResolution((float)resolution, (float)resolution);
                    acquired++;
                    // The handle is a GCHandle to a Bitmap, unlike EZTwain's global-memory DIB
                    // handles, so it works only with this stub's DIB functions.
                    return GCHandle.ToIntPtr(GCHandle.Alloc(sheet));
                }
            }
            catch (Exception ex)
            {
                Fail(ErrNoSheet, ex.Message);
            }
            return IntPtr.Zero;
        }

        /// <summary>A new black and white DIB, split at the threshold that best separates the page's dark and light pixels (Otsu).</summary>
        public static IntPtr DIB_SmartThreshold(IntPtr dib)
        {
            Bitmap page = Dib(dib);
            byte[] luminance = Luminance(page);
            int[] histogram = new int[256];
            foreach (byte l in luminance)
                histogram[l]++;
            double total = luminance.Length, sum = 0, sumBelow = 0, best = -1;
            for (int i = 0; i < 256; i++)
                sum += i * (double)histogram[i];
            int threshold = 128, below = 0;
            for (int t = 0; t < 256; t++)
            {
                below += histogram[t];
                sumBelow += t * (double)histogram[t];
                if (below == 0 || below == total)
                    continue;
                double meanBelow = sumBelow / below, meanAbove = (sum - sumBelow) / (total - below);
                double between = below * (total - below) * (meanBelow - meanAbove) * (meanBelow - meanAbove);
                if (between > best)
                {
                    best = between;
                    threshold = t + 1;
                }
            }
            Bitmap result = BlackAndWhite(luminance, page.Width, page.Height, threshold);
            result.SetResolution(page.HorizontalResolution, page.VerticalResolution);
            return GCHandle.ToIntPtr(GCHandle.Alloc(result));
        }

        /// <summary>Adds the page to the open multipage file, sized from the image and its resolution. 0 on success.</summary>
        public static int DibWritePage(IntPtr dib)
        {
            if (document == null)
            {
                Fail(ErrNoFile, "No multipage file is open");
                return -1;
            }
            Bitmap page = Dib(dib);
            using (MemoryStream png = new MemoryStream())
            {
                page.Save(png, ImageFormat.Png);
                png.Position = 0;
                using (XImage image = XImage.FromStream(png))
                {
                    PdfPage pdfPage = document.AddPage();
                    pdfPage.Width = XUnit.FromPoint(page.Width * 72.0 / page.HorizontalResolution);
                    pdfPage.Height = XUnit.FromPoint(page.Height * 72.0 / page.VerticalResolution);
                    using (XGraphics gfx = XGraphics.FromPdfPage(pdfPage))
                        gfx.DrawImage(image, 0, 0, pdfPage.Width.Point, pdfPage.Height.Point);
                }
            }
            return 0;
        }

        public static void DIB_Free(IntPtr dib)
        {
            GCHandle handle = GCHandle.FromIntPtr(dib);
            ((Bitmap)handle.Target).Dispose();
            handle.Free();
        }

        /// <summary>Writes the multipage file. 0 on success.</summary>
        public static int EndMultipageFile()
        {
            PdfDocument written = document;
            document = null;
            if (written == null || written.PageCount == 0)
            {
                Fail(ErrNoFile, written == null ? "No multipage file is open" : "No page was scanned");
                return -1;
            }
            try
            {
                written.Save(documentPath);
                return 0;
            }
            catch (Exception ex)
            {
                Fail(ErrWrite, ex.Message);
                return -1;
            }
        }

        public static int LastErrorCode()
        {
            return lastError;
        }

        public static void ReportLastError(string message)
        {
            MessageBox.Show(message + "\r\n" + lastErrorText, "EZTwain");
        }

        private static Bitmap Dib(IntPtr dib)
        {
            return (Bitmap)GCHandle.FromIntPtr(dib).Target;
        }

        private static byte[] Luminance(Bitmap bitmap)
        {
            int width = bitmap.Width, height = bitmap.Height;
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            int[] argb = new int[width * height];
            for (int y = 0; y < height; y++)
                Marshal.Copy(data.Scan0 + y * data.Stride, argb, y * width, width);
            bitmap.UnlockBits(data);
            return argb.Select(p => (byte)((((p >> 16) & 255) * 299 + ((p >> 8) & 255) * 587 + (p & 255) * 114) / 1000)).ToArray();
        }

        private static Bitmap Gray(byte[] luminance, int width, int height)
        {
            Bitmap gray = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            ColorPalette palette = gray.Palette;
            for (int i = 0; i < 256; i++)
                palette.Entries[i] = Color.FromArgb(i, i, i);
            gray.Palette = palette;
            return Fill(gray, width, height, y =>
            {
                byte[] row = new byte[width];
                Array.Copy(luminance, y * width, row, 0, width);
                return row;
            });
        }

        private static Bitmap BlackAndWhite(byte[] luminance, int width, int height, int threshold)
        {
            Bitmap bw = new Bitmap(width, height, PixelFormat.Format1bppIndexed);
            return Fill(bw, width, height, y =>
            {
                byte[] row = new byte[(width + 7) / 8];
                for (int x = 0; x < width; x++)
                    if (luminance[y * width + x] >= threshold)
                        row[x / 8] |= (byte)(0x80 >> (x % 8));
                return row;
            });
        }

        private static Bitmap Fill(Bitmap bitmap, int width, int height, Func<int, byte[]> row)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
            for (int y = 0; y < height; y++)
            {
                byte[] bytes = row(y);
                Marshal.Copy(bytes, 0, data.Scan0 + y * data.Stride, bytes.Length);
            }
            bitmap.UnlockBits(data);
            return bitmap;
        }
    }
}
