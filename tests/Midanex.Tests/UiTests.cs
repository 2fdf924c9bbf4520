/*
 * Exercises the transaction grid's context menu and the Admin tab of the shared main window,
 * reaching controls by field name through the fixture. A right-click on a grid row arms the menu.
 * Summary then shows a reused summary dialog placed beside the menu, and Record opens a modal
 * dialog whose answer leads to one progress window per camera and files in the chosen folder. The
 * admin checks compare each panel's row count with the matching service call and read the log box.
 * Control access runs on the window's thread through fx.Do and fx.Get, while fx.WaitFor polls from
 * the test thread.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Midanex.Service;
using Midanex.Service.Transaction;
using Midanex.ui;
using Midanex.video;
using Xunit;

namespace Midanex.Tests
{
    /// <summary>
    /// The transaction menu's Summary and Record, and the Admin tabs, driven through the program.
    /// </summary>
    [Collection("App")]
    public class UiTests
    {
        /// <summary>
        /// Shared window fixture for the "App" collection.
        /// </summary>
        private readonly AppFixture fx;

        public UiTests(AppFixture fx)
        {
            this.fx = fx;
        }

        /// <summary>
        /// Field of the main form by name.
        /// </summary>
        private T F<T>(string name)
        {
            return AppFixture.Field<T>(fx.Form, name);
        }

        /// <summary>
        /// GetMethod with NonPublic also finds protected handlers inherited from Control, such as
        /// OnMouseDown and OnClick.
        /// </summary>
        private static void Call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        private static T Open<T>() where T : Form
        {
            // Most recently opened form of that type, or null when none is open.
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        /// <summary>
        /// Waits for the search results, then right-clicks the given row (UI thread after that).
        /// </summary>
        private DataGridView RightClickRow(int row)
        {
            DataGridView tbl = F<DataGridView>("tblTransactions");
            // More than one row, because one test moves on to row 1.
            fx.WaitFor(() => tbl.Rows.Count > 1);
            fx.Do(f =>
            {
                // The cell's screen area in the grid; the click lands 5 pixels inside its corner.
                Rectangle r = tbl.GetCellDisplayRectangle(0, row, false);
                // A right button press on the row is what selects the transaction that the menu
                // items act on.
                Call(tbl, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, r.X + 5, r.Y + 5, 0));
            });
            return tbl;
        }

        private TransactionSummaryDlg ShowSummary(Point menuAt)
        {
            fx.Do(f =>
            {
                // The menu is shown at the point first, because the dialog is placed relative to
                // the menu's position.
                F<ContextMenuStrip>("mnuTransaction").Show(menuAt);
                F<ToolStripMenuItem>("mniTransSummary").PerformClick();
            });
            // The same dialog field is returned each time, so repeated Summaries share one
            // instance.
            return F<TransactionSummaryDlg>("_transactionSummaryDlg");
        }

        [Fact]
        public void SummaryPopsUpBesideTheMenuAndHidesOnClickingAnotherRow()
        {
            DataGridView tbl = RightClickRow(0);
            TransactionSummaryDlg dlg = ShowSummary(new Point(100, 100));
            fx.Do(f =>
            {
                transactionLight t = (transactionLight)tbl.Rows[0].DataBoundItem;
                Assert.True(dlg.Visible);
                // With room on the screen, the dialog sits 50 pixels right of the menu's left
                // edge.
                Assert.Equal(F<ContextMenuStrip>("mnuTransaction").Left + 50, dlg.Left);
                Assert.Equal(t.memberName, AppFixture.Field<Label>(dlg, "lblMemberName").Text);
                // The value label uses two-decimal number formatting with group separators, e.g.
                // 1234.5 shows as "1,234.50" in an English culture.
                Assert.Equal(t.value.ToString("N2"), AppFixture.Field<Label>(dlg, "lblValue").Text);
            });
            RightClickRow(0);
            Assert.True(fx.Get(f => dlg.Visible), "a right-click on the same row keeps it");
            fx.Do(f =>
            {
                // Moves to another row, then raises the grid's click, which must hide the dialog.
                tbl.CurrentCell = tbl.Rows[1].Cells[0];
                Call(tbl, "OnClick", EventArgs.Empty);
                Assert.False(dlg.Visible);
            });
        }

        [Fact]
        public void SummaryNearTheScreensCornerOpensLeftOfTheMenuAndAboveTheBottom()
        {
            RightClickRow(0);
            Rectangle screen = fx.Get(f => Screen.GetBounds(f));
            // The menu opens 120 pixels from the right and 60 from the bottom, so the dialog
            // cannot fit to the right of the menu or below it.
            TransactionSummaryDlg dlg = ShowSummary(new Point(screen.Right - 120, screen.Bottom - 60));
            fx.Do(f =>
            {
                Assert.Equal(F<ContextMenuStrip>("mnuTransaction").Left - dlg.Width, dlg.Left);
                // The dialog is pushed up until its bottom meets the screen's bottom.
                Assert.Equal(screen.Bottom, dlg.Bottom);
                dlg.Close();
                Assert.False(dlg.Visible);
                Assert.False(dlg.IsDisposed, "closing only hides it, for the next Summary");
            });
        }

        /// <summary>
        /// Right-clicks the first row, chooses Record and answers the dialog with a new folder,
        /// made only when createFolder is true.
        /// </summary>
        private string Record(bool ok, bool createFolder = true)
        {
            // A Guid keeps each run's folder apart in the temp directory.
            string dir = Path.Combine(Path.GetTempPath(), "midanex-record-" + Guid.NewGuid());
            if (createFolder)
            {
                Directory.CreateDirectory(dir);
            }
            RightClickRow(0);
            // Posted with BeginInvoke, because Record shows a modal dialog that would block a
            // synchronous fx.Do; the test then waits for the dialog from outside.
            fx.Do(f => f.BeginInvoke((MethodInvoker)F<ToolStripMenuItem>("mniTransRecord").PerformClick));
            fx.WaitFor(() => Open<RecordVideoDlg>() != null);
            fx.Do(f =>
            {
                RecordVideoDlg d = Open<RecordVideoDlg>();
                // One unit of recording length, to keep the download short.
                AppFixture.Field<NumericUpDown>(d, "numRecordLength").Value = 1;
                AppFixture.Field<TextBox>(d, "txtRecordDir").Text = dir;
                AppFixture.Field<Button>(d, ok ? "btnOK" : "btnCancel").PerformClick();
            });
            return dir;
        }

        private bool Saving(string camera, string dir)
        {
            RecordProgress p = Open<RecordProgress>();
            // True only while a progress window titled for that camera reports a path under dir
            // and has started counting.
            return p != null && p.Text == camera && p.getLabel().Text.StartsWith("Saving file to " + dir)
                && p.getProgressBar().Value > 0;
        }

        [Fact]
        public void RecordSavesCameraOneThenCameraTwoIntoTheChosenFolder()
        {
            string dir = Record(true);
            // Up to 60 seconds for each camera, then for the progress window to close and the
            // downloading channel to drop back to 0.
            fx.WaitFor(() => Saving("Saving Camera One", dir), 60);
            fx.WaitFor(() => Saving("Saving Camera Two", dir), 60);
            fx.WaitFor(() => Open<RecordProgress>() == null && F<int>("currentlyDownloadingChannel") == 0, 60);
            transactionLight t = F<transactionLight>("trans");
            Assert.Equal(ProxyHelper.Instance.TransactionService.getChannelsForTransaction(t.nsuk)
                .Select(c => "Channel " + c.channelNo + " of " + ConnectionHelper.Instance.GetDVR(c.dvrID).dvrIP),
                Directory.GetFiles(dir).OrderBy(n => n).Select(n => File.ReadAllText(n).Split(new[] { " from " }, StringSplitOptions.None)[0]));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void RecordThatCannotWriteCameraOneStillGoesOnToCameraTwo()
        {
            string dir = Record(true, false);
            fx.WaitFor(() => Saving("Saving Camera Two", dir), 60);
            fx.WaitFor(() => Open<RecordProgress>() == null && F<int>("currentlyDownloadingChannel") == 0, 60);
            // The folder was never made, yet camera two was still attempted and the recording
            // finished.
            Assert.False(Directory.Exists(dir));
        }

        [Fact]
        public void RecordCancelledSavesNothing()
        {
            string dir = Record(false);
            // Cancel must open no progress window and leave the folder empty.
            Assert.Null(fx.Get(f => Open<RecordProgress>()));
            Assert.Empty(Directory.GetFiles(dir));
            Directory.Delete(dir);
        }

        private void AssertListed(string tab, string panel, int count)
        {
            fx.Do(f => F<TabControl>("adminTabs").SelectedTab = F<TabPage>(tab));
            DataGridView tbl = AppFixture.Field<DataGridView>(F<object>(panel), "tblItems");
            // The count must be positive, or an empty grid would satisfy the wait at once.
            Assert.True(count > 0);
            fx.WaitFor(() => tbl.Rows.Count == count);
            // Each admin tab keeps a 640×480 scroll minimum.
            Assert.Equal(new Size(640, 480), fx.Get(f => F<TabPage>(tab).AutoScrollMinSize));
        }

        [Fact]
        public void AdminTabsListTheServicesItemsAndParamsShowsTheLog()
        {
            fx.Do(f =>
            {
                F<TabControl>("tabControl1").SelectedTab = F<TabPage>("tabAdmin");
                f.Log("first line");
                f.Log("second line");
            });
            // Log writes to the Params panel's text box, each line followed by a newline.
            string log = fx.Get(f => AppFixture.Field<TextBox>(F<ParamsPanel>("_pnlParams"), "txtLog").Text);
            Assert.EndsWith("first line" + Environment.NewLine + "second line" + Environment.NewLine, log);
            AssertListed("tabUsers", "_pnlUserManagement", ProxyHelper.Instance.UserService.GetUsers().Length);
            AssertListed("tabCounters", "_pnlCounterManagement", ProxyHelper.Instance.BranchService.GetCounters().Length);
            AssertListed("tabDVR", "dvrManagementPanel1", ProxyHelper.Instance.DVRService.GetDVRs().Length);
            // Returns to the query tab so later tests in the collection find their grid showing.
            fx.Do(f => F<TabControl>("tabControl1").SelectedTab = F<TabPage>("tabQuery"));
        }
    }
}
