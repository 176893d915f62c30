/*
 * Plots the autocorrelation of the parent recurrence plot's data series as a line graph over lags
 * 1 to n, where n comes from the max-distance box. Refresh reads samples from the parent's
 * DataManager into a buffer on the UI thread. A BackgroundWorker then computes the normalized
 * autocorrelation for each lag, and on completion the result is rendered into a bitmap shown in
 * pbGraph, with the scales painted on the surrounding panel. _correlation doubles as a cache: null
 * forces the next refresh to recompute, while a non-null array is only redrawn. Clicking a lag
 * sets it as the parent's Delay, and RefreshDelay re-syncs with the parent's Delay, Start and End.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinRQA.Graphs;

namespace WinRQA.Tools
{
    /// <summary>
    /// Implementa el interface de la tool para visualizar la función de auto correlación.
    /// </summary>
    public partial class frmAutoCorrelation : Form
    {
        /// <summary>
        /// Space kept left of and below pbGraph for the scales; the graph size is the panel size
        /// minus this, and pbGraph sits at x 50 to match the width.
        /// </summary>
        private Size cGraphMargins = new Size(50, 70);
        private frmRecurrencePlot _parent = null;
        private ToolTip _ttpPosition = null;
        /// <summary>
        /// Lag index under the mouse at the last move, -1 before any; MouseDown turns it into the
        /// parent's Delay.
        /// </summary>
        private int _actualx = -1;
        /// <summary>
        /// Autocorrelation for lags 1..n stored at indexes 0..n-1; null means it must be recomputed
        /// on the next refresh.
        /// </summary>
        private float[] _correlation = null;
        /// <summary>
        /// Samples handed to the worker; it is released after each run.
        /// </summary>
        private float[] _dataBuffer = null;
        /// <summary>
        /// First sample offset and the cap on how many samples the worker counts.
        /// </summary>
        private int _start = 0, _end = 0;
        private float _scalex = 0, _scaley = 0;
        /// <summary>
        /// Vertical axis bounds, rounded out to tenths by DrawCorrelation and reused by pAC_Paint
        /// for the scale labels.
        /// </summary>
        private float _maxcorr = 0, _mincorr = 0;
        /// <summary>
        /// Parent values at the last draw or computation, compared in RefreshDelay to detect
        /// changes.
        /// </summary>
        private int _currDelay = 1;
        private int _currStart = 0, _currEnd = 0;

        /// <summary>
        /// Inicializa una nueva instancia de la clase WinRQA.Tools.frmAutoCorrelation.
        /// </summary>
        public frmAutoCorrelation()
        {
            InitializeComponent();

            // Texts come from the localized resources, overriding the designer placeholders.
            this.bRefresh.ToolTipText = Properties.UIResources.TTP_REFRESHDATA;
            this.bCancel.ToolTipText = Properties.UIResources.TTP_CANCEL;
            this.bFromStart.ToolTipText = Properties.UIResources.TTP_WINDOWST;
            this.bToEnd.ToolTipText = Properties.UIResources.TTP_WINDOWEND;
            this.lMaxDist.Text = Properties.UIResources.LAB_MAXDIST;
            this.lMaxDist.ToolTipText = Properties.UIResources.TTP_MAXDIST;
            this.txtMaxDist.ToolTipText = Properties.UIResources.TTP_MAXDIST;
        }

        /// <summary>
        /// Propiedad para saber a que FrmRecurrenceplot pertenece esta tool.
        /// </summary>
        public frmRecurrencePlot RecPlot
        {
            get { return _parent; }
            set
            {
                _parent = value;
                if (_parent != null)
                {
                    this.Text = Properties.UIResources.TTL_AC + _parent.DataManager.FileName;
                    if (_parent.Embed <= 1)
                        Close();
                    else
                    {
                        // Default max distance. With 1000 samples, End 600 and Embed 3 it is
                        // (1000-600)/2 = 200.
                        this.txtMaxDist.Text = ((_parent.DataManager.Samples - _parent.End) / (_parent.Embed - 1)).ToString();

                        _currDelay = _parent.Delay;
                        _currStart = _parent.Start;
                        _currEnd = _parent.End;
                    }
                }
                else
                    Close();
            }
        }

        /// <summary>
        /// Método que refresca la posición del punto que se está analizando en base a la posición del Delay.
        /// </summary>
        public void RefreshDelay()
        {
            if (_parent != null)
            {
                if (_parent.Embed <= 1)
                    Close();
                else
                {
                    // Same limit as in the setter: the largest lag whose Embed-1 steps still stay
                    // within the samples after End.
                    int max = (_parent.DataManager.Samples - _parent.End) / (_parent.Embed - 1);

                    int d = 0;
                    // Writing the text fires TextChanged, which clears _correlation, so a clamp
                    // here also prevents the redraw below.
                    if ((!Int32.TryParse(txtMaxDist.Text, out d)) || (d > max))
                        txtMaxDist.Text = max.ToString();

                    // A changed Start only matters when the data is read from Start, and a changed
                    // End only when the data is cut at End.
                    if (((_currStart != _parent.Start) && (bFromStart.Checked)) ||
                        ((_currEnd != _parent.End) && (bToEnd.Checked)))
                        _correlation = null;

                    // Only the delay marker moved, so the cached values are redrawn rather than
                    // recomputed.
                    if ((_correlation != null) && (_parent.Delay != _currDelay))
                        DrawCorrelation(pAC.Width - cGraphMargins.Width, pAC.Height - cGraphMargins.Height);
                }
            }
        }


        /// <summary>
        /// Procedimiento que activa o desactiva los controles principales del interfaz.
        /// </summary>
        /// <param name="enable">true, activa los controles, false los desactiva.</param>
        private void EnableControls(bool enable)
        {
            this.bFromStart.Enabled = enable;
            this.bToEnd.Enabled = enable;
            this.txtMaxDist.Enabled = enable;
            this.bRefresh.Enabled = enable;
            // Cancel is enabled exactly while the other controls are disabled, that is, while the
            // worker runs.
            this.bCancel.Enabled = !enable;
        }

        /// <summary>
        /// Evento que captura la eliminación del ToolTip de posición para crear uno nuevo cuando se necesite.
        /// </summary>
        /// <param name="sender">ToolTip eliminado.</param>
        /// <param name="e">EventArgs.</param>
        private void PopupDisposed(object sender, EventArgs e)
        {
            // Clearing the field makes MouseMove create a fresh tooltip the next time one is
            // needed.
            _ttpPosition = null;
        }

        /// <summary>
        /// Renders _correlation into a new bitmap of about width x height, replaces pbGraph's image
        /// with it and stores the scale factors used by painting and mouse mapping.
        /// </summary>
        private void DrawCorrelation(int width, int height)
        {
            try
            {
                if ((height <= 0) || (width <= 0))
                    return;

                // Each lag gets a whole number of pixels: for width 634 and 100 lags the width
                // becomes 600, so there are 6 px per lag; narrower areas get 1 px per lag.
                if (width < _correlation.Length)
                    width = _correlation.Length;
                else
                    width = ((width / _correlation.Length) * _correlation.Length);

                Bitmap bmp = new Bitmap(width, height);
                Graphics gr = Graphics.FromImage(bmp);
                gr.FillRectangle(Brushes.White, new Rectangle(0, 0, width, height));

                // Rounds the maximum up to the next tenth above it: 0.734 rounds to 0.73, giving
                // 7.3, which truncates to 7, and (7+1)*10/100 = 0.8. The minimum uses the mirrored
                // rule, so a value of -0.21 gives -0.3.
                _maxcorr = _correlation.Max() <= 0 ? 0 : ((1 + (int)(Math.Round(_correlation.Max(), 2) * 100 / 10)) * 10) / 100f;
                _mincorr = _correlation.Min() >= 0 ? 0 : -((1 + (int)(Math.Round(-_correlation.Min(), 2) * 100 / 10)) * 10) / 100f;

                _scaley = height / (_maxcorr - _mincorr);
                _scalex = (float)width / (float)_correlation.Length;
                // Pixel height of the zero line measured from the bottom.
                float axisx = -_mincorr * _scaley;

                Pen p = new Pen(Brushes.LightGray, 1);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                gr.DrawLine(p, 0, 0, 0, height);
                gr.DrawLine(p, 0, height - axisx, width, height - axisx);
                // Marker at the parent's Delay; index 0 holds lag 1, hence Delay-1.
                gr.DrawLine(p, (_parent.Delay - 1) * _scalex, 0, (_parent.Delay - 1) * _scalex, height);
                p.Dispose();

                Font f = new Font("Arial", 10, GraphicsUnit.Pixel);

                // Records the delay now shown, so RefreshDelay redraws only when it changes.
                _currDelay = _parent.Delay;
                gr.DrawString(_parent.Delay.ToString(), f, Brushes.Black, _parent.Delay * _scalex, 10);
                f.Dispose();

                for (int c = 0; c < _correlation.Length - 1; c++)
                {
                    gr.DrawLine(Pens.Black,
                        c * _scalex, height - axisx - (_correlation[c] * _scaley),
                        (c + 1) * _scalex, height - axisx - (_correlation[c + 1] * _scaley));
                }

                // The image being replaced is disposed before the new bitmap takes its place.
                gr.Dispose();
                // The graph replaced is released.
                if (pbGraph.Image != null)
                    pbGraph.Image.Dispose();
                pbGraph.Image = bmp;
                pbGraph.Visible = true;
                pAC.Invalidate();
            }
            catch
            {
                pbGraph.Image = null;
                pbGraph.Visible = false;
                pAC.Invalidate();
            }
        }

        /// <summary>
        /// Evento que captura el cerrado del formulario para avisar a la ventana parent.
        /// </summary>
        /// <param name="sender">Parámetro del tipo Object.</param>
        /// <param name="e">Parámetro del tipo FormClosedEventArgs.<seealso cref="ToolClosed"/>.</param>
        private void frmAutoCorrelation_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_parent != null)
            {
                // Errors from the parent are ignored so that closing always completes.
                try { _parent.ToolClosed(this); }
                catch { }
            }
        }


        /// <summary>
        /// The designer also wires bToEnd here, so toggling either window option discards the
        /// cached result.
        /// </summary>
        private void bFromStart_Click(object sender, EventArgs e)
        {
            _correlation = null;
        }

        private void txtMaxDist_TextChanged(object sender, EventArgs e)
        {
            _correlation = null;
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            if (bgProcess.IsBusy)
                bgProcess.CancelAsync();
        }

        /// <summary>
        /// With a cached result this only redraws; otherwise it loads the samples and starts the
        /// worker, and the controls stay disabled until the worker completes.
        /// </summary>
        private void bRefresh_Click(object sender, EventArgs e)
        {
            if (_parent != null)
            {
                EnableControls(false);

                if (_correlation == null)
                {
                    _currStart = _parent.Start;
                    _currEnd = _parent.End;

                    try
                    {
                        _start = _parent.Start;
                        // With bToEnd checked this is the span from the buffer's first sample to
                        // End, not an absolute index. DoWork uses it as the cap on how many samples
                        // are counted.
                        _end = bToEnd.Checked ? _parent.End - (bFromStart.Checked ? _start : 0) : _parent.DataManager.Samples;

                        // n is the number of lags to compute.
                        int n = 0;
                        if (!Int32.TryParse(txtMaxDist.Text, out n))
                        {
                            txtMaxDist.SelectAll();
                            txtMaxDist.Focus();

                            throw new Exception(Properties.UIResources.ERR_BADNUMBER);
                        }

                        // The Samples/Embed limit can leave n below 10; the fixed 1000 cap applies
                        // after it.
                        if (n < 10)
                        {
                            n = 10;
                            txtMaxDist.Text = "10";
                        }
                        else if (n > ((_parent.DataManager.Samples - _parent.End) / (_parent.Embed - 1)))
                        {
                            n = (_parent.DataManager.Samples - _parent.End) / (_parent.Embed - 1);
                            txtMaxDist.Text = n.ToString();
                        }
                        if (n > 1000)
                        {
                            n = 1000;
                            txtMaxDist.Text = "1000";
                        }

                        // Allocated after every write to txtMaxDist.Text, because each write fires
                        // TextChanged, which resets _correlation to null.
                        _correlation = new float[n];
                        _parent.DataManager.Open();
                        if (bFromStart.Checked)
                            _parent.DataManager.Seek(_start);

                        //Si es desde el inicio a el buffer se tiene que restar la posición donde empezar, por lo que no se saldra del buffer en el accceso a los datos.
                        // It reaches n samples past End, but no further than the file's last sample.
                        _dataBuffer = new float[(bToEnd.Checked ? Math.Min(_parent.End + n, _parent.DataManager.Samples) : _parent.DataManager.Samples) - (bFromStart.Checked ? _start : 0)];

                        // Example: with 1000 samples, Start 100, End 600, n 200 and both options
                        // checked, the buffer holds min(800, 1000) - 100 = 700 samples, and _end
                        // is 500.
                        _parent.DataManager.ReadBuffer(_dataBuffer);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        _correlation = null;
                        EnableControls(true);
                        return;
                    }
                    finally
                    {
                        // Runs on both paths, so the DataManager is closed even when reading
                        // fails.
                        _parent.DataManager.Close();
                    }

                    this.bgProcess.RunWorkerAsync();
                }
                else
                {
                    DrawCorrelation(pAC.Width - cGraphMargins.Width, pAC.Height - cGraphMargins.Height);
                    EnableControls(true);
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. It uses _dataBuffer and _correlation as prepared by
        /// bRefresh_Click and checks for cancellation after every sample.
        /// </summary>
        private void bgProcess_DoWork(object sender, DoWorkEventArgs e)
        {
            //calcular media de los datos
            float mean = 0;
            float var = 0;
            int c = 0;
            while (c < _dataBuffer.Length)
            {
                mean += _dataBuffer[c];
                var += _dataBuffer[c] * _dataBuffer[c];

                c++;

                if (bgProcess.CancellationPending == true)
                {
                    e.Cancel = true;
                    return;
                }
                else if (c > _end)
                    break;
            }

            mean = mean / c;
            var = var / c;
            // Population variance, computed as E[x²] minus mean². For the samples 1,2,3,4 the mean
            // is 2.5 and the variance is 7.5 - 6.25 = 1.25.
            var -= mean * mean;

            for (int i = 1; i <= _correlation.Length; i++)
            {
                float sum = 0;
                c = 0;

                // Sums the products of deviations for the pairs (c, c+i), stopping i samples
                // before the end and also at the _end cap.
                while (c < _dataBuffer.Length - i)
                {
                    sum += (_dataBuffer[c] - mean) * (_dataBuffer[c + i] - mean);
                    c++;

                    if (bgProcess.CancellationPending == true)
                    {
                        e.Cancel = true;
                        return;
                    }
                    else if (c > _end)
                        break;
                }

                sum /= c;
                // Dividing by the pair count and then by the variance gives the normalized value.
                // For 1,2,3,4 at lag 1 the sum is 0.75-0.25+0.75 = 1.25, 1.25/3 = 0.417, and
                // divided by 1.25 this gives 0.333.
                sum /= var;
                _correlation[i - 1] = sum;

                // Progress is reported once per lag, as the percentage of lags done.
                bgProcess.ReportProgress((int)((i * 100) / _correlation.Length));
            }
        }

        private void bgProcess_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            pgProcess.Value = e.ProgressPercentage;
        }

        private void bgProcess_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EnableControls(true);
            pgProcess.Value = 0;

            // The buffer is only needed while computing, so it is released on every outcome.
            _dataBuffer = null;

            if (e.Error != null)
            {
                // A failed or cancelled run leaves _correlation partly filled, so it is discarded
                // and the next refresh recomputes.
                _correlation = null;
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
                _correlation = null;
                MessageBox.Show(Properties.UIResources.MSG_CANCELED);
            }
            else
                DrawCorrelation(pAC.Width - cGraphMargins.Width, pAC.Height - cGraphMargins.Height);
        }

        private void pAC_SizeChanged(object sender, EventArgs e)
        {
            // The bitmap size depends on the panel size, so it is rebuilt to fit.
            if (_correlation != null)
                DrawCorrelation(pAC.Width - cGraphMargins.Width, pAC.Height - cGraphMargins.Height);
        }

        private void pAC_Scroll(object sender, ScrollEventArgs e)
        {
            // The scales are painted on the panel rather than in the bitmap, so they must be
            // repainted to follow the scroll.
            pAC.Invalidate();
        }

        private void pAC_Paint(object sender, PaintEventArgs e)
        {
            if (pbGraph.Visible && _correlation != null)
            {
                // Vertical scale in the left margin strip, aligned with the graph's height. The
                // multiplier 100 turns the tenth-rounded bounds into a whole number of hundredths,
                // for example 0.8 into 80.
                GraphHelper.DrawVScale(
                    e.Graphics,
                    new RectangleF(0, pbGraph.Top, pbGraph.Left, pbGraph.Height),
                    _mincorr, _maxcorr, 100);
                // Moves the origin below the graph's bottom-left corner, following the horizontal
                // scroll. After the -90° rotation the helper's top-to-bottom axis runs left to
                // right along the graph, so its tick marks land just under the graph with vertical
                // labels.
                e.Graphics.TranslateTransform(cGraphMargins.Width + pAC.AutoScrollPosition.X, pbGraph.Bottom + cGraphMargins.Height);
                e.Graphics.RotateTransform(-90);
                // Ticks are placed at (i-1)*width/n, so they sit on lags 1, 20, 40, … and each
                // label matches its lag's column.
                GraphHelper.DrawHScaleSteps(
                    e.Graphics,
                    new RectangleF(0, 0, cGraphMargins.Height, pbGraph.Width),
                    1, 0, _correlation.Length - 1, 20, _correlation.Length);
                e.Graphics.ResetTransform();
            }
        }

        private void pbGraph_MouseMove(object sender, MouseEventArgs e)
        {
            if (_correlation != null)
            {
                // Maps a pixel to a lag index. With 100 lags over 600 px, x = 125 gives index 20,
                // which is shown as lag 21.
                float mult = (float)_correlation.Length / (float)pbGraph.Width;

                int val = (int)(e.X * mult);

                // The tooltip is reshown only when the lag changes, not on every pixel of
                // movement.
                if (val != _actualx)
                {
                    _actualx = val;

                    if (_ttpPosition == null)
                    {
                        _ttpPosition = new ToolTip();
                        _ttpPosition.Disposed += new EventHandler(PopupDisposed);
                    }

                    _ttpPosition.Show((val + 1).ToString(), pbGraph, e.X + 8, e.Y - 8, 10000);
                }
            }
        }

        private void pbGraph_MouseDown(object sender, MouseEventArgs e)
        {
            if (_correlation != null && _parent != null)
                if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                {
                    // Uses the lag last set by MouseMove as the new Delay, then redraws so the
                    // marker moves.
                    _parent.Delay = _actualx + 1;
                    DrawCorrelation(pAC.Width - cGraphMargins.Width, pAC.Height - cGraphMargins.Height);
                }
        }
    }
}
