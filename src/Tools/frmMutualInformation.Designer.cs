namespace WinRQA.Tools
{
    partial class frmMutualInformation
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMutualInformation));
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.bRefresh = new System.Windows.Forms.ToolStripButton();
            this.pgProcess = new System.Windows.Forms.ToolStripProgressBar();
            this.bCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bFromStart = new System.Windows.Forms.ToolStripButton();
            this.bToEnd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.lMaxDist = new System.Windows.Forms.ToolStripLabel();
            this.txtMaxDist = new System.Windows.Forms.ToolStripTextBox();
            this.lResolution = new System.Windows.Forms.ToolStripLabel();
            this.txtResolution = new System.Windows.Forms.ToolStripTextBox();
            this.bgProcess = new System.ComponentModel.BackgroundWorker();
            this.pbGraph = new System.Windows.Forms.PictureBox();
            this.pMI = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGraph)).BeginInit();
            this.pMI.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(684, 25);
            this.panel1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bRefresh,
            this.pgProcess,
            this.bCancel,
            this.toolStripSeparator1,
            this.bFromStart,
            this.bToEnd,
            this.toolStripSeparator2,
            this.lMaxDist,
            this.txtMaxDist,
            this.lResolution,
            this.txtResolution});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(684, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // bRefresh
            // 
            this.bRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bRefresh.Image = ((System.Drawing.Image)(resources.GetObject("bRefresh.Image")));
            this.bRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bRefresh.Name = "bRefresh";
            this.bRefresh.Size = new System.Drawing.Size(23, 22);
            this.bRefresh.Click += new System.EventHandler(this.bRefresh_Click);
            // 
            // pgProcess
            // 
            this.pgProcess.Name = "pgProcess";
            this.pgProcess.Size = new System.Drawing.Size(100, 22);
            // 
            // bCancel
            // 
            this.bCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bCancel.Enabled = false;
            this.bCancel.Image = ((System.Drawing.Image)(resources.GetObject("bCancel.Image")));
            this.bCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(23, 22);
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // bFromStart
            // 
            this.bFromStart.CheckOnClick = true;
            this.bFromStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bFromStart.Image = ((System.Drawing.Image)(resources.GetObject("bFromStart.Image")));
            this.bFromStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bFromStart.Name = "bFromStart";
            this.bFromStart.Size = new System.Drawing.Size(23, 22);
            this.bFromStart.Click += new System.EventHandler(this.bFromStart_Click);
            // 
            // bToEnd
            // 
            this.bToEnd.CheckOnClick = true;
            this.bToEnd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bToEnd.Image = ((System.Drawing.Image)(resources.GetObject("bToEnd.Image")));
            this.bToEnd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bToEnd.Name = "bToEnd";
            this.bToEnd.Size = new System.Drawing.Size(23, 22);
            this.bToEnd.Click += new System.EventHandler(this.bFromStart_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // lMaxDist
            // 
            this.lMaxDist.Name = "lMaxDist";
            this.lMaxDist.Size = new System.Drawing.Size(86, 22);
            this.lMaxDist.Text = "toolStripLabel1";
            // 
            // txtMaxDist
            // 
            this.txtMaxDist.Name = "txtMaxDist";
            this.txtMaxDist.Size = new System.Drawing.Size(40, 25);
            this.txtMaxDist.Text = "100";
            this.txtMaxDist.TextChanged += new System.EventHandler(this.txtMaxDist_TextChanged);
            // 
            // lResolution
            // 
            this.lResolution.Name = "lResolution";
            this.lResolution.Size = new System.Drawing.Size(86, 22);
            this.lResolution.Text = "toolStripLabel1";
            // 
            // txtResolution
            // 
            this.txtResolution.Name = "txtResolution";
            this.txtResolution.Size = new System.Drawing.Size(40, 25);
            this.txtResolution.Text = "100";
            this.txtResolution.TextChanged += new System.EventHandler(this.txtMaxDist_TextChanged);
            // 
            // bgProcess
            // 
            this.bgProcess.WorkerReportsProgress = true;
            this.bgProcess.WorkerSupportsCancellation = true;
            this.bgProcess.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgProcess_DoWork);
            this.bgProcess.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgProcess_ProgressChanged);
            this.bgProcess.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgProcess_RunWorkerCompleted);
            // 
            // pbGraph
            // 
            this.pbGraph.Location = new System.Drawing.Point(50, 10);
            this.pbGraph.Name = "pbGraph";
            this.pbGraph.Size = new System.Drawing.Size(100, 50);
            this.pbGraph.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbGraph.TabIndex = 0;
            this.pbGraph.TabStop = false;
            this.pbGraph.Visible = false;
            this.pbGraph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbGraph_MouseDown);
            this.pbGraph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbGraph_MouseMove);
            // 
            // pMI
            // 
            this.pMI.AutoScroll = true;
            this.pMI.Controls.Add(this.pbGraph);
            this.pMI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMI.Location = new System.Drawing.Point(0, 25);
            this.pMI.Name = "pMI";
            this.pMI.Size = new System.Drawing.Size(684, 436);
            this.pMI.TabIndex = 2;
            this.pMI.SizeChanged += new System.EventHandler(this.pMI_SizeChanged);
            this.pMI.Paint += new System.Windows.Forms.PaintEventHandler(this.pMI_Paint);
            // 
            // frmMutualInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 461);
            this.Controls.Add(this.pMI);
            this.Controls.Add(this.panel1);
            this.Name = "frmMutualInformation";
            this.Text = "frmMutualInformation";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMutualInformation_FormClosed);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGraph)).EndInit();
            this.pMI.ResumeLayout(false);
            this.pMI.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton bRefresh;
        private System.Windows.Forms.ToolStripProgressBar pgProcess;
        private System.Windows.Forms.ToolStripButton bCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton bFromStart;
        private System.Windows.Forms.ToolStripButton bToEnd;
        private System.Windows.Forms.ToolStripLabel lMaxDist;
        private System.Windows.Forms.ToolStripTextBox txtMaxDist;
        private System.ComponentModel.BackgroundWorker bgProcess;
        private System.Windows.Forms.ToolStripLabel lResolution;
        private System.Windows.Forms.ToolStripTextBox txtResolution;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.PictureBox pbGraph;
        private System.Windows.Forms.Panel pMI;
    }
}
