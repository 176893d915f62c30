namespace WinRQA
{
    partial class frmRecurrencePlot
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRecurrencePlot));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.bRefresh = new System.Windows.Forms.ToolStripButton();
            this.bCopy = new System.Windows.Forms.ToolStripButton();
            this.bCopyRQM = new System.Windows.Forms.ToolStripButton();
            this.bColorScheme = new System.Windows.Forms.ToolStripButton();
            this.bSelRange = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bAC = new System.Windows.Forms.ToolStripButton();
            this.bMI = new System.Windows.Forms.ToolStripButton();
            this.bED = new System.Windows.Forms.ToolStripButton();
            this.pParams = new System.Windows.Forms.Panel();
            this.lSamples = new System.Windows.Forms.Label();
            this.txtSamples = new System.Windows.Forms.TextBox();
            this.lStart = new System.Windows.Forms.Label();
            this.txtStart = new System.Windows.Forms.TextBox();
            this.lEnd = new System.Windows.Forms.Label();
            this.txtEnd = new System.Windows.Forms.TextBox();
            this.lDelay = new System.Windows.Forms.Label();
            this.txtDelay = new System.Windows.Forms.TextBox();
            this.lEmbed = new System.Windows.Forms.Label();
            this.txtEmbed = new System.Windows.Forms.TextBox();
            this.lRadius = new System.Windows.Forms.Label();
            this.txtRadius = new System.Windows.Forms.TextBox();
            this.lLine = new System.Windows.Forms.Label();
            this.txtLine = new System.Windows.Forms.TextBox();
            this.lVLine = new System.Windows.Forms.Label();
            this.txtVLine = new System.Windows.Forms.TextBox();
            this.lKTrend = new System.Windows.Forms.Label();
            this.txtKTrend = new System.Windows.Forms.TextBox();
            this.lNorm = new System.Windows.Forms.Label();
            this.cbNorm = new System.Windows.Forms.ComboBox();
            this.lRescaling = new System.Windows.Forms.Label();
            this.cbRescaling = new System.Windows.Forms.ComboBox();
            this.lColor = new System.Windows.Forms.Label();
            this.bColor = new System.Windows.Forms.Button();
            this.chkCross = new System.Windows.Forms.CheckBox();
            this.chkJoint = new System.Windows.Forms.CheckBox();
            this.cbOther = new System.Windows.Forms.ComboBox();
            this.txtMeasures = new System.Windows.Forms.TextBox();
            this.pPlot = new System.Windows.Forms.Panel();
            this.pbPlot = new System.Windows.Forms.PictureBox();
            this.lInfo = new System.Windows.Forms.Label();
            this.cdColor = new System.Windows.Forms.ColorDialog();
            this.ttHelp = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip1.SuspendLayout();
            this.pParams.SuspendLayout();
            this.pPlot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlot)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bRefresh,
            this.bCopy,
            this.bCopyRQM,
            this.bColorScheme,
            this.bSelRange,
            this.toolStripSeparator1,
            this.bAC,
            this.bMI,
            this.bED});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(884, 25);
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
            // bCopy
            // 
            this.bCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bCopy.Image = ((System.Drawing.Image)(resources.GetObject("bCopy.Image")));
            this.bCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bCopy.Name = "bCopy";
            this.bCopy.Size = new System.Drawing.Size(23, 22);
            this.bCopy.Click += new System.EventHandler(this.bCopy_Click);
            // 
            // bCopyRQM
            // 
            this.bCopyRQM.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bCopyRQM.Image = ((System.Drawing.Image)(resources.GetObject("bCopyRQM.Image")));
            this.bCopyRQM.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bCopyRQM.Name = "bCopyRQM";
            this.bCopyRQM.Size = new System.Drawing.Size(23, 22);
            this.bCopyRQM.Click += new System.EventHandler(this.bCopyRQM_Click);
            // 
            // bColorScheme
            // 
            this.bColorScheme.CheckOnClick = true;
            this.bColorScheme.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bColorScheme.Image = ((System.Drawing.Image)(resources.GetObject("bColorScheme.Image")));
            this.bColorScheme.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bColorScheme.Name = "bColorScheme";
            this.bColorScheme.Size = new System.Drawing.Size(23, 22);
            this.bColorScheme.Click += new System.EventHandler(this.bColorScheme_Click);
            // 
            // bSelRange
            // 
            this.bSelRange.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bSelRange.Image = ((System.Drawing.Image)(resources.GetObject("bSelRange.Image")));
            this.bSelRange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bSelRange.Name = "bSelRange";
            this.bSelRange.Size = new System.Drawing.Size(23, 22);
            this.bSelRange.Click += new System.EventHandler(this.bSelRange_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // bAC
            // 
            this.bAC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bAC.Name = "bAC";
            this.bAC.Click += new System.EventHandler(this.bAC_Click);
            // 
            // bMI
            // 
            this.bMI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bMI.Name = "bMI";
            this.bMI.Click += new System.EventHandler(this.bMI_Click);
            // 
            // bED
            // 
            this.bED.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bED.Name = "bED";
            this.bED.Click += new System.EventHandler(this.bED_Click);
            // 
            // pParams
            // 
            this.pParams.AutoScroll = true;
            this.pParams.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lSamples,
            this.txtSamples,
            this.lStart,
            this.txtStart,
            this.lEnd,
            this.txtEnd,
            this.lDelay,
            this.txtDelay,
            this.lEmbed,
            this.txtEmbed,
            this.lRadius,
            this.txtRadius,
            this.lLine,
            this.txtLine,
            this.lVLine,
            this.txtVLine,
            this.lKTrend,
            this.txtKTrend,
            this.lNorm,
            this.cbNorm,
            this.lRescaling,
            this.cbRescaling,
            this.lColor,
            this.bColor,
            this.chkCross,
            this.chkJoint,
            this.cbOther});
            this.pParams.Dock = System.Windows.Forms.DockStyle.Left;
            this.pParams.Location = new System.Drawing.Point(0, 25);
            this.pParams.Name = "pParams";
            this.pParams.Size = new System.Drawing.Size(240, 536);
            // 
            // lSamples
            // 
            this.lSamples.Location = new System.Drawing.Point(6, 8);
            this.lSamples.Name = "lSamples";
            this.lSamples.Size = new System.Drawing.Size(140, 20);
            this.lSamples.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSamples
            // 
            this.txtSamples.Location = new System.Drawing.Point(150, 8);
            this.txtSamples.Name = "txtSamples";
            this.txtSamples.Size = new System.Drawing.Size(80, 20);
            this.txtSamples.ReadOnly = true;
            // 
            // lStart
            // 
            this.lStart.Location = new System.Drawing.Point(6, 34);
            this.lStart.Name = "lStart";
            this.lStart.Size = new System.Drawing.Size(140, 20);
            this.lStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtStart
            // 
            this.txtStart.Location = new System.Drawing.Point(150, 34);
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new System.Drawing.Size(80, 20);
            // 
            // lEnd
            // 
            this.lEnd.Location = new System.Drawing.Point(6, 60);
            this.lEnd.Name = "lEnd";
            this.lEnd.Size = new System.Drawing.Size(140, 20);
            this.lEnd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtEnd
            // 
            this.txtEnd.Location = new System.Drawing.Point(150, 60);
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.Size = new System.Drawing.Size(80, 20);
            // 
            // lDelay
            // 
            this.lDelay.Location = new System.Drawing.Point(6, 86);
            this.lDelay.Name = "lDelay";
            this.lDelay.Size = new System.Drawing.Size(140, 20);
            this.lDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDelay
            // 
            this.txtDelay.Location = new System.Drawing.Point(150, 86);
            this.txtDelay.Name = "txtDelay";
            this.txtDelay.Size = new System.Drawing.Size(80, 20);
            // 
            // lEmbed
            // 
            this.lEmbed.Location = new System.Drawing.Point(6, 112);
            this.lEmbed.Name = "lEmbed";
            this.lEmbed.Size = new System.Drawing.Size(140, 20);
            this.lEmbed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtEmbed
            // 
            this.txtEmbed.Location = new System.Drawing.Point(150, 112);
            this.txtEmbed.Name = "txtEmbed";
            this.txtEmbed.Size = new System.Drawing.Size(80, 20);
            // 
            // lRadius
            // 
            this.lRadius.Location = new System.Drawing.Point(6, 138);
            this.lRadius.Name = "lRadius";
            this.lRadius.Size = new System.Drawing.Size(140, 20);
            this.lRadius.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtRadius
            // 
            this.txtRadius.Location = new System.Drawing.Point(150, 138);
            this.txtRadius.Name = "txtRadius";
            this.txtRadius.Size = new System.Drawing.Size(80, 20);
            // 
            // lLine
            // 
            this.lLine.Location = new System.Drawing.Point(6, 164);
            this.lLine.Name = "lLine";
            this.lLine.Size = new System.Drawing.Size(140, 20);
            this.lLine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtLine
            // 
            this.txtLine.Location = new System.Drawing.Point(150, 164);
            this.txtLine.Name = "txtLine";
            this.txtLine.Size = new System.Drawing.Size(80, 20);
            // 
            // lVLine
            // 
            this.lVLine.Location = new System.Drawing.Point(6, 190);
            this.lVLine.Name = "lVLine";
            this.lVLine.Size = new System.Drawing.Size(140, 20);
            this.lVLine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtVLine
            // 
            this.txtVLine.Location = new System.Drawing.Point(150, 190);
            this.txtVLine.Name = "txtVLine";
            this.txtVLine.Size = new System.Drawing.Size(80, 20);
            // 
            // lKTrend
            // 
            this.lKTrend.Location = new System.Drawing.Point(6, 216);
            this.lKTrend.Name = "lKTrend";
            this.lKTrend.Size = new System.Drawing.Size(140, 20);
            this.lKTrend.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtKTrend
            // 
            this.txtKTrend.Location = new System.Drawing.Point(150, 216);
            this.txtKTrend.Name = "txtKTrend";
            this.txtKTrend.Size = new System.Drawing.Size(80, 20);
            // 
            // lNorm
            // 
            this.lNorm.Location = new System.Drawing.Point(6, 242);
            this.lNorm.Name = "lNorm";
            this.lNorm.Size = new System.Drawing.Size(140, 20);
            this.lNorm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbNorm
            // 
            this.cbNorm.Location = new System.Drawing.Point(150, 242);
            this.cbNorm.Name = "cbNorm";
            this.cbNorm.Size = new System.Drawing.Size(80, 20);
            this.cbNorm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lRescaling
            // 
            this.lRescaling.Location = new System.Drawing.Point(6, 268);
            this.lRescaling.Name = "lRescaling";
            this.lRescaling.Size = new System.Drawing.Size(140, 20);
            this.lRescaling.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbRescaling
            // 
            this.cbRescaling.Location = new System.Drawing.Point(150, 268);
            this.cbRescaling.Name = "cbRescaling";
            this.cbRescaling.Size = new System.Drawing.Size(80, 20);
            this.cbRescaling.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lColor
            // 
            this.lColor.Location = new System.Drawing.Point(6, 294);
            this.lColor.Name = "lColor";
            this.lColor.Size = new System.Drawing.Size(140, 20);
            this.lColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bColor
            // 
            this.bColor.Location = new System.Drawing.Point(150, 294);
            this.bColor.Name = "bColor";
            this.bColor.Size = new System.Drawing.Size(80, 20);
            this.bColor.Click += new System.EventHandler(this.bColor_Click);
            // 
            // chkCross
            // 
            this.chkCross.Location = new System.Drawing.Point(6, 320);
            this.chkCross.Name = "chkCross";
            this.chkCross.Size = new System.Drawing.Size(224, 20);
            this.chkCross.CheckedChanged += new System.EventHandler(this.chkCross_CheckedChanged);
            // 
            // chkJoint
            // 
            this.chkJoint.Location = new System.Drawing.Point(6, 346);
            this.chkJoint.Name = "chkJoint";
            this.chkJoint.Size = new System.Drawing.Size(224, 20);
            this.chkJoint.CheckedChanged += new System.EventHandler(this.chkCross_CheckedChanged);
            // 
            // cbOther
            // 
            this.cbOther.Location = new System.Drawing.Point(6, 372);
            this.cbOther.Name = "cbOther";
            this.cbOther.Size = new System.Drawing.Size(224, 20);
            this.cbOther.DisplayMember = "Text";
            this.cbOther.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOther.DropDown += new System.EventHandler(this.cbOther_DropDown);
            // 
            // txtMeasures
            // 
            this.txtMeasures.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtMeasures.Location = new System.Drawing.Point(704, 25);
            this.txtMeasures.Multiline = true;
            this.txtMeasures.Name = "txtMeasures";
            this.txtMeasures.ReadOnly = true;
            this.txtMeasures.Size = new System.Drawing.Size(180, 536);
            // 
            // pPlot
            // 
            this.pPlot.AutoScroll = true;
            this.pPlot.BackColor = System.Drawing.Color.White;
            this.pPlot.Controls.Add(this.pbPlot);
            this.pPlot.Controls.Add(this.lInfo);
            this.pPlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pPlot.Location = new System.Drawing.Point(240, 25);
            this.pPlot.Name = "pPlot";
            this.pPlot.Size = new System.Drawing.Size(464, 536);
            // 
            // pbPlot
            // 
            this.pbPlot.Location = new System.Drawing.Point(0, 0);
            this.pbPlot.Name = "pbPlot";
            this.pbPlot.Size = new System.Drawing.Size(100, 50);
            this.pbPlot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbPlot.TabStop = false;
            this.pbPlot.Visible = false;
            // 
            // lInfo
            // 
            this.lInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lInfo.Location = new System.Drawing.Point(0, 0);
            this.lInfo.Name = "lInfo";
            this.lInfo.Size = new System.Drawing.Size(464, 536);
            this.lInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmRecurrencePlot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 561);
            this.Controls.Add(this.pPlot);
            this.Controls.Add(this.txtMeasures);
            this.Controls.Add(this.pParams);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmRecurrencePlot";
            this.Text = "frmRecurrencePlot";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmRecurrencePlot_FormClosed);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pParams.ResumeLayout(false);
            this.pParams.PerformLayout();
            this.pPlot.ResumeLayout(false);
            this.pPlot.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlot)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton bRefresh;
        private System.Windows.Forms.ToolStripButton bCopy;
        private System.Windows.Forms.ToolStripButton bCopyRQM;
        private System.Windows.Forms.ToolStripButton bColorScheme;
        private System.Windows.Forms.ToolStripButton bSelRange;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton bAC;
        private System.Windows.Forms.ToolStripButton bMI;
        private System.Windows.Forms.ToolStripButton bED;
        private System.Windows.Forms.Panel pParams;
        private System.Windows.Forms.Label lSamples;
        private System.Windows.Forms.TextBox txtSamples;
        private System.Windows.Forms.Label lStart;
        private System.Windows.Forms.TextBox txtStart;
        private System.Windows.Forms.Label lEnd;
        private System.Windows.Forms.TextBox txtEnd;
        private System.Windows.Forms.Label lDelay;
        private System.Windows.Forms.TextBox txtDelay;
        private System.Windows.Forms.Label lEmbed;
        private System.Windows.Forms.TextBox txtEmbed;
        private System.Windows.Forms.Label lRadius;
        private System.Windows.Forms.TextBox txtRadius;
        private System.Windows.Forms.Label lLine;
        private System.Windows.Forms.TextBox txtLine;
        private System.Windows.Forms.Label lVLine;
        private System.Windows.Forms.TextBox txtVLine;
        private System.Windows.Forms.Label lKTrend;
        private System.Windows.Forms.TextBox txtKTrend;
        private System.Windows.Forms.Label lNorm;
        private System.Windows.Forms.ComboBox cbNorm;
        private System.Windows.Forms.Label lRescaling;
        private System.Windows.Forms.ComboBox cbRescaling;
        private System.Windows.Forms.Label lColor;
        private System.Windows.Forms.Button bColor;
        private System.Windows.Forms.CheckBox chkCross;
        private System.Windows.Forms.CheckBox chkJoint;
        private System.Windows.Forms.ComboBox cbOther;
        private System.Windows.Forms.TextBox txtMeasures;
        private System.Windows.Forms.Panel pPlot;
        private System.Windows.Forms.PictureBox pbPlot;
        private System.Windows.Forms.Label lInfo;
        private System.Windows.Forms.ColorDialog cdColor;
        private System.Windows.Forms.ToolTip ttHelp;
    }
}
