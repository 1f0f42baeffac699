using System;
using System.IO;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Tests
{
    public class BatchTests
    {
        /// <summary>Pages A, A, none, B, A: the last page's barcode names a document already written, which it joins.</summary>
        private static string[] Batch(Install install, int copyBarcode)
        {
            install.Scanner("Feeder", Install.Sheet("A"), Install.Sheet("A"), Install.Sheet(), Install.Sheet("B"), Install.Sheet("A"));
            string ini = install.Ini("REGNAME=Test Company", "BATCH=1", "COPYBARCODE=" + copyBarcode, "OUTPATH=" + install.Path("out"), "SCANNERNAME=Feeder", "SCANNERCOLOR=1");
            Run run = install.Start("SyletorDirect", null, "SCAN", ini);
            Assert.Empty(run.Messages);
            // Output may go only under OUTPATH; no PDF may be left in the install folder itself.
            Assert.Empty(Directory.GetFiles(install.Dir, "*.pdf"));
            // scan.txt holds one line per written document, in the form "path<TAB>barcode".
            return File.ReadAllLines(install.Path("out", "scan.txt"));
        }

        private static int Pages(string pdf)
        {
            return PdfReader.Open(pdf, PdfDocumentOpenMode.Import).PageCount;
        }

        [Fact]
        public void With_CopyBarcode_a_page_without_a_barcode_stands_alone()
        {
            using (Install install = new Install())
            {
                string[] index = Batch(install, 1);

                Assert.Equal(3, index.Length);
                Assert.Equal(install.Path("out", "A.pdf") + "\tA", index[0]);
                // A page without a barcode is written as NoBarcode_<digits>.pdf, and its index
                // line has a single space where the barcode would be.
                Assert.Matches(@"/NoBarcode_\d+\.pdf\t $", index[1]);
                Assert.Equal(install.Path("out", "B.pdf") + "\tB", index[2]);
                // A.pdf holds sheets 1, 2 and 5; the blank third sheet is a file of its own.
                Assert.Equal(3, Pages(install.Path("out", "A.pdf")));
                Assert.Equal(1, Pages(index[1].Split('\t')[0]));
                Assert.Equal(1, Pages(install.Path("out", "B.pdf")));
            }
        }

        [Fact]
        public void Without_CopyBarcode_a_page_without_a_barcode_joins_the_open_document()
        {
            using (Install install = new Install())
            {
                string[] index = Batch(install, 0);

                Assert.Equal(new[] { install.Path("out", "A.pdf") + "\tA", install.Path("out", "B.pdf") + "\tB" }, index);
                // 4 pages: the three A sheets plus the blank sheet that followed them.
                Assert.Equal(4, Pages(install.Path("out", "A.pdf")));
                Assert.Equal(1, Pages(install.Path("out", "B.pdf")));
            }
        }

        [Fact]
        public void More_than_nine_pages_keep_their_order()
        {
            using (Install install = new Install())
            {
                // Each sheet is 10 pixels wider than the one before (600, 610 … 700), so the page
                // widths in A.pdf show the order the pages were written in. Eleven pages take the
                // page count past nine.
                install.Scanner("Feeder", new[] { Install.Sheet("A", 600) }.Concat(Enumerable.Range(1, 10).Select(i => Install.Sheet(null, 600 + 10 * i))).ToArray());
                // At 72 dpi one pixel is one point, so a 610-pixel sheet gives a page 610 points
                // wide, which is what the widths are compared against.
                string ini = install.Ini("REGNAME=Test Company", "BATCH=1", "COPYBARCODE=0", "OUTPATH=" + install.Path("out"), "SCANNERNAME=Feeder", "SCANNERCOLOR=1", "SCANNERRESOLUTION=72");

                install.Start("SyletorDirect", null, "SCAN", ini);

                PdfDocument a = PdfReader.Open(install.Path("out", "A.pdf"), PdfDocumentOpenMode.Import);
                Assert.Equal(Enumerable.Range(0, 11).Select(i => 600.0 + 10 * i), a.Pages.Cast<PdfPage>().Select(p => Math.Round(p.Width.Point)));
            }
        }
    }
}
