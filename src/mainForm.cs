/*
 * Main MDI window. Its constructor replaces the designer's menu and dialog texts with UIResources
 * strings for the current thread's culture. Open builds a DataFileManager for the chosen file and
 * a frmRecurrencePlot child to show it. The Window menu arranges the children, Help launches the
 * help address, and Exit ends the application.
 */
using System;
using System.Windows.Forms;

using WinRQA.Properties;

namespace WinRQA
{
    public partial class mainForm : Form
    {

        public mainForm()
        {
            InitializeComponent();
            // Set before any string is read, so every text below comes from the current culture's
            // resources.
            UIResources.Culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            this.Text = UIResources.TTL_MAINFORM;
            mnuFile.Text = UIResources.MNU_FILE;
            optOpen.Text = UIResources.OPT_OPEN;
            optExit.Text = UIResources.OPT_EXIT;
            mnuWindow.Text = UIResources.MNU_WINDOW;
            opTileV.Text = UIResources.OPT_TILEV;
            opTileH.Text = UIResources.OPT_TILEH;
            opCascade.Text = UIResources.OPT_CASCADE;
            mnuHelp.Text = UIResources.MNU_HELP;
            ofDlg.Title = UIResources.TTL_OPENFILE;
            ofDlg.Filter = UIResources.FIL_FILETYPE;
        }

        private void optOpen_Click(object sender, EventArgs e)
        {
            if (ofDlg.ShowDialog() == DialogResult.OK)
                OpenFile(ofDlg.FileName);
        }

        /// <summary>
        /// Internal, so the WinRQA.Tests assembly named in Program.cs can call it without a dialog.
        /// The child is shown before its DataManager is assigned. If the DataFileManager
        /// constructor throws, no child is created and the message goes to a message box.
        /// </summary>
        internal void OpenFile(string fileName)
        {
            try
            {
                WinRQA.Data.DataFileManager dfMgr = new WinRQA.Data.DataFileManager(fileName);
                frmRecurrencePlot newRecurrencePlot = new frmRecurrencePlot();
                newRecurrencePlot.MdiParent = this;
                newRecurrencePlot.Show();
                newRecurrencePlot.DataManager = dfMgr;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void opTileH_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void opTileV_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void opCascade_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void mnuHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts UIResources.URL_HELP through the shell; a launch failure is reported in a
                // message box. The process object is released once the page is started.
                using (System.Diagnostics.Process prc = new System.Diagnostics.Process())
                {
                    prc.StartInfo.FileName = UIResources.URL_HELP;
                    prc.Start();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void optExit_Click(object sender, EventArgs e)
        {
            // Closes every open form and ends the message loop started in Main.
            Application.Exit();
        }
    }
}
