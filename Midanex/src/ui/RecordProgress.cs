using System.Windows.Forms;

namespace Midanex.ui
{
    /// <summary>
    /// Shows which file a camera is being saved to, with a bar for how far the saving has got.
    /// The label sizes to its text, so the caller can size the window to fit the path.
    /// </summary>
    public class RecordProgress : Form
    {
        public RecordProgress()
        {
            InitializeComponent();
        }

        public void SetLabel(string text)
        {
            lblFile.Text = text;
        }

        public Label getLabel()
        {
            return lblFile;
        }

        public ProgressBar getProgressBar()
        {
            return barProgress;
        }

        public void PerformStep()
        {
            barProgress.PerformStep();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblFile = new System.Windows.Forms.Label();
            this.barProgress = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(12, 12);
            this.lblFile.Name = "lblFile";
            this.barProgress.Location = new System.Drawing.Point(12, 36);
            this.barProgress.Name = "barProgress";
            this.barProgress.Size = new System.Drawing.Size(300, 20);
            this.ClientSize = new System.Drawing.Size(324, 68);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.barProgress);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "RecordProgress";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.ProgressBar barProgress;
    }
}
