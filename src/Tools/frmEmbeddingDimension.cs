/*
 * Estimates an embedding dimension for the recurrence plot's series. For each candidate dimension
 * m up to a user limit, it counts the share of point pairs whose delay-embedded distance lies
 * within the parent's radius, and plots log(share)/log(radius) against m. The parent
 * frmRecurrencePlot must be assigned through RecPlot first, and its Start, End, Delay, Embed and
 * Radius drive the calculation. bRefresh_Click reads the samples into a delay-coordinate table on
 * the UI thread, bgProcess fills _dimData, and RunWorkerCompleted draws it with DrawEDGraph.
 * _dimData doubles as a cache: handlers set it to null when an input changes so the next refresh
 * recalculates, and clicking a point sets the parent's Embed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WinRQA.Graphs;
using WinRQA.Properties;

namespace WinRQA.Tools {
	///
	/// Summary description for frmEmbeddingDimension.
	///
	public class frmEmbeddingDimension : Form {
		private Panel panel1;
		private ToolStrip toolStrip1;
		private ToolStripButton bRefresh;
		private ToolStripProgressBar pgProcess;
		private ToolStripButton bCancel;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton bFromStart;
		private ToolStripButton bToEnd;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripLabel lMaxDim;
		private ToolStripTextBox txtMaxDim;
		private Panel pED;
		private PictureBox pbGraph;
		private BackgroundWorker bgProcess;
		/// <summary>
		/// Room kept around the graph: the width is subtracted from the panel width and the height
		/// from the panel height before drawing, and pED_Paint draws the scales in that space.
		/// </summary>
		private Size cGraphMargins = new Size(50, 70);
		private frmRecurrencePlot _parent = null;
		private ToolTip _ttpPosition = null;
		/// <summary>
		/// Dimension under the mouse, computed in pbGraph_MouseMove and reused by
		/// pbGraph_MouseDown; -1 until the mouse first moves over the graph.
		/// </summary>
		private int _actualx = -1;
		/// <summary>
		/// One value per dimension m = 1..n, stored at index m - 1; null means there is no valid
		/// result, so the next refresh must recalculate.
		/// </summary>
		private float[] _dimData = null;
		/// <summary>
		/// Delay-embedded table where row r, column j holds sample r + j * Delay of the read
		/// buffer; it exists only between bRefresh_Click and RunWorkerCompleted.
		/// </summary>
		private float[,] _extSeries = null;
		private int _start = 0;
		private int _end = 0;
		/// <summary>
		/// Pixels per graph unit on both axes, set by DrawEDGraph.
		/// </summary>
		private float _scale = 0f;
		/// <summary>
		/// These snapshot the parent's settings at the last calculation, and RefreshDim compares
		/// them to decide whether the cached result is stale.
		/// </summary>
		private int _currEmbed = 1;
		private int _currDelay = 1;
		private int _currStart = 0;
		private int _currEnd = 0;
		private float _currRadius = 0f;

		///
		/// Required designer variable.
		///
		private System.ComponentModel.IContainer components = null;

		public frmEmbeddingDimension() {
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			this.bRefresh.ToolTipText = UIResources.TTP_REFRESHDATA;
			this.bCancel.ToolTipText = UIResources.TTP_CANCEL;
			this.bFromStart.ToolTipText = UIResources.TTP_WINDOWST;
			this.bToEnd.ToolTipText = UIResources.TTP_WINDOWEND;
			this.lMaxDim.Text = UIResources.LAB_MAXDIM;
			this.lMaxDim.ToolTipText = UIResources.TTP_MAXDIM;
			this.txtMaxDim.ToolTipText = UIResources.TTP_MAXDIM;
		}

		/// <summary>
		/// A null parent, or one with Delay &lt;= 0 or Radius &lt; 0, closes the form. Otherwise
		/// the box gets 1 + (Samples - End) / Delay, capped at 30: 1000 samples, End 800 and Delay
		/// 10 give 21.
		/// </summary>
		public frmRecurrencePlot RecPlot {
			get {
				return this._parent;
			}

			set {
				this._parent = value;
				if (this._parent != null) {
					this.Text = UIResources.TTL_ED + this._parent.DataManager.FileName;
					if (this._parent.Delay <= 0 || this._parent.Radius < 0) {
						//Not valid values for algorithm!!
						this.Close();
					} else {
						this.txtMaxDim.Text = Math.Min(30,
							1 + (this._parent.DataManager.Samples - this._parent.End) / this._parent.Delay).ToString();
						this._currEmbed = this._parent.Embed;
						this._currDelay = this._parent.Delay;
						this._currStart = this._parent.Start;
						this._currEnd = this._parent.End;
						this._currRadius = this._parent.Radius;
					}
				} else {
					this.Close();
				}
			}
		}

		/// <summary>
		/// Resyncs with the parent after its settings change. It drops the cached result when start
		/// or end changed while their window button is checked, or when delay or radius changed; if
		/// only Embed changed, the values stay valid and just the reference lines are redrawn.
		/// </summary>
		public void RefreshDim() {
			if (this._parent != null) {
				if (this._parent.Delay <= 0 || this._parent.Radius < 0) {
					//Not valid values for algorithm!!
					this.Close();
				} else {
					int maxDim = 1 + (this._parent.DataManager.Samples - this._parent.End) / this._parent.Delay;
					int dim = 0;
					if (!int.TryParse(this.txtMaxDim.Text, out dim) || dim > maxDim) {
						// Same limit as the RecPlot setter but without the cap of 30; writing the
						// text also fires txtMaxDist_TextChanged, which drops the cached result.
						this.txtMaxDim.Text = maxDim.ToString();
					}
					//Must Recalculate!!
					if (this._currStart != this._parent.Start && this.bFromStart.Checked ||
						this._currEnd != this._parent.End && this.bToEnd.Checked ||
						this._currDelay != this._parent.Delay ||
						this._currRadius != this._parent.Radius) {
						this._dimData = null;
					}
					//Changes embedding Dim, Only refreshes the ED Graph
					if (this._dimData != null && this._parent.Embed != this._currEmbed) {
						this.DrawEDGraph(this.pED.Width - this.cGraphMargins.Width, this.pED.Height - this.cGraphMargins.Height);
					}
				}
			}
		}

		/// <summary>
		/// Locks the inputs while a calculation runs so settings can't change under the worker, and
		/// enables Cancel only then.
		/// </summary>
		private void EnableControls(bool enable) {
			this.bFromStart.Enabled = enable;
			this.bToEnd.Enabled = enable;
			this.txtMaxDim.Enabled = enable;
			this.bRefresh.Enabled = enable;
			this.bCancel.Enabled = !enable;
		}

		/// <summary>
		/// Clearing the reference lets pbGraph_MouseMove create a fresh tooltip.
		/// </summary>
		private void PopupDisposed(object sender, EventArgs e) {
			this._ttpPosition = null;
		}

		/// <summary>
		/// Renders _dimData into a square bitmap and swaps it into pbGraph; any exception hides the
		/// graph instead. The side is the smaller of width and height, rounded down to a multiple
		/// of Length + 1 and never below it: 450 x 366 with 30 values gives 341, so _scale is 11.
		/// </summary>
		private void DrawEDGraph(int width, int height) {
			try {
				if (height <= 0 || width <= 0) {
					return;
				}
				if (height < width) {
					width = height;
				}
				if (width < this._dimData.Length + 1) {
					width = this._dimData.Length + 1;
				} else {
					width = width / (this._dimData.Length + 1) * (this._dimData.Length + 1);
				}
				Bitmap b = new Bitmap(width, width);
				Graphics g = Graphics.FromImage(b);
				g.FillRectangle(Brushes.White, new Rectangle(0, 0, width, width));
				this._scale = (float)width / (this._dimData.Length + 1);
				Pen p = new Pen(Brushes.LightGray, 1f) {
					DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot
				};
				//Draws the reference for the selected Embedding dimension
				g.DrawLine(p, (this._parent.Embed) * this._scale, 0, (this._parent.Embed) * this._scale, width);
				if (!float.IsInfinity(this._dimData[this._parent.Embed - 1])) {
					g.DrawLine(p, 0, width - (float)Math.Ceiling(this._dimData[this._parent.Embed - 1]) * this._scale,
						width, width - (float)Math.Ceiling(this._dimData[this._parent.Embed - 1]) * this._scale);
				}
				p.Dispose();
				Font ft = new Font("Arial", 10, GraphicsUnit.Pixel);
				// Records which Embed is drawn so RefreshDim can spot a change.
				this._currEmbed = this._parent.Embed;
				//Draws the text to determine the Embedding Dimension
				if (!float.IsInfinity(this._dimData[this._parent.Embed - 1])) {
					g.DrawString(this._dimData[this._parent.Embed - 1].ToString("0.##"), ft, Brushes.Black, 4,
						width - ((float)Math.Ceiling(this._dimData[this._parent.Embed - 1]) * this._scale + 12));
				}
				g.DrawString(this._parent.Embed.ToString(), ft, Brushes.Black, this._parent.Embed * this._scale + 4, 4);
				ft.Dispose();

				//Plots the embedding dims
				for (int i = 0; i < this._dimData.Length; i++) {
					// _scale is at least 1 because the side is at least Length + 1; at exactly 1
					// each point is a single pixel, otherwise a 5-pixel dot centred on it. Y runs
					// up from the bottom edge.
					if (this._scale <= 1) {
						b.SetPixel((int)((i + 1) * this._scale), width - (int)(this._dimData[i] * this._scale), Color.Black);
					} else {
						g.FillEllipse(Brushes.Black, new RectangleF((i + 1) * this._scale - 2,
							width - this._dimData[i] * this._scale - 2, 5, 5));
					}
				}
				g.Dispose();
				//Displays the Embedding graph, releasing the one it replaces
				if (this.pbGraph.Image != null) {
					this.pbGraph.Image.Dispose();
				}
				this.pbGraph.Image = b;
				this.pbGraph.Visible = true;
				this.pED.Invalidate();
			} catch {
				this.pbGraph.Image = null;
				this.pbGraph.Visible = false;
				this.pED.Invalidate();
			}
		}

		/// <summary>
		/// Tells the parent the tool is gone.
		/// </summary>
		private void frmEmbedingDimension_FormClosed(object sender, FormClosedEventArgs e) {
			if (this._parent != null) {
				try {
					this._parent.ToolClosed(this);
				}
				catch { }//if Parent is already disposed an error will be thrown
			}
		}

		/// <summary>
		/// Also wired to bToEnd; toggling either window button changes which samples are read, so
		/// the cached result is dropped.
		/// </summary>
		private void bFromStart_Click(object sender, EventArgs e) {
			this._dimData = null;
		}

		/// <summary>
		/// A new maximum dimension needs a new calculation.
		/// </summary>
		private void txtMaxDist_TextChanged(object sender, EventArgs e) {
			this._dimData = null;
		}

		/// <summary>
		/// Only requests cancellation; DoWork checks it between dimensions, and RunWorkerCompleted
		/// then discards the result and re-enables controls.
		/// </summary>
		private void bCancel_Click(object sender, EventArgs e) {
			if (this.bgProcess.IsBusy) {
				this.bgProcess.CancelAsync();
			}
		}

		/// <summary>
		/// Recalculates only when _dimData is null, otherwise just redraws. Reading the samples and
		/// building _extSeries happen here on the UI thread; a failure shows its message and
		/// re-enables controls, and the data source is closed in every case before the worker
		/// starts.
		/// </summary>
		private void bRefresh_Click(object sender, EventArgs e) {
			if (this._parent != null) {
				if (this._parent.Delay <= 0 || this._parent.Radius < 0f) {
					MessageBox.Show(UIResources.ERR_BADDELORRADIUS);
					return;
				}
				this.EnableControls(false);
				if (this._dimData == null) {//Recalculate Emb Dim
					try {
						this._currStart = this._parent.Start;
						this._currEnd = this._parent.End;
						this._currDelay = this._parent.Delay;
						this._currEmbed = this._parent.Embed;
						this._currRadius = this._parent.Radius;
						this._start = this._parent.Start;
						this._end = this.bToEnd.Checked ? this._parent.End - this._start : this._parent.DataManager.Samples;

						//Validate dimension
						int n = 0;
						if (!int.TryParse(this.txtMaxDim.Text, out n)) {
							this.txtMaxDim.SelectAll();
							this.txtMaxDim.Focus();
							throw new Exception(UIResources.ERR_BADNUMBER);
						}
						// n is raised to at least 2, lowered to the samples left after End allow,
						// then capped at 100, each clamp being written back to the box.
						if (n < 2) {
							n = 2;
							this.txtMaxDim.Text = "2";
						} else {
							//The extended series is limited to max window size adding the max embed dim
							if (n > 1 + (this._parent.DataManager.Samples - this._parent.End) / this._parent.Delay) {
								n = 1 + (this._parent.DataManager.Samples - this._parent.End) / this._parent.Delay;
								this.txtMaxDim.Text = n.ToString();
							}
							if (n > 100) {
								//Set MaxDim to 100, Calculation time increases and graphic must be too small
								n = 100;
								this.txtMaxDim.Text = "100";
							}
						}

						this._dimData = new float[n];
						// One row per sample of the window plus one: start 100 and End 800 give
						// 701 rows by n columns.
						this._extSeries = new float[((this.bToEnd.Checked ? this._parent.End : this._parent.DataManager.Samples) -
							(this.bFromStart.Checked ? this._start : 0)) + 1, n];
						//maxdimension, embdedding dimensions

						this._parent.DataManager.Open();
						if (this.bFromStart.Checked) {
							this._parent.DataManager.Seek(this._start);
						}

						// With bToEnd checked, the buffer runs (n - 1) * Delay past End so the
						// last row can fill its highest delay column; that is why n is limited by
						// the samples after End.
						float[] data = new float[(this.bToEnd.Checked ? this._parent.End + ((n - 1) * this._parent.Delay) :
							this._parent.DataManager.Samples) - (this.bFromStart.Checked ? this._start : 0)];
						this._parent.DataManager.ReadBuffer(data);

						//Creates the Extended series
						for (int i = 0; i < data.Length; i++) {
							for (int j = 0; j < n; j++) {


								int dif = (i - j * this._parent.Delay);
								if (dif < 0) {
									break;
								}
								if (dif / this._extSeries.GetLength(0) == 0) { //The extended series is limited to maxdim + maxembed
									this._extSeries[(dif) % this._extSeries.GetLength(0), j] = data[i];
								}
							}
						}
						data = null;
					} catch (Exception error) {
						MessageBox.Show(error.Message);
						this.EnableControls(true);
						return;
					} finally {
						this._parent.DataManager.Close();
					}
					this.bgProcess.RunWorkerAsync();
				} else {//Only redraws the m vs %RR graph
					this.DrawEDGraph(this.pED.Width - this.cGraphMargins.Width,
						this.pED.Height - this.cGraphMargins.Height);
					this.EnableControls(true);
				}
			}
		}

		private void bgProcess_DoWork(object sender, DoWorkEventArgs e) {
			// One slot per unordered pair of rows: 701 rows give 245350. Slots are never reset, so
			// pass dim adds column dim's squared difference, and each slot then holds the squared
			// distance in dim + 1 delay coordinates.
			float[] dists = new float[(this._extSeries.GetLength(0) - 1) * this._extSeries.GetLength(0) / 2];
			for (int dim = 0; dim < this._dimData.Length; dim++) {
				if (this.bgProcess.CancellationPending) {
					e.Cancel = true;
					return;
				}
				int actVal = 0;
				int records = 0;
				for (int jdist = 0; jdist < this._extSeries.GetLength(0) - 1; jdist++) {
					for (int k = jdist + 1; k < this._extSeries.GetLength(0); k++) {
						dists[actVal] += (this._extSeries[jdist, dim] - this._extSeries[k, dim]) *
							(this._extSeries[jdist, dim] - this._extSeries[k, dim]);
						if (Math.Sqrt(dists[actVal]) <= this._currRadius) {
							records++;
						}
						actVal++;
					}
				}
				// The ratio is the share of pairs within the radius, so the value is
				// log(share)/log(radius). With 250 of 1000 pairs inside and radius 0.5 that is
				// ln(0.25)/ln(0.5) = 2. No pairs inside gives log(0), which is infinite, and a
				// radius of 1 divides by log(1) = 0; DrawEDGraph checks for infinity.
				this._dimData[dim] = (float)(Math.Log((double)records / dists.Length) / Math.Log(this._currRadius));

				// Reported after each dimension, so it goes from 0 to just below 100.
				this.bgProcess.ReportProgress((int)(dim * 100.0 / this._dimData.Length));
			}
		}

		private void bgProcess_ProgressChanged(object sender, ProgressChangedEventArgs e) {
			this.pgProcess.Value = e.ProgressPercentage;
			// Pumps pending UI messages so the bar repaints.
			Application.DoEvents();
		}

		/// <summary>
		/// Frees the table; an error or cancel discards the partial result so the next refresh
		/// recalculates, while success draws it.
		/// </summary>
		private void bgProcess_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			this.EnableControls(true);
			this.pgProcess.Value = 0;
			this._extSeries = null;
			if (e.Error != null) {
				this._dimData = null;
				MessageBox.Show(e.Error.Message);
			} else {
				if (e.Cancelled) {
					this._dimData = null;
					MessageBox.Show(UIResources.MSG_CANCELED);
				} else {
					this.DrawEDGraph(this.pED.Width - this.cGraphMargins.Width, this.pED.Height - this.cGraphMargins.Height);
				}
			}
		}

		/// <summary>
		/// Redraws to fit the new panel size when there is a result.
		/// </summary>
		private void pED_SizeChanged(object sender, EventArgs e) {
			if (this._dimData != null) {
				this.DrawEDGraph(this.pED.Width - this.cGraphMargins.Width, this.pED.Height - this.cGraphMargins.Height);
			}
		}

		private void pED_Paint(object sender, PaintEventArgs e) {
			//Draws scales
			if (!this.pbGraph.Visible || this._dimData == null) {
				return;
			}
			// The vertical scale fills the strip left of pbGraph; the horizontal one is drawn in a
			// frame moved below the graph and rotated -90 degrees, then the transform is reset.
			GraphHelper.DrawVScaleSteps(e.Graphics, new RectangleF(0, this.pbGraph.Top, this.pbGraph.Left, this.pbGraph.Height), 0, 0, this._dimData.Length,
				1, this._dimData.Length + 1);
			e.Graphics.TranslateTransform(this.cGraphMargins.Width + this.pED.AutoScrollPosition.X,
				this.pbGraph.Bottom + this.cGraphMargins.Height);
			e.Graphics.RotateTransform(-90);
			GraphHelper.DrawHScaleSteps(e.Graphics, new RectangleF(0, 0, this.cGraphMargins.Height, this.pbGraph.Width), 0, 0, this._dimData.Length,
				1, this._dimData.Length + 1);
			e.Graphics.ResetTransform();
		}

		private void pbGraph_MouseMove(object sender, MouseEventArgs e) {
			if (this._dimData != null) {
				// Height stands in for the width because the image is square: side 341 with 30
				// values gives 31/341 per pixel, so X = 110 maps to dimension 10.
				float relation = (float)(this._dimData.Length + 1) / (float)this.pbGraph.Height;
				int newValue = (int)(e.X * relation);
				if (newValue != this._actualx) {
					this._actualx = newValue;
					if (this._ttpPosition == null) {
						this._ttpPosition = new ToolTip();
						this._ttpPosition.Disposed += new EventHandler(PopupDisposed);
					}
					// The tooltip shows "dimension;value" only for dimensions 1..Length, and only
					// when the mouse reaches a new one.
					if (this._actualx > 0 && this._actualx <= this._dimData.Length) {
						this._ttpPosition.Show(newValue.ToString() + ";" + this._dimData[this._actualx - 1].ToString("0.##"),
							this.pbGraph, e.X + 8, e.Y - 8, 10000);
					}
				}
			}
		}

		private void pbGraph_MouseDown(object sender, MouseEventArgs e) {
			if (this._dimData == null || this._parent == null) {
				return;
			}
			// A left click on a valid dimension makes it the parent's Embed and redraws the
			// reference lines.
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left) {
				if (this._actualx > 0 && this._actualx <= this._dimData.Length) {
					this._parent.Embed = this._actualx;
					this.DrawEDGraph(this.pED.Width - this.cGraphMargins.Width,
						this.pED.Height - this.cGraphMargins.Height);
				}
			}
		}

		///
		/// Clean up any resources being used.
		///
		protected override void Dispose(bool disposing) {
			// Releases the designer's components before the base form disposes.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		///
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		///
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmEmbeddingDimension));
			this.panel1 = new Panel();
			this.toolStrip1 = new ToolStrip();
			this.bRefresh = new ToolStripButton();
			this.pgProcess = new ToolStripProgressBar();
			this.bCancel = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.bFromStart = new ToolStripButton();
			this.bToEnd = new ToolStripButton();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.lMaxDim = new ToolStripLabel();
			this.txtMaxDim = new ToolStripTextBox();
			this.pED = new Panel();
			this.pbGraph = new PictureBox();
			this.bgProcess = new BackgroundWorker();
			this.panel1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.pED.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbGraph)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.toolStrip1);
			this.panel1.Dock = DockStyle.Top;
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(504, 25);
			this.panel1.TabIndex = 0;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.bRefresh,
            this.pgProcess,
            this.bCancel,
            this.toolStripSeparator1,
            this.bFromStart,
            this.bToEnd,
            this.toolStripSeparator2,
            this.lMaxDim,
            this.txtMaxDim});
			this.toolStrip1.Location = new Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(504, 25);
			this.toolStrip1.TabIndex = 3;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// bRefresh
			// 
			this.bRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.bRefresh.Image = (Image)resources.GetObject("bRefresh.Image");
			this.bRefresh.ImageTransparentColor = Color.Magenta;
			this.bRefresh.Name = "bRefresh";
			this.bRefresh.Size = new Size(23, 22);
			this.bRefresh.Click += new EventHandler(this.bRefresh_Click);
			// 
			// pgProcess
			// 
			this.pgProcess.Name = "pgProcess";
			this.pgProcess.Size = new Size(100, 22);
			// 
			// bCancel
			// 
			this.bCancel.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.bCancel.Enabled = false;
			this.bCancel.Image = (Image)resources.GetObject("bCancel.Image");
			this.bCancel.ImageTransparentColor = Color.Magenta;
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new Size(23, 22);
			this.bCancel.Click += new EventHandler(this.bCancel_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(6, 25);
			// 
			// bFromStart
			// 
			this.bFromStart.Checked = true;
			this.bFromStart.CheckOnClick = true;
			this.bFromStart.CheckState = CheckState.Checked;
			this.bFromStart.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.bFromStart.Image = (Image)resources.GetObject("bFromStart.Image");
			this.bFromStart.ImageTransparentColor = Color.Magenta;
			this.bFromStart.Name = "bFromStart";
			this.bFromStart.Size = new Size(23, 22);
			this.bFromStart.Click += new EventHandler(this.bFromStart_Click);
			// 
			// bToEnd
			// 
			this.bToEnd.Checked = true;
			this.bToEnd.CheckOnClick = true;
			this.bToEnd.CheckState = CheckState.Checked;
			this.bToEnd.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.bToEnd.Image = (Image)resources.GetObject("bToEnd.Image");
			this.bToEnd.ImageTransparentColor = Color.Magenta;
			this.bToEnd.Name = "bToEnd";
			this.bToEnd.Size = new Size(23, 22);
			this.bToEnd.Click += new EventHandler(this.bFromStart_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(6, 25);
			// 
			// lMaxDim
			// 
			this.lMaxDim.Name = "lMaxDim";
			this.lMaxDim.Size = new Size(86, 22);
			this.lMaxDim.Text = "toolStripLabel1";
			// 
			// txtMaxDim
			// 
			this.txtMaxDim.Name = "txtMaxDim";
			this.txtMaxDim.Size = new Size(40, 25);
			this.txtMaxDim.Text = "30";
			this.txtMaxDim.TextChanged += new EventHandler(this.txtMaxDist_TextChanged);
			// 
			// pED
			// 
			this.pED.AutoScroll = true;
			this.pED.Controls.Add(this.pbGraph);
			this.pED.Dock = DockStyle.Fill;
			this.pED.Location = new Point(0, 25);
			this.pED.Name = "pED";
			this.pED.Size = new Size(504, 436);
			this.pED.TabIndex = 3;
			this.pED.SizeChanged += new EventHandler(this.pED_SizeChanged);
			this.pED.Paint += new PaintEventHandler(this.pED_Paint);
			// 
			// pbGraph
			// 
			this.pbGraph.Location = new Point(50, 10);
			this.pbGraph.Name = "pbGraph";
			this.pbGraph.Size = new Size(100, 50);
			this.pbGraph.SizeMode = PictureBoxSizeMode.AutoSize;
			this.pbGraph.TabIndex = 0;
			this.pbGraph.TabStop = false;
			this.pbGraph.Visible = false;
			this.pbGraph.MouseDown += new MouseEventHandler(this.pbGraph_MouseDown);
			this.pbGraph.MouseMove += new MouseEventHandler(this.pbGraph_MouseMove);
			// 
			// bgProcess
			// 
			this.bgProcess.WorkerReportsProgress = true;
			this.bgProcess.WorkerSupportsCancellation = true;
			this.bgProcess.DoWork += new DoWorkEventHandler(this.bgProcess_DoWork);
			this.bgProcess.ProgressChanged += new ProgressChangedEventHandler(this.bgProcess_ProgressChanged);
			this.bgProcess.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgProcess_RunWorkerCompleted);
			// 
			// frmEmbeddingDimension
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(504, 461);
			this.Controls.Add(this.pED);
			this.Controls.Add(this.panel1);
			this.Name = "frmEmbeddingDimension";
			this.Text = "frmEmbeddedDimension";
			this.FormClosed += new FormClosedEventHandler(this.frmEmbedingDimension_FormClosed);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.pED.ResumeLayout(false);
			this.pED.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbGraph)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
