/*
 * Drives the main window's transaction query tab end to end and checks its results against the
 * full transaction list fetched once from the transaction service. Each test resets the filters,
 * sets some controls found by field name, presses Search, and compares the grid's bound rows by
 * their sorted nsuk ids with the same filter applied locally to that list. Run records the binding
 * source's DataSource before acting and waits for it to change, so rows are read only after a new
 * result has been bound. The middle row s supplies every filter value. The window is shared
 * through the "App" collection fixture, so each search starts with a reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Midanex.Service;
using Midanex.Service.Branch;
using Midanex.Service.Transaction;
using Midanex.util;
using Xunit;

namespace Midanex.Tests
{
    /// <summary>
    /// The transaction search through the main window, against the ServiceStub at the settings' address.
    /// </summary>
    [Collection("App")]
    public class SearchTests
    {
        /// <summary>
        /// Shared window fixture; its Do and Get run code on the window's thread, and WaitFor polls
        /// from the test thread.
        /// </summary>
        private readonly AppFixture fx;
        // every transaction the service holds, newest first
        private static readonly transactionLight[] all = ProxyHelper.Instance.TransactionService.GetTransactions(new transactionQuery());
        /// <summary>
        /// Middle row, e.g. index 5 of 10, so that a value or date bound at its own value keeps
        /// some rows and drops others. The list must hold at least one transaction.
        /// </summary>
        private static readonly transactionLight s = all[all.Length / 2];

        public SearchTests(AppFixture fx)
        {
            this.fx = fx;
        }

        /// <summary>
        /// Fetches a control of the form by its field name.
        /// </summary>
        private static T F<T>(ApplicationForm f, string name) => AppFixture.Field<T>(f, name);

        /// <summary>
        /// Same test the exclude-zero checkbox is expected to apply: a row counts as zero only when
        /// all five amounts are 0.
        /// </summary>
        private static bool NonZero(transactionLight t) => t.value != 0 || t.tendered != 0 || t.change != 0 || t.cashWithdrawn != 0 || t.chequeWithdrawn != 0;

        /// <summary>
        /// Sorted, so comparisons ignore grid order, which a column click may have changed.
        /// </summary>
        private static IEnumerable<int> Ids(IEnumerable<transactionLight> l) => l.Select(t => t.nsuk).OrderBy(n => n);

        private static void Click(ApplicationForm f, string button) => F<Button>(f, button).PerformClick();

        /// <summary>
        /// FindStringExact gives -1 for text not in the list, and index -1 clears the selection, so
        /// a missing value leaves that filter blank.
        /// </summary>
        private static void Pick(ApplicationForm f, string combo, string text) => F<ComboBox>(f, combo).SelectedIndex = F<ComboBox>(f, combo).FindStringExact(text);

        /// <summary>
        /// Reads on the window's thread and casts each row's DataBoundItem back to the transaction
        /// it shows.
        /// </summary>
        private List<transactionLight> Rows() => fx.Get(f => F<DataGridView>(f, "tblTransactions").Rows.Cast<DataGridViewRow>().Select(r => (transactionLight)r.DataBoundItem).ToList());

        /// <summary>Runs act on the query tab and returns the grid's rows once new results are in.</summary>
        private List<transactionLight> Run(Action<ApplicationForm> act)
        {
            // Filled on the window's thread and read by the wait below.
            object old = null;
            fx.Do(f =>
            {
                // Switches to the query tab first, since earlier tests may have left another tab
                // showing.
                F<TabControl>(f, "tabControl1").SelectedTab = F<TabPage>(f, "tabQuery");
                old = F<BindingSource>(f, "transactionLightBindingSource").DataSource;
                act(f);
            });
            // Reference comparison: this relies on each search binding a new DataSource object.
            // Otherwise the wait never ends.
            fx.WaitFor(() => F<BindingSource>(fx.Form, "transactionLightBindingSource").DataSource != old);
            return Rows();
        }

        /// <summary>Resets the filters, sets up those of the test and searches.</summary>
        private List<transactionLight> Search(Action<ApplicationForm> setup, bool excludeZero = false)
        {
            return Run(f =>
            {
                // Reset comes first because the form is shared, and filters set by earlier tests
                // would otherwise narrow this search.
                Click(f, "btnReset");
                // Set after the reset, so each search has a known checkbox state whatever the
                // reset leaves.
                F<CheckBox>(f, "cbxExcludeZeroTransactions").Checked = excludeZero;
                setup(f);
                Click(f, "btnSearch");
            });
        }

        /// <summary>
        /// GetItemText gives each item's display text, which is what the assertions compare with
        /// service strings.
        /// </summary>
        private List<string> Names(string combo) => fx.Get(f => F<ComboBox>(f, combo).Items.Cast<object>().Select(F<ComboBox>(f, combo).GetItemText).ToList());

        [Fact]
        public void ListsHoldAnEmptyEntryAndTheServiceValues()
        {
            BranchProxy b = ProxyHelper.Instance.BranchService;
            // Each list holds one blank item first, then the service's values in the service's
            // order.
            Assert.Equal(new[] { "" }.Concat(b.GetCounters().Select(c => c.termNo)), Names("cboCounter"));
            Assert.Equal(new[] { "" }.Concat(b.GetTellers().Select(t => t.tellerNo)), Names("cboTeller"));
            Assert.Equal(new[] { "" }.Concat(ProxyHelper.Instance.TransactionService.GetTransactionTypes()), Names("cboTransType"));
        }

        [Fact]
        public void FirstSearchOnShowingListsTheLastSevenDays()
        {
            // OnShown is protected on Form, so reflection is used to replay the window's first
            // showing.
            MethodInfo onShown = typeof(Form).GetMethod("OnShown", BindingFlags.Instance | BindingFlags.NonPublic);
            List<transactionLight> rows = Run(f =>
            {
                Click(f, "btnReset");
                // Checked so that the expected rows below are the non-zero ones.
                F<CheckBox>(f, "cbxExcludeZeroTransactions").Checked = true;
                onShown.Invoke(f, new object[] { EventArgs.Empty });
            });
            // Showing sets the start date to seven days back, e.g. today the 10th gives the 3rd.
            Assert.Equal(DateTime.Today.AddDays(-7), fx.Get(f => F<NullableDateTimePicker>(f, "dateFrom").Value));
            // The start bound is inclusive, and the end date is left open.
            Assert.Equal(Ids(all.Where(t => t.transDate >= DateTime.Today.AddDays(-7) && NonZero(t))), Ids(rows));
            // Guards against both sides being empty, which would make the equality above pass
            // trivially.
            Assert.NotEmpty(rows);
        }

        [Theory]
        [InlineData("memberNo")]
        [InlineData("memberName")]
        [InlineData("counter")]
        [InlineData("teller")]
        [InlineData("transType")]
        [InlineData("valueLow")]
        [InlineData("valueHigh")]
        [InlineData("dateFrom")]
        [InlineData("dateTo")]
        public void EachFilterNarrowsToTheMatchingRows(string filter)
        {
            Action<ApplicationForm> set;
            Func<transactionLight, bool> match;
            // the name is matched by a part, in other case, and the text box is trimmed
            string part = s.memberName.Substring(s.memberName.Length - 4).ToUpper();
            switch (filter)
            {
                // Each case pairs the control setting with the local predicate the grid's rows
                // must match.
                case "memberNo": set = f => F<TextBox>(f, "txtMemberNo").Text = s.memberNo; match = t => t.memberNo == s.memberNo; break;
                case "memberName": set = f => F<TextBox>(f, "txtMemberName").Text = " " + part + " "; match = t => t.memberName.ToUpper().Contains(part); break;
                // The combo is picked by counterNo text, but rows are matched by counterId.
                case "counter": set = f => Pick(f, "cboCounter", s.counterNo); match = t => t.counterId == s.counterId; break;
                case "teller": set = f => Pick(f, "cboTeller", s.tellerNo); match = t => t.tellerNo == s.tellerNo; break;
                case "transType": set = f => Pick(f, "cboTransType", s.transType); match = t => t.transType == s.transType; break;
                // The value bounds are inclusive: rows equal to s.value stay under both the low
                // and the high bound.
                case "valueLow": set = f => F<NumericTextBox>(f, "txtLowVal").Text = s.value.ToString(); match = t => t.value >= s.value; break;
                case "valueHigh": set = f => F<NumericTextBox>(f, "txtHighVal").Text = s.value.ToString(); match = t => t.value <= s.value; break;
                case "dateFrom": set = f => F<NullableDateTimePicker>(f, "dateFrom").Value = s.transDate; match = t => t.transDate >= s.transDate; break;
                default: set = f => F<NullableDateTimePicker>(f, "dateTo").Value = s.transDate; match = t => t.transDate <= s.transDate; break;
            }
            // excludeZero stays false, so zero-amount rows count on both sides.
            List<transactionLight> rows = Search(set);
            Assert.Equal(Ids(all.Where(match)), Ids(rows));
            // Each bound is inclusive, so s itself must match its own values.
            Assert.Contains(rows, t => t.nsuk == s.nsuk);
            // The filter has to drop at least one row to show that it narrows.
            Assert.True(rows.Count < all.Length);
        }

        [Fact]
        public void BlankTextIsNoFilter()
        {
            // Three spaces trim to empty, which must leave every row listed.
            Assert.Equal(Ids(all), Ids(Search(f => F<TextBox>(f, "txtMemberName").Text = "   ")));
        }

        [Fact]
        public void ExcludeZeroDropsRowsWhoseFiveAmountsAreZero()
        {
            // With the checkbox cleared, zero-amount rows are listed too.
            Assert.Equal(Ids(all), Ids(Search(f => { })));
            List<transactionLight> rows = Search(f => { }, true);
            Assert.Equal(Ids(all.Where(NonZero)), Ids(rows));
            Assert.True(rows.Count < all.Length);
            // a row whose value is zero but another amount is not stays
            Assert.Contains(rows, t => t.value == 0);
        }

        [Fact]
        public void AColumnHeaderSorts()
        {
            // Fills the grid with every transaction before sorting.
            Search(f => { });
            // Protected handler on DataGridView, invoked to stand for a header click.
            MethodInfo click = typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
            IEnumerable<decimal> values = all.Select(t => t.value).OrderBy(v => v);
            // the first click sorts ascending, the second descending
            foreach (IEnumerable<decimal> expected in new[] { values, values.Reverse() })
            {
                // Row index -1 means the header; column index from the value column; left button,
                // one click.
                fx.Do(f => click.Invoke(F<DataGridView>(f, "tblTransactions"), new object[] { new DataGridViewCellMouseEventArgs(
                    F<DataGridViewColumn>(f, "valueDataGridViewTextBoxColumn").Index, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) }));
                // The whole grid must follow the sort, e.g. values 3, 1, 2 read 1, 2, 3 and then
                // 3, 2, 1.
                Assert.Equal(expected, Rows().Select(t => t.value));
            }
        }

        [Fact]
        public void ResetClearsTheFiltersAndASearchListsAllAgain()
        {
            // Sets all nine filters to s's values at once.
            List<transactionLight> rows = Search(f =>
            {
                F<TextBox>(f, "txtMemberNo").Text = s.memberNo;
                F<TextBox>(f, "txtMemberName").Text = s.memberName;
                Pick(f, "cboCounter", s.counterNo);
                Pick(f, "cboTeller", s.tellerNo);
                Pick(f, "cboTransType", s.transType);
                F<NumericTextBox>(f, "txtLowVal").Text = s.value.ToString();
                F<NumericTextBox>(f, "txtHighVal").Text = s.value.ToString();
                F<NullableDateTimePicker>(f, "dateFrom").Value = s.transDate;
                F<NullableDateTimePicker>(f, "dateTo").Value = s.transDate;
            });
            // Only s may match, so s's combination of values must be unique among all
            // transactions.
            Assert.Equal(new[] { s.nsuk }, Ids(rows));
            // Run rather than Search, so only the reset is tested. The checkbox is still clear
            // from the previous Search.
            rows = Run(f =>
            {
                Click(f, "btnReset");
                Click(f, "btnSearch");
            });
            Assert.Equal(Ids(all), Ids(rows));
            object[] cleared = fx.Get(f => new object[] { F<TextBox>(f, "txtMemberNo").Text, F<TextBox>(f, "txtMemberName").Text,
                F<ComboBox>(f, "cboCounter").SelectedValue, F<ComboBox>(f, "cboTeller").SelectedValue, F<ComboBox>(f, "cboTransType").SelectedValue,
                F<NumericTextBox>(f, "txtLowVal").Text, F<NumericTextBox>(f, "txtHighVal").Text,
                F<NullableDateTimePicker>(f, "dateFrom").Value, F<NullableDateTimePicker>(f, "dateTo").Value });
            // Texts go to "", combos to a null SelectedValue, and date pickers to
            // DateTime.MinValue.
            Assert.Equal(new object[] { "", "", null, null, null, "", "", DateTime.MinValue, DateTime.MinValue }, cleared);
        }
    }
}
