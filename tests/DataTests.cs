/*
 * Checks the data layer without windows. DataFileManager reads a delimited text file into
 * per-column statistics and row buffers. RecurrencePlot, built over such a manager, is set up with
 * SetAllValues and then Process before its measures are read. Each test writes its own file
 * through Ui.DataFile, so no test shares data with another. StDev is read straight after
 * construction, while rows are read between Open and Close.
 */
using System;
using System.Linq;
using NUnit.Framework;
using WinRQA.Data;
using WinRQA.Properties;
using Norm = WinRQA.Data.RecurrencePlot.Norm;
using PlotType = WinRQA.Data.RecurrencePlot.PlotType;
using Rescaling = WinRQA.Data.RecurrencePlot.Rescaling;

namespace WinRQA.Tests
{
    [TestFixture]
    public class DataTests
    {
        [Test]
        public void ReadsTheColumnsAndTheirStatistics()
        {
            // The rows mix a comma and a point as decimal separator, so "2,5" must read as 2.5
            // just as "3.5" reads as 3.5; the expected extremes 1 and 3.5 depend on both.
            DataFileManager data = new DataFileManager(Ui.DataFile("two.txt", new[] { "1;10", "2,5;20", "3.5;30" }));
            // Five slots for three rows of two columns: only two whole rows (four floats) fit, so
            // read is 2 and the fifth slot keeps its zero.
            float[] rows = new float[5];

            data.Open();
            int read = data.ReadBuffer(rows);
            data.Close();

            Assert.AreEqual(3, data.Samples);
            Assert.AreEqual(2, data.Dimension);
            Assert.AreEqual(new[] { 1f, 10f }, data.MinValue);
            Assert.AreEqual(new[] { 3.5f, 30f }, data.MaxValue);
            // The first column is 1, 2.5 and 3.5, which sum to 7, so its mean is 7/3, about 2.333.
            Assert.AreEqual(7f / 3, data.Mean[0], 1e-5);
            Assert.AreEqual(20f, data.Mean[1], 1e-5);
            Assert.AreEqual(2, read);
            Assert.AreEqual(new[] { 1f, 10f, 2.5f, 20f, 0f }, rows);

            // A large mean over many rows keeps its small spread.
            DataFileManager large = new DataFileManager(Ui.DataFile("large.txt", 1000, i => 10000 + i % 2));
            // The values alternate 10000 and 10001, so the deviation is 0.5 (0.50025 with n - 1,
            // still inside 1e-3) while their squares reach 1e8, beyond what a float holds exactly.
            Assert.AreEqual(0.5f, large.StDev[0], 1e-3);
        }

        [Test]
        public void ALineWithAnotherColumnCountIsRefused()
        {
            // The second line has one column where the first has two; the constructor must throw
            // exactly Exception, carrying the ERR_DATAIC resource as its message.
            Exception error = Assert.Throws<Exception>(() => new DataFileManager(Ui.DataFile("bad.txt", new[] { "1;2", "3" })));

            Assert.AreEqual(UIResources.ERR_DATAIC, error.Message);
        }

        [Test]
        public void AFullBufferLosesNoRow()
        {
            // Each of the 2500 rows holds its own index in a single column, so a 1000-float buffer
            // takes exactly 1000 rows a read.
            DataFileManager data = new DataFileManager(Ui.DataFile("count.txt", 2500, i => i));
            float[] buffer = new float[1000];

            data.Open();
            data.ReadBuffer(buffer);
            // The first read is discarded; the second must begin at row 1000 and end at 1999, so
            // no row is lost at the buffer boundary.
            int read = data.ReadBuffer(buffer);
            data.Close();

            Assert.AreEqual(1000, read);
            Assert.AreEqual(1000f, buffer[0]);
            Assert.AreEqual(1999f, buffer[999]);
        }

        [Test]
        public void TrendFollowsTheDiagonalsNextToTheMainOne()
        {
            // On a ramp rising 0.01 a sample, two points fall within radius 0.2 only when their
            // samples are close in time, so recurrences crowd the diagonals near the main one.
            RecurrencePlot plot = new RecurrencePlot(new DataFileManager(Ui.DataFile("ramp.txt", 300, i => i * 0.01)));

            plot.SetAllValues(0.2f, 2, 3, 2, 2, 10, 0, 200, Norm.Euclidean, Rescaling.None, PlotType.Normal);
            plot.Process();
            Assert.AreEqual(0f, plot.TREND, 1e-3);

            // Only the sixth argument differs from the first call, 20 instead of 10, and the trend
            // moves from zero to below zero.
            plot.SetAllValues(0.2f, 2, 3, 2, 2, 20, 0, 200, Norm.Euclidean, Rescaling.None, PlotType.Normal);
            plot.Process();
            Assert.Less(plot.TREND, 0f);
        }

        [Test]
        public void RatioIsDeterminismOverRecurrenceRateOnALargeWindow()
        {
            RecurrencePlot plot = new RecurrencePlot(new DataFileManager(Ui.DataFile("sine.txt", 1200, i => Math.Sin(i * 0.2))));

            plot.SetAllValues(0.3f, 1, 3, 2, 2, 10, 0, 1100, Norm.Euclidean, Rescaling.None, PlotType.Normal);
            plot.Process();

            // The tolerance is relative, RATIO times 1e-4, because DET / RR need not be near 1.
            Assert.AreEqual(plot.DET / plot.RR, plot.RATIO, plot.RATIO * 1e-4);
        }

        [Test]
        public void DelayAndEmbedTakeAnyValueThatTheOtherDoesNotBound()
        {
            RecurrencePlot one = new RecurrencePlot(new DataFileManager(Ui.DataFile("sine.txt", 300, i => Math.Sin(i * 0.2))));
            one.SetAllValues(0.3f, 1, 1, 2, 2, 10, 0, 200, Norm.Euclidean, Rescaling.None, PlotType.Normal);
            // Delay is set after SetAllValues and must come back unchanged.
            one.Delay = 150;
            Assert.AreEqual(150, one.Delay);

            // A two-column file, the first column rising and the second repeating 0..6.
            RecurrencePlot two = new RecurrencePlot(new DataFileManager(Ui.DataFile("two.txt", Enumerable.Range(0, 300).Select(i => i + ";" + i % 7))));
            two.Embed = 2;
            Assert.AreEqual(2, two.Embed);
        }

        [Test]
        public void AJointPlotRescalesTheOtherSeriesByItsOwnDistances()
        {
            // other is the same sine scaled tenfold, so after Rescaling.Max by its own distances
            // it matches plot point for point.
            RecurrencePlot plot = new RecurrencePlot(new DataFileManager(Ui.DataFile("sine.txt", 300, i => Math.Sin(i * 0.2)))),
                other = new RecurrencePlot(new DataFileManager(Ui.DataFile("large.txt", 300, i => 10 * Math.Sin(i * 0.2))));
            // other is processed first so that its Vectors exist before they are handed to plot.
            foreach (RecurrencePlot p in new[] { other, plot })
            {
                p.SetAllValues(0.2f, 2, 3, 2, 2, 10, 0, 200, Norm.Euclidean, Rescaling.Max, PlotType.Normal);
                p.Process();
            }
            float alone = plot.RR;

            plot.OtherVectors = other.Vectors;
            plot.JointRadius = 0.2f;
            plot.SetAllValues(0.2f, 2, 3, 2, 2, 10, 0, 200, Norm.Euclidean, Rescaling.Max, PlotType.Joint);
            plot.OStart = 0;
            plot.OEnd = 200;
            plot.Process();

            // Because both series rescale to the same shape, joining must leave RR as it was for
            // plot alone.
            Assert.AreEqual(alone, plot.RR, 1e-3);
        }

        [Test]
        public void ACrossPlotCountsLinesOfFullLength()
        {
            RecurrencePlot plot = new RecurrencePlot(new DataFileManager(Ui.DataFile("sine.txt", 300, i => Math.Sin(i * 0.2))));
            // Radius 5 exceeds any distance between vectors of a unit sine (at most 2 per
            // coordinate, 2√3 ≈ 3.46 over three), so every pair recurs.
            plot.SetAllValues(5f, 2, 3, 2, 2, 10, 0, 200, Norm.Euclidean, Rescaling.None, PlotType.Normal);
            plot.Process();

            plot.OtherVectors = plot.Vectors;
            plot.SetAllValues(5f, 2, 3, 2, 2, 10, 0, 200, Norm.Euclidean, Rescaling.None, PlotType.Cross);
            plot.OStart = 0;
            plot.OEnd = 200;
            plot.Process();

            // Crossing the series with its own vectors over 0..200 gives a full 201 by 201 plot,
            // so the longest diagonal and vertical lines span all 201 points.
            Assert.AreEqual(201, plot.LMAX);
            Assert.AreEqual(201, plot.VMAX);
        }
    }
}
