/*
 * Shows one transaction's fields as caption and value rows in a small tool window kept on top. The
 * constructor builds the rows through addRow, each pair below the last. The Transaction setter
 * then overwrites every value label, and Popup places the window and shows it. A close by the user
 * becomes a hide, so one instance can be filled and popped up again.
 */
using System.Drawing;
using System.Windows.Forms;
using Midanex.Service.Transaction;

namespace Midanex.ui
{
    /// <summary>
    /// A small window listing one transaction's fields. Closing it only hides it, so the main
    /// form can pop the same window up again for the next transaction.
    /// </summary>
    public class TransactionSummaryDlg : Form
    {
        public TransactionSummaryDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only: each set replaces all eleven values and keeps nothing of the previous
        /// transaction; a null value throws NullReferenceException at its first line.
        /// </summary>
        public transactionLight Transaction
        {
            set
            {
                lblDate.Text = value.transDate.ToString("dd/MM/yyyy HH:mm:ss");
                lblCounter.Text = value.counterNo;
                lblTeller.Text = value.tellerNo;
                lblMemberNo.Text = value.memberNo;
                lblMemberName.Text = value.memberName;
                lblType.Text = value.transType;
                // N2 uses the current culture's separators with two decimals, so 1234.5 shows as
                // 1,234.50 under en-US.
                lblValue.Text = value.value.ToString("N2");
                lblTendered.Text = value.tendered.ToString("N2");
                lblChange.Text = value.change.ToString("N2");
                lblCashWithdrawn.Text = value.cashWithdrawn.ToString("N2");
                lblChequeWithdrawn.Text = value.chequeWithdrawn.ToString("N2");
            }
        }

        /// <summary>
        /// Shows the window with its top-left corner at p, in screen coordinates.
        /// </summary>
        public void Popup(Point p)
        {
            Location = p;
            Show();
        }

        private void TransactionSummaryDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is cancelled; any other close reason, such as an
            // application exit, lets the form close for real.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Adds one line: the caption on the left, and the returned value label beside it.
        /// </summary>
        private Label addRow(string caption, string name)
        {
            // Each earlier row added two labels, so Controls.Count / 2 is the row index: before
            // the third row the count is 4, giving y = 12 + 2 * 20 = 52.
            int y = 12 + Controls.Count / 2 * 20;
            Label c = new Label();
            c.AutoSize = true;
            c.Location = new Point(12, y);
            c.Text = caption;
            Label v = new Label();
            v.AutoSize = true;
            v.Location = new Point(110, y);
            v.Name = name;
            // The form grows and shrinks to its content, so this 170-pixel minimum width keeps the
            // value column from narrowing when short values are shown; a zero height leaves the
            // height free.
            v.MinimumSize = new Size(170, 0);
            Controls.Add(c);
            Controls.Add(v);
            return v;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblDate = addRow("Date", "lblDate");
            this.lblCounter = addRow("Counter", "lblCounter");
            this.lblTeller = addRow("Teller", "lblTeller");
            this.lblMemberNo = addRow("Member #", "lblMemberNo");
            this.lblMemberName = addRow("Member Name", "lblMemberName");
            this.lblType = addRow("Type", "lblType");
            this.lblValue = addRow("Value", "lblValue");
            this.lblTendered = addRow("Tendered", "lblTendered");
            this.lblChange = addRow("Change", "lblChange");
            this.lblCashWithdrawn = addRow("Cash WD", "lblCashWithdrawn");
            this.lblChequeWithdrawn = addRow("Cheque WD", "lblChequeWithdrawn");
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TransactionSummaryDlg";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 12, 12);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Transaction Summary";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TransactionSummaryDlg_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblCounter;
        private System.Windows.Forms.Label lblTeller;
        private System.Windows.Forms.Label lblMemberNo;
        private System.Windows.Forms.Label lblMemberName;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.Label lblTendered;
        private System.Windows.Forms.Label lblChange;
        private System.Windows.Forms.Label lblCashWithdrawn;
        private System.Windows.Forms.Label lblChequeWithdrawn;
    }
}
