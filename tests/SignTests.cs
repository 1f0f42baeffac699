using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MidaNor;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.X509;
using PdfSharp.Pdf;
using Xunit;

namespace Tests
{
    public class SignTests
    {
        /// <summary>
        /// The certificate "Test Signer" with its key (signer.pem), as a PKCS#12 file and in the install's user store. It is
        /// fixed, as Mono's store finds no private key for some freshly made certificates (about one in thirty).
        /// </summary>
        private static string Certificate(Install install)
        {
            string p12 = install.Path("signer.p12");
            // -legacy writes the PKCS#12 file with older encryption, which older PKCS#12 readers
            // can open.
            Shell("openssl", "pkcs12 -export -legacy -passout pass:secret -in " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "signer.pem") + " -out " + p12, null);
            // XDG_CONFIG_HOME points certmgr's user store at the install's config directory, not
            // the real user's.
            Shell("certmgr", "-add -c -p secret My " + p12, install.Path("config"));
            return p12;
        }

        private static void Shell(string program, string arguments, string configHome)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            if (configHome != null)
                info.EnvironmentVariables["XDG_CONFIG_HOME"] = configHome;
            Process process = Process.Start(info);
            // Standard output is read to the end before waiting, so a full pipe cannot keep the
            // child from exiting.
            process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
        }

        private static string Pdf(Install install, int pages)
        {
            PdfDocument document = new PdfDocument();
            for (int i = 0; i < pages; i++)
                document.AddPage();
            document.Save(install.Path("in.pdf"));
            return install.Path("in.pdf");
        }

        /// <summary>The file's last signature covers the whole file but its own value and verifies against "Test Signer".</summary>
        private static void AssertSigned(string pdf)
        {
            byte[] bytes = File.ReadAllBytes(pdf);
            // ISO-8859-1 maps each byte to exactly one char, so positions in the text are byte
            // offsets.
            string text = Encoding.GetEncoding("ISO-8859-1").GetString(bytes);
            int at = text.LastIndexOf("/ByteRange");
            // "/ByteRange [0 840 9034 1200]" splits into "/ByteRange", "0", "840", "9034", "1200";
            // Skip(1) drops the key, leaving the four numbers.
            int[] range = text.Substring(at, text.IndexOf(']', at) - at).Split(new[] { '[', ' ', ']' }, StringSplitOptions.RemoveEmptyEntries).Skip(1).Select(int.Parse).ToArray();
            Assert.Equal(0, range[0]);
            // The second range must run to the last byte, so nothing after the signature is left
            // unsigned.
            Assert.Equal(bytes.Length, range[2] + range[3]);
            // The gap holds "<hex>"; the +1 and -2 leave out the angle brackets.
            string hex = text.Substring(range[1] + 1, range[2] - range[1] - 2);
            byte[] value = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
            // The signed content is everything before and after the gap, joined.
            byte[] signed = bytes.Take(range[1]).Concat(bytes.Skip(range[2])).ToArray();
            CmsSignedData cms = new CmsSignedData(new CmsProcessableByteArray(signed), ContentInfo.GetInstance(new Asn1InputStream(value).ReadObject()));
            SignerInformation signer = cms.GetSignerInfos().GetSigners().Single();
            X509Certificate certificate = cms.GetCertificates().EnumerateMatches(signer.SignerID).Single();
            Assert.Equal("CN=Test Signer", certificate.SubjectDN.ToString());
            Assert.True(signer.Verify(certificate));
        }

        public static void SetSlot2AndSign(Form form)
        {
            Install.Find<TabControl>(form, "tabSign").SelectedIndex = 1;
            Install.Find<RadioButton>(form, "rdoDirectSign2").Checked = true;
            ComboBox certificates = Install.Find<ComboBox>(form, "cmbCertificate2");
            // With no Tag the listed certificate is picked; a Tag, even "", is typed in as the
            // name, which need not be in the list.
            if (form.Tag == null)
                certificates.SelectedItem = "Test Signer";
            else
                certificates.Text = (string)form.Tag;
            Install.Find<TextBox>(form, "txtPin2").Text = "1234";
            Install.Find<CheckBox>(form, "chkVisible2").Checked = true;
            Install.Find<TextBox>(form, "txtLeft2").Text = "20";
            Install.Find<TextBox>(form, "txtTop2").Text = "30";
            Install.Find<TextBox>(form, "txtWidth2").Text = "200";
            Install.Find<TextBox>(form, "txtHeight2").Text = "60";
            Install.Find<RadioButton>(form, "rdoLastPage2").Checked = true;
            Install.Find<TextBox>(form, "txtReason2").Text = "Approved";
            Install.Find<TextBox>(form, "txtBy2").Text = "Dana Levi";
            Install.Find<CheckBox>(form, "chkDate2").Checked = true;
            Install.Find<RadioButton>(form, "rdoWithText2").Checked = true;
            // Application.StartupPath is the install directory, where the test writes stamp.gif
            // and in.pdf.
            Install.Find<TextBox>(form, "txtImage2").Text = Path.Combine(Application.StartupPath, "stamp.gif");
            Install.Find<Button>(form, "btnApply").PerformClick();
            Install.Find<TextBox>(form, "txtTest2").Text = Path.Combine(Application.StartupPath, "in.pdf");
            Install.Find<Button>(form, "btnTestSign2").PerformClick();
            Install.Find<Button>(form, "btnOK").PerformClick();
        }

        [Fact]
        public void Setupsign_saves_slot_2_and_its_Sign_button_signs_the_PDF_with_the_certificate()
        {
            using (Install install = new Install())
            {
                Certificate(install);
                string pdf = Pdf(install, 2);
                string ini = install.Ini("REGNAME=Test Company");
                // The 40 by 20 GIF is the stamp image set in txtImage2; a visible signature adds
                // it as an image.
                using (Bitmap stamp = new Bitmap(40, 20))
                    stamp.Save(install.Path("stamp.gif"), ImageFormat.Gif);

                Run run = install.Start("SyletorDirect", "SignTests.SetSlot2AndSign", "SETUPSIGN", ini);

                Assert.Equal(new[] { "המסמך נחתם בהצלחה" }, run.Messages);
                SignData slot = install.Config.signData;
                // 2 is the value saved for rdoDirectSign2.
                Assert.Equal(2, slot._SignType2);
                Assert.Equal("Test Signer", slot._Certificate2);
                // -1 is what rdoLastPage2 saves.
                Assert.Equal(-1, slot._Page2);
                // The PIN is saved encrypted and must decrypt back to "1234".
                Assert.Equal("1234", CryptUtility.Decrypt(slot._PIN2, "PIN_KEY_PLACEHOLDER"));
                AssertSigned(pdf);
                Assert.Contains("/Reason(Approved)", File.ReadAllText(pdf));
                Assert.Contains("/Subtype/Image", File.ReadAllText(pdf));
            }
        }
    
        /// <summary>config.xml signing with slot 2 by the certificate of that name from the store, and with slot 1 only when a name is given for it.</summary>
        private static void SignWithSlot2(Install install, string certificate, string first = null)
        {
            SerializableData config = new SerializableData();
            // Slot 1 stays off (0) unless a certificate name is given for it.
            config.signData._SignType = first == null ? 0 : 2;
            config.signData._Certificate = first;
            config.signData._SignType2 = 2;
            config.signData._Certificate2 = certificate;
            install.Config = config;
        }

        private static string SignedScanIni(Install install)
        {
            install.Scanner("Feeder", Install.Sheet(), Install.Sheet());
            // SIGN=1 makes the scan sign the document with the slots set in config.xml.
            return install.Ini("REGNAME=Test Company", "FILENAME=doc.pdf", "OUTPATH=" + install.Path("out"), "SCANNERNAME=Feeder", "SIGN=1");
        }

        [Fact]
        public void Scan_with_SIGN_signs_the_document_before_it_is_moved()
        {
            using (Install install = new Install())
            {
                Certificate(install);
                SignWithSlot2(install, "Test Signer");

                Run run = install.Start("SyletorDirect", null, "SCAN", SignedScanIni(install));

                Assert.Empty(run.Messages);
                AssertSigned(install.Path("out", "doc.pdf"));
            }
        }

        [Fact]
        public void Scan_with_a_failing_signature_discards_the_document_and_says_so()
        {
            using (Install install = new Install())
            {
                // No "Nobody" certificate is in the store, and none is installed here, so signing
                // fails.
                SignWithSlot2(install, "Nobody");

                Run run = install.Start("SyletorDirect", null, "SCAN", SignedScanIni(install));

                // Last(), since the failure may follow other messages.
                Assert.Equal("Error during signing document", run.Messages.Last());
                Assert.False(File.Exists(install.Path("out", "doc.pdf")));
                // The failed document is left neither in OUTPATH nor in the install directory.
                Assert.False(File.Exists(install.Path("doc.pdf")));
            }
        }

        [Fact]
        public void Scan_with_a_failing_first_signature_fails_though_the_second_signs()
        {
            using (Install install = new Install())
            {
                Certificate(install);
                // Slot 1 names a missing certificate while slot 2 can sign; one failing slot fails
                // the whole scan.
                SignWithSlot2(install, "Test Signer", "Nobody");

                Run run = install.Start("SyletorDirect", null, "SCAN", SignedScanIni(install));

                Assert.Equal("Error during signing document", run.Messages.Last());
                Assert.False(File.Exists(install.Path("out", "doc.pdf")));
            }
        }

        public static void SignSlot2WithoutCertificate(Form form)
        {
            // A non-null empty Tag makes the handler type an empty certificate name.
            form.Tag = "";
            SetSlot2AndSign(form);
        }

        [Fact]
        public void Signing_with_no_certificate_name_fails()
        {
            using (Install install = new Install())
            {
                string pdf = Pdf(install, 1);
                byte[] before = File.ReadAllBytes(pdf);

                Run run = install.Start("SyletorDirect", "SignTests.SignSlot2WithoutCertificate", "SETUPSIGN", install.Ini("REGNAME=Test Company"));

                Assert.Equal(new[] { "החתימה נכשלה" }, run.Messages);
                // A failed signing must leave the PDF byte for byte unchanged.
                Assert.Equal(before, File.ReadAllBytes(pdf));
            }
        }

        public static void ChooseNoneAndSaveWithCtrlS(Form form)
        {
            Install.Find<RadioButton>(form, "rdoNone").Checked = true;
            // OnKeyDown is protected, so it is invoked by reflection; the call dispatches to the
            // form's own override, as a real Ctrl+S would.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(Keys.Control | Keys.S) });
        }

        [Fact]
        public void Without_arguments_the_signature_settings_open_without_the_licence_check_and_Ctrl_S_saves()
        {
            using (Install install = new Install())
            {
                // Without an action or INI the signature settings open directly.
                Run run = install.Start("SyletorDirect", "SignTests.ChooseNoneAndSaveWithCtrlS");

                Assert.Empty(run.Messages);
                Assert.Equal(0, install.Config.signData._SignType);
                // Slot 2 keeps its default type 1, and no licence serial is written.
                Assert.Equal(1, install.Config.signData._SignType2);
                Assert.Equal("", install.Config.licenseData._SN);
            }
        }

        public static void ChangeAndCancel(Form form)
        {
            Install.Find<RadioButton>(form, "rdoNone").Checked = true;
            Install.Find<Button>(form, "btnCancel").PerformClick();
        }

        [Fact]
        public void Cancel_leaves_the_signature_settings_as_they_were()
        {
            using (Install install = new Install())
            {
                string ini = install.Ini("REGNAME=Test Company");

                install.Start("SyletorDirect", "SignTests.ChangeAndCancel", "SETUPSIGN", ini);

                // Cancel keeps slot 1 at type 1, though the form had selected rdoNone.
                Assert.Equal(1, install.Config.signData._SignType);
                // The licence was still written, since SETUPSIGN with an INI runs the licence
                // check before the form.
                Assert.NotEqual("", install.Config.licenseData._SN);
            }
        }

        public static void OKWithAPortThatIsNotANumberThenCancel(Form form)
        {
            Install.Find<RadioButton>(form, "rdoSmartSign").Checked = true;
            Install.Find<TextBox>(form, "txtCardName").Text = "card9";
            Install.Find<TextBox>(form, "txtSignPort").Text = "port";
            Install.Find<Button>(form, "btnOK").PerformClick();
            // OK fails on "port" and the form stays open, so Cancel is needed to close it.
            Install.Find<Button>(form, "btnCancel").PerformClick();
        }

        [Fact]
        public void OK_with_a_port_that_is_not_a_number_says_so_saves_nothing_and_stays_open()
        {
            using (Install install = new Install())
            {
                Run run = install.Start("SyletorDirect", "SignTests.OKWithAPortThatIsNotANumberThenCancel", "SETUPSIGN", install.Ini("REGNAME=Test Company"));

                Assert.StartsWith("Failed to Save Configuration : ", run.Messages.Single());
                // "Unknown" means card9 was not saved.
                Assert.Equal("Unknown", install.Config.signData._SSCard);
            }
        }

        [Fact]
        public void Setupsign_without_a_company_name_or_INI_says_so_and_opens_nothing()
        {
            using (Install install = new Install())
            {
                Run run = install.Start("SyletorDirect", null, "SETUPSIGN", install.Ini("OUTPATH=" + install.Path("out")));

                Assert.Equal(new[] { "Missing Company Name" }, run.Messages);
                // The run exits with 0 even though it only reports an error.
                Assert.Equal(0, run.ExitCode);
                Assert.False(File.Exists(install.Path("config.xml")));

                // Second run: an INI path that does not exist.
                run = install.Start("SyletorDirect", null, "SETUPSIGN", install.Path("missing.ini"));

                Assert.Equal(new[] { "Missing configuration file" }, run.Messages);
                Assert.False(File.Exists(install.Path("config.xml")));
            }
        }

        private static int FreePort()
        {
            // Port 0 makes the system choose a free port; the listener is stopped so the server
            // can bind it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static void SetSlot1SmartSignAndSign(Form form)
        {
            Install.Find<RadioButton>(form, "rdoSmartSign").Checked = true;
            Install.Find<TextBox>(form, "txtServerName").Text = "localhost";
            // The handler gets only the form, so the port comes in through an environment variable
            // the program inherits.
            Install.Find<TextBox>(form, "txtSignPort").Text = Environment.GetEnvironmentVariable("TEST_SMARTSIGN_PORT");
            Install.Find<TextBox>(form, "txtCardName").Text = "card7";
            Install.Find<Button>(form, "btnApply").PerformClick();
            Install.Find<TextBox>(form, "txtTest").Text = Path.Combine(Application.StartupPath, "in.pdf");
            Install.Find<Button>(form, "btnTestSign").PerformClick();
            Install.Find<Button>(form, "btnOK").PerformClick();
        }

        [Fact]
        public void A_SmartSign_slot_signs_through_the_server()
        {
            using (Install install = new Install())
            {
                string p12 = Certificate(install);
                string pdf = Pdf(install, 1);
                int port = FreePort();
                Process server = Process.Start(new ProcessStartInfo("mono", install.Path("SmartSignServer.exe") + " " + port + " " + p12 + " secret card7") { UseShellExecute = false, RedirectStandardOutput = true });
                try
                {
                    // Waits for the server's first output line before the program tries to
                    // connect.
                    server.StandardOutput.ReadLine();
                    Environment.SetEnvironmentVariable("TEST_SMARTSIGN_PORT", port.ToString());

                    Run run = install.Start("SyletorDirect", "SignTests.SetSlot1SmartSignAndSign", "SETUPSIGN", install.Ini("REGNAME=Test Company"));

                    Assert.Equal(new[] { "המסמך נחתם בהצלחה" }, run.Messages);
                    AssertSigned(pdf);
                }
                finally
                {
                    // Kill in finally so the server never outlives the test.
                    server.Kill();
                }
            }
        }

        [Fact]
        public void A_SmartSign_slot_with_no_server_listening_fails()
        {
            using (Install install = new Install())
            {
                string pdf = Pdf(install, 1);
                // A port freed just now with nothing listening, so the connection is refused.
                Environment.SetEnvironmentVariable("TEST_SMARTSIGN_PORT", FreePort().ToString());

                Run run = install.Start("SyletorDirect", "SignTests.SetSlot1SmartSignAndSign", "SETUPSIGN", install.Ini("REGNAME=Test Company"));

                Assert.Equal(new[] { "החתימה נכשלה" }, run.Messages);
            }
        }
    }
}
