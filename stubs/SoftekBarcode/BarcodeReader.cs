// Stand-in for SoftekBarcodeLib3.BarcodeReader, a Windows barcode library that can't be had here.
// Reads the barcodes on the images of a PDF's pages with ZXing.Net; the Read* properties choose
// the symbologies, the other settings are kept as given. The replacement has no vendor licensing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;
using ZXing;

namespace SoftekBarcodeLib3
{
    public class BarcodeReader
    {
        private class Found
        {
            public string Value, Type;
            public int Direction, Page;
            public Rectangle Rect;
        }

        private readonly List<Found> found = new List<Found>();
        private int lastError, lastWinError;

        /// <summary>The folder of the vendor's DLL; the replacement needs none.</summary>
        public BarcodeReader(string dllFolder)
        {
        }

        public BarcodeReader()
        {
        }

        public string LicenseKey { get; set; }
        public bool ReadCode128 { get; set; }
        public bool ReadCode39 { get; set; }
        public bool ReadCode25 { get; set; }
        public bool ReadEAN13 { get; set; }
        public bool ReadEAN8 { get; set; }
        public bool ReadUPCA { get; set; }
        public bool ReadUPCE { get; set; }
        public bool ReadCodabar { get; set; }
        public bool ReadPDF417 { get; set; }
        public bool ReadDataMatrix { get; set; }
        public bool ReadDatabar { get; set; }
        /// <summary>ZXing has no Micro PDF417 reader, so this finds nothing.</summary>
        public bool ReadMicroPDF417 { get; set; }
        public bool ReadQRCode { get; set; }
        public int DatabarOptions { get; set; }
        public bool MultipleRead { get; set; }
        public int MaxBarcodesPerPage { get; set; }
        public bool UseFastScan { get; set; }
        public int QuietZoneSize { get; set; }
        public int LineJump { get; set; }
        public int ScanDirection { get; set; }
        public int SkewTolerance { get; set; }
        public bool SkewedLinear { get; set; }
        public bool SkewedDatamatrix { get; set; }
        public int ColorProcessingLevel { get; set; }
        public int MinLength { get; set; }
        public int MaxLength { get; set; }
        public bool MedianFilter { get; set; }
        public int ReportUnreadBarcodes { get; set; }
        public int TimeOut { get; set; }
        public bool PdfImageOnly { get; set; }
        public int PdfImageExtractOptions { get; set; }
        public int PdfImageRasterOptions { get; set; }
        public int PdfDpi { get; set; }
        public int PdfBpp { get; set; }

        private List<BarcodeFormat> Formats()
        {
            List<BarcodeFormat> formats = new List<BarcodeFormat>();
            if (ReadCode128) formats.Add(BarcodeFormat.CODE_128);
            if (ReadCode39) formats.Add(BarcodeFormat.CODE_39);
            if (ReadCode25) formats.Add(BarcodeFormat.ITF);
            if (ReadEAN13) formats.Add(BarcodeFormat.EAN_13);
            if (ReadEAN8) formats.Add(BarcodeFormat.EAN_8);
            if (ReadUPCA) formats.Add(BarcodeFormat.UPC_A);
            if (ReadUPCE) formats.Add(BarcodeFormat.UPC_E);
            if (ReadCodabar) formats.Add(BarcodeFormat.CODABAR);
            if (ReadPDF417) formats.Add(BarcodeFormat.PDF_417);
            if (ReadDataMatrix) formats.Add(BarcodeFormat.DATA_MATRIX);
            if (ReadDatabar) formats.AddRange(new[] { BarcodeFormat.RSS_14, BarcodeFormat.RSS_EXPANDED });
            if (ReadQRCode) formats.Add(BarcodeFormat.QR_CODE);
            return formats;
        }

        /// <summary>The number of barcodes found on the images of the PDF's pages, 0 for none, negative on error.</summary>
        public int ScanBarCode(string fileName)
        {
            found.Clear();
            lastError = lastWinError = 0;
            List<BarcodeFormat> formats = Formats();
            BarcodeReaderGeneric reader = new BarcodeReaderGeneric { AutoRotate = true };
            reader.Options.TryHarder = true;
            reader.Options.PossibleFormats = formats;
            try
            {
                PdfDocument document = PdfReader.Open(fileName, PdfDocumentOpenMode.Import);
                for (int page = 1; page <= document.PageCount && formats.Count > 0; page++)
                {
                    PdfDictionary xObjects = document.Pages[page - 1].Resources.Elements.GetDictionary("/XObject");
                    if (xObjects == null)
                        continue;
                    foreach (PdfItem item in xObjects.Elements.Values)
                    {
                        PdfDictionary image = (item as PdfReference)?.Value as PdfDictionary;
                        if (image == null || image.Elements.GetName("/Subtype") != "/Image")
                            continue;
                        Result[] results = reader.DecodeMultiple(Luminance(image)) ?? new Result[0];
                        foreach (Result result in results)
                            found.Add(new Found { Value = result.Text, Type = result.BarcodeFormat.ToString().Replace("_", ""), Direction = Direction(result), Page = page, Rect = Bounds(result) });
                    }
                }
                return found.Count;
            }
            catch (Exception)
            {
                lastError = -1;
                lastWinError = File.Exists(fileName) ? 0 : 2;
                return -1;
            }
        }

        /// <summary>1 left to right, 2 top to bottom, 4 right to left, 8 bottom to top.</summary>
        private static int Direction(Result result)
        {
            object orientation;
            int degrees = result.ResultMetadata != null && result.ResultMetadata.TryGetValue(ResultMetadataType.ORIENTATION, out orientation) ? (int)orientation : 0;
            return 1 << (((degrees % 360 + 360) % 360 + 45) / 90 % 4);
        }

        private static Rectangle Bounds(Result result)
        {
            if (result.ResultPoints == null || result.ResultPoints.Length == 0)
                return Rectangle.Empty;
            int left = (int)result.ResultPoints.Min(p => p.X), top = (int)result.ResultPoints.Min(p => p.Y);
            return new Rectangle(left, top, (int)result.ResultPoints.Max(p => p.X) - left, (int)result.ResultPoints.Max(p => p.Y) - top);
        }

        /// <summary>
        /// The image's gray levels: a JPEG (DCTDecode) is decoded as such; other images are read
        /// from their unfiltered samples, gray, RGB or indexed, 1 to 8 bits each.
        /// </summary>
        private static LuminanceSource Luminance(PdfDictionary image)
        {
            int width = image.Elements.GetInteger("/Width"), height = image.Elements.GetInteger("/Height");
            byte[] gray = new byte[width * height];
            PdfItem filter = image.Elements["/Filter"];
            if (filter != null && filter.ToString().Contains("/DCTDecode"))
            {
                using (Bitmap bitmap = new Bitmap(new MemoryStream(image.Stream.Value)))
                    for (int y = 0; y < height; y++)
                        for (int x = 0; x < width; x++)
                        {
                            Color c = bitmap.GetPixel(x, y);
                            gray[y * width + x] = (byte)((c.R * 299 + c.G * 587 + c.B * 114) / 1000);
                        }
                return new RGBLuminanceSource(gray, width, height, RGBLuminanceSource.BitmapFormat.Gray8);
            }
            byte[] samples = image.Stream.UnfilteredValue;
            int bits = image.Elements.GetInteger("/BitsPerComponent"), max = (1 << bits) - 1;
            PdfItem colorSpace = image.Elements["/ColorSpace"];
            PdfArray indexed = (colorSpace as PdfReference)?.Value as PdfArray ?? colorSpace as PdfArray;
            byte[] lookup = null;
            int components = colorSpace != null && colorSpace.ToString().Contains("/DeviceRGB") ? 3 : 1;
            if (indexed != null && indexed.Elements.GetName(0) == "/Indexed")
            {
                PdfItem table = indexed.Elements[3];
                PdfDictionary tableStream = (table as PdfReference)?.Value as PdfDictionary;
                lookup = tableStream != null ? tableStream.Stream.UnfilteredValue : ((PdfString)table).Value.Select(ch => (byte)ch).ToArray();
                components = indexed.Elements[1].ToString().Contains("/DeviceRGB") ? 3 : 1;
            }
            int channels = lookup != null ? 1 : components, stride = (width * bits * channels + 7) / 8;
            int[] rgb = new int[3];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        int channel = components == 3 && lookup == null ? k : 0, bit = (x * channels + channel) * bits;
                        int sample = (samples[y * stride + bit / 8] >> (8 - bits - bit % 8)) & max;
                        rgb[k] = lookup != null ? lookup[sample * components + (components == 3 ? k : 0)] : sample * 255 / max;
                    }
                    gray[y * width + x] = (byte)((rgb[0] * 299 + rgb[1] * 587 + rgb[2] * 114) / 1000);
                }
            return new RGBLuminanceSource(gray, width, height, RGBLuminanceSource.BitmapFormat.Gray8);
        }

        public int GetLastError()
        {
            return lastError;
        }

        public int GetLastWinError()
        {
            return lastWinError;
        }

        public string GetBarString(int index)
        {
            return found[index - 1].Value;
        }

        public string GetBarStringType(int index)
        {
            return found[index - 1].Type;
        }

        public int GetBarStringDirection(int index)
        {
            return found[index - 1].Direction;
        }

        public int GetBarStringPage(int index)
        {
            return found[index - 1].Page;
        }

        public Rectangle GetBarStringRect(int index)
        {
            return found[index - 1].Rect;
        }
    }
}
