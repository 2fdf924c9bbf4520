using System.Windows.Forms;

namespace Midanex.ui
{
    /// <summary>
    /// The admin panels' common part: a read-only grid, filling the panel, that lists the items a
    /// service returned, one row each and one column for each of their properties.
    /// </summary>
    public class GridPanel : UserControl
    {
        public GridPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The panels are filled from a thread-pool thread, so the grid is bound on the UI thread.
        /// </summary>
        protected void Fill(object[] items)
        {
            Invoke((MethodInvoker)delegate { tblItems.DataSource = items; });
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tblItems = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.tblItems)).BeginInit();
            this.SuspendLayout();
            this.tblItems.AllowUserToAddRows = false;
            this.tblItems.AllowUserToDeleteRows = false;
            this.tblItems.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.tblItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblItems.Name = "tblItems";
            this.tblItems.ReadOnly = true;
            this.tblItems.RowHeadersVisible = false;
            this.tblItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.Controls.Add(this.tblItems);
            ((System.ComponentModel.ISupportInitialize)(this.tblItems)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView tblItems;
    }
}
