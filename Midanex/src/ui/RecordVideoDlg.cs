/*
 * A modal dialog with two number boxes and a folder box. OK and Cancel close it with their
 * DialogResult, and the caller reads the three properties afterwards.
 */
using System;
using System.Windows.Forms;

namespace Midanex.ui
{
    /// <summary>
    /// Asks how much of a transaction's video to save: Preroll minutes before the transaction,
    /// RecordLength minutes after it, and the folder (RecordDir) the files go to.
    /// </summary>
    public class RecordVideoDlg : Form
    {
        public RecordVideoDlg()
        {
            InitializeComponent();
            // Set after InitializeComponent because the text box exists only from then on; the
            // folder starts as the user's Documents folder.
            txtRecordDir.Text = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        /// <summary>
        /// The range is 0 to 60, starting at 1: only Maximum is set, and NumericUpDown's Minimum
        /// defaults to 0.
        /// </summary>
        public int Preroll { get { return (int)numPreroll.Value; } }

        /// <summary>
        /// The range is 1 to 120, starting at 2.
        /// </summary>
        public int RecordLength { get { return (int)numRecordLength.Value; } }

        /// <summary>
        /// Returns the text as typed; nothing here checks that the folder exists.
        /// </summary>
        public string RecordDir { get { return txtRecordDir.Text; } }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog f = new FolderBrowserDialog())
            {
                // Starting the browser at the current text opens it where the user last was; on
                // Cancel the text stays as it was.
                f.SelectedPath = txtRecordDir.Text;
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    txtRecordDir.Text = f.SelectedPath;
                }
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblPreroll = new System.Windows.Forms.Label();
            this.numPreroll = new System.Windows.Forms.NumericUpDown();
            this.lblRecordLength = new System.Windows.Forms.Label();
            this.numRecordLength = new System.Windows.Forms.NumericUpDown();
            this.lblRecordDir = new System.Windows.Forms.Label();
            this.txtRecordDir = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numPreroll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRecordLength)).BeginInit();
            this.SuspendLayout();
            this.lblPreroll.AutoSize = true;
            this.lblPreroll.Location = new System.Drawing.Point(12, 15);
            this.lblPreroll.Text = "Preroll (minutes)";
            this.numPreroll.Location = new System.Drawing.Point(120, 12);
            this.numPreroll.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.numPreroll.Name = "numPreroll";
            this.numPreroll.Size = new System.Drawing.Size(60, 20);
            this.numPreroll.TabIndex = 0;
            this.numPreroll.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.lblRecordLength.AutoSize = true;
            this.lblRecordLength.Location = new System.Drawing.Point(12, 41);
            this.lblRecordLength.Text = "Length (minutes)";
            this.numRecordLength.Location = new System.Drawing.Point(120, 38);
            this.numRecordLength.Maximum = new decimal(new int[] { 120, 0, 0, 0 });
            this.numRecordLength.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numRecordLength.Name = "numRecordLength";
            this.numRecordLength.Size = new System.Drawing.Size(60, 20);
            this.numRecordLength.TabIndex = 1;
            this.numRecordLength.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.lblRecordDir.AutoSize = true;
            this.lblRecordDir.Location = new System.Drawing.Point(12, 67);
            this.lblRecordDir.Text = "Folder";
            this.txtRecordDir.Location = new System.Drawing.Point(120, 64);
            this.txtRecordDir.Name = "txtRecordDir";
            this.txtRecordDir.Size = new System.Drawing.Size(230, 20);
            this.txtRecordDir.TabIndex = 2;
            this.btnBrowse.Location = new System.Drawing.Point(356, 63);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(28, 22);
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(228, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(309, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(396, 135);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.lblPreroll, this.numPreroll, this.lblRecordLength, this.numRecordLength,
                this.lblRecordDir, this.txtRecordDir, this.btnBrowse, this.btnOK, this.btnCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecordVideoDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Record Transaction";
            ((System.ComponentModel.ISupportInitialize)(this.numPreroll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRecordLength)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblPreroll;
        private System.Windows.Forms.NumericUpDown numPreroll;
        private System.Windows.Forms.Label lblRecordLength;
        private System.Windows.Forms.NumericUpDown numRecordLength;
        private System.Windows.Forms.Label lblRecordDir;
        private System.Windows.Forms.TextBox txtRecordDir;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
