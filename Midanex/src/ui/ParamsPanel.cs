/*
 * A panel holding one read-only, multiline text box that fills it and scrolls vertically, to which
 * Log adds text.
 */
using System;
using System.Windows.Forms;

namespace Midanex.ui
{
    /// <summary>
    /// Admin tab that shows, one line each, the messages given to ApplicationForm.Log.
    /// </summary>
    public class ParamsPanel : UserControl
    {
        public ParamsPanel()
        {
            InitializeComponent();
        }

        public void Log(string msg)
        {
            // The appended newline puts each message on its own line; the call touches the text
            // box directly, so it has to run on the UI thread.
            txtLog.AppendText(msg + Environment.NewLine);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.txtLog = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Controls.Add(this.txtLog);
            this.Name = "ParamsPanel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtLog;
    }
}
