/*
 * Holds one data file's recurrence plot together with the form that edits its parameters, draws
 * the plot and lists its measures. The DataManager setter has to run before the form is used,
 * because it creates the RecurrencePlot and the per-column window array that most members read.
 * Refresh reads every parameter box and pushes the values into the plot in a single SetAllValues
 * call. It then processes and draws the plot and tells the open time series and tool windows
 * through RefreshWindows. Public setters and RefreshTimeSeries change the plot from outside and
 * keep the boxes and windows in step, and TimeSeriesClosed and ToolClosed clear a window's slot so
 * it can be opened again.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using WinRQA.Data;
using WinRQA.Properties;
using WinRQA.Tools;

namespace WinRQA
{
    /// <summary>
    /// Recurrence plot window of one data file: its parameters, the plot with its measures, and
    /// the time series and tool windows that help to choose the parameters.
    /// </summary>
    public partial class frmRecurrencePlot : Form
    {
        /// <summary>
        /// The measures shown beside the plot and copied to the clipboard, by property name.
        /// </summary>
        private static readonly string[] cMeasures = { "RR", "DET", "RATIO", "L", "LMAX", "DIV", "ENTR2", "ENTRe",
            "TREND", "LAM", "VMAX", "TT", "MaxDistance", "MeanDistance" };

        /// <summary>
        /// Matches the shape of int.TryParse and float.TryParse, so ReadBox can take either one as
        /// a method group; both parse with the current culture's number format.
        /// </summary>
        private delegate bool Parser<T>(string text, out T value);

        private DataFileManager _data = null;
        /// <summary>
        /// Created by the DataManager setter and read by nearly every property and handler below,
        /// so it must exist before the form is used.
        /// </summary>
        private RecurrencePlot _plot = null;
        /// <summary>
        /// Passed to DrawRecurrencePlot for each drawing and shown as the colour button's
        /// background.
        /// </summary>
        private Color _color = Color.Black;
        // One time series window per data column, null while closed.
        private frmTimeSeries[] _timeSeries = null;
        /// <summary>
        /// Each tool window exists at most once; a non-null field means it is open, and ToolClosed
        /// sets it back to null.
        /// </summary>
        private frmAutoCorrelation _autoCorrelation = null;
        private frmMutualInformation _mutualInformation = null;
        private frmEmbeddingDimension _embeddingDimension = null;

        public frmRecurrencePlot()
        {
            // The designer gives labels and buttons no text, so every caption and tooltip is set
            // here from UIResources.
            InitializeComponent();

            lSamples.Text = UIResources.LAB_SAMPLES;
            lStart.Text = UIResources.LAB_START;
            lEnd.Text = UIResources.LAB_END;
            lDelay.Text = UIResources.LAB_DELAY;
            lEmbed.Text = UIResources.LAB_EMBED;
            lRadius.Text = UIResources.LAB_RADIUS;
            lLine.Text = UIResources.LAB_LINE;
            lVLine.Text = UIResources.LAB_VLINE;
            lKTrend.Text = UIResources.LAB_KTREND;
            lNorm.Text = UIResources.LAB_NORM;
            lRescaling.Text = UIResources.LAB_RESCALING;
            lColor.Text = UIResources.LAB_COLOR;
            chkCross.Text = UIResources.LAB_CROSS;
            chkJoint.Text = UIResources.LAB_JOINT;
            lInfo.Text = UIResources.LAB_DNDRCPLOT;
            bRefresh.ToolTipText = UIResources.TTP_REFRESHRP;
            bCopy.ToolTipText = UIResources.TTP_COPY;
            bCopyRQM.ToolTipText = UIResources.TTP_COPYRQM;
            bColorScheme.ToolTipText = UIResources.TTP_COLORSCH;
            bSelRange.ToolTipText = UIResources.TTP_SELRANGE;
            bAC.Text = UIResources.BTN_AC;
            bAC.ToolTipText = UIResources.TTP_AC;
            bMI.Text = UIResources.BTN_MI;
            bMI.ToolTipText = UIResources.TTP_MI;
            bED.Text = UIResources.BTN_ED;
            bED.ToolTipText = UIResources.TTP_ED;
            ttHelp.SetToolTip(bColor, UIResources.TTP_SELCOLOR);
            bColor.BackColor = _color;
        }

        /// <summary>
        /// The data file of this window. Setting it creates the file's recurrence plot and shows
        /// the plot's default parameters.
        /// </summary>
        public DataFileManager DataManager
        {
            get { return _data; }
            set
            {
                // _timeSeries gets one slot per data column, and the boxes are filled from the new
                // plot's default parameters.
                _data = value;
                _plot = new RecurrencePlot(_data);
                _timeSeries = new frmTimeSeries[_data.Dimension];

                Text = UIResources.TTL_RECPLOT + _data.FileName;
                txtSamples.Text = _data.Samples.ToString();
                txtStart.Text = _plot.Start.ToString();
                txtEnd.Text = _plot.End.ToString();
                txtDelay.Text = _plot.Delay.ToString();
                txtEmbed.Text = _plot.Embed.ToString();
                txtRadius.Text = _plot.Radius.ToString();
                txtLine.Text = _plot.Line.ToString();
                txtVLine.Text = _plot.VLine.ToString();
                txtKTrend.Text = _plot.TrendK.ToString();

                cbNorm.Items.AddRange(_plot.Norms.ToArray());
                // FindIndex gives -1 when the plot's current norm is not in the list, which leaves
                // the combo box with no selection.
                cbNorm.SelectedIndex = _plot.Norms.ToList().FindIndex(n => n.Item == _plot.DistanceNorm);
                cbRescaling.Items.AddRange(_plot.RescalingOptions.ToArray());
                cbRescaling.SelectedIndex = _plot.RescalingOptions.ToList().FindIndex(r => r.Item == _plot.RescalingPlot);
            }
        }

        public int Start
        {
            get { return _plot.Start; }
            set
            {
                // The box shows the value read back from the plot rather than the value passed in,
                // so it matches what the plot actually stored.
                _plot.Start = value;
                ParameterSet(txtStart, _plot.Start);
            }
        }

        public int End
        {
            get { return _plot.End; }
            set
            {
                _plot.End = value;
                ParameterSet(txtEnd, _plot.End);
            }
        }

        public int Delay
        {
            get { return _plot.Delay; }
            set
            {
                _plot.Delay = value;
                ParameterSet(txtDelay, _plot.Delay);
            }
        }

        public int Embed
        {
            get { return _plot.Embed; }
            set
            {
                _plot.Embed = value;
                ParameterSet(txtEmbed, _plot.Embed);
            }
        }

        /// <summary>
        /// Read only; when this window is chosen as the comparison, another plot window's refresh
        /// uses this value as its JointRadius.
        /// </summary>
        public float Radius
        {
            get { return _plot.Radius; }
        }

        /// <summary>
        /// The time series window of one column has moved Start or End: shows both and tells the
        /// other windows.
        /// </summary>
        public void RefreshTimeSeries(int dimension)
        {
            // Both boxes are rewritten from the plot's current values, and passing dimension skips
            // the time series window of that column.
            txtStart.Text = _plot.Start.ToString();
            txtEnd.Text = _plot.End.ToString();
            RefreshWindows(dimension);
        }

        public void TimeSeriesClosed(int dimension)
        {
            // Clearing the slot lets bSelRange open a new window for this column.
            _timeSeries[dimension] = null;
        }

        public void ToolClosed(Form tool)
        {
            // Compared by reference; a form that matches no field is ignored.
            if (tool == _autoCorrelation)
                _autoCorrelation = null;
            else if (tool == _mutualInformation)
                _mutualInformation = null;
            else if (tool == _embeddingDimension)
                _embeddingDimension = null;
        }

        /// <summary>
        /// Shows a parameter that a window has set, as the plot took it, and tells the windows.
        /// </summary>
        private void ParameterSet(TextBox box, int value)
        {
            box.Text = value.ToString();
            // -1 matches no column index, so every open time series window is refreshed.
            RefreshWindows(-1);
        }

        /// <summary>
        /// Tells the open windows, but the time series window of column except, that the plot's
        /// parameters have changed.
        /// </summary>
        private void RefreshWindows(int except)
        {
            // For example, with three columns and except 1, windows 0 and 2 are refreshed if they
            // are open.
            for (int i = 0; i < _timeSeries.Length; i++)
                if (i != except && _timeSeries[i] != null)
                    _timeSeries[i].RefreshRPWindow();

            // The tool windows are refreshed on every call, whatever except is; closed ones are
            // null and skipped.
            _autoCorrelation?.RefreshDelay();
            _mutualInformation?.RefreshDelay();
            _embeddingDimension?.RefreshDim();
        }

        /// <summary>
        /// Reads a parameter box; a value that does not parse selects the box and throws error.
        /// </summary>
        private static T ReadBox<T>(TextBox box, Parser<T> parse, string error)
        {
            T value;
            // On failure the text is selected and focused so it can be retyped; the throw stops
            // the caller's remaining reads, so only the first bad box is reported.
            if (!parse(box.Text, out value))
            {
                box.SelectAll();
                box.Focus();
                throw new Exception(error);
            }
            return value;
        }

        private void DrawPlot()
        {
            // The image is drawn at the panel's current client size, and pbPlot auto-sizes to it.
            // lInfo filled the panel until this first drawing and is hidden from here on.
            pbPlot.Image = _plot.DrawRecurrencePlot(pPlot.ClientSize.Width, pPlot.ClientSize.Height, _color);
            pbPlot.Visible = true;
            lInfo.Visible = false;
        }

        private void ShowTool(Form tool)
        {
            // Tool windows become MDI children of the same parent as this form.
            tool.MdiParent = MdiParent;
            tool.Show();
        }

        private void bRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // All boxes are read before the plot is touched, so a bad value leaves the plot as
                // it was.
                int start = ReadBox<int>(txtStart, int.TryParse, UIResources.ERR_VSTART);
                int end = ReadBox<int>(txtEnd, int.TryParse, UIResources.ERR_VEND);
                int delay = ReadBox<int>(txtDelay, int.TryParse, UIResources.ERR_VDELAY);
                int embed = ReadBox<int>(txtEmbed, int.TryParse, UIResources.ERR_VEMBED);
                float radius = ReadBox<float>(txtRadius, float.TryParse, UIResources.ERR_VRADIUS);
                int line = ReadBox<int>(txtLine, int.TryParse, UIResources.ERR_VLINE);
                int vline = ReadBox<int>(txtVLine, int.TryParse, UIResources.ERR_VVLINE);
                int trendK = ReadBox<int>(txtKTrend, int.TryParse, UIResources.ERR_VTRENDK);
                // Cross wins if both boxes are checked, although chkCross_CheckedChanged keeps
                // them exclusive.
                RecurrencePlot.PlotType type = chkCross.Checked ? RecurrencePlot.PlotType.Cross :
                    chkJoint.Checked ? RecurrencePlot.PlotType.Joint : RecurrencePlot.PlotType.Normal;

                // Cross and joint plots compare with the last refreshed series of the chosen window,
                // which the plot needs before it takes their type.
                frmRecurrencePlot other = (frmRecurrencePlot)cbOther.SelectedItem;
                // other is only dereferenced for cross and joint plots, so a normal plot needs no
                // comparison window.
                if (type != RecurrencePlot.PlotType.Normal)
                    _plot.OtherVectors = other._plot.Vectors;

                _plot.SetAllValues(radius, delay, embed, line, vline, trendK, start, end,
                    ((NamedItem<RecurrencePlot.Norm>)cbNorm.SelectedItem).Item,
                    ((NamedItem<RecurrencePlot.Rescaling>)cbRescaling.SelectedItem).Item, type);

                // Tests the type the plot stored after SetAllValues rather than the local type,
                // then copies the other window's range and radius.
                if (_plot.TypeofPlot != RecurrencePlot.PlotType.Normal)
                {
                    _plot.OStart = other.Start;
                    _plot.OEnd = other.End;
                    _plot.JointRadius = other.Radius;
                }

                _plot.Process();
                DrawPlot();
                // Each measure is read by reflection from the property of the same name, giving
                // one line each, such as RR, a tab, then its value. Renaming a property in
                // RecurrencePlot therefore needs cMeasures changed as well.
                txtMeasures.Text = string.Join(Environment.NewLine,
                    cMeasures.Select(m => m + "\t" + typeof(RecurrencePlot).GetProperty(m).GetValue(_plot, null)));
                // Only reached after a successful Process, since any throw above jumps straight to
                // the catch.
                RefreshWindows(-1);
            }
            catch (Exception ex)
            {
                // Any failure, from parsing or from the plot, ends in a message box; parameters
                // that SetAllValues already took stay set.
                MessageBox.Show(ex.Message);
            }
        }

        private void bCopy_Click(object sender, EventArgs e)
        {
            // Nothing is copied before the first drawing.
            if (pbPlot.Image != null)
                Clipboard.SetImage(pbPlot.Image);
        }

        private void bCopyRQM_Click(object sender, EventArgs e)
        {
            // Stays empty until the first successful refresh.
            if (txtMeasures.Text.Length > 0)
                Clipboard.SetText(txtMeasures.Text);
        }

        private void bColorScheme_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled Checked. Nothing is redrawn here, so the flag shows
            // only at the next drawing.
            _plot.ColorScheme = bColorScheme.Checked;
        }

        private void bColor_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the colour unchanged.
            if (cdColor.ShowDialog() == DialogResult.OK)
            {
                _color = cdColor.Color;
                bColor.BackColor = _color;
                // The picked colour draws only the recurrent points of a plot with a radius; a
                // distance plot keeps its levels, which the colour scheme may no longer read.
                if (_plot.Processed && _plot.Radius >= 0)
                    DrawPlot();
            }
        }

        private void bSelRange_Click(object sender, EventArgs e)
        {
            // Opens a window only for columns that have none; windows already open are left as
            // they are.
            for (int i = 0; i < _timeSeries.Length; i++)
            {
                if (_timeSeries[i] == null)
                {
                    _timeSeries[i] = new frmTimeSeries();
                    _timeSeries[i].Dimension = i;
                    _timeSeries[i].RecPlot = this;
                    ShowTool(_timeSeries[i]);
                }
            }
        }

        // Each tool is shown before it gets its plot, whose setter may close it again.
        private void bAC_Click(object sender, EventArgs e)
        {
            // A second click brings the open auto-correlation window forward instead of creating
            // another one.
            if (_autoCorrelation != null)
                _autoCorrelation.BringToFront();
            else
            {
                ShowTool(_autoCorrelation = new frmAutoCorrelation());
                _autoCorrelation.RecPlot = this;
            }
        }

        private void bMI_Click(object sender, EventArgs e)
        {
            // Follows the same single-instance rule as bAC_Click.
            if (_mutualInformation != null)
                _mutualInformation.BringToFront();
            else
            {
                ShowTool(_mutualInformation = new frmMutualInformation());
                _mutualInformation.RecPlot = this;
            }
        }

        private void bED_Click(object sender, EventArgs e)
        {
            if (_embeddingDimension != null)
                _embeddingDimension.BringToFront();
            else
            {
                ShowTool(_embeddingDimension = new frmEmbeddingDimension());
                _embeddingDimension.RecPlot = this;
            }
        }

        /// <summary>
        /// Checking cross or joint clears the other and lists the plot windows to compare with.
        /// </summary>
        private void chkCross_CheckedChanged(object sender, EventArgs e)
        {
            // Both boxes share this handler; clearing the other box raises it again with Checked
            // false, which does nothing.
            if (((CheckBox)sender).Checked)
            {
                (sender == chkCross ? chkJoint : chkCross).Checked = false;
                // The list is refilled at once, so a comparison window is selected before the next
                // refresh.
                cbOther_DropDown(sender, e);
            }
        }

        private void cbOther_DropDown(object sender, EventArgs e)
        {
            // The previous selection is restored if that window is still listed; otherwise the
            // first listed window, if any, is chosen.
            object selected = cbOther.SelectedItem;
            cbOther.Items.Clear();
            // Without an MDI parent the list stays empty.
            if (MdiParent != null)
                cbOther.Items.AddRange(MdiParent.MdiChildren.Where(f => f is frmRecurrencePlot && f != this).ToArray());
            cbOther.SelectedItem = selected;
            if (cbOther.SelectedIndex < 0 && cbOther.Items.Count > 0)
                cbOther.SelectedIndex = 0;
        }

        private void frmRecurrencePlot_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Each window closes itself once it loses its plot.
            foreach (frmTimeSeries timeSeries in _timeSeries)
                if (timeSeries != null)
                    timeSeries.RecPlot = null;
            // The tool windows are cut off from the plot in the same way.
            if (_autoCorrelation != null)
                _autoCorrelation.RecPlot = null;
            if (_mutualInformation != null)
                _mutualInformation.RecPlot = null;
            if (_embeddingDimension != null)
                _embeddingDimension.RecPlot = null;
        }
    }
}
