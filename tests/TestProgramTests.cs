using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MidaNor;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Tests
{
    public class TestProgramTests
    {
        public static void ScanThenConfigure(Form form)
        {
            ComboBox sources = Install.Find<ComboBox>(form, "cmbSource");
            // Written to standard output so the test can read the form's state from run.Output.
            Console.WriteLine("SOURCES: " + string.Join(",", sources.Items.Cast<string>()));
            // Format: source|color index|resolution|blank detection.
            Console.WriteLine("LOADED: " + sources.Text + "|" + Install.Find<ComboBox>(form, "cmbColor").SelectedIndex + "|" + Install.Find<TextBox>(form, "txtRes").Text + "|" + Install.Find<CheckBox>(form, "chkBlank").Checked);
            Install.Find<TextBox>(form, "txtOutPath").Text = Path.Combine(Application.StartupPath, "out");
            Install.Find<TextBox>(form, "txtFileName").Text = "test.pdf";
            Install.Find<Button>(form, "btnScan").PerformClick();
            Install.Find<Button>(form, "btnConfig").PerformClick();
            // Closing the main form ends the program.
            form.Close();
        }

        [Fact]
        public void The_test_program_lists_the_scanners_loads_the_settings_scans_and_starts_the_configuration()
        {
            using (Install install = new Install())
            {
                install.Scanner("Archive");
                install.Scanner("Feeder", Install.Sheet(), Install.Blank(), Install.Sheet());
                Directory.CreateDirectory(install.Path("out"));
                SerializableData config = new SerializableData();
                config.scannerData.Name = "Feeder";
                config.scannerData.ScanColor = 2;
                config.scannerData.Resolution = 200;
                config.scannerData.BlankDetect = true;
                install.Config = config;
                string configuration = Path.Combine(install.Dir, "SyletorDirect.exe");
                // Started before the program so it is already watching when btnConfig launches the
                // configuration.
                Task<string> configure = Task.Run(() =>
                {
                    // Polls every 200 ms for up to 50 seconds.
                    for (DateTime end = DateTime.Now.AddSeconds(50); DateTime.Now < end; System.Threading.Thread.Sleep(200))
                        foreach (string process in Directory.GetDirectories("/proc").Where(d => char.IsDigit(Path.GetFileName(d)[0])))
                        {
                            string command = "";
                            // cmdline separates arguments with NUL; reading fails when the process
                            // has exited or is not readable.
                            try { command = File.ReadAllText(Path.Combine(process, "cmdline")).Replace('\0', ' ').Trim(); } catch (IOException) { } catch (UnauthorizedAccessException) { }
                            if (command.EndsWith(configuration))
                            {
                                // The configuration process is killed so it does not outlive the
                                // test.
                                System.Diagnostics.Process.GetProcessById(int.Parse(Path.GetFileName(process))).Kill();
                                return command;
                            }
                        }
                    return null;
                });

                Run run = install.Start("TestMidaNor", "TestProgramTests.ScanThenConfigure");

                // Sources are listed in the order the scanners were registered.
                Assert.Contains("SOURCES: Archive,Feeder", run.Output);
                // Must match config.xml: Feeder, color 2, 200 dpi, blank detection on.
                Assert.Contains("LOADED: Feeder|2|200|True", run.Output);
                Assert.Empty(run.Messages);
                Assert.Equal(2, PdfReader.Open(install.Path("out", "test.pdf"), PdfDocumentOpenMode.Import).PageCount);
                // Result waits for the watcher; null means no configuration process was seen
                // within 50 seconds.
                Assert.NotNull(configure.Result);
            }
        }

        public static void ScanFromAnUnknownScannerThenWithoutAResolution(Form form)
        {
            Install.Find<TextBox>(form, "txtOutPath").Text = Path.Combine(Application.StartupPath, "out");
            Install.Find<TextBox>(form, "txtFileName").Text = "test.pdf";
            ComboBox sources = Install.Find<ComboBox>(form, "cmbSource");
            // An unregistered source gives "Source not opened".
            sources.Text = "Nowhere";
            Install.Find<Button>(form, "btnScan").PerformClick();
            sources.Text = "Feeder";
            // An empty resolution gives "Scanner resolution not defined".
            Install.Find<TextBox>(form, "txtRes").Text = "";
            Install.Find<Button>(form, "btnScan").PerformClick();
            form.Close();
        }

        [Fact]
        public void The_test_program_stops_a_scan_at_an_unknown_scanner_or_a_missing_resolution()
        {
            using (Install install = new Install())
            {
                install.Scanner("Feeder", Install.Sheet());
                Directory.CreateDirectory(install.Path("out"));

                Run run = install.Start("TestMidaNor", "TestProgramTests.ScanFromAnUnknownScannerThenWithoutAResolution");

                // One message per scan attempt, in this order.
                Assert.Equal(new[] { "Source not opened", "Scanner resolution not defined" }, run.Messages);
                Assert.False(File.Exists(install.Path("out", "test.pdf")));
            }
        }
    }
}
