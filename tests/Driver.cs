using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Runs one of the programs (SyletorDirect or TestMidaNor) through its own Main, in the folder
    /// this executable was copied to, as a user would: every message box is answered with its
    /// first button and its text printed as "MESSAGE: ...", and every other form is handed, once
    /// shown, to the test's script, which acts on the forms it knows by name. Usage: Tests.exe PROGRAM SCRIPT|- [PROGRAM ARGUMENTS...],
    /// SCRIPT being Class.Method of a static method taking the Form.
    /// </summary>
    public static class Driver
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
            MethodInfo script = null;
            if (args[1] != "-")
            {
                int dot = args[1].LastIndexOf('.');
                script = typeof(Driver).Assembly.GetType("Tests." + args[1].Substring(0, dot)).GetMethod(args[1].Substring(dot + 1));
            }
            HashSet<Form> handled = new HashSet<Form>();
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (!form.Visible || !handled.Add(form))
                        continue;
                    // Acted on from the message queue rather than in the tick: a dialog that
                    // the action opens runs its own loop, where the timer must go on ticking.
                    Type type = form.GetType();
                    if (type.Name == "MessageBoxForm")
                    {
                        Console.WriteLine("MESSAGE: " + ((string)type.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Replace("\r\n", " ").Replace("\n", " "));
                        form.BeginInvoke((Action)((Button[])type.GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form))[0].PerformClick);
                    }
                    else if (script != null)
                    {
                        form.BeginInvoke((Action)(() =>
                        {
                            try
                            {
                                script.Invoke(null, new object[] { form });
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("SCRIPT FAILED: " + ex);
                                Environment.Exit(99);
                            }
                        }));
                    }
                }
            };
            timer.Start();
            Assembly program = Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + args[0] + ".exe");
            ParameterInfo[] parameters = program.EntryPoint.GetParameters();
            program.EntryPoint.Invoke(null, parameters.Length == 0 ? new object[0] : new object[] { args.Skip(2).ToArray() });
        }
    }
}
