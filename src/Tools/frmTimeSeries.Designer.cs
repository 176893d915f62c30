namespace WinRQA.Tools
{
    partial class frmTimeSeries
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTimeSeries));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pTimeSeries = new System.Windows.Forms.Panel();
            this.vPosition = new System.Windows.Forms.VScrollBar();
            this.pZoom = new System.Windows.Forms.Panel();
            this.vEnd = new System.Windows.Forms.VScrollBar();
            this.vStart = new System.Windows.Forms.VScrollBar();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pTimeSeries);
            this.splitContainer1.Panel1.Controls.Add(this.vPosition);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pZoom);
            this.splitContainer1.Panel2.Controls.Add(this.vEnd);
            this.splitContainer1.Panel2.Controls.Add(this.vStart);
            this.splitContainer1.Size = new System.Drawing.Size(884, 316);
            this.splitContainer1.SplitterDistance = 153;
            this.splitContainer1.TabIndex = 0;
            // 
            // pTimeSeries
            // 
            this.pTimeSeries.BackColor = System.Drawing.Color.White;
            this.pTimeSeries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pTimeSeries.Location = new System.Drawing.Point(17, 0);
            this.pTimeSeries.Name = "pTimeSeries";
            this.pTimeSeries.Size = new System.Drawing.Size(867, 153);
            this.pTimeSeries.TabIndex = 1;
            this.pTimeSeries.SizeChanged += new System.EventHandler(this.pTimeSeries_SizeChanged);
            this.pTimeSeries.Paint += new System.Windows.Forms.PaintEventHandler(this.pTimeSeries_Paint);
            this.pTimeSeries.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pTimeSeries_MouseDown);
            this.pTimeSeries.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pTimeSeries_MouseMove);
            // 
            // vPosition
            // 
            this.vPosition.Dock = System.Windows.Forms.DockStyle.Left;
            this.vPosition.Location = new System.Drawing.Point(0, 0);
            this.vPosition.Name = "vPosition";
            this.vPosition.Size = new System.Drawing.Size(17, 153);
            this.vPosition.TabIndex = 0;
            this.vPosition.ValueChanged += new System.EventHandler(this.vPosition_ValueChanged);
            // 
            // pZoom
            // 
            this.pZoom.BackColor = System.Drawing.Color.White;
            this.pZoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pZoom.Location = new System.Drawing.Point(17, 0);
            this.pZoom.Name = "pZoom";
            this.pZoom.Size = new System.Drawing.Size(850, 159);
            this.pZoom.TabIndex = 2;
            this.pZoom.Paint += new System.Windows.Forms.PaintEventHandler(this.pZoom_Paint);
            // 
            // vEnd
            // 
            this.vEnd.Dock = System.Windows.Forms.DockStyle.Right;
            this.vEnd.Location = new System.Drawing.Point(867, 0);
            this.vEnd.Name = "vEnd";
            this.vEnd.Size = new System.Drawing.Size(17, 159);
            this.vEnd.TabIndex = 1;
            this.vEnd.ValueChanged += new System.EventHandler(this.vStart_ValueChanged);
            // 
            // vStart
            // 
            this.vStart.Dock = System.Windows.Forms.DockStyle.Left;
            this.vStart.Location = new System.Drawing.Point(0, 0);
            this.vStart.Name = "vStart";
            this.vStart.Size = new System.Drawing.Size(17, 159);
            this.vStart.TabIndex = 0;
            this.vStart.ValueChanged += new System.EventHandler(this.vStart_ValueChanged);
            // 
            // frmTimeSeries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 316);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTimeSeries";
            this.Text = "frmTimeSeries";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTimeSeries_FormClosing);
            this.Load += new System.EventHandler(this.frmTimeSeries_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel pZoom;
        private System.Windows.Forms.VScrollBar vEnd;
        private System.Windows.Forms.VScrollBar vStart;
        private System.Windows.Forms.Panel pTimeSeries;
        private System.Windows.Forms.VScrollBar vPosition;
    }
}
