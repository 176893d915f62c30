using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace WinRQA.Tests
{
    /// <summary>
    /// Drives the program's windows as a user would: data files, clicks, the mouse and modal
    /// windows. The tests run under an X display (Xvfb).
    /// </summary>
    static class Ui
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>A control or field of a window, by its name in the window's code.</summary>
        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        /// <summary>Writes a data file, one line a sample, into a fresh folder.</summary>
        public static string DataFile(string name, IEnumerable<string> lines)
        {
            string folder = Path.Combine(Path.GetTempPath(), "winrqa-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            File.WriteAllLines(path, lines.ToArray());
            return path;
        }

        public static string DataFile(string name, int samples, Func<int, double> value)
        {
            return DataFile(name, Enumerable.Range(0, samples).Select(i => value(i).ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture)));
        }

        /// <summary>The main window, started as Program does, with the given files opened.</summary>
        public static mainForm Start(params string[] files)
        {
            mainForm main = new mainForm();
            main.Show();
            foreach (string file in files)
                main.OpenFile(file);
            Application.DoEvents();
            return main;
        }

        /// <summary>The plot window that File > Open made for file.</summary>
        public static frmRecurrencePlot Plot(mainForm main, string file)
        {
            return main.MdiChildren.OfType<frmRecurrencePlot>().Single(p => p.DataManager.FilePath == file);
        }

        /// <summary>Starts the program and opens file; returns its plot window.</summary>
        public static frmRecurrencePlot Open(string file)
        {
            return Plot(Start(file), file);
        }

        /// <summary>Types the given parameters into the plot window's boxes and refreshes it.</summary>
        public static string Refresh(frmRecurrencePlot plot, params string[] boxAndValue)
        {
            for (int i = 0; i < boxAndValue.Length; i += 2)
                Get<TextBox>(plot, boxAndValue[i]).Text = boxAndValue[i + 1];
            return Answer(() => Click(plot, "bRefresh"));
        }

        public static void Click(object owner, string button)
        {
            object item = owner.GetType().GetField(button, Private).GetValue(owner);
            if (item is ToolStripItem)
                ((ToolStripItem)item).PerformClick();
            else
                ((Button)item).PerformClick();
        }

        /// <summary>Moves the mouse to x, y over the control, then presses the button there.</summary>
        public static void MouseClick(Control control, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            foreach (string name in new[] { "OnMouseMove", "OnMouseDown" })
                typeof(Control).GetMethod(name, Private).Invoke(control, new object[] {
                    new MouseEventArgs(name == "OnMouseMove" ? MouseButtons.None : button, 1, x, y, 0) });
        }

        /// <summary>
        /// Runs action; a modal window that it opens is answered with its button named answer.
        /// Returns the modal window's message, or null when none opened.
        /// </summary>
        public static string Answer(Action action, string answer = "OK")
        {
            string text = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (modal == null)
                    return;
                timer.Stop();
                FieldInfo message = modal.GetType().GetField("msgbox_text", Private);
                text = message != null ? (string)message.GetValue(modal) : modal.Text;
                Buttons(modal).First(b => b.Text.Replace("&", "") == answer).PerformClick();
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return text;
        }

        private static IEnumerable<Button> Buttons(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child is Button)
                    yield return (Button)child;
                foreach (Button button in Buttons(child))
                    yield return button;
            }
        }

        /// <summary>Handles the window messages until done holds; fails after 60 seconds.</summary>
        public static void Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.Less(watch.Elapsed.TotalSeconds, 60, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Closes every window that a test left open.</summary>
        public static void CloseAll()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToArray())
                form.Dispose();
        }
    }
}
