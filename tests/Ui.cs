using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Demo;

namespace Tests
{
    /// <summary>
    /// Runs the program's window as Program.Main makes it, on a UI thread of its own, with its
    /// settings in a folder of the test's; reaches the form's parts by name and drives them with
    /// the events a user's action raises.
    /// </summary>
    static class Ui
    {
        static Ui()
        {
            // The program reads Template.xml beside its exe; under the test host that is the host's folder.
            string here = Path.GetDirectoryName(typeof(Ui).Assembly.Location);
            File.Copy(Path.Combine(here, "Template.xml"), Path.Combine(Application.StartupPath, "Template.xml"), true);
        }

        public static string NewSettingsFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ribbon-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Runs the body on an STA thread and passes its failure on.</summary>
        public static void Run(Action body)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                // An exception in one of the program's event handlers fails the test.
                Application.ThreadException += (s, e) => failure = failure ?? e.Exception;
                try { body(); }
                catch (Exception e) { failure = failure ?? e; }
                finally { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose(); }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(60000)) throw new TimeoutException("the UI test did not finish");
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <summary>Starts Form1 with these arguments and settings folder, and waits until it is shown.</summary>
        public static Form1 Start(string settings, params string[] args)
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", settings);
            Form1.Language = "en-US";
            Form1 form = new Form1(args);
            form.Show();
            Pump(300);
            return form;
        }

        public static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            } while (watch.ElapsedMilliseconds < milliseconds);
        }

        public static T Get<T>(object owner, string name)
        {
            Type type = owner.GetType();
            while (type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public) == null)
                type = type.BaseType;
            return (T)type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Calls a protected or private method, such as a control's OnClick.</summary>
        public static object Call(object owner, string name, params object[] args)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                if (method != null)
                {
                    try { return method.Invoke(owner, args); }
                    catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                }
            }
            throw new MissingMethodException(name);
        }

        /// <summary>Clicks a ribbon button as the mouse does: down and up over its slot.</summary>
        public static void ClickRibbon(Form1 form, string itemName)
        {
            Control ribbon = Get<Control>(form, "ribbonBarMenu");
            int count = Get<DevComponents.DotNetBar.RibbonBar>(form, "ribbonBarMenu").Items.Count;
            int index = Get<DevComponents.DotNetBar.RibbonBar>(form, "ribbonBarMenu").Items.IndexOf(Get<DevComponents.DotNetBar.ButtonItem>(form, itemName));
            int slot = ribbon.Width / count;
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, slot * index + slot / 2, ribbon.Height / 2, 0);
            Call(ribbon, "OnMouseDown", e);
            Call(ribbon, "OnMouseUp", e);
        }

        /// <summary>Answers the next dialog of type T with the body once it shows.</summary>
        public static void Answer<T>(Action<T> body) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                timer.Stop();
                timer.Dispose();
                body(dialog);
            };
            timer.Start();
        }

        /// <summary>Reads the next message box, whatever thread shows it, and closes it.</summary>
        public static void AnswerBox(List<string> texts)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                if (box == null) return;
                timer.Stop();
                timer.Dispose();
                texts.Add(Get<string>(box, "msgbox_text"));
                box.BeginInvoke((MethodInvoker)box.Close);
            };
            timer.Start();
        }

        /// <summary>Presses the named button of a dialog.</summary>
        public static void Press(Form dialog, string buttonName)
        {
            ((Button)dialog.Controls.Find(buttonName, true).Single()).PerformClick();
        }

        /// <summary>Answers the file dialog with this path and its Open or Save button once it shows.</summary>
        public static void AnswerFile(FileDialog dialog, string path)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form shown = Get<Form>(dialog, "form");
                if (shown == null || !shown.Visible) return;
                timer.Stop();
                timer.Dispose();
                Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Get<Button>(dialog, "openSaveButton").PerformClick();
            };
            timer.Start();
        }

        /// <summary>Moves the real pointer and presses or releases a button through xdotool.</summary>
        public static void Mouse(Point screen, string action = null, int button = 1)
        {
            string args = string.Format("mousemove {0} {1}", screen.X, screen.Y) + (action == null ? "" : " " + action + " " + button);
            using (Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }))
                p.WaitForExit();
            Pump(150);
        }

        /// <summary>New, answered with the Printer Setup dialog's OK: builds the lines.</summary>
        public static void NewLayout(Form1 form, Action<Form3> setup = null)
        {
            Answer<Form3>(d =>
            {
                if (setup != null) setup(d);
                Press(d, "buttonOK");
            });
            ClickRibbon(form, "buttonItemNewFile");
            Pump(200);
        }
    }
}
