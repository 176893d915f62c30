/*
 * Tests the three tools opened from a plot window: autocorrelation, mutual information and
 * embedding dimension. OpenTool makes a sine plot, refreshes it and returns the tool its button
 * opened. Compute clicks the tool's refresh and pumps messages until that button is enabled again,
 * which marks the end of the run. Results are read from the tools' private arrays through Ui.Get.
 * A click on a graph must write the chosen delay or dimension back to the plot window and its text
 * box.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using WinRQA.Graphs;
using WinRQA.Properties;
using WinRQA.Tools;

namespace WinRQA.Tests
{
    [TestFixture]
    public class ToolTests
    {
        /// <summary>
        /// A plot window of a sine of samples samples, refreshed over 0..end with radius 0.5, and
        /// the tool that its button opened.
        /// </summary>
        private static T OpenTool<T>(string button, int samples = 400, int end = 100) where T : Form
        {
            frmRecurrencePlot plot = Ui.Open(Ui.DataFile("sine.txt", samples, i => Math.Sin(i * 0.2)));
            Ui.Refresh(plot, "txtEnd", end.ToString(), "txtRadius", "0.5");
            Ui.Click(plot, button);
            // Single fails when the button opened no window besides the plot, or more than one.
            return (T)plot.MdiParent.MdiChildren.Single(f => f is T && f != plot);
        }

        /// <summary>Refreshes the tool and waits for its result; returns the message it showed.</summary>
        private static string Compute(Form tool)
        {
            return Ui.Answer(() =>
            {
                Ui.Click(tool, "bRefresh");
                // bRefresh stays disabled while the tool computes, so pumping until it is enabled
                // waits for the result and lets any message box reach Ui.Answer.
                Ui.Pump(() => Ui.Get<ToolStripButton>(tool, "bRefresh").Enabled);
            });
        }

        /// <summary>Clicks the graph at the point of value (counted from 1) of count values.</summary>
        private static void ClickGraph(Form tool, int value, int count, int size)
        {
            // The x is the centre of slot value among count equal slots across size pixels: for
            // value 16 of 150 over 450 pixels, (15 * 450 + 225) / 150 = 46.
            Ui.MouseClick(Ui.Get<PictureBox>(tool, "pbGraph"), ((value - 1) * size + size / 2) / count, 10);
        }

        [TearDown]
        public void CloseWindows()
        {
            Ui.CloseAll();
        }

        [Test]
        public void AutocorrelationClickSetsTheDelay()
        {
            frmAutoCorrelation tool = OpenTool<frmAutoCorrelation>("bAC");

            Assert.IsNull(Compute(tool));
            PictureBox graph = Ui.Get<PictureBox>(tool, "pbGraph");
            Assert.IsTrue(graph.Visible);
            // Lags 1..150: the samples after End shared by the Embed - 1 delays.
            Assert.AreEqual(150, Ui.Get<float[]>(tool, "_correlation").Length);
            // Slot 16 of the 150 lags must set Delay to 16.
            ClickGraph(tool, 16, 150, graph.Width);

            Assert.AreEqual(16, tool.RecPlot.Delay);
            Assert.AreEqual("16", Ui.Get<TextBox>(tool.RecPlot, "txtDelay").Text);
        }

        [Test]
        public void AutocorrelationUpToEndCountsFromTheFirstSample()
        {
            frmAutoCorrelation tool = OpenTool<frmAutoCorrelation>("bAC");
            Ui.Click(tool, "bToEnd");
            Compute(tool);
            float[] fromZero = Ui.Get<float[]>(tool, "_correlation");

            // Start moves, but the window still begins at the first sample.
            Ui.Refresh(tool.RecPlot, "txtStart", "50");
            Ui.Click(tool, "bToEnd");
            Ui.Click(tool, "bToEnd");
            Compute(tool);

            // Both runs must give identical correlations, element by element.
            Assert.AreEqual(fromZero, Ui.Get<float[]>(tool, "_correlation"));
        }

        [Test]
        public void TheScaleOfARangeBelowZeroIsLabelled()
        {
            Bitmap bitmap = new Bitmap(50, 200);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                // The range -0.5..0 lies wholly below zero; a non-white pixel in column 45, near
                // the right edge, shows its labels were drawn.
                GraphHelper.DrawVScaleP(graphics, new RectangleF(0, 0, 50, 200), -0.5f, 0f, 100);
            }

            Assert.IsTrue(Enumerable.Range(0, 200).Any(y => bitmap.GetPixel(45, y).ToArgb() != Color.White.ToArgb()));
        }

        [Test]
        public void MutualInformationClickSetsTheDelay()
        {
            frmMutualInformation tool = OpenTool<frmMutualInformation>("bMI");
            // Resolution 16 sets the number of histogram bins checked below.
            Ui.Get<ToolStripTextBox>(tool, "txtResolution").Text = "16";

            Assert.IsNull(Compute(tool));
            PictureBox graph = Ui.Get<PictureBox>(tool, "pbGraph");
            Assert.IsTrue(graph.Visible);
            Assert.AreEqual(16, Ui.Get<float[]>(tool, "_histogram").Length);
            // The graph is clicked as 150 slots here too, and slot 8 must give Delay 8.
            ClickGraph(tool, 8, 150, graph.Width);

            Assert.AreEqual(8, tool.RecPlot.Delay);
        }

        [Test]
        public void MutualInformationUpToEndReadsNoSamplePastTheFile()
        {
            frmMutualInformation tool = OpenTool<frmMutualInformation>("bMI", 400, 397);
            Ui.Click(tool, "bToEnd");

            Compute(tool);

            // With End at 397 and bToEnd, the histogram must count all 400 samples and not one
            // read past the file.
            Assert.AreEqual(400, Ui.Get<float[]>(tool, "_histogram").Sum());
        }

        [Test]
        public void MutualInformationOfANewMaximumIsComputedAnew()
        {
            frmMutualInformation tool = OpenTool<frmMutualInformation>("bMI");
            Ui.Get<ToolStripTextBox>(tool, "txtMaxDist").Text = "20";
            Compute(tool);

            Ui.Get<ToolStripTextBox>(tool, "txtMaxDist").Text = "30";
            Compute(tool);

            // Raising the maximum from 20 to 30 must give a 30-entry result, not the earlier 20.
            Assert.AreEqual(30, Ui.Get<float[]>(tool, "_mInformation").Length);
        }

        [Test]
        public void EmbeddingDimensionClickSetsTheEmbedding()
        {
            frmEmbeddingDimension tool = OpenTool<frmEmbeddingDimension>("bED");

            Assert.IsNull(Compute(tool));
            PictureBox graph = Ui.Get<PictureBox>(tool, "pbGraph");
            Assert.IsTrue(graph.Visible);
            // Dimensions 1..30 and the origin share the square graph.
            ClickGraph(tool, 5, 31, graph.Height);

            // Slot 5 of 31 is dimension 4, since the first slot is the origin.
            Assert.AreEqual(4, tool.RecPlot.Embed);
            Assert.AreEqual("4", Ui.Get<TextBox>(tool.RecPlot, "txtEmbed").Text);
        }

        [Test]
        public void TheEmbeddingDimensionEstimateIsPositive()
        {
            frmEmbeddingDimension tool = OpenTool<frmEmbeddingDimension>("bED");

            Compute(tool);

            float[] estimate = Ui.Get<float[]>(tool, "_dimData");
            Assert.AreEqual(30, estimate.Length);
            // Infinite entries are allowed; every finite one, and the first, must be positive.
            Assert.IsTrue(estimate.Where(v => !float.IsInfinity(v)).All(v => v > 0));
            Assert.Greater(estimate[0], 0f);
        }

        [Test]
        public void CancelStopsTheComputationOfEachTool()
        {
            foreach (string[] buttonAndResult in new[] { new[] { "bAC", "_correlation" }, new[] { "bMI", "_mInformation" }, new[] { "bED", "_dimData" } })
            {
                // 20000 samples with End 1000 keep the tool busy long enough for Cancel to arrive
                // before it finishes.
                Form tool = OpenTool<Form>(buttonAndResult[0], 20000, 1000);

                Assert.AreEqual(UIResources.MSG_CANCELED, Ui.Answer(() =>
                {
                    Ui.Click(tool, "bRefresh");
                    Ui.Click(tool, "bCancel");
                    Ui.Pump(() => Ui.Get<ToolStripButton>(tool, "bRefresh").Enabled);
                }), buttonAndResult[0]);
                // A cancelled run must leave the result array null.
                Assert.IsNull(Ui.Get<float[]>(tool, buttonAndResult[1]), buttonAndResult[0]);
                // Disposes this pass's windows before the next tool opens its own main window.
                Ui.CloseAll();
            }
        }
    }
}
