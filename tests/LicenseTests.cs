using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MidaNor;
using Xunit;

namespace Tests
{
    public class LicenseTests
    {
        private static string ScanIni(Install install)
        {
            return install.Ini("REGNAME=Test Company", "FILENAME=doc.pdf", "OUTPATH=" + install.Path("out"), "SCANNERNAME=Feeder");
        }

        /// <summary>config.xml holding a trial licence for that name, changed by the test.</summary>
        private static void Licence(Install install, string name, Action<LicenseUtility> change, string users = "")
        {
            LicenseUtility license = LicenseUtility.GenerateTemporary(name);
            // The change is made before Generate so that the key carries it.
            change(license);
            // This replaces the whole config.xml; every setting other than the licence data is
            // left at its default.
            SerializableData config = new SerializableData();
            config.licenseData._SN = license.Generate();
            config.licenseData._Users = users;
            install.Config = config;
        }

        public static void ShowDescriptionAndClose(Form form)
        {
            // Line breaks are flattened so the whole description sits on one DESCRIPTION line that
            // Contains can match.
            Console.WriteLine("DESCRIPTION: " + Install.Find<Label>(form, "lblDescription").Text.Replace("\r\n", " ").Replace("\n", " "));
            Install.Find<Button>(form, "btnOK").PerformClick();
        }

        [Fact]
        public void A_first_run_writes_a_trial_whose_days_left_the_licence_dialog_shows()
        {
            using (Install install = new Install())
            {
                string ini = install.Ini("REGNAME=Test Company", "OUTPATH=" + install.Path("out"));

                Run run = install.Start("SyletorDirect", "LicenseTests.ShowDescriptionAndClose", "LICENSE", ini);

                LicenseUtility license = new LicenseUtility();
                Assert.True(license.Load(install.Config.licenseData._SN));
                Assert.Equal(LicenseUtility.ConvertToCode("Test Company"), license.ComputerID);
                Assert.Equal(DateTime.Today.AddDays(LicenseUtility.TrialDays), license.ExpiredDate);
                Assert.Equal(LicenseUtility.Module.States.On, license.Signing.State);
                Assert.Equal(Environment.UserName, install.Config.licenseData._Users);
                Assert.Contains("DESCRIPTION: נותרו לך " + LicenseUtility.TrialDays + " ימים בתקופת ההערכה שלך.", run.Output);
            }
        }

        [Fact]
        public void A_licence_for_another_name_ends_the_scan_with_exit_code_1()
        {
            using (Install install = new Install())
            {
                Licence(install, "Other Company", l => { });

                Run run = install.Start("SyletorDirect", null, "SCAN", ScanIni(install));

                Assert.Equal(1, run.ExitCode);
                Assert.Equal(new[] { "REGNAME not match to license", "הרישיון נגמר" }, run.Messages);
            }
        }

        [Fact]
        public void An_expired_licence_ends_the_scan_with_exit_code_1()
        {
            using (Install install = new Install())
            {
                Licence(install, "Test Company", l => l.ExpiredDate = DateTime.Today.AddDays(-1));
                // A sheet is fed so that the missing doc.pdf shows the licence check stopped the
                // scan, not an empty feeder.
                install.Scanner("Feeder", Install.Sheet());

                Run run = install.Start("SyletorDirect", null, "SCAN", ScanIni(install));

                Assert.Equal(1, run.ExitCode);
                Assert.Equal(new[] { "The license is expired", "הרישיון נגמר" }, run.Messages);
                Assert.False(File.Exists(install.Path("out", "doc.pdf")));
            }
        }

        public static void ReplaceUserAndLog(Form form)
        {
            if (form.Name == "frmLicense")
            {
                ListBox users = Install.Find<ListBox>(form, "lstUsers");
                // This removes the user the first run listed (the current user). The Add button
                // then opens the prompt handled below, which enters "clerk".
                users.SelectedIndex = 0;
                Install.Find<Button>(form, "btnDeleteUser").PerformClick();
                Install.Find<Button>(form, "btnAddUser").PerformClick();
                Install.Find<CheckBox>(form, "chkWriteToLog").Checked = true;
                Install.Find<Button>(form, "btnOK").PerformClick();
            }
            else
            {
                // The add-user prompt has a single text box, and its AcceptButton commits it.
                form.Controls.OfType<TextBox>().Single().Text = "clerk";
                ((Button)form.AcceptButton).PerformClick();
            }
        }

        [Fact]
        public void The_licence_dialog_saves_its_users_and_log_switch_and_a_user_beyond_the_seats_is_refused()
        {
            using (Install install = new Install())
            {
                string ini = ScanIni(install);

                install.Start("SyletorDirect", "LicenseTests.ReplaceUserAndLog", "LICENSE", ini);
                // The scan runs as the current user, who is no longer listed, so it counts as an
                // additional user.
                Run scan = install.Start("SyletorDirect", null, "SCAN", ini);

                Assert.Equal("clerk", install.Config.licenseData._Users);
                Assert.Equal(1, install.Config.WriteToLog);
                Assert.Equal(1, scan.ExitCode);
                Assert.Equal(new[] { "Insufficient permissions for additional user", "הרישיון נגמר" }, scan.Messages);
                // With chkWriteToLog set, the log is written next to the executable as its name
                // plus ".log".
                string log = File.ReadAllText(install.Path("Tests.exe.log"));
                Assert.Contains("Insufficient permissions for additional user", log);
                Assert.Contains("CheckLicense failed", log);
            }
        }

        public static void EnterAlteredKey(Form form)
        {
            string key = Install.Find<TextBox>(form, "txtOrigCode").Text;
            // Flips the sixth character between A and B, so the key no longer loads. The key must
            // be at least 6 characters long.
            Install.Find<TextBox>(form, "txtNewCode").Text = key.Substring(0, 5) + (key[5] == 'A' ? 'B' : 'A') + key.Substring(6);
            Install.Find<Button>(form, "btnLicense").PerformClick();
            Install.Find<Button>(form, "btnOK").PerformClick();
        }

        [Fact]
        public void An_altered_key_does_not_load_and_License_New_keeps_the_old_one()
        {
            using (Install install = new Install())
            {
                string ini = install.Ini("REGNAME=Test Company", "OUTPATH=" + install.Path("out"));
                // This first run only writes the trial key that the test then alters.
                install.Start("SyletorDirect", null, "SCAN", ini);
                string key = install.Config.licenseData._SN;

                Run run = install.Start("SyletorDirect", "LicenseTests.EnterAlteredKey", "LICENSE", ini);

                Assert.Equal(new[] { "License expired!" }, run.Messages);
                // After the rejection, the stored key must be the one written by the first run.
                Assert.Equal(key, install.Config.licenseData._SN);
            }
        }

        public static void OpenAboutAndLicenceFromSettings(Form form)
        {
            if (form.Name == "frmConfig")
            {
                Install.Find<Button>(form, "btnAbout").PerformClick();
                Install.Find<Button>(form, "btnLicense").PerformClick();
                Install.Find<Button>(form, "btnCancel").PerformClick();
            }
            else if (form.Name == "frmLicense")
                ShowDescriptionAndClose(form);
            else if (form.Name == "frmAbout")
            {
                Console.WriteLine("ABOUT: " + string.Join(" | ", new[] { "lblProduct", "lblVersion", "lblCopyright" }.Select(name => Install.Find<Label>(form, name).Text)));
                Install.Find<Button>(form, "btnOK").PerformClick();
            }
            else
            {
                // The file dialog: the file name box is the one combo box still empty.
                form.Controls.OfType<ComboBox>().Single(c => c.Text == "").Text = Path.Combine(Application.StartupPath, "config.ini");
                ((Button)form.AcceptButton).PerformClick();
            }
        }

        [Fact]
        public void The_settings_About_button_shows_the_product_and_Licence_opens_the_licence_dialog_for_the_INI_chosen()
        {
            using (Install install = new Install())
            {
                install.Ini("REGNAME=Test Company", "OUTPATH=" + install.Path("out"));

                // With no arguments the settings form opens, and its Licence button asks for the
                // INI through a file dialog.
                Run run = install.Start("SyletorDirect", "LicenseTests.OpenAboutAndLicenceFromSettings");

                // The version shown must be the assembly version of the program holding frmAbout.
                Assert.Contains("ABOUT: ValmeRix | גרסה " + typeof(frmAbout).Assembly.GetName().Version + " | Copyright © ValmeRix", run.Output);
                Assert.Contains("DESCRIPTION: נותרו לך " + LicenseUtility.TrialDays + " ימים בתקופת ההערכה שלך.", run.Output);
            }
        }

        public static void SendLicence(Form form)
        {
            if (form.Name == "frmLicense")
            {
                Install.Find<Button>(form, "btnSend").PerformClick();
                Install.Find<Button>(form, "btnOK").PerformClick();
            }
            else if (form.Name == "frmDetails")
            {
                Install.Find<TextBox>(form, "txtCompany").Text = "Test Company";
                Install.Find<TextBox>(form, "txtName").Text = "Dana Levi";
                Install.Find<TextBox>(form, "txtPhone").Text = "03-5551234";
                Install.Find<Button>(form, "btnOK").PerformClick();
            }
        }

        [Fact]
        public void Send_mails_the_details_machine_user_and_key_to_the_licences_address()
        {
            using (Install install = new Install())
            {
                string ini = install.Ini("REGNAME=Test Company", "OUTPATH=" + install.Path("out"));

                Run run = install.Start("SyletorDirect", "LicenseTests.SendLicence", "LICENSE", ini);

                Assert.Equal(new[] { "Email successfully sent" }, run.Messages);
                // Send writes the message as a file into the install's outbox, and Single requires
                // exactly one.
                string eml = File.ReadAllText(Directory.GetFiles(install.Path("outbox")).Single());
                // Headers end at the first blank line. The body is base64 of UTF-8 text.
                string[] parts = eml.Split(new[] { "\r\n\r\n" }, 2, StringSplitOptions.None);
                string subject = parts[0].Split(new[] { "\r\n" }, StringSplitOptions.None).Single(h => h.StartsWith("Subject: "));
                string body = Encoding.UTF8.GetString(Convert.FromBase64String(parts[1]));
                Assert.Contains("To: licenses@vendor.example\r\n", parts[0]);
                // The subject is an encoded word: "Subject: " (9) plus "=?utf-8?B?" (10) gives 19
                // characters before the base64, and "?=" (2) ends it, hence length - 21.
                Assert.Contains("Dana Levi Test Company", Encoding.UTF8.GetString(Convert.FromBase64String(subject.Substring(19, subject.Length - 21))));
                Assert.Contains("03-5551234", body);
                Assert.Contains(Environment.MachineName, body);
                Assert.Contains(Environment.UserName, body);
                Assert.Contains(install.Config.licenseData._SN, body);
                Assert.DoesNotContain("אימייל", body);
            }
        }
    }
}
