/*
 * Exercises the plot window through Ui. Boxes are typed and Refresh clicked, then the image in
 * pbPlot and the tab-separated lines of txtMeasures are read back. Helpers build a 400-sample sine
 * file, fetch the image, sample every third pixel and parse RR from the first measures line. The
 * cross and joint tests open two files in one main window, so a plot can pick the other window's
 * series. The time-series tests move the window by mouse and scroll bar, and the plot and the
 * other series window must follow.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using WinRQA.Properties;
using WinRQA.Tools;

namespace WinRQA.Tests
{
    [TestFixture]
    public class PlotWindowTests
    {
        private static string Sine(string name = "sine.txt")
        {
            return Ui.DataFile(name, 400, i => Math.Sin(i * 0.2));
        }

        private static Image Image(frmRecurrencePlot plot)
        {
            return Ui.Get<PictureBox>(plot, "pbPlot").Image;
        }

        /// <summary>
        /// Every third pixel in both directions is enough to tell grey from colour and to count
        /// distinct shades.
        /// </summary>
        private static IEnumerable<Color> Pixels(Image image)
        {
            Bitmap bitmap = (Bitmap)image;
            for (int x = 0; x < bitmap.Width; x += 3)
                for (int y = 0; y < bitmap.Height; y += 3)
                    yield return bitmap.GetPixel(x, y);
        }

        private static float RR(frmRecurrencePlot plot)
        {
            // The first line of txtMeasures is RR, its name and value split by a tab, as the
            // expected order in the refresh test shows.
            return float.Parse(Ui.Get<TextBox>(plot, "txtMeasures").Lines[0].Split('\t')[1]);
        }

        [TearDown]
        public void CloseWindows()
        {
            Ui.CloseAll();
        }

        [Test]
        public void RefreshDrawsThePlotAndShowsItsMeasures()
        {
            frmRecurrencePlot plot = Ui.Open(Sine());

            // Refresh returns null when no message box opened, so this window and radius raise
            // none.
            Assert.IsNull(Ui.Refresh(plot, "txtEnd", "200", "txtRadius", "0.3"));

            Assert.IsNotNull(Image(plot));
            Assert.AreEqual(new[] { "RR", "DET", "RATIO", "L", "LMAX", "DIV", "ENTR2", "ENTRe", "TREND", "LAM", "VMAX", "TT", "MaxDistance", "MeanDistance" },
                Ui.Get<TextBox>(plot, "txtMeasures").Lines.Select(l => l.Split('\t')[0]));
            // With radius 0.3 on a sine, some but not all pairs recur, so RR lies strictly between
            // 0 and 1.
            Assert.That(RR(plot), Is.GreaterThan(0f).And.LessThan(1f));
        }

        [Test]
        public void ABoxThatIsNotANumberShowsItsMessageAndChangesNothing()
        {
            frmRecurrencePlot plot = Ui.Open(Sine());

            // End is typed before the empty radius, yet the refused radius cancels the whole
            // refresh: End stays 397 and no image is drawn.
            Assert.AreEqual(UIResources.ERR_VRADIUS, Ui.Refresh(plot, "txtEnd", "200", "txtRadius", ""));

            Assert.AreEqual(397, plot.End);
            Assert.IsNull(Image(plot));
        }

        [Test]
        public void AWindowThePlotRejectsShowsItsMessage()
        {
            frmRecurrencePlot plot = Ui.Open(Sine());

            // Start 100 and End 105 pass as numbers but form a window the plot refuses, and its
            // own message ERR_START3 reaches the box.
            Assert.AreEqual(UIResources.ERR_START3, Ui.Refresh(plot, "txtStart", "100", "txtEnd", "105"));
        }

        [Test]
        public void AnEndPastTheLastRowShowsItsMessage()
        {
            string file = Ui.DataFile("two.txt", Enumerable.Range(0, 300).Select(i => i + ";" + (i % 7)));
            frmRecurrencePlot plot = Ui.Open(file);

            // The rows are 0..299, so End 300 is past the last one; End keeps 299.
            Assert.AreEqual(UIResources.ERR_END1, Ui.Refresh(plot, "txtEnd", "300"));
            Assert.AreEqual(299, plot.End);
        }

        [Test]
        public void ANegativeRadiusDrawsDistancesInGreyOrInTheColourScheme()
        {
            frmRecurrencePlot plot = Ui.Open(Sine());

            // With the default radius -1 the plot shows distances, so every sampled pixel is grey
            // (R = G = B) and more than ten shades appear.
            Ui.Refresh(plot, "txtEnd", "100");
            Assert.IsTrue(Pixels(Image(plot)).All(c => c.R == c.G && c.G == c.B));
            Assert.Greater(Pixels(Image(plot)).Select(c => c.R).Distinct().Count(), 10);

            Ui.Click(plot, "bColorScheme");
            Ui.Refresh(plot);
            // After bColorScheme the same refresh must yield at least one pixel whose red differs
            // from its blue.
            Assert.IsTrue(Pixels(Image(plot)).Any(c => c.R != c.B));
        }

        [Test]
        public void ThePickedColourDrawsTheRecurrentPoints()
        {
            frmRecurrencePlot plot = Ui.Open(Sine());
            Ui.Refresh(plot, "txtEnd", "100", "txtRadius", "0.3");

            Ui.Get<ColorDialog>(plot, "cdColor").Color = Color.Red;
            // The colour dialog is answered with OK, so it keeps Red and the plot is redrawn
            // without another refresh.
            Ui.Answer(() => Ui.Click(plot, "bColor"));

            Assert.IsTrue(Pixels(Image(plot)).Any(c => c.ToArgb() == Color.Red.ToArgb()));
            // No sampled pixel may stay black once red is picked.
            Assert.IsFalse(Pixels(Image(plot)).Any(c => c.ToArgb() == Color.Black.ToArgb()));

            // A distance plot drawn in the colour scheme keeps its image after the scheme is released.
            Ui.Click(plot, "bColorScheme");
            Ui.Refresh(plot, "txtRadius", "-1");
            Image scheme = Image(plot);
            Ui.Click(plot, "bColorScheme");
            Ui.Answer(() => Ui.Click(plot, "bColor"));
            // The same image instance must remain, so picking a colour leaves a scheme-coloured
            // distance plot as it was.
            Assert.AreSame(scheme, Image(plot));
        }

        [Test]
        public void ACrossPlotComparesWithTheSeriesOfAnotherWindow()
        {
            // other is the sine plus a small faster component, so the two series differ yet stay
            // close.
            string sine = Sine(), other = Ui.DataFile("other.txt", 400, i => Math.Sin(i * 0.2) + 0.1 * Math.Sin(i * 1.7));
            mainForm main = Ui.Start(sine, other);
            frmRecurrencePlot plot = Ui.Plot(main, sine), otherPlot = Ui.Plot(main, other);

            // Before the other window has a series, the plot can still return to a normal one.
            Ui.Get<CheckBox>(plot, "chkCross").Checked = true;
            Ui.Refresh(plot, "txtEnd", "200", "txtRadius", "0.5");
            Ui.Get<CheckBox>(plot, "chkCross").Checked = false;
            Assert.IsNull(Ui.Refresh(plot));
            // Once Cross is cleared, the plot is square again: one row and one column per vector
            // of its own series.
            Assert.AreEqual(Image(plot).Width, Image(plot).Height);

            Ui.Refresh(otherPlot, "txtEnd", "150", "txtRadius", "0.5");
            Ui.Get<CheckBox>(plot, "chkCross").Checked = true;
            // After the other window has been refreshed, checking Cross selects that window in
            // cbOther.
            Assert.AreSame(otherPlot, Ui.Get<ComboBox>(plot, "cbOther").SelectedItem);
            Assert.IsNull(Ui.Refresh(plot, "txtEnd", "200", "txtRadius", "0.5"));

            // One column for each of the other window's 151 vectors, one row for each of this one's 201.
            Assert.AreEqual(Image(plot).Width * 201, Image(plot).Height * 151);
            // 151 columns come from the other window's End of 150, and 201 rows from this window's
            // End of 200.
            Assert.That(RR(plot), Is.GreaterThan(0f).And.LessThan(1f));
        }

        [Test]
        public void AJointPlotKeepsTheRecurrencesOfBothSeries()
        {
            string sine = Sine(), other = Ui.DataFile("other.txt", 400, i => Math.Sin(i * 0.13));
            mainForm main = Ui.Start(sine, other);
            frmRecurrencePlot plot = Ui.Plot(main, sine), otherPlot = Ui.Plot(main, other);
            Ui.Refresh(otherPlot, "txtEnd", "200", "txtRadius", "0.3");
            Ui.Refresh(plot, "txtEnd", "200", "txtRadius", "0.3");
            float alone = RR(plot);

            Ui.Get<CheckBox>(plot, "chkCross").Checked = true;
            Ui.Get<CheckBox>(plot, "chkJoint").Checked = true;
            // Checking Joint clears Cross, so the two modes are never on together.
            Assert.IsFalse(Ui.Get<CheckBox>(plot, "chkCross").Checked);
            Assert.IsNull(Ui.Refresh(plot));

            // A joint recurrence needs both series to recur, so RR drops below the plot's own
            // value but stays above zero.
            Assert.That(RR(plot), Is.GreaterThan(0f).And.LessThan(alone));
        }

        [Test]
        public void CopiesThePlotAndTheMeasures()
        {
            frmRecurrencePlot plot = Ui.Open(Sine());
            Ui.Refresh(plot, "txtEnd", "100", "txtRadius", "0.3");

            // Clearing first means ContainsImage can only pass if bCopy put the image there.
            Clipboard.Clear();
            Ui.Click(plot, "bCopy");
            // Mono hands no image back to the program that put it there, so only its kind is read.
            Assert.IsTrue(Clipboard.ContainsImage());

            Ui.Click(plot, "bCopyRQM");
            // bCopyRQM must place the measures text on the clipboard exactly as the box shows it.
            Assert.AreEqual(Ui.Get<TextBox>(plot, "txtMeasures").Text, Clipboard.GetText());
        }

        [Test]
        public void TimeSeriesWindowsMoveTheWindowOfThePlotAndOfEachOther()
        {
            // Two columns, one rising 0..399 and one falling 400..1, give two time-series windows.
            string file = Ui.DataFile("two.txt", Enumerable.Range(0, 400).Select(i => i + ";" + (400 - i)));
            frmRecurrencePlot plot = Ui.Open(file);

            Ui.Click(plot, "bSelRange");
            // bSelRange opens one time-series window per column; ordering by Dimension puts the
            // first column first.
            frmTimeSeries[] series = plot.MdiParent.MdiChildren.OfType<frmTimeSeries>().OrderBy(t => t.Dimension).ToArray();
            Assert.AreEqual(2, series.Length);
            // Lets the new windows handle their pending messages before the panel's Width is used.
            Application.DoEvents();

            Panel whole = Ui.Get<Panel>(series[0], "pTimeSeries");
            Ui.MouseClick(whole, whole.Width / 4, 10);
            // A left click at a quarter of the panel sets Start near a quarter of 400, about 100.
            // The tolerance of 1 absorbs rounding, and the text box and the other series window's
            // vStart follow.
            Assert.AreEqual(400 * (whole.Width / 4) / whole.Width, plot.Start, 1);
            Assert.AreEqual(plot.Start.ToString(), Ui.Get<TextBox>(plot, "txtStart").Text);
            Assert.AreEqual(plot.Start, Ui.Get<ScrollBar>(series[1], "vStart").Value);

            Ui.MouseClick(whole, whole.Width * 3 / 4, 10, MouseButtons.Right);
            // A right click at three quarters sets End the same way, near 300.
            Assert.AreEqual(400 * (whole.Width * 3 / 4) / whole.Width, plot.End, 1);
            Assert.AreEqual(plot.End.ToString(), Ui.Get<TextBox>(plot, "txtEnd").Text);
            Assert.AreEqual(plot.End, Ui.Get<ScrollBar>(series[1], "vEnd").Value);

            int start = plot.Start, end = plot.End;
            Ui.Get<ScrollBar>(series[1], "vPosition").Value += 5;
            // Moving the second series' vPosition by 5 shifts Start and End together by 5, and the
            // first series window follows.
            Assert.AreEqual(new[] { start + 5, end + 5 }, new[] { plot.Start, plot.End });
            Assert.AreEqual(plot.Start, Ui.Get<ScrollBar>(series[0], "vStart").Value);
        }

        [Test]
        public void ClosingThePlotWindowClosesItsWindows()
        {
            frmRecurrencePlot plot = Ui.Open(Sine());
            Ui.Refresh(plot, "txtEnd", "100", "txtRadius", "0.5");
            foreach (string button in new[] { "bSelRange", "bAC", "bMI", "bED" })
                Ui.Click(plot, button);
            Form[] windows = plot.MdiParent.MdiChildren.Where(f => f != plot).ToArray();
            // A one-column file gives one time-series window, plus one each for bAC, bMI and bED,
            // hence four.
            Assert.AreEqual(4, windows.Length);

            plot.Close();

            // Closing the plot must dispose every window it opened.
            Assert.IsTrue(windows.All(w => w.IsDisposed));
        }
    }
}
