using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MidaNor;
using Xunit;
using ZXing;

namespace Tests
{
    /// <summary>
    /// A copy of bin/ in a folder of its own, where the programs run through the Driver with their
    /// own config.xml, scanners folder, outbox and certificate store.
    /// </summary>
    public sealed class Install : IDisposable
    {
        /// <summary>
        /// Each instance gets a new GUID folder, so tests never share config, scanners or output.
        /// </summary>
        public readonly string Dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "midanor-tests", Guid.NewGuid().ToString("N"));

        public Install()
        {
            Directory.CreateDirectory(Dir);
            // Only program files are copied, so config.xml is absent and every test starts as a
            // first run.
            string[] kinds = { ".exe", ".dll", ".config", ".so" };
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory).Where(f => kinds.Contains(System.IO.Path.GetExtension(f))))
                File.Copy(file, Path(System.IO.Path.GetFileName(file)));
        }

        public string Path(params string[] parts)
        {
            return System.IO.Path.Combine(new[] { Dir }.Concat(parts).ToArray());
        }

        public SerializableData Config
        {
            get { return SerializableData.DeserializeFromXML(Path("config.xml")); }
            set { SerializableData.SerializeToXML(value, Path("config.xml")); }
        }

        /// <summary>An INI with a [General] section of these KEY=VALUE lines.</summary>
        public string Ini(params string[] lines)
        {
            string ini = Path("config.ini");
            File.WriteAllText(ini, "[General]\r\n" + string.Join("\r\n", lines) + "\r\n");
            return ini;
        }

        /// <summary>A scanner whose feeder holds these sheets.</summary>
        public void Scanner(string name, params Bitmap[] sheets)
        {
            Directory.CreateDirectory(Path("scanners", name));
            for (int i = 0; i < sheets.Length; i++)
                sheets[i].Save(Path("scanners", name, string.Format("sheet{0:D2}.png", i + 1)), ImageFormat.Png);
        }

        /// <summary>A printed page: text-like lines and, when given, a Code 128 barcode.</summary>
        public static Bitmap Sheet(string barcode = null, int width = 600)
        {
            // The barcode is drawn at (50,50) at 400 by 150, so it ends at y 200, above the lines
            // from y 300 to 700. The lines span x 50 to width-50.
            Bitmap sheet = new Bitmap(width, 800);
            using (Graphics g = Graphics.FromImage(sheet))
            {
                g.Clear(Color.White);
                for (int y = 300; y < 700; y += 20)
                    g.FillRectangle(Brushes.Black, 50, y, width - 100, 8);
                if (barcode != null)
                    g.DrawImage(new BarcodeWriter { Format = BarcodeFormat.CODE_128, Options = { Width = 400, Height = 150 } }.Write(barcode), 50, 50);
            }
            return sheet;
        }

        public static Bitmap Blank()
        {
            Bitmap sheet = new Bitmap(600, 800);
            using (Graphics g = Graphics.FromImage(sheet))
                g.Clear(Color.White);
            return sheet;
        }

        /// <summary>Runs PROGRAM (SyletorDirect or TestMidaNor) with the arguments, its forms handed to the script (Class.Method, or null).</summary>
        public Run Start(string program, string script, params string[] args)
        {
            // Tests.exe runs the named program. "-" stands for no script. Each argument is quoted
            // so that paths containing spaces stay whole.
            ProcessStartInfo info = new ProcessStartInfo("mono", string.Join(" ", new[] { Path("Tests.exe"), program, script ?? "-" }.Concat(args).Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            // MONO_IOMAP=all lets mono resolve paths that differ in case or use backslashes.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            // This keeps the program's per-user settings inside the install rather than the real
            // user's.
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = Path("config");
            return new Run(Process.Start(info));
        }

        public void Dispose()
        {
            Directory.Delete(Dir, true);
        }

        /// <summary>Finds a control of the form by name.</summary>
        public static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too. Single throws unless exactly one control has that
            // name.
            return (T)form.Controls.Find(name, true).Single();
        }
    }

    public sealed class Run
    {
        public readonly int ExitCode;
        public readonly string Output;
        public readonly List<string> Messages;

        public Run(Process process)
        {
            // Standard output is read while the process runs; waiting first could hang once the
            // child fills the pipe.
            System.Threading.Tasks.Task<string> output = process.StandardOutput.ReadToEndAsync();
            // After 60 seconds the process is killed, and the output so far goes into the
            // exception.
            if (!process.WaitForExit(60000))
            {
                process.Kill();
                throw new TimeoutException("the program did not end: " + output.Result);
            }
            Output = output.Result;
            ExitCode = process.ExitCode;
            // The child prints SCRIPT FAILED when a form script throws, so that fails the test
            // here.
            Assert.DoesNotContain("SCRIPT FAILED", Output);
            // "MESSAGE: " is 9 characters. The lines keep their output order, and the trailing \r
            // from Windows line ends is trimmed.
            Messages = Output.Split('\n').Where(l => l.StartsWith("MESSAGE: ")).Select(l => l.Substring(9).TrimEnd('\r')).ToList();
        }
    }
}
