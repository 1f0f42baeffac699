// Stand-in for PDFSignDll.PDFSign, a Windows PDF signing library that can't be had here. Only the
// members the program calls: a real PDF digital signature (PDFsharp's signature handler, with a
// CMS signature made by BouncyCastle) with the certificate from the current user's store, and the
// visible stamp (position, page, last page or all pages, image left, right or centre, text).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities.Collections;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Annotations;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Signatures;

namespace PDFSignDll
{
    public enum DigitalCertificateSearchCriteria { CommonName }

    public enum DigitalCertificateScope { UserMy }

    public enum SignatureImageType { Left, Right, Center }

    public enum TextDirection { LeftToRight, RightToLeft }

    public class DocumentProperties
    {
        private readonly PdfDocument document;

        internal DocumentProperties(PdfDocument document)
        {
            this.document = document;
        }

        public int NumberOfPages
        {
            get { return document.PageCount; }
        }

        /// <summary>Width (X) and height (Y) of the 1-based page, in points.</summary>
        public Point DocumentPageSize(int page)
        {
            PdfPage pdfPage = document.Pages[page - 1];
            return new Point((int)pdfPage.Width.Point, (int)pdfPage.Height.Point);
        }
    }

    public class PDFSign : IAnnotationAppearanceHandler
    {
        private PdfDocument document;

        public X509Certificate2 DigitalSignatureCertificate { get; set; }
        public DocumentProperties DocumentProperties { get; private set; }
        public bool SignatureToAllPages { get; set; }
        public int SignaturePage { get; set; } = 1;
        /// <summary>In PDF coordinates: X and Y from the page's bottom-left corner.</summary>
        public Rectangle SignaturePosition { get; set; }
        public bool VisibleSignature { get; set; }
        public string SigningReason { get; set; }
        public string SigningLocation { get; set; }
        public byte[] SignatureImage { get; set; }
        public SignatureImageType SignatureImagePosition { get; set; } = SignatureImageType.Center;
        public string SignatureText { get; set; } = "";
        public TextDirection TextDirection { get; set; }
        /// <summary>The private key's password; a key in the store, or one given to the server, needs none.</summary>
        public string SmartCardPIN { get; set; }

        static PDFSign()
        {
            GlobalFontSettings.FontResolver = new SystemFontResolver();
        }

        public void LoadPDFDocument(byte[] pdf)
        {
            document = PdfReader.Open(new MemoryStream(pdf), PdfDocumentOpenMode.Modify);
            DocumentProperties = new DocumentProperties(document);
        }

        /// <summary>The certificate with that common name and a private key in the current user's personal store.</summary>
        public X509Certificate2 LoadCertificate(bool selectInteractively, DigitalCertificateSearchCriteria criteria, string name, DigitalCertificateScope scope, bool withPrivateKey)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            foreach (X509Certificate2 certificate in store.Certificates)
                if (certificate.GetNameInfo(X509NameType.SimpleName, false) == name && (certificate.HasPrivateKey || !withPrivateKey))
                    return certificate;
            throw new Exception("No certificate named '" + name + "' with a private key in the user's store");
        }

        /// <summary>The signed document.</summary>
        public byte[] ApplyDigitalSignature()
        {
            Rectangle r = SignaturePosition;
            DigitalSignatureOptions options = new DigitalSignatureOptions
            {
                Reason = SigningReason ?? "",
                Location = SigningLocation ?? "",
                PageIndex = SignatureToAllPages ? 0 : SignaturePage - 1,
                Rectangle = VisibleSignature ? new XRect(r.X, r.Y, r.Width, r.Height) : new XRect(),
                AppearanceHandler = VisibleSignature ? this : null,
            };
            // The signature's own widget shows the stamp on its page; every other page gets it drawn.
            for (int page = 1; VisibleSignature && SignatureToAllPages && page < document.PageCount; page++)
            {
                PdfPage pdfPage = document.Pages[page];
                using (XGraphics gfx = XGraphics.FromPdfPage(pdfPage))
                    DrawStamp(gfx, new XRect(r.X, pdfPage.Height.Point - r.Y - r.Height, r.Width, r.Height));
            }
            DigitalSignatureHandler.ForDocument(document, new CmsSigner(DigitalSignatureCertificate), options);
            MemoryStream signed = new MemoryStream();
            document.Save(signed, false);
            return signed.ToArray();
        }

        /// <summary>The signature widget's appearance: PDFsharp hands over the page rectangle, and the stamp fills the widget's own box.</summary>
        public void DrawAppearance(XGraphics gfx, XRect rect)
        {
            DrawStamp(gfx, new XRect(0, 0, rect.Width, rect.Height));
        }

        /// <summary>The stamp: the image on the left, right or behind, and the text lines beside it.</summary>
        private void DrawStamp(XGraphics gfx, XRect rect)
        {
            XRect textRect = rect;
            if (SignatureImage != null)
            {
                // PDFsharp reads only JPEG, BMP and 8-bit PNG; System.Drawing reads every format the settings offer.
                MemoryStream png = new MemoryStream();
                using (Bitmap bitmap = new Bitmap(new MemoryStream(SignatureImage)))
                    bitmap.Save(png, ImageFormat.Png);
                png.Position = 0;
                using (XImage image = XImage.FromStream(png))
                {
                    XRect imageRect = rect;
                    if (SignatureImagePosition != SignatureImageType.Center)
                    {
                        imageRect.Width = rect.Width / 2;
                        textRect.Width = rect.Width / 2;
                        if (SignatureImagePosition == SignatureImageType.Left)
                            textRect.X += rect.Width / 2;
                        else
                            imageRect.X += rect.Width / 2;
                    }
                    gfx.DrawImage(image, imageRect);
                }
            }
            string[] lines = SignatureText.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length == 0)
                return;
            double size = Math.Max(1, Math.Min(10, textRect.Height / lines.Length / 1.2));
            XFont font = new XFont("DejaVu Sans", size);
            XStringFormat format = TextDirection == TextDirection.RightToLeft ? XStringFormats.TopRight : XStringFormats.TopLeft;
            double x = TextDirection == TextDirection.RightToLeft ? textRect.Right : textRect.Left;
            for (int i = 0; i < lines.Length; i++)
                gfx.DrawString(lines[i], font, XBrushes.Black, new XPoint(x, textRect.Top + i * size * 1.2), format);
        }

        /// <summary>A detached CMS signature (SHA-256) of the signed byte ranges, with the certificate in it.</summary>
        private class CmsSigner : IDigitalSigner
        {
            private readonly X509Certificate2 certificate;

            public CmsSigner(X509Certificate2 certificate)
            {
                this.certificate = certificate;
            }

            public string CertificateName
            {
                get { return certificate.GetNameInfo(X509NameType.SimpleName, false); }
            }

            public Task<int> GetSignatureSizeAsync()
            {
                return Task.FromResult(Sign(new byte[0]).Length + 64);
            }

            public Task<byte[]> GetSignatureAsync(Stream stream)
            {
                // The stream is the file being written, positioned at its end.
                stream.Position = 0;
                MemoryStream data = new MemoryStream();
                byte[] buffer = new byte[81920];
                for (int n; (n = stream.Read(buffer, 0, buffer.Length)) > 0;)
                    data.Write(buffer, 0, n);
                return Task.FromResult(Sign(data.ToArray()));
            }

            private byte[] Sign(byte[] data)
            {
                Org.BouncyCastle.X509.X509Certificate signer = DotNetUtilities.FromX509Certificate(certificate);
                CmsSignedDataGenerator generator = new CmsSignedDataGenerator();
                generator.AddSigner(DotNetUtilities.GetKeyPair(certificate.PrivateKey).Private, signer, CmsSignedGenerator.DigestSha256);
                generator.AddCertificates(CollectionUtilities.CreateStore(new[] { signer }));
                return generator.Generate(new CmsProcessableByteArray(data), false).GetEncoded();
            }
        }

        /// <summary>PDFsharp finds no fonts by itself here: every face is DejaVu Sans from the system's fonts.</summary>
        private class SystemFontResolver : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
            {
                return new FontResolverInfo("DejaVuSans");
            }

            public byte[] GetFont(string faceName)
            {
                return File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf");
            }
        }
    }
}
