/*
 * Draws one column of a data file's samples in two panels: the whole series with red markers at
 * the parent plot's Start and End, and below it a zoom of just the Start..End range. The user
 * changes that range by clicking the top panel (left sets Start, right sets End) or with three
 * scroll bars (start, end, and position, which slides the range at a fixed length). Each change is
 * written back to the parent frmRecurrencePlot, which is then told through RefreshTimeSeries.
 * SetScrollBars disables the bars while it sets them, and the ValueChanged handlers ignore
 * disabled bars, so only user moves write back. Closing the form reports its dimension to the
 * parent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using WinRQA.Properties;

namespace WinRQA.Tools
{
    public partial class frmTimeSeries : Form
    {
        /// <summary>
        /// Column index within each sample row. It indexes the read buffer and the MinValue and
        /// MaxValue arrays.
        /// </summary>
        private int _dimension;
        private frmRecurrencePlot _parent = null;
        /// <summary>
        /// Sample index under the mouse from the last MouseMove, or -1 before the mouse has moved.
        /// MouseDown uses this value, not the click position.
        /// </summary>
        private int _actualx = -1;
        /// <summary>
        /// Created on first hover and set back to null by PopupDisposed once it is disposed.
        /// </summary>
        private ToolTip _ttpPosition = null;

        /// <summary>
        /// Start and End as last marked by pTimeSeries_Paint. RefreshRPWindow compares them with
        /// the parent to skip redundant repaints.
        /// </summary>
        private int _currStart = 0;
        private int _currEnd = 0;

        public frmTimeSeries()
        {
            InitializeComponent();
        }

        public frmRecurrencePlot RecPlot
        {
            get { return _parent; }
            set 
            {
                // Setting null closes the window. Any other value retitles it, repaints both
                // panels and resyncs the bars.
                _parent = value;
                if (_parent != null)
                {
                    this.Text = UIResources.TTL_TS + _parent.DataManager.FileName;
                    pTimeSeries.Invalidate();
                    SetScrollBars();
                    pZoom.Invalidate();
                }
                else
                    Close();
            }
        }

        public int Dimension
        {
            get {return _dimension;}
            set { _dimension = value; }
        }

        public void RefreshRPWindow()
        {
            // Both fields are only updated when pTimeSeries paints, so a repaint that is still
            // pending does not block a second request.
            if (_parent != null && (_currStart != _parent.Start || _currEnd != _parent.End))
            {
                pTimeSeries.Invalidate();
                SetScrollBars();
                pZoom.Invalidate();
            }
        }

        /// <summary>
        /// Keeps at least 10 samples between Start and End. Example: Samples 1000, Start 100, End
        /// 300 gives vStart 0..290 at 100, vEnd 110..999 at 300, and vPosition 0..799 at 100, so a
        /// 200-sample range starting at 799 ends on sample 999. If any assignment throws, the rest
        /// of the try block is skipped.
        /// </summary>
        private void SetScrollBars()
        {
            if (_parent != null)
            {
                try
                {
                    vStart.Enabled = false;
                    vEnd.Enabled = false;
                    vPosition.Enabled = false;

                    vStart.Maximum = _parent.End - 10;
                    vStart.Minimum = 0;
                    vStart.Value = _parent.Start;

                    vEnd.Maximum = _parent.DataManager.Samples - 1;
                    vEnd.Minimum = _parent.Start + 10;
                    vEnd.Value = _parent.End;

                    vPosition.Maximum = _parent.DataManager.Samples - (1 + (_parent.End - _parent.Start));
                    vPosition.Minimum = 0;
                    vPosition.Value = _parent.Start;
                }
                catch
                {
                }
                finally
                {
                    // Enabled again even when a value was refused, so the bars keep working.
                    vPosition.Enabled = true;
                    vEnd.Enabled = true;
                    vStart.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Reads rows start..end in chunks and draws them into an off-screen bitmap, which is then
        /// copied to gr. Each point moves right by scale.Width, and y = zero - (value - min) *
        /// scale.Height puts the minimum at the bottom. Example: height 150, min 2, max 5 gives a
        /// scale of 50, so the value 3.5 lands at y 75.
        /// </summary>
        private void PaintSeries(Graphics gr, Size area, SizeF scale, float zero, int start, int end)
        {
            _parent.DataManager.Open();
            try
            {
                _parent.DataManager.Seek(start);

                Bitmap bmp = new Bitmap(area.Width, area.Height);
                Graphics gp = Graphics.FromImage(bmp);
                gp.FillRectangle(Brushes.White, new Rectangle(new Point(0, 0), area));

                int i = 0;
                // Room for 1000 rows of DataManager.Dimension floats. The loop treats ReadBuffer's
                // return value as a count of rows.
                float[] buffer = new float[1000 * _parent.DataManager.Dimension];
                int read = _parent.DataManager.ReadBuffer(buffer);
                PointF p1 = PointF.Empty;
                while (i < (end - start))
                {
                    // j steps from row start to row start, and j + Dimension picks this window's
                    // column.
                    for (int j = 0; j < read * _parent.DataManager.Dimension; j += _parent.DataManager.Dimension)
                    {
                        // True only for the first row of the first chunk. That row sets the
                        // starting point without drawing a line.
                        if ((i + j) == 0)
                            p1 = new PointF(0, zero - (buffer[j + Dimension] - _parent.DataManager.MinValue[Dimension]) * scale.Height);
                        else
                        {
                            PointF p2 =
                                new PointF(p1.X + scale.Width,
                                           zero - (buffer[j + Dimension] - _parent.DataManager.MinValue[Dimension]) * scale.Height);
                            gp.DrawLine(Pens.Black, p1, p2);

                            p1 = p2;
                        }
                    }

                    // i counts rows consumed so far. Another chunk is read only while fewer than
                    // end - start rows have been taken.
                    i += read;
                    if (i < (end - start))
                        read = _parent.DataManager.ReadBuffer(buffer);
                }
                gr.DrawImage(bmp, 0, 0);
                gp.Dispose();
                bmp.Dispose();
            }
            catch (Exception ex)
            {
                // A series that can't be read or drawn shows why on the panel.
                gr.DrawString(ex.Message, Font, Brushes.Red, 0, 0);
            }
            finally
            {
                // Runs in finally, so the file is closed even after a read or drawing error.
                _parent.DataManager.Close();
            }
        }

        private void PopupDisposed(Object sender, EventArgs e)
        {
            _ttpPosition = null;
        }

        /// <summary>
        /// Maps a pixel to a sample over the whole file. Example: 2000 samples on a 500-pixel panel
        /// gives a scale of 4, so X 125 is sample 500. The tooltip is reshown only when the index
        /// changes, 8 pixels off the cursor, for 10 seconds.
        /// </summary>
        private void pTimeSeries_MouseMove(object sender, MouseEventArgs e)
        {
            if (_parent != null)
            {
                float scale = (float)_parent.DataManager.Samples / (float)pTimeSeries.Width;
                int newx = (int)(e.X * scale);
                if (newx != _actualx)
                {
                    _actualx = newx;
                    if (_ttpPosition == null)
                    {
                        _ttpPosition = new ToolTip();
                        _ttpPosition.Disposed += new EventHandler(PopupDisposed);
                    }
                    _ttpPosition.Show(newx.ToString(), pTimeSeries, e.X+8, e.Y-8, 10000);
                }
            }
        }

        /// <summary>
        /// Applies the same 10-sample gap as the scroll bars. A click that would break it is
        /// ignored.
        /// </summary>
        private void pTimeSeries_MouseDown(object sender, MouseEventArgs e)
        {
            if (_parent != null)
            {
                if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                {
                    if (_actualx <= (_parent.End - 10))
                    {
                        _parent.Start = _actualx;
                        pTimeSeries.Invalidate();
                        SetScrollBars();
                        pZoom.Invalidate();
                        _parent.RefreshTimeSeries(Dimension);
                    }
                }
                else if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
                {
                    if (_actualx >= (_parent.Start + 10))
                    {
                        _parent.End = _actualx;
                        pTimeSeries.Invalidate();
                        SetScrollBars();
                        pZoom.Invalidate();
                        _parent.RefreshTimeSeries(Dimension);
                    }
                }
            }
        }

        /// <summary>
        /// gy spreads the column's full min..max over the panel height, and gx spreads every sample
        /// over the width. Start and End are then drawn as 3-pixel red lines at sample × gx.
        /// </summary>
        private void pTimeSeries_Paint(object sender, PaintEventArgs e)
        {
            if (_parent != null)
            {
                float diffMinMax = _parent.DataManager.MaxValue[Dimension] - _parent.DataManager.MinValue[Dimension];
                float gy = (pTimeSeries.Height) / diffMinMax;
                float gx = (float)pTimeSeries.Width / (float)_parent.DataManager.Samples;
                PaintSeries(e.Graphics, pTimeSeries.Size, new SizeF(gx, gy), pTimeSeries.Height, 0, _parent.DataManager.Samples);
                Pen pn = new Pen(Brushes.Red, 3);
                _currStart = _parent.Start;
                e.Graphics.DrawLine(pn, _parent.Start * gx, 0, _parent.Start * gx, pTimeSeries.Height);
                _currEnd = _parent.End;
                e.Graphics.DrawLine(pn, _parent.End * gx, 0, _parent.End * gx, pTimeSeries.Height);
                pn.Dispose();
            }
        }

        /// <summary>
        /// gx spreads only End - Start samples over the width, so the selected range fills the
        /// panel. Start is labelled in both left corners and End in both right corners. The
        /// right-hand labels are offset by End's measured text size.
        /// </summary>
        private void pZoom_Paint(object sender, PaintEventArgs e)
        {
            if (_parent != null)
            {
                float diffMinMax = _parent.DataManager.MaxValue[Dimension] - _parent.DataManager.MinValue[Dimension];
                float diffStartEnd = _parent.End - _parent.Start;
                float gy = pZoom.Height / diffMinMax;
                float gx = pZoom.Width / diffStartEnd;
                PaintSeries(e.Graphics, pZoom.Size, new SizeF(gx, gy), pZoom.Height, _parent.Start, _parent.End);
                SizeF stringSize = e.Graphics.MeasureString(_parent.End.ToString(), pZoom.Font);
                e.Graphics.DrawString(_parent.Start.ToString(), pZoom.Font, Brushes.Red, 0, 0);
                e.Graphics.DrawString(_parent.Start.ToString(), pZoom.Font, Brushes.Red, 0, pZoom.Height - stringSize.Height);

                e.Graphics.DrawString(_parent.End.ToString(), pZoom.Font, Brushes.Red, pZoom.Width - stringSize.Width, 0);
                e.Graphics.DrawString(_parent.End.ToString(), pZoom.Font, Brushes.Red, pZoom.Width - stringSize.Width, pZoom.Height - stringSize.Height);
            }
        }

        private void pTimeSeries_SizeChanged(object sender, EventArgs e)
        {
            pTimeSeries.Invalidate();
            pZoom.Invalidate();
        }

        /// <summary>
        /// The designer wires both vStart and vEnd to this handler, so Start and End are read from
        /// the two bars together.
        /// </summary>
        private void vStart_ValueChanged(object sender, EventArgs e)
        {
            if (_parent != null && vStart.Enabled && vEnd.Enabled)
            {
                _parent.Start = vStart.Value;
                _parent.End = vEnd.Value;
                pTimeSeries.Invalidate();
                pZoom.Invalidate();
                _parent.RefreshTimeSeries(Dimension);
            }
        }

        /// <summary>
        /// Keeps the range length. Example: Start 100 and End 300 give length 200, so a value of
        /// 250 makes Start 250 and End 450.
        /// </summary>
        private void vPosition_ValueChanged(object sender, EventArgs e)
        {
            if (_parent != null && vPosition.Enabled)
            {
                int length = _parent.End - _parent.Start;
                _parent.Start = vPosition.Value;
                _parent.End = _parent.Start + length;
                pTimeSeries.Invalidate();
                pZoom.Invalidate();
                _parent.RefreshTimeSeries(Dimension);
            }
        }

        private void frmTimeSeries_Load(object sender, EventArgs e)
        {
            // Gives this form its own copy of the icon loaded from resources.
            this.Icon = (Icon)this.Icon.Clone();
        }

        private void frmTimeSeries_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Tells the parent which dimension's window has closed.
            if (_parent != null)
                _parent.TimeSeriesClosed(Dimension);
        }


    }
}
