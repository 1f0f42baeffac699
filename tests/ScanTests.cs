using System.IO;
using System.Linq;
using System.Windows.Forms;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Tests
{
    public class ScanTests
    {
        /// <summary>
        /// Opens the file read-only (Import mode) to count its pages.
        /// </summary>
        private static int Pages(string pdf)
        {
            return PdfReader.Open(pdf, PdfDocumentOpenMode.Import).PageCount;
        }

        [Fact]
        public void Scan_writes_the_feeder_without_its_blank_page_to_OUTPATH()
        {
            using (Install install = new Install())
            {
                // Three pages with a blank one between two sheets; with SCANNERTHRESHOLD=0.02 the
                // blank page is dropped, so 3 pages become 2.
                install.Scanner("Feeder", Install.Sheet(), Install.Blank(), Install.Sheet());
                string ini = install.Ini("REGNAME=Test Company", "BATCH=0", "FILENAME=doc.pdf", "OUTPATH=" + install.Path("out"), "SCANNERNAME=Feeder", "SCANNERCOLOR=1", "SCANNERTHRESHOLD=0.02");

                // The null handler means no form is driven; the run needs only the INI.
                Run run = install.Start("SyletorDirect", null, "SCAN", ini);

                Assert.Empty(run.Messages);
                Assert.Equal(2, Pages(install.Path("out", "doc.pdf")));
                // No copy of doc.pdf may stay in the install directory; the only file is the one
                // in OUTPATH.
                Assert.False(File.Exists(install.Path("doc.pdf")));
            }
        }

        [Fact]
        public void Scan_without_a_scanner_in_the_INI_or_config_xml_says_so()
        {
            using (Install install = new Install())
            {
                // Neither the INI nor config.xml names a scanner, so the scan cannot start.
                string ini = install.Ini("REGNAME=Test Company", "FILENAME=doc.pdf", "OUTPATH=" + install.Path("out"));

                Run run = install.Start("SyletorDirect", null, "SCAN", ini);

                // The whole message list is compared, so this must be the only message.
                Assert.Equal(new[] { "Scanner not defined" }, run.Messages);
                Assert.False(File.Exists(install.Path("out", "doc.pdf")));
            }
        }

        [Fact]
        public void Scan_with_an_unknown_scanner_reports_the_scanner_error()
        {
            using (Install install = new Install())
            {
                string ini = install.Ini("REGNAME=Test Company", "FILENAME=doc.pdf", "OUTPATH=" + install.Path("out"), "SCANNERNAME=Nowhere");

                Run run = install.Start("SyletorDirect", null, "SCAN", ini);

                // Contains, not Equal, because the scanner error may come with other messages.
                Assert.Contains(run.Messages, m => m == "Unable to scan. No scanner named 'Nowhere'");
                Assert.False(File.Exists(install.Path("out", "doc.pdf")));
            }
        }

        public static void ChooseFeederInGray(Form form)
        {
            // The handler is called for every form the program opens; only the scanner form is
            // filled in.
            if (form.Name != "frmScanner")
                return;
            Install.Find<ComboBox>(form, "cmbSource").Text = "Feeder";
            Install.Find<ComboBox>(form, "cmbColor").SelectedIndex = 1;
            Install.Find<TextBox>(form, "txtRes").Text = "150";
            Install.Find<CheckBox>(form, "chkBlank").Checked = true;
            Install.Find<TextBox>(form, "txtBlank").Text = "0.02";
            Install.Find<Button>(form, "btnOK").PerformClick();
        }

        [Fact]
        public void Setupscanner_OK_saves_the_settings_that_a_later_scan_falls_back_to()
        {
            using (Install install = new Install())
            {
                // Archive is registered before Feeder, so Feeder is not the first source listed.
                install.Scanner("Archive");
                install.Scanner("Feeder", Install.Sheet(), Install.Blank(), Install.Sheet());
                // This INI names no scanner, so the scan at 83 can only use what SETUPSCANNER
                // saved in config.xml.
                string ini = install.Ini("REGNAME=Test Company", "FILENAME=doc.pdf", "OUTPATH=" + install.Path("out"));

                install.Start("SyletorDirect", "ScanTests.ChooseFeederInGray", "SETUPSCANNER", ini);
                Run scan = install.Start("SyletorDirect", null, "SCAN", ini);

                Assert.Equal("Feeder", install.Config.scannerData.Name);
                Assert.Equal(1, install.Config.scannerData.Idx);
                Assert.Equal(150, install.Config.scannerData.Resolution);
                Assert.Empty(scan.Messages);
                PdfSharp.Pdf.PdfDocument doc = PdfReader.Open(install.Path("out", "doc.pdf"), PdfDocumentOpenMode.Import);
                Assert.Equal(2, doc.PageCount);
                // The sheet's 600 pixels at the saved 150 dpi give 600 * 72 / 150 = 288 points;
                // precision 0 compares whole points.
                Assert.Equal(600 * 72 / 150, doc.Pages[0].Width.Point, 0);
            }
        }

        [Fact]
        public void Scan_in_ERP_mode_names_the_file_from_the_automatic_settings_and_licenses_LicenseNum()
        {
            using (Install install = new Install())
            {
                install.Scanner("Feeder", Install.Sheet());
                // In this mode the file is named from AutomaticScanFolder, AutomaticScanPrefix and
                // AutomaticScanExt, so FILENAME and OUTPATH are not used.
                string ini = install.Ini("ScannerSourceName=Feeder", "LicenseNum=4711", "AutomaticScanFolder=" + install.Path("erp"), "AutomaticScanPrefix=scan42", "AutomaticScanExt=pdf", "FILENAME=ignored.pdf", "OUTPATH=" + install.Path("out"));

                Run run = install.Start("SyletorDirect", null, "SCAN", ini);

                Assert.Empty(run.Messages);
                Assert.Equal(1, Pages(install.Path("erp", "scan42.pdf")));
                MidaNor.LicenseUtility license = new MidaNor.LicenseUtility();
                // The stored serial must load, and its computer ID must equal the code of
                // LicenseNum 4711.
                Assert.True(license.Load(install.Config.licenseData._SN));
                Assert.Equal(MidaNor.LicenseUtility.ConvertToCode("4711"), license.ComputerID);
            }
        }

        [Fact]
        public void Unknown_action_is_not_supported()
        {
            using (Install install = new Install())
            {
                string ini = install.Ini("REGNAME=Test Company", "OUTPATH=" + install.Path("out"));

                // PRINT is not a known action.
                Run run = install.Start("SyletorDirect", null, "PRINT", ini);

                Assert.Equal(new[] { "Action Not Supported" }, run.Messages);
            }
        }

        [Fact]
        public void A_missing_configuration_file_ends_the_program_without_a_licence()
        {
            using (Install install = new Install())
            {
                Run run = install.Start("SyletorDirect", null, "SCAN", install.Path("missing.ini"));

                Assert.Equal(new[] { "Missing configuration file" }, run.Messages);
                // A missing INI ends the run before config.xml, and so a licence, is written.
                Assert.False(File.Exists(install.Path("config.xml")));
            }
        }
    }
}
