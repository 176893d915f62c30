/*
 * Plots mutual information of the parent plot's loaded series against delay, so a delay can be
 * picked by clicking the curve. The parent assigns RecPlot, which sets the default max distance. A
 * refresh reads samples through the parent's DataManager into a buffer, and a BackgroundWorker
 * bins them and computes one value per delay 1..N. On completion, DrawMIGraph renders a bitmap
 * into pbGraph, and pMI_Paint adds the scales around it. _mInformation is the shared result. Input
 * changes set it to null, so the next refresh recomputes it instead of just redrawing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinRQA.Properties;
using WinRQA.Graphs;

namespace WinRQA.Tools
{
    public partial class frmMutualInformation : Form
    {

        #region Member declaration
        /// <summary>
        /// Space kept free of the graph for the scales. It is subtracted from pMI's size to get the
        /// bitmap size, and Width is also the x offset of the horizontal scale.
        /// </summary>
        private readonly Size cGraphMargins   = new Size(50, 70);
        private frmRecurrencePlot _parent     = null;       // Reference to the main window
        private ToolTip _ttpPosition          = null;
        /// <summary>
        /// Lag index (0-based) under the mouse at the last move, or -1 before any move. MouseDown
        /// turns it into a delay.
        /// </summary>
        private int _actualx                  = -1;

        /// <summary>
        /// One value per delay, where index 0 is delay 1. Null means no valid result, so a refresh
        /// recomputes and the paint and mouse handlers do nothing.
        /// </summary>
        private float[] _mInformation         = null;
        /// <summary>
        /// Count of samples per amplitude bin. A new zeroed array is made for each computation,
        /// because DoWork only increments it.
        /// </summary>
        private float[] _histogram            = null;
        /// <summary>
        /// Samples read for one computation. It is released when the worker completes.
        /// </summary>
        private float[] _dataBuffer           = null;

        private int _start                    = 0;
        private int _end                      = 0;

        /// <summary>
        /// Pixels per lag and pixels per unit of information, set by DrawMIGraph.
        /// </summary>
        private float _scalex                 = 0;
        private float _scaley                 = 0;

        /// <summary>
        /// Padded vertical range of the last drawn graph, also used by the vertical scale in
        /// pMI_Paint.
        /// </summary>
        private float _maxInfo                = 0;
        private float _minInfo                = 0;

        /// <summary>
        /// Parent Delay, Start and End as last seen. RefreshDelay compares them with the parent to
        /// decide whether to discard or just redraw.
        /// </summary>
        private int _currDelay                = 1;
        private int _currStart                = 0;
        private int _currEnd                  = 0;

        /// <summary>
        /// Width of one histogram bin in sample units, and the sample value that maps to bin 0.
        /// </summary>
        private float _resolution             = 0;
        private float _minValue               = 0;
        #endregion

        #region Constructor
        public frmMutualInformation()
        {
            // The localized texts below can only be assigned after InitializeComponent has created
            // the controls.
            InitializeComponent();

            bRefresh.ToolTipText   = UIResources.TTP_REFRESHDATA;
            bCancel.ToolTipText    = UIResources.TTP_CANCEL;
            bFromStart.ToolTipText = UIResources.TTP_WINDOWST;
            bToEnd.ToolTipText     = UIResources.TTP_WINDOWEND;
            lMaxDist.Text          = UIResources.LAB_MAXDIST;
            lMaxDist.ToolTipText   = UIResources.TTP_MAXDIST;
            txtMaxDist.ToolTipText = UIResources.TTP_MAXDIST;
            lResolution.Text        = UIResources.LAB_RESOLUTION;
            lResolution.ToolTipText = UIResources.TTP_RESOLUTION;
            txtResolution.ToolTipText = UIResources.TTP_RESOLUTION;
        }
        #endregion

        #region Properties definition
        /// <summary>
        /// Gets the main window reference.
        /// </summary>
        public frmRecurrencePlot RecPlot
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;

                if (_parent != null)
                {
                    // Embedding of 1 or less closes the tool. Otherwise the max distance defaults
                    // to the samples after End split into Embed-1 gaps: Samples 10000, End 2000,
                    // Embed 3 gives 4000.
                    Text = UIResources.TTL_MI + _parent.DataManager.FileName;

                    if (_parent.Embed <= 1)
                    {
                        Close();
                    }
                    else
                    {
                        // Setting this text fires txtMaxDist_TextChanged, which clears
                        // _mInformation.
                        txtMaxDist.Text = ((_parent.DataManager.Samples - _parent.End) / (_parent.Embed - 1)).ToString();
                        _currDelay      = _parent.Delay;
                        _currStart      = _parent.Start;
                        _currEnd        = _parent.End;
                    }
                }
                else
                {
                    Close();
                }
            }
        }
        #endregion

        #region Methods declaration
        /// <summary>
        /// Updates current controlbox values.
        /// </summary>
        public void RefreshDelay()
        {
            // Keeps the tool in step after the parent's settings change: it clamps the max
            // distance, discards results made stale by a moved window, and redraws the delay
            // marker when only the delay changed.
            int iMaxDist;
            int iValue;

            if (_parent != null)
            {
                if (_parent.Embed <= 1)
                {
                    Close();
                }
                else
                {
                    iMaxDist = (_parent.DataManager.Samples - _parent.End) / (_parent.Embed - 1);
                    iValue = 0;

                    // A non-numeric or too-large entry is replaced by the current limit. When the
                    // text actually changes, its TextChanged handler also discards the result.
                    if (!int.TryParse(txtMaxDist.Text, out iValue) || (iValue > iMaxDist))
                    {
                        txtMaxDist.Text = iMaxDist.ToString();
                    }

                    // A moved window start or end only matters when the matching toggle restricts
                    // the data to the window.
                    if (((_currStart != _parent.Start) && (bFromStart.Checked)) || ((_currEnd != _parent.End) && (bToEnd.Checked)))
                    {
                        _mInformation = null;
                    }

                    // The curve itself does not depend on the delay, so a delay change only needs
                    // a redraw to move the marker line.
                    if ((_mInformation != null) && (_parent.Delay != _currDelay))
                    {
                        DrawMIGraph(pMI.Width - cGraphMargins.Width, pMI.Height - cGraphMargins.Height);
                    }
                }
            }
        }

        /// <summary>
        /// Enables or disables all input controlbox.
        /// </summary>
        /// <param name="enable"></param>
        private void EnableControls(bool enable)
        {
            // Inputs are locked while the worker runs, because they would reset _mInformation,
            // which the worker writes into; Cancel is enabled only then.
            bFromStart.Enabled = enable;
            bToEnd.Enabled     = enable;
            txtMaxDist.Enabled = enable;
            bRefresh.Enabled   = enable;
            txtResolution.Enabled   = enable;

            bCancel.Enabled = !enable;
        }

        /// <summary>
        /// Clears the reference so the next mouse move creates a new tooltip.
        /// </summary>
        private void PopupDisposed(object sender, EventArgs e)
        {
            _ttpPosition = null;
        }

        /// <summary>
        /// Draws a graph from mutual information array.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private void DrawMIGraph(int width, int height)
        {
            // Renders the curve into a new bitmap of at most the given size, replaces pbGraph's
            // image, and records the scales used by painting and mouse handling. Any exception,
            // including a null _mInformation, hides the graph instead.
            Bitmap bmpImage;
            Graphics objCanvas;
            float fBaseLine;
            Pen penGrid;
            Font objFont;
            float fMinOffset;
            float fScale;
            int i;


            try
            {
                if ((height <= 0) || (width <= 0))
                {
                    return;
                }

                // Width is rounded down to a whole number of pixels per lag, e.g. 634 px for 100
                // lags gives 600 and a scale of 6. If the width is narrower than the lag count,
                // one pixel per lag is used and pMI scrolls.
                if (width >= _mInformation.Length)
                {
                    width = (width / _mInformation.Length) * _mInformation.Length;
                }
                else
                {
                    width = _mInformation.Length;
                }

                bmpImage = new Bitmap(width, height);
                objCanvas = Graphics.FromImage(bmpImage);

                objCanvas.FillRectangle(Brushes.White, new Rectangle(0, 0, width, height));

                // Extremes are rounded to 2 decimals, truncated to tenths and padded by 0.1: max
                // 0.537 gives 0.6, min 0.123 gives 0.0. The range is never zero, even for a flat
                // curve.
                _maxInfo = ((int)(Math.Round(_mInformation.Max(), 2)* 10) + 1) / 10f;
                _minInfo = ((int)(Math.Round(_mInformation.Min(), 2) * 10) - 1) / 10f;

                _scaley = height / (_maxInfo - _minInfo);
                _scalex = width / (float)_mInformation.Length;

                // Height of the zero line above the bottom edge. A value v is then drawn at height
                // minus (v - _minInfo) times _scaley, so _minInfo sits at the bottom and _maxInfo
                // at the top.
                fBaseLine = -_minInfo * _scaley;

                penGrid = new Pen(Brushes.LightGray, 1);
                penGrid.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;

                objCanvas.DrawLine(penGrid, 0, 0, 0, height);
                objCanvas.DrawLine(penGrid, 0, height - fBaseLine, width, height - fBaseLine);
                // Marker line for the parent's current delay. Delay d is at index d-1, which
                // matches the tooltip and MouseDown.
                objCanvas.DrawLine(penGrid, (_parent.Delay-1) * _scalex, 0, (_parent.Delay-1) * _scalex, height);

                penGrid.Dispose();

                objFont = new Font("Arial", 10, GraphicsUnit.Pixel);

                fMinOffset = _minInfo;
                fScale = (_maxInfo - _minInfo) / 10;

                // Recorded so RefreshDelay can tell when the marker is out of date.
                _currDelay = _parent.Delay;
                objCanvas.DrawString(_parent.Delay.ToString(), objFont, Brushes.Black, _parent.Delay * _scalex, 10);
                objFont.Dispose();

                // Joins consecutive lag values, so one value draws nothing.
                for (i = 0; i < _mInformation.Length - 1; i++)
                {
                    objCanvas.DrawLine(Pens.Black, i * _scalex, height - fBaseLine - (_mInformation[i] * _scaley), (i + 1) * _scalex, height - fBaseLine - (_mInformation[i+1] * _scaley));
                }

                objCanvas.Dispose();
                // The graph replaced is released.
                if (pbGraph.Image != null)
                {
                    // The old bitmap is disposed here, since pbGraph does not dispose a replaced
                    // image.
                    pbGraph.Image.Dispose();
                }

                pbGraph.Image   = bmpImage;
                pbGraph.Visible = true;

                pMI.Invalidate();
            }
            catch
            {
                pbGraph.Image   = null;
                pbGraph.Visible = false;
                pMI.Invalidate();
            }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Tells the parent this tool is gone. Errors from the parent are ignored so closing always
        /// completes.
        /// </summary>
        private void frmMutualInformation_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_parent != null)
            {
                try { _parent.ToolClosed(this); }
                catch { }
            }
        }

        /// <summary>
        /// Shared by both window toggles. Changing which samples are read invalidates the result.
        /// </summary>
        private void bFromStart_Click(object sender, EventArgs e)
        {
            _mInformation = null;
        }

        /// <summary>
        /// Also handles txtResolution: a new max distance or bin count needs a full recomputation.
        /// </summary>
        private void txtMaxDist_TextChanged(object sender, EventArgs e)
        {
            _mInformation = null;
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets a flag. The loops in DoWork poll it and stop at the next
            // sample.
            if (bgProcess.IsBusy)
            {
                bgProcess.CancelAsync();
            }
        }

        /// <summary>
        /// Recomputes when _mInformation is null, otherwise only redraws. Setup runs on the UI
        /// thread with the data source open, and the heavy loops then run on the worker.
        /// </summary>
        private void bRefresh_Click(object sender, EventArgs e)
        {
            if (_parent != null)
            {
                EnableControls(false);

                if (_mInformation == null)
                {
                    try
                    {
                        int iValue;
                        int iResolution;

                        _currStart = _parent.Start;
                        _currEnd   = _parent.End;
                        _start     = _parent.Start;
                        // The window toggles decide the data read: the start toggle seeks to the
                        // window start, and the end toggle cuts reading near the window end.
                        _end       = bToEnd.Checked ? _parent.End - _start : _parent.DataManager.Samples;

                        iValue = 0;

                        if (!int.TryParse(txtMaxDist.Text, out iValue))
                        {
                            txtMaxDist.SelectAll();
                            txtMaxDist.Focus();
                            throw new Exception(UIResources.ERR_BADNUMBER);
                        }

                        // Values below 10 are raised to 10, and the corrected value is written
                        // back so the box shows what was used. The fixed 1000 cap applies after
                        // the Samples/Embed limit.
                        if (iValue < 10)
                        {
                            iValue = 10;
                            txtMaxDist.Text = "10";
                        }
                        else if (iValue > (_parent.DataManager.Samples - _parent.End) / (_parent.Embed - 1))
                        {
                            iValue = (_parent.DataManager.Samples - _parent.End) / (_parent.Embed - 1);
                            txtMaxDist.Text = iValue.ToString();
                        }
                        // The final max distance is between 10 and 1000, and below the
                        // Samples/Embed limit when that limit is 10 or more: limit 4000 with entry
                        // 5000 becomes 4000, then 1000.
                        if (iValue > 1000)
                        {
                            iValue = 1000;
                            txtMaxDist.Text = "1000";
                        }

                        // Allocated after the max-distance corrections, whose writes to the text
                        // box fire the handler that sets _mInformation to null.
                        _mInformation = new float[iValue];

                        iResolution = 0;

                        if (!int.TryParse(txtResolution.Text, out iResolution))
                        {
                            txtResolution.SelectAll();
                            txtResolution.Focus();
                            throw new Exception(UIResources.ERR_BADNUMBER);
                        }

                        // Resolution is the histogram bin count, with at least 10 bins.
                        if (iResolution < 10)
                        {
                            iResolution = 10;
                            txtResolution.Text = "10";
                        }

                        _histogram = new float[iResolution];

                        _parent.DataManager.Open();

                        if (bFromStart.Checked)
                        {
                            // Reading then starts at the window start rather than at sample 0, and
                            // the buffer length below is reduced by the same offset.
                            _parent.DataManager.Seek(_start);
                        }

                        // With the end window the buffer reaches iValue samples past the window
                        // end, so that every delay up to iValue still has pairs, but no further than
                        // the last sample. Otherwise it runs to the last sample. The start offset is
                        // subtracted only when reading begins at the window start.
                        _dataBuffer = new float[(bToEnd.Checked ? Math.Min(_parent.End + iValue, _parent.DataManager.Samples) : _parent.DataManager.Samples) - (bFromStart.Checked ? _start : 0)];
                        _parent.DataManager.ReadBuffer(_dataBuffer);
                        _minValue = _dataBuffer.Min();
                        // Dividing by length - 1 rather than length keeps the maximum sample
                        // inside the histogram. If every sample is equal the width would be zero,
                        // so any width is taken: every sample then falls in bin 0.
                        _resolution = (_dataBuffer.Max() - _minValue) / (_histogram.Length - 1);
                        // Example: samples from -1 to 1 with 100 bins give a width of 2/99, so the
                        // value 1 falls in bin 99, the last one.
                        if (_resolution == 0)
                        {
                            _resolution = 1;
                        }
                    }
                    catch (Exception ex)
                    {
                        // On bad input or a read error, nothing is computed and the controls are
                        // restored. The finally block still closes the data source after this
                        // return.
                        MessageBox.Show(ex.Message);
                        _mInformation = null;
                        EnableControls(true);
                        return;
                    }
                    finally
                    {
                        _parent.DataManager.Close();
                    }

                    // Starts only after setup succeeded and the data source is closed. The worker
                    // uses just the in-memory buffer.
                    bgProcess.RunWorkerAsync();
                }
                else
                {
                    DrawMIGraph(pMI.Width - cGraphMargins.Width, pMI.Height - cGraphMargins.Height);
                    EnableControls(true);
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. The first pass bins every sample into _histogram. Then, for
        /// each delay rel, joint bins of the pairs (sample n, sample n+rel) are counted in a
        /// dictionary, and x·log2(x/(y·z)) is summed over the occupied cells. Here x is a cell
        /// count over n, and y, z are the single-sample bin counts over n.
        /// </summary>
        private void bgProcess_DoWork(object sender, DoWorkEventArgs e)
        {
            Dictionary<Point, int> objPoints;
            int rel = 0;
            int i;
            int n;
            Point pPoint;
            float fMutualInformation;

            for (i = 0; i < _dataBuffer.Length; i++)
            {
                _histogram[(int)((_dataBuffer[i] - _minValue) / _resolution)]++;

                if (bgProcess.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
            }

            objPoints = new Dictionary<Point, int>();

            for (rel = 1; rel <= _mInformation.Length; rel++)
            {
                objPoints.Clear();

                // After this loop n equals the number of pairs for this delay, buffer length minus
                // rel, and serves as the divisor below.
                for (n = 0; n < _dataBuffer.Length - rel; n++)
                {
                    pPoint = new Point((int)((_dataBuffer[n] - _minValue) / _resolution),(int)((_dataBuffer[n+rel] - _minValue) / _resolution));

                    if (objPoints.ContainsKey(pPoint))
                    {
                        objPoints[pPoint]++;
                    }
                    else
                    {
                        objPoints[pPoint] = 1;
                    }

                    if (bgProcess.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                fMutualInformation = 0;

                foreach (KeyValuePair<Point, int> DictionaryPoint in objPoints)
                {
                    double x = ((double)DictionaryPoint.Value/(double)n);
                    double y = (double)_histogram[DictionaryPoint.Key.X] / (double)n;
                    double z = (double)_histogram[DictionaryPoint.Key.Y] / (double)n;
                    // Rounded to 10 decimals before summing into the float total.
                    float fValue = (float)Math.Round(x * Math.Log(x / (y*z),2),10);

                    fMutualInformation +=fValue;
                }

                // Stored at rel-1, and progress is the share of delays done: delay 25 of 100
                // reports 25.
                _mInformation[rel-1] = fMutualInformation;

                bgProcess.ReportProgress((int)(rel * 100 / (double)_mInformation.Length));
            }
        }

        private void bgProcess_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Raised on the UI thread by BackgroundWorker, so the toolbar can be updated directly.
            pgProcess.Value = e.ProgressPercentage;
            Application.DoEvents();
        }

        private void bgProcess_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Results are discarded on error or cancellation, so a partly filled array is never
            // drawn. On success the curve is drawn at the current panel size.
            EnableControls(true);
            pgProcess.Value = 0;

            _dataBuffer = null;

            if (e.Error != null)
            {
                _mInformation = null;
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
                _mInformation = null;
                MessageBox.Show(UIResources.MSG_CANCELED);
            }
            else
            {
                DrawMIGraph(pMI.Width - cGraphMargins.Width, pMI.Height - cGraphMargins.Height);
            }
        }

        /// <summary>
        /// Resizing redraws at the new size, as the bitmap is fitted to the panel minus the
        /// margins.
        /// </summary>
        private void pMI_SizeChanged(object sender, EventArgs e)
        {
            if (_mInformation != null)
            {
                DrawMIGraph(pMI.Width - cGraphMargins.Width, pMI.Height - cGraphMargins.Height);
            }
        }

        private void pMI_Paint(object sender, PaintEventArgs e)
        {
            if (pbGraph.Visible && _mInformation!=null)
            {
                // The vertical scale fills the margin left of pbGraph. The horizontal delay scale
                // is drawn in a frame rotated -90 degrees, with its origin under the graph's
                // bottom left and shifted by the scroll offset so it follows the scrolled image.
                GraphHelper.DrawVScaleP(e.Graphics, new RectangleF(0, pbGraph.Top, pbGraph.Left, pbGraph.Height), _minInfo, _maxInfo, 100);
                e.Graphics.TranslateTransform((float)cGraphMargins.Width + (float)pMI.AutoScrollPosition.X, pbGraph.Bottom + cGraphMargins.Height);
                e.Graphics.RotateTransform(-90);
                GraphHelper.DrawHScaleSteps(e.Graphics, new RectangleF(0, 0, cGraphMargins.Height, pbGraph.Width), 1, 0, _mInformation.Length, 20, _mInformation.Length);
                e.Graphics.ResetTransform();
            }
        }

        private void pbGraph_MouseMove(object sender, MouseEventArgs e)
        {
            float fOffset;
            int iActualX;

            if (_mInformation != null)
            {
                // Maps the mouse x to a lag index: 100 lags on 600 px puts x 250 at index 41,
                // shown as delay 42. The tooltip is only reshown when the index changes.
                fOffset = ((float)_mInformation.Length / (float)pbGraph.Width);
                iActualX = (int)(e.X * fOffset);

                if (iActualX != _actualx)
                {
                    _actualx = iActualX;

                    if (_ttpPosition == null)
                    {
                        _ttpPosition = new ToolTip();
                        _ttpPosition.Disposed += new EventHandler(PopupDisposed);
                    }

                    _ttpPosition.Show((iActualX + 1).ToString(), pbGraph, (e.X + 8), (e.Y - 8), 10000);
                }
            }
        }

        private void pbGraph_MouseDown(object sender, MouseEventArgs e)
        {
            // A left click applies the hovered delay to the parent and redraws so the marker moves
            // to it.
            if ((_mInformation != null) && (_parent != null) && ((e.Button & MouseButtons.Left) == MouseButtons.Left))
            {
                _parent.Delay = _actualx + 1;
                DrawMIGraph(pMI.Width - cGraphMargins.Width, pMI.Height - cGraphMargins.Height);
            }
        }
        #endregion
    }
}
