/*
 * Drives the main MDI window through Ui. The tests start it, open data files into plot windows and
 * show the error box of an unreadable file. They also cover the Window menu layouts, a help item
 * that cannot start, and Exit. The TearDown disposes every open form, so windows from one test are
 * gone before the next.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using WinRQA.Properties;

namespace WinRQA.Tests
{
    [TestFixture]
    public class MainWindowTests
    {
        [TearDown]
        public void CloseWindows()
        {
            Ui.CloseAll();
        }

        [Test]
        public void StartsWithTheMenusOfTheResources()
        {
            mainForm main = Ui.Start();

            Assert.AreEqual(UIResources.TTL_MAINFORM, main.Text);
            Assert.AreEqual(new[] { UIResources.MNU_FILE, UIResources.MNU_WINDOW, UIResources.MNU_HELP },
                Ui.Get<MenuStrip>(main, "mainMenu").Items.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.AreEqual(UIResources.FIL_FILETYPE, Ui.Get<OpenFileDialog>(main, "ofDlg").Filter);
        }

        [Test]
        public void OpenShowsThePlotWindowOfTheFile()
        {
            string file = Ui.DataFile("sine.txt", 400, i => Math.Sin(i * 0.2));
            // Ui.Open starts a main window, opens the file and returns its plot window.
            frmRecurrencePlot plot = Ui.Open(file);

            Assert.AreEqual(UIResources.TTL_RECPLOT + "sine.txt", plot.Text);
            Assert.AreEqual("400", Ui.Get<TextBox>(plot, "txtSamples").Text);
            // These are the values the boxes show for 400 samples before any refresh.
            Assert.AreEqual("397", Ui.Get<TextBox>(plot, "txtEnd").Text);
            Assert.AreEqual("-1", Ui.Get<TextBox>(plot, "txtRadius").Text);
        }

        [Test]
        public void AFileThatIsNotReadShowsWhyAndOpensNoWindow()
        {
            mainForm main = Ui.Start();

            // Ui.Answer clicks OK on the message box and returns its text.
            string message = Ui.Answer(() => main.OpenFile(Ui.DataFile("words.txt", new[] { "1", "two" })));

            // The expected text is the one Convert.ToSingle gives for the same word, so the check
            // holds whatever the culture's wording.
            Assert.AreEqual(Assert.Throws<FormatException>(() => Convert.ToSingle("two")).Message, message);
            // The failed read must leave no plot window behind.
            Assert.IsEmpty(main.MdiChildren);
        }

        [Test]
        public void WindowMenuTilesAndCascadesThePlotWindows()
        {
            string first = Ui.DataFile("a.txt", 100, i => i), second = Ui.DataFile("b.txt", 100, i => -i);
            mainForm main = Ui.Start(first, second);
            // Ui.Plot finds each plot window by the path of its file.
            Form a = Ui.Plot(main, first), b = Ui.Plot(main, second);

            // Vertical tiling sets the windows side by side, horizontal tiling stacks them, and
            // cascading offsets both coordinates.
            Ui.Click(main, "opTileV");
            Assert.AreEqual(a.Top, b.Top);
            Assert.AreNotEqual(a.Left, b.Left);
            Ui.Click(main, "opTileH");
            Assert.AreEqual(a.Left, b.Left);
            Assert.AreNotEqual(a.Top, b.Top);
            Ui.Click(main, "opCascade");
            Assert.AreNotEqual(a.Left, b.Left);
            Assert.AreNotEqual(a.Top, b.Top);
        }

        [Test]
        public void HelpThatCannotStartShowsWhy()
        {
            mainForm main = Ui.Start();
            string folder = Environment.CurrentDirectory;
            // A folder without the help page.
            Environment.CurrentDirectory = Path.GetDirectoryName(Ui.DataFile("empty.txt", new string[0]));
            try
            {
                // Any non-empty message passes; the finally restores the working folder even when
                // the assertion fails, so later tests start from it.
                Assert.IsNotEmpty(Ui.Answer(() => Ui.Click(main, "mnuHelp")));
            }
            finally
            {
                Environment.CurrentDirectory = folder;
            }
        }

        [Test]
        public void ExitClosesTheProgram()
        {
            mainForm main = Ui.Start(Ui.DataFile("a.txt", 100, i => i));

            Ui.Click(main, "optExit");

            // Exit closes the plot window as well as the main window, so no form stays open.
            Assert.IsEmpty(Application.OpenForms);
        }
    }
}
