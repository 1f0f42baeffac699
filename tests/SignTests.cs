using System;
using System.Diagnostics;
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
        /// <summary>A certificate "Test Signer" with its key, as a PKCS#12 file and in the install's user store.</summary>
        private static string Certificate(Install install)
        {
            string p12 = install.Path("signer.p12");
            Shell("openssl", "req -x509 -newkey rsa:2048 -nodes -days 30 -subj \"/CN=Test Signer\" -keyout " + install.Path("key.pem") + " -out " + install.Path("cert.pem"), null);
            Shell("openssl", "pkcs12 -export -legacy -passout pass:secret -inkey " + install.Path("key.pem") + " -in " + install.Path("cert.pem") + " -out " + p12, null);
            Shell("certmgr", "-add -c -p secret My " + p12, install.Path("config"));
            return p12;
        }

        private static void Shell(string program, string arguments, string configHome)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            if (configHome != null)
                info.EnvironmentVariables["XDG_CONFIG_HOME"] = configHome;
            Process process = Process.Start(info);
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
            string text = Encoding.GetEncoding("ISO-8859-1").GetString(bytes);
            int at = text.LastIndexOf("/ByteRange");
            int[] range = text.Substring(at, text.IndexOf(']', at) - at).Split(new[] { '[', ' ', ']' }, StringSplitOptions.RemoveEmptyEntries).Skip(1).Select(int.Parse).ToArray();
            Assert.Equal(0, range[0]);
            Assert.Equal(bytes.Length, range[2] + range[3]);
            string hex = text.Substring(range[1] + 1, range[2] - range[1] - 2);
            byte[] value = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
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
            Install.Find<ComboBox>(form, "cmbCertificate2").Text = form.Tag as string ?? "Test Signer";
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

                Run run = install.Start("SyletorDirect", "SignTests.SetSlot2AndSign", "SETUPSIGN", ini);

                Assert.Equal(new[] { "המסמך נחתם בהצלחה" }, run.Messages);
                SignData slot = install.Config.signData;
                Assert.Equal(2, slot._SignType2);
                Assert.Equal("Test Signer", slot._Certificate2);
                Assert.Equal(-1, slot._Page2);
                Assert.Equal("1234", CryptUtility.Decrypt(slot._PIN2, "PIN_KEY_PLACEHOLDER"));
                AssertSigned(pdf);
                Assert.Contains("/Reason(Approved)", File.ReadAllText(pdf));
            }
        }
    }
}
