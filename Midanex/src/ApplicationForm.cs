/*
 * Main window of a desktop client that finds transactions through a web service, plays their video
 * from recorders and saves that video to files. The constructor connects devices, builds the
 * controls, fills the filter combos from the branch and transaction services and subscribes both
 * video panels to connection events, and once the form is shown a seven-day search runs. A search
 * builds its query on the UI thread, reads results on a pool thread and hands the list back
 * through Invoke. A left or right click on a row loads that transaction into the chooser, and
 * play, summary and record read it from there. Recording downloads camera one, then a one-second
 * timer polls progress and starts camera two when the transaction has exactly two channels. That
 * flow shares dlg, trans, downloadChannels, downloadingVideoPlayer, recordProgress and
 * currentlyDownloadingChannel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Midanex.util;
using Midanex.Service.Branch;
using Midanex.Service;
using Midanex.Service.Transaction;
using Midanex.Service.User;
using Midanex.ui;
using Midanex.video;
using System.Threading;
using System.Web.Services.Protocols;
using Midanex.Properties;
using Midanex.Service.DVR;
using System.Runtime.InteropServices;

namespace Midanex
{
    /// <summary>
    /// The form has three tabs, all built in InitializeComponent. Search holds the filters, the
    /// video chooser and the results grid. Multi View holds the monitor panel and its play
    /// controls. Admin holds the params, users, counters and DVR panels.
    /// </summary>
    public class ApplicationForm : Form
    {
        /// <summary>
        /// Read and toggled only by handleMergingOld to alternate the search suffix.
        /// </summary>
        private bool flipFlop = false;
        /// <summary>
        /// Target path of the current download or merge. Each handleMerging variant sets it for its
        /// own channel, and the SearchEventMerge handlers read it as the merge target.
        /// </summary>
        private string filename;
        /// <summary>
        /// Dialog from the last confirmed Record command. Its Preroll, RecordDir and RecordLength
        /// are read again when the second channel starts.
        /// </summary>
        private RecordVideoDlg dlg;
        /// <summary>
        /// Transaction being recorded, taken from the chooser when Record is clicked. Row clicks
        /// change only the chooser, so selecting another row during a download does not change what
        /// camera two saves.
        /// </summary>
        private transactionLight trans;
        /// <summary>
        /// False while camera one is being merged. Merged and Merged2 set it to true, and
        /// handleMergingOld then picks the second merge control and the "Camera Two" title.
        /// </summary>
        private bool secondCamera = false;
        
        /// <summary>
        /// Progress window of the channel in progress. Each start creates a new window, and either
        /// the timer or the Merged handlers dispose it.
        /// </summary>
        private RecordProgress recordProgress;
        /// <summary>
        /// Last percent seen by updatePercent. handleMergingOld resets it to 0, so a new merge
        /// counts its steps from scratch.
        /// </summary>
        private int mergedPercent = 0;
        private bool searchOne = false;
        private bool searchTwo = false;
        /// <summary>
        /// Lets btnSearch_Click start ReadTransactions with BeginInvoke, which runs it on a
        /// thread-pool thread.
        /// </summary>
        private delegate void ReadTransactionsDelegate(transactionQuery q);
        private static Size size1 = new Size(500, 300);
        private static Size size2 = new Size(1500, 900);
        /// <summary>
        /// Controls that perform the merge for camera one and camera two. handleMergingOld replaces
        /// them with the chosen player's control, and the SearchEventMerge handlers call Merge on
        /// them.
        /// </summary>
        private SeekPictureBox _mergeControl = new SeekPictureBox();
        private SeekPictureBox _mergeControl2 = new SeekPictureBox();
        /// <summary>
        /// Channels returned for the transaction being downloaded. Index 0 is camera one and index
        /// 1 is camera two, and the timer checks the array length to decide whether a second
        /// download follows.
        /// </summary>
        private dvrChannel[] downloadChannels;
        private uint iLastErr;
        private string str;
        private int m_lDownHandle = -1;
        private TransactionSummaryDlg _transactionSummaryDlg;
        /// <summary>
        /// Stays true until the first search result is bound, which keeps videoChooser_setLayout
        /// from resetting the layout before any rows exist.
        /// </summary>
        private bool firstLoad = true;
        /// <summary>
        /// Player doing the download in progress. It is replaced for each channel, and the timer
        /// polls its DownloadProgress.
        /// </summary>
        private VideoPlayer downloadingVideoPlayer;
        /// <summary>
        /// 0 means no download is running, 1 means the first camera is downloading and 2 means the
        /// second is. timerDownload_Tick reads this to decide whether a second channel should
        /// follow.
        /// </summary>
        private int currentlyDownloadingChannel = 0;
        private Size tsize = new Size(0, 0);

        /// <summary>
        /// InitializeComponent assigns the instance shown in the query panel, which is checked by
        /// default, so zero rows are filtered out unless the user clears the box. ReadTransactions
        /// reads it from the search thread.
        /// </summary>
        CheckBox cbxExcludeZeroTransactions = new CheckBox();

        /// <summary>
        /// Devices are connected before the controls are built, so a "No DVRs defined" message
        /// appears before the form exists. Both panels subscribe before fireConnectionEvent so that
        /// they receive the first state.
        /// </summary>
        public ApplicationForm()
        {
  
            ConnectDevices();

            InitializeComponent();
            // The chooser starts with its background on and its chooser area hidden, unlike the
            // designer values, which set the opposite.
            _videoChooser.UseBackground = true;
            _videoChooser.ChooserVisible = false;
            _videoChooser.SetResizeEndEvent();
            _monitorVideoPanel.SetResizeEndEvent();
            // Leaving either tab calls that tab's panel LeaveHandler.
            tabQuery.Leave += _videoChooser.LeaveHandler;

            tabMonitor.Leave += _monitorVideoPanel.LeaveHandler;
            // afterLoading is attached here instead of being called now, so the first search waits
            // until the form is on screen.
            this.Shown += afterLoading;
            PopulateForm();
            // Both pickers start at MinValue, which btnSearch_Click treats as no bound.
            // afterLoading later sets only dateFrom.
            dateFrom.Value = DateTime.MinValue;
            dateTo.Value = DateTime.MinValue;
            ConnectionHelper.Instance.ConnectionEvent += _videoChooser.ConnectionListener;
            ConnectionHelper.Instance.ConnectionEvent += _monitorVideoPanel.ConnectionListener;
            fireConnectionEvent();
            // Index 0 is "Play Live". Setting it raises cboPlayMode_SelectedIndexChanged, which
            // disables the time picker and sets the button to "Go".
            _cboPlayMode.SelectedIndex = 0;
            // The monitor start time defaults to the current time instead of the designer value.
            _monitorFromTime.Value = DateTime.Now;
            // Every SetLayout call on the chooser in this form uses layout 2.
            _videoChooser.SetLayout(2);
          
        }

        /// <summary>
        /// Runs once the form is shown. The first search covers the last seven days and has no
        /// upper date bound, because dateTo is still MinValue.
        /// </summary>
        private void afterLoading(object sender, EventArgs e) {
            dateFrom.Value = DateTime.Today.AddDays(-7);
            // Passes null sender and args, because btnSearch_Click uses neither.
            btnSearch_Click(null, null);
            
        }

        private void videoChooser_setLayout(object sender, EventArgs e)
        {
            
            // Only paint events reset the layout, and only after the first results have been
            // assigned.
            if((e.ToString().Equals("System.Windows.Forms.PaintEventArgs"))&&(!firstLoad))
            {
            
              _videoChooser.SetLayout(2);
            }
        }

        //detect maximize/restore events and reset the video layouts.
        protected override void WndProc(ref Message m) 
        {
          // The base handler runs first, so the layouts are recomputed after the window has taken
          // its maximized or restored size.
          base.WndProc(ref m);
          if( m.Msg == 0x112 ) 
          {
            // WM_SYSCOMMAND; its low four bits are the system's own, so they are masked off
            if ( (m.WParam.ToInt32() & 0xFFF0) == 0xF030 || (m.WParam.ToInt32() & 0xFFF0) == 0xF120 )
            {
                      // The chooser always goes back to layout 2, while the monitor panel
                      // reapplies whatever layout it already had, so it keeps the user's choice.
                      _videoChooser.SetLayout(2);
                      _monitorVideoPanel.SetLayout( _monitorVideoPanel._currentLayout);
              
            }
          }
        
        }



        /// <summary>
        /// Puts the embedded single player into play mode 0, the same value button2_Click sets
        /// before it searches.
        /// </summary>
        public void LoginSuccess(object sender, EventArgs e) {
            axGVSinglePlayer1.PlayMode = 0;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                Logging.Log("...Disconnecting all devices");
                // components holds the context menu, binding source and timer created in
                // InitializeComponent, so disposing it also stops and releases the download timer.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
                // Disposing this form always ends the whole process, so no code after a call to
                // Dispose on it will run. The exit sits in the finally block so it happens even if
                // logging or disposing the components throws. The finalizer is suppressed first: run
                // while the runtime shuts down, it would call Exit a second time and the exit would hang.
                GC.SuppressFinalize(this);
                Environment.Exit(Environment.ExitCode);
            }
        }

        

        #region Common methods
        /// <summary>
        /// Forwards the message to the params panel on the Admin tab.
        /// </summary>
        public void Log(string msg)
        {
            _pnlParams.Log(msg);
        }

        private void ConnectDevices()
        {
            // A result of 0 shows the message, and the form is still built afterwards with no
            // devices.
            if (ConnectionHelper.Instance.ConnectAllGeoVision() == 0)
            {
                MessageBox.Show("No DVRs defined");
            }
        }

        /// <summary>
        /// Makes the helper raise ConnectionEvent, so the two panels subscribed in the constructor
        /// receive the current state at once.
        /// </summary>
        private void fireConnectionEvent()
        {
            ConnectionHelper.Instance.fireConnectionEvent();
        }

        /// <summary>
        /// Fills the three filter combos with three synchronous service calls on the UI thread, so
        /// the constructor waits for all of them.
        /// </summary>
        private void PopulateForm()
        {
            BranchProxy p = ProxyHelper.Instance.BranchService;
            List<NameValuePair<counterLight>> counters = new List<NameValuePair<counterLight>>();
            // Every combo starts with an empty entry whose value is null, which btnSearch_Click
            // reads as "no filter". btnReset_Click selects index 0 to clear the filter.
            counters.Add(new NameValuePair<counterLight>("", null));
            foreach (counterLight c in p.GetCounters())
            {
                // A null termNo is shown as empty text, so the entry looks like the no-filter
                // entry but still carries its counter as the value.
                counters.Add( new NameValuePair<counterLight>(c.termNo == null ? "" : c.termNo, c) );
            }
            // With ValueMember set to "Value", SelectedValue returns the counterLight object
            // itself, which btnSearch_Click casts back.
            cboCounter.DataSource = counters;
            cboCounter.DisplayMember = "Name";
            cboCounter.ValueMember = "Value";

            List<NameValuePair<tellerLight>> tellers = new List<NameValuePair<tellerLight>>();
            tellers.Add(new NameValuePair<tellerLight>("", null));
            foreach (tellerLight teller in p.GetTellers())
            {
                tellers.Add(new NameValuePair<tellerLight>(teller.tellerNo == null ? "" : teller.tellerNo, teller));
            }
            cboTeller.DataSource = tellers;
            cboTeller.DisplayMember = "Name";
            cboTeller.ValueMember = "Value";

            TransactionProxy t = ProxyHelper.Instance.TransactionService;
            List<NameValuePair<String>> transTypes = new List<NameValuePair<String>>();
            transTypes.Add(new NameValuePair<String>("", null));
            foreach (String s in t.GetTransactionTypes()) {
                // The type string is both the label and the value, so the selected text goes into
                // the query unchanged.
                transTypes.Add(new NameValuePair<String>(s, s));

            }
            cboTransType.DataSource = transTypes;
            cboTransType.DisplayMember = "Name";
            cboTransType.ValueMember = "Value";
        }

        /// <summary>
        /// Runs on a thread-pool thread started by btnSearch_Click. The list is built here, and the
        /// binding source is replaced only inside Invoke, on the UI thread. Setting firstLoad to
        /// false there enables layout resets on paint.
        /// </summary>
        private void ReadTransactions(transactionQuery query)
        {
            TransactionProxy p = ProxyHelper.Instance.TransactionService;
            SortableBindingList<Midanex.Service.Transaction.transactionLight> data = new SortableBindingList<Midanex.Service.Transaction.transactionLight>();
            // The service call runs on this pool thread, so a slow service does not freeze the
            // form while the rows are read.
            foreach (Midanex.Service.Transaction.transactionLight t in p.GetTransactions(query))
            {
                // With the filter on, a row is kept when any one of the five amounts is non-zero.
                // For example, value 0 with cashWithdrawn 50 is kept, but a row that is zero in
                // all five is dropped.
                if (cbxExcludeZeroTransactions.Checked)
                {
                    if (t.value != 0 || t.cashWithdrawn != 0 || t.change != 0 || t.chequeWithdrawn != 0 || t.tendered != 0)
                    {
                        data.Add(t);
                    }
                }
                else
                {
                    data.Add(t);
                } 

            }
            // Invoke waits for the UI thread. The list is complete before the grid sees it, and
            // nothing here changes it afterwards.
            this.Invoke((MethodInvoker)delegate
            {
                Logging.Log("Assigning data : " + data.Count + " items");
                // Replacing DataSource rebinds the grid to the new list in one step.
                // ClearSelection then drops any selection made by binding, so no row looks chosen
                // until the user clicks one.
                transactionLightBindingSource.DataSource = data;
                tblTransactions.ClearSelection();
                firstLoad = false;
            });

        }


        /// <summary>
        /// Sends only the filters the user set. Each value-type field also sets its Specified flag,
        /// because the XML serializer leaves a field out of the request when that flag is false.
        /// The call returns at once, and the results arrive later through ReadTransactions.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            Logging.Log("Search Click!!!");
            transactionQuery q = new transactionQuery();
            q.memberNo = GetTextValue(txtMemberNo);
            q.memberName = GetTextValue(txtMemberName);
            counterLight c = (counterLight)cboCounter.SelectedValue;
            if (c != null)
            {
                q.counterId = c.nsuk;
                q.counterIdSpecified = true;
            }
            tellerLight t = (tellerLight)cboTeller.SelectedValue;
            if (t != null)
            {
                q.tellerId = t.nsuk;
                q.tellerIdSpecified = true;
            }
            String transType = (String)cboTransType.SelectedValue;
            // transType is a string, so it needs no Specified flag, and a null value is simply
            // left out of the request.
            if (transType != null)
            {
                q.transType = transType;
            }
            // Whitespace-only text counts as empty. DecimalValue is read only when the text is not
            // blank.
            if (txtHighVal.Text != null && txtHighVal.Text.Trim().Length > 0)
            {
                q.valueHigh = txtHighVal.DecimalValue;
                q.valueHighSpecified = true;
            }
            if (txtLowVal.Text != null && txtLowVal.Text.Trim().Length > 0)
            {
                q.valueLow = txtLowVal.DecimalValue;
                q.valueLowSpecified = true;
            }
            // DateTime.MinValue in either picker means "no bound" for that end of the range.
            if (dateFrom.Value != DateTime.MinValue)
            {
                q.dateLow = dateFrom.Value;
                q.dateLowSpecified = true;
            }
            if (dateTo.Value != DateTime.MinValue)
            {
                q.dateHigh = dateTo.Value;
                q.dateHighSpecified = true;
            }
            ReadTransactionsDelegate d = ReadTransactions;
            // No callback is passed. A second click starts another read, and whichever read
            // finishes last owns the grid.
            d.BeginInvoke(q, null, null);
            Logging.Log("Search continuing!!!");
        }

        /// <summary>
        /// Returns null for null, empty or whitespace-only text. Otherwise it returns the text
        /// trimmed, so blank boxes are left out of the query.
        /// </summary>
        private string GetTextValue(TextBox tb)
        {
            string s = tb.Text;
            if (s == null)
            {
                return null;
            }
            s = s.Trim();
            if (s.Length == 0)
            {
                return null;
            }
            return s;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Sets every filter to the value btnSearch_Click treats as absent, but does not start
            // a search.
            txtMemberNo.Text = null;
            txtMemberName.Text = null;
            cboTeller.SelectedIndex = 0;
            cboTransType.SelectedIndex = 0;
            cboCounter.SelectedIndex = 0;
            txtHighVal.Text = null;
            txtLowVal.Text = null;
            dateFrom.Value = DateTime.MinValue;
            dateTo.Value = DateTime.MinValue;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            _videoChooser.RemoveAllControls();
        }

        private void _videoChooser_Load(object sender, EventArgs e)
        {
        }

        private void ApplicationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// The current cell's selection is copied onto its row before loading. The summary popup is
        /// hidden because it may still show an earlier transaction.
        /// </summary>
        private void tblTransactions_Click(object sender, EventArgs e)
        {
            DataGridViewCell c = tblTransactions.CurrentCell;
            if (c == null)
            {
                return;
            }
            int ix = c.RowIndex;
            Console.WriteLine("Click...");
            tblTransactions.Rows[ix].Selected = c.Selected;
            LoadTransaction();
            if (_transactionSummaryDlg != null && _transactionSummaryDlg.Visible)
            {
                _transactionSummaryDlg.Hide();
            }
        }

        /// <summary>
        /// A selected current cell loads its row's bound transaction into the chooser, and an
        /// unselected one clears it. The hidden nsuk column and the bound item's nsuk are logged
        /// side by side.
        /// </summary>
        private void LoadTransaction()
        {
            // Locking the grid object makes LoadTransaction calls run one at a time. All callers
            // shown are grid event handlers.
            lock (tblTransactions)
            {
                DataGridViewCell c = tblTransactions.CurrentCell;
                if (c == null)
                {
                    return;
                }
                int ix = c.RowIndex;
                if (c.Selected)
                {
                    DataGridViewRow r = tblTransactions.Rows[ix];
                    // The hidden column is bound to nsuk, so it reads the same property of the
                    // same item as trans.nsuk.
                    int cellNsuk = Convert.ToInt32(r.Cells["nsuk"].Value);
                    // DataBoundItem is the transactionLight from the list ReadTransactions bound,
                    // so the chooser receives that same object.
                    transactionLight trans = (transactionLight)r.DataBoundItem;
                    
                        Logging.Log("NSUK : " + cellNsuk + "; " + trans.nsuk);
                        Console.WriteLine("NSUK : " + cellNsuk + "; " + trans.nsuk);
                        // The play, summary and record commands all read the transaction from
                        // here.
                        _videoChooser.Transaction = trans;
                   
                }
                else
                {
                    Logging.Log("Cleared transaction");
                    Console.WriteLine("Cleared transaction");
                    // With no transaction, mniTransSummary_Click returns early and
                    // mniTransRecord_Click does nothing.
                    _videoChooser.Transaction = null;
                }
            }
        }

        /// <summary>
        /// The layout is reset before playback so the transaction plays in the two-pane layout.
        /// </summary>
        private void tblTransactions_DoubleClick(object sender, EventArgs e)
        {
            LoadTransaction();
            _videoChooser.SetLayout(2);
            // Plays whatever LoadTransaction left in the chooser.
            _videoChooser.PlayTransaction();
        }

        private void cboPlayMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 is "Play From Time". It enables the time picker and stops current playback.
            // The button becomes "Search" and is widened to 88 px to fit the text, then returns to
            // 48 px for "Go".
            bool playFromTime = (_cboPlayMode.SelectedIndex == 1);
            // Label and picker follow the mode through Enabled only. The designer also sets them
            // hidden, and this handler does not change Visible.
            _lblMonitorFrom.Enabled = playFromTime;
            _monitorFromTime.Enabled = playFromTime;
            if (playFromTime)
            {
                // Switching to "Play From Time" stops the running playback before the user picks a
                // time.
                _monitorVideoPanel.HandleStop();
                btnStartMonitorPlay.Text = "Search";
                btnStartMonitorPlay.Width = 88;
            }
            else
            {
                btnStartMonitorPlay.Text = "Go";
                btnStartMonitorPlay.Width = 48;
            }
        }

        private void btnStartMonitorPlay_Click(object sender, EventArgs e)
        {
            // Live mode passes DateTime.MinValue instead of a start time.
            _monitorVideoPanel.DoPlay(
                (_cboPlayMode.SelectedIndex == 0 ?
                    DateTime.MinValue
                    : _monitorFromTime.Value));
            // In "Play From Time" mode the panel is stopped right after DoPlay, so the button acts
            // as the search step instead of starting playback.
            if (_cboPlayMode.SelectedIndex == 1)
            {
                _monitorVideoPanel.HandleStop();
            }
        }

        /// <summary>
        /// Each admin tab gets its panel's minimum size as its scroll minimum. The tab then scrolls
        /// instead of squeezing the panel below that size.
        /// </summary>
        private void adminTabs_Selecting(object sender, TabControlCancelEventArgs e)
        {
            tabCounters.AutoScrollMinSize = _pnlCounterManagement.MinimumSize;
            tabDVR.AutoScrollMinSize = dvrManagementPanel1.MinimumSize;
            tabUsers.AutoScrollMinSize = _pnlUserManagement.MinimumSize;
        }

        /// <summary>
        /// Each admin panel is filled on a thread-pool thread, so the tab switch does not wait for
        /// the service.
        /// </summary>
        private void tabDVR_Enter(object sender, EventArgs e)
        {
            // BeginInvoke runs PopulateDVRs on a pool thread. Entering the tab again starts
            // another run, and the counter and user tabs work the same way.
            new MethodInvoker(dvrManagementPanel1.PopulateDVRs).BeginInvoke(null, null);
        }

        private void tabCounters_Enter(object sender, EventArgs e)
        {
            new MethodInvoker(_pnlCounterManagement.PopulateCounters).BeginInvoke(null, null);
        }

        private void tabUsers_Enter(object sender, EventArgs e)
        {
            new MethodInvoker(_pnlUserManagement.PopulateUsers).BeginInvoke(null, null);
        }
        #endregion
        /// <summary>
        /// Recording needs a transaction loaded in the chooser. The dialog and the transaction are
        /// kept in fields because the download timer reuses them for the second camera.
        /// </summary>
        private void mniTransRecord_Click(object sender, EventArgs e)
        {
            Logging.Log("Record transaction");
            // Record acts on the chooser's transaction, which a left or right row click sets, not
            // on the grid selection itself.
            trans = _videoChooser.Transaction;
            if (trans != null)
            {
                // A new dialog opens each time, and it stays in dlg so the timer can reuse its
                // values for camera two.
                dlg = new RecordVideoDlg();
                if (dlg.ShowDialog() == DialogResult.OK)
                 {
                     // Resetting secondCamera lets Merged and Merged2 start one more channel after
                     // camera one.
                     secondCamera = false;
                     // This handler already runs on the UI thread, so Invoke runs the delegate at
                     // once and synchronously.
                     this.Invoke((MethodInvoker)delegate
                     {
                         handleMerging(dlg.Preroll, dlg.RecordDir, dlg.RecordLength, trans, 0);
                     });
                 }
             }

        }


        /// <summary>
        /// Downloads the first channel returned for the transaction and opens a progress window
        /// that the timer then drives. If the service returns no channels, nothing starts and no
        /// window opens. dlg and trans must stay set, because the timer reads them again to start
        /// the second channel.
        /// </summary>
        void handleMerging(int preroll, string recordDirectory, int recordLength, transactionLight trans, int channelNumber)
        {
            TransactionProxy p = ProxyHelper.Instance.TransactionService;
            // One service call fetches every channel linked to the transaction, and the result is
            // stored for the timer.
            downloadChannels = p.getChannelsForTransaction(trans.nsuk);
            if (downloadChannels.Length > 0)
            {
                downloadingVideoPlayer = new VideoPlayer();
                // The channel key picks the login of the channel's own recorder.
                downloadingVideoPlayer.Channel = ConnectionHelper.Instance.GetDVR(downloadChannels[0].dvrID).dvrIP + ":" + downloadChannels[0].channelNo;
                // The file name is fetched with the same arguments as the download, so the label
                // can show the target path before saving starts.
                filename = downloadingVideoPlayer.getDownloadByTimeFilename((uint)downloadChannels[0].channelNo, trans, preroll, recordLength, recordDirectory);
                // This call does not report progress. The timer reads DownloadProgress from this
                // player afterwards.
                downloadingVideoPlayer.downloadByTime((uint)downloadChannels[0].channelNo, trans, preroll, recordLength, recordDirectory);

                recordProgress = new RecordProgress();
                recordProgress.Text = "Saving Camera One";
                recordProgress.SetLabel("Saving file to " + filename);
                // The window is the label width plus 48 px, so the full target path stays visible.
                // The bar is given the same width as the label.
                recordProgress.Width = recordProgress.getLabel().Width + 48;
                recordProgress.getProgressBar().Width = recordProgress.getLabel().Width;
                recordProgress.StartPosition = FormStartPosition.CenterScreen;
                recordProgress.Show();

                currentlyDownloadingChannel = 1;
                // A 1000 ms interval gives one progress poll a second, and enabling the timer
                // starts it from the stopped state left by any earlier run.
                timerDownload.Interval = 1000;
                timerDownload.Enabled = true;

            }
        }

        /// <summary>
        /// Only the timer calls this, and only after it has checked that there are exactly two
        /// channels, so index 1 exists here.
        /// </summary>
        void handleMergingSecondChannel(int preroll, string recordDirectory, int recordLength, transactionLight trans, int channelNumber)
        {
            if (downloadChannels.Length > 0)
            {
                downloadingVideoPlayer = new VideoPlayer();
                // Index 1 picks the second channel and looks up that channel's own recorder, which
                // can differ from camera one's.
                downloadingVideoPlayer.Channel = ConnectionHelper.Instance.GetDVR(downloadChannels[1].dvrID).dvrIP + ":" + downloadChannels[1].channelNo;
                filename = downloadingVideoPlayer.getDownloadByTimeFilename((uint)downloadChannels[1].channelNo, trans, preroll, recordLength, recordDirectory);
                downloadingVideoPlayer.downloadByTime((uint)downloadChannels[1].channelNo, trans, preroll, recordLength, recordDirectory);

                recordProgress = new RecordProgress();
                recordProgress.Text = "Saving Camera Two";
                recordProgress.SetLabel("Saving file to " + filename);
                // Uses the same 48 px margin as camera one.
                recordProgress.Width = recordProgress.getLabel().Width + 48;
                recordProgress.getProgressBar().Width = recordProgress.getLabel().Width;
                recordProgress.StartPosition = FormStartPosition.CenterScreen;
                recordProgress.Show();

                // State 2 means no further channel follows when this download ends.
                currentlyDownloadingChannel = 2;
                timerDownload.Interval = 1000;
                timerDownload.Enabled = true;

            }
        }

        /// <summary>
        /// Polls the active download once a second. Progress 1 to 98 moves the bar, 100 means the
        /// channel finished and 200 means it failed. On either 100 or 200 the timer stops and, when
        /// the transaction has exactly two channels and channel one was active, the second channel
        /// starts. Otherwise the state returns to idle (0).
        /// </summary>
        private void timerDownload_Tick(object sender, EventArgs e)
        {
            // Reads the player of the latest channel, because each start replaces
            // downloadingVideoPlayer.
            int progress = downloadingVideoPlayer.DownloadProgress;
            if(progress>0 && progress<99)
                recordProgress.getProgressBar().Value = progress;
            if (progress == 100) { 
                // The bar is held at 99 and the UI thread sleeps for one second, so the nearly
                // full bar is visible before the window closes.
                recordProgress.getProgressBar().Value = 99;
                Thread.Sleep(1000);
                recordProgress.Dispose();
                // The timer stops before the next channel starts, and handleMergingSecondChannel
                // enables it again.
                timerDownload.Stop();

                // With one channel, or with three or more, this test is false. In those cases only
                // camera one is saved and the state returns to 0.
                if(downloadChannels.Length == 2 && currentlyDownloadingChannel == 1)
                    handleMergingSecondChannel(dlg.Preroll, dlg.RecordDir, dlg.RecordLength, trans, 0);
                else
                    currentlyDownloadingChannel = 0;
            
            }
            // A failed channel is closed the same way as a finished one, so camera two still
            // starts after camera one fails.
            if (progress == 200)
            {
                Logging.Log("The downloading failed for this channel!!");
                recordProgress.getProgressBar().Value = 99;
                Thread.Sleep(1000);
                recordProgress.Dispose();
                timerDownload.Stop();

                if (downloadChannels.Length == 2 && currentlyDownloadingChannel == 1)
                    handleMergingSecondChannel(dlg.Preroll, dlg.RecordDir, dlg.RecordLength, trans, 0);
                else
                    currentlyDownloadingChannel = 0;
            }
        }
        /// <summary>
        /// Builds the search window from the transaction time. The end is measured from the start,
        /// not from the transaction, so recordLength includes the preroll. For example, transDate
        /// 10:30:00 with preroll 2 and recordLength 5 gives 10:28:00 to 10:33:00.
        /// </summary>
        void handleMergingOld(int preroll, string recordDirectory, int recordLength, transactionLight trans, int channelNumber)
        {
            mergedPercent = 0;
            // TimeSpan(0, preroll, 0) is preroll minutes, so preroll 2 moves the start two minutes
            // back.
            TimeSpan timeSpan = new TimeSpan(0, preroll, 0);
            DateTime searchStartTime = trans.transDate.Subtract(timeSpan);
            DateTime searchEndTime = searchStartTime.AddMinutes(recordLength);


            // The suffix alternates between "001" and "002" on each call, and both search strings
            // carry the same suffix.
            String suffix = "001";
            if (flipFlop)
            {
                suffix = "002";
                flipFlop = false;
            }
            else
            {
                suffix = "001";
                flipFlop = true;
            }


            // Each search string is the time as yyyyMMddHHmmss followed by the three-digit suffix,
            // 17 characters in all. A start of 10:28:00 ends in 102800, followed by the suffix.
            String search1 = searchStartTime.ToString("yyyyMMddHHmmss") + suffix;
            String search2 = searchEndTime.ToString("yyyyMMddHHmmss") + suffix;
            // channelNumber indexes both the chooser's player list and the channel array, so 0 is
            // camera one and 1 is camera two.
            List<VideoPlayer> players = _videoChooser.GetPlayers();
            TransactionProxy p = ProxyHelper.Instance.TransactionService;
            dvrChannel[] dvrChannels = p.getChannelsForTransaction(trans.nsuk);
            ConnectionHelper h = ConnectionHelper.Instance;
            VideoPlayer player = players[channelNumber];
            player.Channel = h.GetDVR(dvrChannels[channelNumber].dvrID).dvrIP +
                ":" + dvrChannels[channelNumber].channelNo;

            // secondCamera decides which merge control receives the player, and so which
            // SearchEventMerge handler later merges into filename.
            if (!secondCamera)
            {
                _mergeControl = player.getControl;
                if (!searchOne)
                {
                    searchOne = true;

                }
            }
            else
            {
                _mergeControl2 = player.getControl;
                if (!searchTwo)
                {
                    searchTwo = true;
                }
            }
            String memberNumber = trans.memberNo;
            // Slashes in the member number become '-' so it can be used in a file name. The name
            // follows {member}_{counter}_{start yyyyMMddHHmmss}_ch{channel}.avi.
            memberNumber = memberNumber.Replace("\\", "-");
            memberNumber = memberNumber.Replace("/", "-");

            // For example, member 12/34 at counter 5 with channel 2 gives 12-34_5_, then the
            // 14-digit start stamp, then _ch2.avi, inside the record directory.
            filename = recordDirectory + "\\" + memberNumber + "_" + trans.counterNo
                + "_" + searchStartTime.ToString("yyyyMMddHHmmss") + "_ch" + player.getCd.ChannelNo + ".avi";
            recordProgress = new RecordProgress();
            if(!secondCamera)
                recordProgress.Text = "Saving Camera One";
            else
                recordProgress.Text = "Saving Camera Two";
            recordProgress.SetLabel("Saving file to " + filename);
            // This window uses a 24 px margin, not the 48 px used by handleMerging.
            recordProgress.Width = recordProgress.getLabel().Width + 24;
            recordProgress.getProgressBar().Width = recordProgress.getLabel().Width;
            recordProgress.StartPosition = FormStartPosition.CenterScreen;
            recordProgress.Show();


            // Both branches issue the same search. Which merge follows depends on the control
            // chosen above.
            if (!secondCamera)
            {
                player.HIKSearch2(0, 0, player.getCd.ChannelNo , search1, search2);
            }
            else
            {
                player.HIKSearch2(0, 0, player.getCd.ChannelNo, search1, search2);
            }

        }

        public void SearchEventMerge(object sender, AxGVSINGLEPLAYERLib._DGVSinglePlayerEvents_SearchEvent e)
        {
            // Merges into filename as set by the latest handleMergingOld call, using camera one's
            // control.
            _mergeControl.Merge(filename, true, 0, 0);

        }

        public void SearchEventMerge2(object sender, AxGVSINGLEPLAYERLib._DGVSinglePlayerEvents_SearchEvent e)
        {
            _mergeControl2.Merge(filename, true, 0, 0);
        }

        private delegate void InvokerPercent(int percent);

        public void Merging(object sender, AxGVSINGLEPLAYERLib._DGVSinglePlayerEvents_MergingEvent e)
        {
            // Both cameras report through updatePercent and share one bar, the one in
            // recordProgress.
            updatePercent(e.iPercent);
        }
        public void Merging2(object sender, AxGVSINGLEPLAYERLib._DGVSinglePlayerEvents_MergingEvent e)
        {
            updatePercent(e.iPercent);
        }

        /// <summary>
        /// Merge progress can arrive off the UI thread, so the update is re-posted to the UI
        /// thread. The bar advances one step for each change in the reported percent, not by the
        /// size of the change.
        /// </summary>
        void updatePercent(int percent)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InvokerPercent(updatePercent), new object[] { percent });
                return;
            }
            if (mergedPercent != percent)
            {
                mergedPercent = percent;
                // PerformStep adds the bar's Step, so how full the bar gets depends on how many
                // distinct percents arrive, not on their values.
                recordProgress.PerformStep();
            }
        }

        /// <summary>
        /// Finishing the first camera starts the second with channel index 1. The secondCamera flag
        /// makes sure this happens once, so a third merge never follows.
        /// </summary>
        public void Merged(object sender, EventArgs e) {
            // The finished camera's window closes before any window for camera two opens.
            recordProgress.Dispose();
            if (!secondCamera)
            {
                secondCamera = true;
                this.Invoke((MethodInvoker)delegate
                {
                    handleMerging(dlg.Preroll, dlg.RecordDir, dlg.RecordLength, trans,1);
                });
                
            }
        }

        /// <summary>
        /// Works like Merged. Once camera one is done secondCamera is true, so a later Merged2 only
        /// closes the window.
        /// </summary>
        public void Merged2(object sender, EventArgs e) {
            recordProgress.Dispose();
            if(!secondCamera)
            {
                secondCamera = true;
                this.Invoke((MethodInvoker)delegate
                {
                    handleMerging(dlg.Preroll, dlg.RecordDir, dlg.RecordLength, trans,1);
                });
                
            }
        }


        /// <summary>
        /// A right-click selects the row under the cursor, so the context menu acts on that row.
        /// The summary is hidden only when the selection actually changes.
        /// </summary>
        private void tblTransactions_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // HitTest turns the mouse position into a grid location. Clicks on headers or
                // empty space are not Cell hits and are ignored.
                DataGridView.HitTestInfo hit = tblTransactions.HitTest(e.X, e.Y);
                if (hit.Type == DataGridViewHitTestType.Cell)
                {
                    Console.WriteLine("Mousedown : selected=" + tblTransactions.Rows[hit.RowIndex].Selected);
                    if (!tblTransactions.Rows[hit.RowIndex].Selected)
                    {
                        tblTransactions.ClearSelection();
                        tblTransactions.Rows[hit.RowIndex].Selected = true;
                        if (_transactionSummaryDlg != null && _transactionSummaryDlg.Visible)
                        {
                            _transactionSummaryDlg.Hide();
                        }
                    }
                    // CurrentCell is moved to this row because LoadTransaction reads CurrentCell,
                    // not the selection.
                    tblTransactions.CurrentCell = tblTransactions.Rows[hit.RowIndex].Cells[0];
                    LoadTransaction();
                }
            }
        }

        private void mniTransSummary_Click(object sender, EventArgs e)
        {
            // Without a transaction in the chooser there is nothing to summarise, so the menu item
            // does nothing.
            Midanex.Service.Transaction.transactionLight transaction = _videoChooser.Transaction;
            if (transaction == null) {
                return;
            }
            Logging.Log("Summary transaction");
            // The dialog is created once and reused. Each call gives it the current transaction
            // and moves it to the menu.
            if (_transactionSummaryDlg == null)
            {
                _transactionSummaryDlg = new TransactionSummaryDlg();
            }
            Size psize = _transactionSummaryDlg.PreferredSize;
            _transactionSummaryDlg.Transaction = transaction;
            
            // The popup opens 50 px right of the menu. If it would pass the right edge of the
            // screen, it opens to the menu's left instead. For example, menu X 1200, width 300 and
            // screen right 1366 give 1250 + 300 > 1366, so x = 900. It is moved up so it does not
            // pass the bottom edge.
            int x = mnuTransaction.Location.X + 50;
            // Bounds come from the screen that holds Program._application.
            Rectangle r = Screen.GetBounds(Program._application);

            
            if (x + psize.Width > r.Right)
            {
                x = mnuTransaction.Location.X - psize.Width;
            }
            int y = mnuTransaction.Location.Y;
            // For example, menu Y 700, popup height 200 and screen bottom 768 give 900 > 768, so y
            // = 568.
            if (y + psize.Height > r.Bottom)
            {
                y = r.Bottom - psize.Height;
            }
            _transactionSummaryDlg.Popup(new Point(x, y));
            
        }



        private void button1_Click_1(object sender, EventArgs e)
        {
            axGVSinglePlayer1.Login2("192.168.2.150", 5552, "manager", "PASSWORD_PLACEHOLDER");
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Sets play mode 0 before searching, as LoginSuccess does.
            axGVSinglePlayer1.PlayMode = 0;
            axGVSinglePlayer1.Search(0, 0, 1, "20100309102100001");
        }

        private void splitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer code that creates, lays out and wires every control. The constructor calls it
        /// after ConnectDevices and before any control is used. timerDownload gets only its Tick
        /// handler here, because handleMerging sets its interval and starts it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabQuery = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.pnlQuery = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.dateTo = new Midanex.util.NullableDateTimePicker();
            this.dateFrom = new Midanex.util.NullableDateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.txtLowVal = new Midanex.util.NumericTextBox();
            this.txtHighVal = new Midanex.util.NumericTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cboTransType = new System.Windows.Forms.ComboBox();
            this.cboCounter = new System.Windows.Forms.ComboBox();
            this.cboTeller = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMemberName = new System.Windows.Forms.TextBox();
            this.txtMemberNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.cbxExcludeZeroTransactions = new System.Windows.Forms.CheckBox();
            this.pnlChooser = new System.Windows.Forms.Panel();
            this._videoChooser = new Midanex.video.VideoLayoutControl();
            this.pnlTransactions = new System.Windows.Forms.Panel();
            this.tblTransactions = new System.Windows.Forms.DataGridView();
            this.transDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.transDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.counterNoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tellerNoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memberNoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memberNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.transTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tenderedDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.changeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cashWithdrawnDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chequeWithdrawnDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nsuk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mnuTransaction = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mniTransSummary = new System.Windows.Forms.ToolStripMenuItem();
            this.mniTransRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.transactionLightBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tabMonitor = new System.Windows.Forms.TabPage();
            this._monitorVideoPanel = new Midanex.video.VideoLayoutControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnStartMonitorPlay = new System.Windows.Forms.Button();
            this._lblMonitorFrom = new System.Windows.Forms.Label();
            this._monitorFromTime = new System.Windows.Forms.DateTimePicker();
            this._cboPlayMode = new System.Windows.Forms.ComboBox();
            this.tabAdmin = new System.Windows.Forms.TabPage();
            this.adminTabs = new System.Windows.Forms.TabControl();
            this.tabParams = new System.Windows.Forms.TabPage();
            this._pnlParams = new Midanex.ui.ParamsPanel();
            this.tabUsers = new System.Windows.Forms.TabPage();
            this._pnlUserManagement = new Midanex.ui.UserManagementPanel();
            this.tabCounters = new System.Windows.Forms.TabPage();
            this._pnlCounterManagement = new Midanex.ui.CounterManagementPanel();
            this.tabDVR = new System.Windows.Forms.TabPage();
            this._pnlDvrContainer = new System.Windows.Forms.Panel();
            this.dvrManagementPanel1 = new Midanex.ui.DVRManagementPanel();
            this.timerDownload = new System.Windows.Forms.Timer(this.components);
            this.axGVSinglePlayer1 = new AxGVSINGLEPLAYERLib.AxGVSinglePlayer();
            this.tabControl1.SuspendLayout();
            this.tabQuery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.pnlChooser.SuspendLayout();
            this.pnlTransactions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tblTransactions)).BeginInit();
            this.mnuTransaction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.transactionLightBindingSource)).BeginInit();
            this.tabMonitor.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabAdmin.SuspendLayout();
            this.adminTabs.SuspendLayout();
            this.tabParams.SuspendLayout();
            this.tabUsers.SuspendLayout();
            this.tabCounters.SuspendLayout();
            this.tabDVR.SuspendLayout();
            this._pnlDvrContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axGVSinglePlayer1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabQuery);
            this.tabControl1.Controls.Add(this.tabMonitor);
            this.tabControl1.Controls.Add(this.tabAdmin);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1342, 864);
            this.tabControl1.TabIndex = 0;
            // 
            // tabQuery
            // 
            this.tabQuery.Controls.Add(this.splitContainer1);
            this.tabQuery.Location = new System.Drawing.Point(4, 22);
            this.tabQuery.Name = "tabQuery";
            this.tabQuery.Padding = new System.Windows.Forms.Padding(3);
            this.tabQuery.Size = new System.Drawing.Size(1334, 838);
            this.tabQuery.TabIndex = 0;
            this.tabQuery.Text = "Search";
            this.tabQuery.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pnlTransactions);
            this.splitContainer1.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel2_Paint);
            this.splitContainer1.Size = new System.Drawing.Size(1328, 832);
            this.splitContainer1.SplitterDistance = 618;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.pnlQuery);
            this.splitContainer2.Panel1MinSize = 250;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.pnlChooser);
            this.splitContainer2.Size = new System.Drawing.Size(1328, 618);
            this.splitContainer2.SplitterDistance = 304;
            this.splitContainer2.TabIndex = 0;
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.Gray;
            this.pnlQuery.Controls.Add(this.label9);
            this.pnlQuery.Controls.Add(this.dateTo);
            this.pnlQuery.Controls.Add(this.dateFrom);
            this.pnlQuery.Controls.Add(this.label8);
            this.pnlQuery.Controls.Add(this.txtLowVal);
            this.pnlQuery.Controls.Add(this.txtHighVal);
            this.pnlQuery.Controls.Add(this.label7);
            this.pnlQuery.Controls.Add(this.label6);
            this.pnlQuery.Controls.Add(this.cboTransType);
            this.pnlQuery.Controls.Add(this.cboCounter);
            this.pnlQuery.Controls.Add(this.cboTeller);
            this.pnlQuery.Controls.Add(this.label5);
            this.pnlQuery.Controls.Add(this.label4);
            this.pnlQuery.Controls.Add(this.label3);
            this.pnlQuery.Controls.Add(this.txtMemberName);
            this.pnlQuery.Controls.Add(this.txtMemberNo);
            this.pnlQuery.Controls.Add(this.label2);
            this.pnlQuery.Controls.Add(this.label1);
            this.pnlQuery.Controls.Add(this.panel1);
            this.pnlQuery.Controls.Add(this.btnReset);
            this.pnlQuery.Controls.Add(this.btnSearch);
            this.pnlQuery.Controls.Add(this.cbxExcludeZeroTransactions);
            this.pnlQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQuery.Location = new System.Drawing.Point(0, 0);
            this.pnlQuery.MaximumSize = new System.Drawing.Size(5000, 0);
            this.pnlQuery.MinimumSize = new System.Drawing.Size(250, 0);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.Size = new System.Drawing.Size(304, 618);
            this.pnlQuery.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(5, 389);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 13);
            this.label9.TabIndex = 20;
            this.label9.Text = "Date To";
            // 
            // dateTo
            // 
            this.dateTo.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            this.dateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTo.Location = new System.Drawing.Point(98, 382);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(152, 20);
            this.dateTo.TabIndex = 19;
            this.dateTo.Value = new System.DateTime(2010, 8, 31, 0, 0, 0, 0);
            // 
            // dateFrom
            // 
            this.dateFrom.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            this.dateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateFrom.Location = new System.Drawing.Point(98, 357);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new System.Drawing.Size(152, 20);
            this.dateFrom.TabIndex = 18;
            this.dateFrom.Value = new System.DateTime(2010, 8, 31, 11, 1, 35, 0);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(5, 364);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(56, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "Date From";
            // 
            // txtLowVal
            // 
            this.txtLowVal.AllowSpace = false;
            this.txtLowVal.DefaultValue = null;
            this.txtLowVal.Location = new System.Drawing.Point(98, 331);
            this.txtLowVal.Name = "txtLowVal";
            this.txtLowVal.Size = new System.Drawing.Size(100, 20);
            this.txtLowVal.TabIndex = 16;
            // 
            // txtHighVal
            // 
            this.txtHighVal.AllowSpace = false;
            this.txtHighVal.DefaultValue = null;
            this.txtHighVal.Location = new System.Drawing.Point(98, 305);
            this.txtHighVal.Name = "txtHighVal";
            this.txtHighVal.Size = new System.Drawing.Size(100, 20);
            this.txtHighVal.TabIndex = 15;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 338);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "Low Value";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 312);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "High Value";
            // 
            // cboTransType
            // 
            this.cboTransType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTransType.FormattingEnabled = true;
            this.cboTransType.Location = new System.Drawing.Point(98, 278);
            this.cboTransType.Name = "cboTransType";
            this.cboTransType.Size = new System.Drawing.Size(110, 21);
            this.cboTransType.TabIndex = 12;
            // 
            // cboCounter
            // 
            this.cboCounter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCounter.FormattingEnabled = true;
            this.cboCounter.Location = new System.Drawing.Point(98, 251);
            this.cboCounter.Name = "cboCounter";
            this.cboCounter.Size = new System.Drawing.Size(110, 21);
            this.cboCounter.TabIndex = 11;
            // 
            // cboTeller
            // 
            this.cboTeller.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTeller.FormattingEnabled = true;
            this.cboTeller.Location = new System.Drawing.Point(98, 224);
            this.cboTeller.Name = "cboTeller";
            this.cboTeller.Size = new System.Drawing.Size(55, 21);
            this.cboTeller.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 286);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Trans Type";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 259);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Counter";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 232);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Teller";
            // 
            // txtMemberName
            // 
            this.txtMemberName.Location = new System.Drawing.Point(98, 198);
            this.txtMemberName.Name = "txtMemberName";
            this.txtMemberName.Size = new System.Drawing.Size(100, 20);
            this.txtMemberName.TabIndex = 6;
            // 
            // txtMemberNo
            // 
            this.txtMemberNo.Location = new System.Drawing.Point(98, 171);
            this.txtMemberNo.Name = "txtMemberNo";
            this.txtMemberNo.Size = new System.Drawing.Size(100, 20);
            this.txtMemberNo.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 205);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Member Name";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 178);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Member #";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.BackgroundImage = global::Midanex.Properties.Resources.infinity_no_logo_small;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.MaximumSize = new System.Drawing.Size(5000, 155);
            this.panel1.MinimumSize = new System.Drawing.Size(250, 155);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(304, 155);
            this.panel1.TabIndex = 2;
            // 
            // btnReset
            // 
            this.btnReset.Image = ((System.Drawing.Image)(resources.GetObject("btnReset.Image")));
            this.btnReset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReset.Location = new System.Drawing.Point(97, 440);
            this.btnReset.Name = "btnReset";
            this.btnReset.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 1;
            this.btnReset.Text = "Reset";
            this.btnReset.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(3, 440);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // cbxExcludeZeroTransactions
            // 
            this.cbxExcludeZeroTransactions.Checked = true;
            this.cbxExcludeZeroTransactions.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxExcludeZeroTransactions.Location = new System.Drawing.Point(4, 410);
            this.cbxExcludeZeroTransactions.Name = "cbxExcludeZeroTransactions";
            this.cbxExcludeZeroTransactions.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxExcludeZeroTransactions.Size = new System.Drawing.Size(149, 20);
            this.cbxExcludeZeroTransactions.TabIndex = 21;
            this.cbxExcludeZeroTransactions.Text = "Exclude Zero transactions";
            this.cbxExcludeZeroTransactions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlChooser
            // 
            this.pnlChooser.AutoSize = true;
            this.pnlChooser.BackColor = System.Drawing.Color.Gray;
            this.pnlChooser.Controls.Add(this._videoChooser);
            this.pnlChooser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChooser.Location = new System.Drawing.Point(0, 0);
            this.pnlChooser.Name = "pnlChooser";
            this.pnlChooser.Size = new System.Drawing.Size(1020, 618);
            this.pnlChooser.TabIndex = 0;
            // 
            // _videoChooser
            // 
            this._videoChooser.BackColor = System.Drawing.Color.Gray;
            this._videoChooser.ChooserVisible = true;
            this._videoChooser.Dock = System.Windows.Forms.DockStyle.Fill;
            this._videoChooser.FromDate = new System.DateTime(((long)(0)));
            this._videoChooser.Location = new System.Drawing.Point(0, 0);
            this._videoChooser.Name = "_videoChooser";
            this._videoChooser.Size = new System.Drawing.Size(1020, 618);
            this._videoChooser.TabIndex = 0;
            this._videoChooser.Transaction = null;
            this._videoChooser.UseBackground = false;
            this._videoChooser.Load += new System.EventHandler(this._videoChooser_Load);
            // 
            // pnlTransactions
            // 
            this.pnlTransactions.BackColor = System.Drawing.Color.Gray;
            this.pnlTransactions.Controls.Add(this.tblTransactions);
            this.pnlTransactions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTransactions.Location = new System.Drawing.Point(0, 0);
            this.pnlTransactions.Name = "pnlTransactions";
            this.pnlTransactions.Size = new System.Drawing.Size(1328, 210);
            this.pnlTransactions.TabIndex = 0;
            // 
            // tblTransactions
            // 
            this.tblTransactions.AllowUserToAddRows = false;
            this.tblTransactions.AllowUserToDeleteRows = false;
            this.tblTransactions.AllowUserToOrderColumns = true;
            this.tblTransactions.AutoGenerateColumns = false;
            this.tblTransactions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.tblTransactions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tblTransactions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.transDateDataGridViewTextBoxColumn,
            this.transDate,
            this.counterNoDataGridViewTextBoxColumn,
            this.tellerNoDataGridViewTextBoxColumn,
            this.memberNoDataGridViewTextBoxColumn,
            this.memberNameDataGridViewTextBoxColumn,
            this.transTypeDataGridViewTextBoxColumn,
            this.valueDataGridViewTextBoxColumn,
            this.tenderedDataGridViewTextBoxColumn,
            this.changeDataGridViewTextBoxColumn,
            this.cashWithdrawnDataGridViewTextBoxColumn,
            this.chequeWithdrawnDataGridViewTextBoxColumn,
            this.nsuk});
            this.tblTransactions.ContextMenuStrip = this.mnuTransaction;
            this.tblTransactions.DataSource = this.transactionLightBindingSource;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Yellow;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tblTransactions.DefaultCellStyle = dataGridViewCellStyle1;
            this.tblTransactions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblTransactions.Location = new System.Drawing.Point(0, 0);
            this.tblTransactions.MultiSelect = false;
            this.tblTransactions.Name = "tblTransactions";
            this.tblTransactions.ReadOnly = true;
            this.tblTransactions.RowHeadersVisible = false;
            this.tblTransactions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tblTransactions.Size = new System.Drawing.Size(1328, 210);
            this.tblTransactions.TabIndex = 0;
            this.tblTransactions.Click += new System.EventHandler(this.tblTransactions_Click);
            this.tblTransactions.DoubleClick += new System.EventHandler(this.tblTransactions_DoubleClick);
            this.tblTransactions.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tblTransactions_MouseDown);
            // 
            // transDateDataGridViewTextBoxColumn
            // 
            this.transDateDataGridViewTextBoxColumn.DataPropertyName = "transDate";
            dataGridViewCellStyle2.Format = "d";
            dataGridViewCellStyle2.NullValue = null;
            this.transDateDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.transDateDataGridViewTextBoxColumn.HeaderText = "Date";
            this.transDateDataGridViewTextBoxColumn.Name = "transDateDataGridViewTextBoxColumn";
            this.transDateDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // transDate
            // 
            this.transDate.DataPropertyName = "transDate";
            dataGridViewCellStyle3.Format = "T";
            dataGridViewCellStyle3.NullValue = null;
            this.transDate.DefaultCellStyle = dataGridViewCellStyle3;
            this.transDate.HeaderText = "Time";
            this.transDate.Name = "transDate";
            this.transDate.ReadOnly = true;
            // 
            // counterNoDataGridViewTextBoxColumn
            // 
            this.counterNoDataGridViewTextBoxColumn.DataPropertyName = "counterNo";
            this.counterNoDataGridViewTextBoxColumn.HeaderText = "Counter";
            this.counterNoDataGridViewTextBoxColumn.Name = "counterNoDataGridViewTextBoxColumn";
            this.counterNoDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // tellerNoDataGridViewTextBoxColumn
            // 
            this.tellerNoDataGridViewTextBoxColumn.DataPropertyName = "tellerNo";
            this.tellerNoDataGridViewTextBoxColumn.HeaderText = "Teller";
            this.tellerNoDataGridViewTextBoxColumn.Name = "tellerNoDataGridViewTextBoxColumn";
            this.tellerNoDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // memberNoDataGridViewTextBoxColumn
            // 
            this.memberNoDataGridViewTextBoxColumn.DataPropertyName = "memberNo";
            this.memberNoDataGridViewTextBoxColumn.HeaderText = "Member #";
            this.memberNoDataGridViewTextBoxColumn.Name = "memberNoDataGridViewTextBoxColumn";
            this.memberNoDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // memberNameDataGridViewTextBoxColumn
            // 
            this.memberNameDataGridViewTextBoxColumn.DataPropertyName = "memberName";
            this.memberNameDataGridViewTextBoxColumn.HeaderText = "Member Name";
            this.memberNameDataGridViewTextBoxColumn.Name = "memberNameDataGridViewTextBoxColumn";
            this.memberNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // transTypeDataGridViewTextBoxColumn
            // 
            this.transTypeDataGridViewTextBoxColumn.DataPropertyName = "transType";
            this.transTypeDataGridViewTextBoxColumn.HeaderText = "Type";
            this.transTypeDataGridViewTextBoxColumn.Name = "transTypeDataGridViewTextBoxColumn";
            this.transTypeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // valueDataGridViewTextBoxColumn
            // 
            this.valueDataGridViewTextBoxColumn.DataPropertyName = "value";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N2";
            dataGridViewCellStyle4.NullValue = "0.00";
            this.valueDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.valueDataGridViewTextBoxColumn.HeaderText = "Value";
            this.valueDataGridViewTextBoxColumn.Name = "valueDataGridViewTextBoxColumn";
            this.valueDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // tenderedDataGridViewTextBoxColumn
            // 
            this.tenderedDataGridViewTextBoxColumn.DataPropertyName = "tendered";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = "0.00";
            this.tenderedDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.tenderedDataGridViewTextBoxColumn.HeaderText = "Tendered";
            this.tenderedDataGridViewTextBoxColumn.Name = "tenderedDataGridViewTextBoxColumn";
            this.tenderedDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // changeDataGridViewTextBoxColumn
            // 
            this.changeDataGridViewTextBoxColumn.DataPropertyName = "change";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N2";
            dataGridViewCellStyle6.NullValue = "0.00";
            this.changeDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.changeDataGridViewTextBoxColumn.HeaderText = "Change";
            this.changeDataGridViewTextBoxColumn.Name = "changeDataGridViewTextBoxColumn";
            this.changeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // cashWithdrawnDataGridViewTextBoxColumn
            // 
            this.cashWithdrawnDataGridViewTextBoxColumn.DataPropertyName = "cashWithdrawn";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            dataGridViewCellStyle7.NullValue = "0.00";
            this.cashWithdrawnDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle7;
            this.cashWithdrawnDataGridViewTextBoxColumn.HeaderText = "Cash WD";
            this.cashWithdrawnDataGridViewTextBoxColumn.Name = "cashWithdrawnDataGridViewTextBoxColumn";
            this.cashWithdrawnDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // chequeWithdrawnDataGridViewTextBoxColumn
            // 
            this.chequeWithdrawnDataGridViewTextBoxColumn.DataPropertyName = "chequeWithdrawn";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N2";
            dataGridViewCellStyle8.NullValue = "0.00";
            this.chequeWithdrawnDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle8;
            this.chequeWithdrawnDataGridViewTextBoxColumn.HeaderText = "Cheque WD";
            this.chequeWithdrawnDataGridViewTextBoxColumn.Name = "chequeWithdrawnDataGridViewTextBoxColumn";
            this.chequeWithdrawnDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // nsuk
            // 
            this.nsuk.DataPropertyName = "nsuk";
            this.nsuk.HeaderText = "nsuk";
            this.nsuk.Name = "nsuk";
            this.nsuk.ReadOnly = true;
            this.nsuk.Visible = false;
            // 
            // mnuTransaction
            // 
            this.mnuTransaction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniTransSummary,
            this.mniTransRecord});
            this.mnuTransaction.Name = "mnuTransaction";
            this.mnuTransaction.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.mnuTransaction.Size = new System.Drawing.Size(126, 48);
            // 
            // mniTransSummary
            // 
            this.mniTransSummary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mniTransSummary.Name = "mniTransSummary";
            this.mniTransSummary.Size = new System.Drawing.Size(125, 22);
            this.mniTransSummary.Text = "Summary";
            this.mniTransSummary.Click += new System.EventHandler(this.mniTransSummary_Click);
            // 
            // mniTransRecord
            // 
            this.mniTransRecord.Name = "mniTransRecord";
            this.mniTransRecord.Size = new System.Drawing.Size(125, 22);
            this.mniTransRecord.Text = "Record";
            this.mniTransRecord.Click += new System.EventHandler(this.mniTransRecord_Click);
            // 
            // transactionLightBindingSource
            // 
            this.transactionLightBindingSource.DataSource = typeof(Midanex.Service.Transaction.transactionLight);
            // 
            // tabMonitor
            // 
            this.tabMonitor.BackColor = System.Drawing.Color.Gray;
            this.tabMonitor.Controls.Add(this._monitorVideoPanel);
            this.tabMonitor.Controls.Add(this.panel2);
            this.tabMonitor.Location = new System.Drawing.Point(4, 22);
            this.tabMonitor.Name = "tabMonitor";
            this.tabMonitor.Padding = new System.Windows.Forms.Padding(3);
            this.tabMonitor.Size = new System.Drawing.Size(1334, 838);
            this.tabMonitor.TabIndex = 1;
            this.tabMonitor.Text = "Multi View";
            this.tabMonitor.UseVisualStyleBackColor = true;
            // 
            // _monitorVideoPanel
            // 
            this._monitorVideoPanel.BackColor = System.Drawing.Color.Gray;
            this._monitorVideoPanel.ChooserVisible = true;
            this._monitorVideoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._monitorVideoPanel.FromDate = new System.DateTime(((long)(0)));
            this._monitorVideoPanel.Location = new System.Drawing.Point(203, 3);
            this._monitorVideoPanel.Name = "_monitorVideoPanel";
            this._monitorVideoPanel.Size = new System.Drawing.Size(1128, 832);
            this._monitorVideoPanel.TabIndex = 1;
            this._monitorVideoPanel.Transaction = null;
            this._monitorVideoPanel.UseBackground = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnStartMonitorPlay);
            this.panel2.Controls.Add(this._lblMonitorFrom);
            this.panel2.Controls.Add(this._monitorFromTime);
            this.panel2.Controls.Add(this._cboPlayMode);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.MaximumSize = new System.Drawing.Size(200, 0);
            this.panel2.MinimumSize = new System.Drawing.Size(200, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(200, 832);
            this.panel2.TabIndex = 0;
            // 
            // btnStartMonitorPlay
            // 
            this.btnStartMonitorPlay.Image = global::Midanex.Properties.Resources.media_play_green;
            this.btnStartMonitorPlay.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnStartMonitorPlay.Location = new System.Drawing.Point(6, 101);
            this.btnStartMonitorPlay.Name = "btnStartMonitorPlay";
            this.btnStartMonitorPlay.Size = new System.Drawing.Size(48, 23);
            this.btnStartMonitorPlay.TabIndex = 3;
            this.btnStartMonitorPlay.Text = "Go";
            this.btnStartMonitorPlay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStartMonitorPlay.UseVisualStyleBackColor = true;
            this.btnStartMonitorPlay.Click += new System.EventHandler(this.btnStartMonitorPlay_Click);
            // 
            // _lblMonitorFrom
            // 
            this._lblMonitorFrom.AutoSize = true;
            this._lblMonitorFrom.Enabled = false;
            this._lblMonitorFrom.Location = new System.Drawing.Point(3, 49);
            this._lblMonitorFrom.Name = "_lblMonitorFrom";
            this._lblMonitorFrom.Size = new System.Drawing.Size(63, 13);
            this._lblMonitorFrom.TabIndex = 2;
            this._lblMonitorFrom.Text = "Select Time";
            this._lblMonitorFrom.Visible = false;
            // 
            // _monitorFromTime
            // 
            this._monitorFromTime.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            this._monitorFromTime.Enabled = false;
            this._monitorFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._monitorFromTime.Location = new System.Drawing.Point(6, 65);
            this._monitorFromTime.Name = "_monitorFromTime";
            this._monitorFromTime.Size = new System.Drawing.Size(148, 20);
            this._monitorFromTime.TabIndex = 1;
            this._monitorFromTime.Value = new System.DateTime(2008, 8, 17, 0, 0, 0, 0);
            this._monitorFromTime.Visible = false;
            // 
            // _cboPlayMode
            // 
            this._cboPlayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboPlayMode.Enabled = false;
            this._cboPlayMode.FormattingEnabled = true;
            this._cboPlayMode.Items.AddRange(new object[] {
            "Play Live",
            "Play From Time"});
            this._cboPlayMode.Location = new System.Drawing.Point(5, 12);
            this._cboPlayMode.Name = "_cboPlayMode";
            this._cboPlayMode.Size = new System.Drawing.Size(121, 21);
            this._cboPlayMode.TabIndex = 0;
            this._cboPlayMode.SelectedIndexChanged += new System.EventHandler(this.cboPlayMode_SelectedIndexChanged);
            // 
            // tabAdmin
            // 
            this.tabAdmin.AutoScroll = true;
            this.tabAdmin.BackColor = System.Drawing.Color.Gray;
            this.tabAdmin.Controls.Add(this.adminTabs);
            this.tabAdmin.Location = new System.Drawing.Point(4, 22);
            this.tabAdmin.Name = "tabAdmin";
            this.tabAdmin.Padding = new System.Windows.Forms.Padding(3);
            this.tabAdmin.Size = new System.Drawing.Size(1334, 838);
            this.tabAdmin.TabIndex = 3;
            this.tabAdmin.Text = "Admin";
            this.tabAdmin.UseVisualStyleBackColor = true;
            // 
            // adminTabs
            // 
            this.adminTabs.Controls.Add(this.tabParams);
            this.adminTabs.Controls.Add(this.tabUsers);
            this.adminTabs.Controls.Add(this.tabCounters);
            this.adminTabs.Controls.Add(this.tabDVR);
            this.adminTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.adminTabs.Location = new System.Drawing.Point(3, 3);
            this.adminTabs.Name = "adminTabs";
            this.adminTabs.SelectedIndex = 0;
            this.adminTabs.Size = new System.Drawing.Size(1328, 832);
            this.adminTabs.TabIndex = 0;
            this.adminTabs.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.adminTabs_Selecting);
            // 
            // tabParams
            // 
            this.tabParams.BackColor = System.Drawing.Color.Gray;
            this.tabParams.Controls.Add(this._pnlParams);
            this.tabParams.Location = new System.Drawing.Point(4, 22);
            this.tabParams.Name = "tabParams";
            this.tabParams.Padding = new System.Windows.Forms.Padding(3);
            this.tabParams.Size = new System.Drawing.Size(1320, 806);
            this.tabParams.TabIndex = 0;
            this.tabParams.Text = "Params";
            // 
            // _pnlParams
            // 
            this._pnlParams.AutoScroll = true;
            this._pnlParams.BackColor = System.Drawing.Color.Gray;
            this._pnlParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlParams.Location = new System.Drawing.Point(3, 3);
            this._pnlParams.Name = "_pnlParams";
            this._pnlParams.Size = new System.Drawing.Size(1314, 800);
            this._pnlParams.TabIndex = 0;
            // 
            // tabUsers
            // 
            this.tabUsers.BackColor = System.Drawing.Color.Gray;
            this.tabUsers.Controls.Add(this._pnlUserManagement);
            this.tabUsers.Location = new System.Drawing.Point(4, 22);
            this.tabUsers.Name = "tabUsers";
            this.tabUsers.Padding = new System.Windows.Forms.Padding(3);
            this.tabUsers.Size = new System.Drawing.Size(1320, 806);
            this.tabUsers.TabIndex = 1;
            this.tabUsers.Text = "Users";
            this.tabUsers.Enter += new System.EventHandler(this.tabUsers_Enter);
            // 
            // _pnlUserManagement
            // 
            this._pnlUserManagement.BackColor = System.Drawing.Color.Gray;
            this._pnlUserManagement.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlUserManagement.Location = new System.Drawing.Point(3, 3);
            this._pnlUserManagement.MinimumSize = new System.Drawing.Size(640, 480);
            this._pnlUserManagement.Name = "_pnlUserManagement";
            this._pnlUserManagement.Size = new System.Drawing.Size(1314, 800);
            this._pnlUserManagement.TabIndex = 0;
            // 
            // tabCounters
            // 
            this.tabCounters.AutoScroll = true;
            this.tabCounters.BackColor = System.Drawing.Color.Gray;
            this.tabCounters.Controls.Add(this._pnlCounterManagement);
            this.tabCounters.Location = new System.Drawing.Point(4, 22);
            this.tabCounters.Name = "tabCounters";
            this.tabCounters.Size = new System.Drawing.Size(1320, 806);
            this.tabCounters.TabIndex = 2;
            this.tabCounters.Text = "Counters";
            this.tabCounters.Enter += new System.EventHandler(this.tabCounters_Enter);
            // 
            // _pnlCounterManagement
            // 
            this._pnlCounterManagement.BackColor = System.Drawing.Color.Gray;
            this._pnlCounterManagement.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlCounterManagement.Location = new System.Drawing.Point(0, 0);
            this._pnlCounterManagement.MinimumSize = new System.Drawing.Size(640, 480);
            this._pnlCounterManagement.Name = "_pnlCounterManagement";
            this._pnlCounterManagement.Size = new System.Drawing.Size(1320, 806);
            this._pnlCounterManagement.TabIndex = 0;
            // 
            // tabDVR
            // 
            this.tabDVR.AutoScroll = true;
            this.tabDVR.AutoScrollMinSize = new System.Drawing.Size(640, 480);
            this.tabDVR.BackColor = System.Drawing.Color.Gray;
            this.tabDVR.Controls.Add(this._pnlDvrContainer);
            this.tabDVR.Location = new System.Drawing.Point(4, 22);
            this.tabDVR.Name = "tabDVR";
            this.tabDVR.Size = new System.Drawing.Size(1320, 806);
            this.tabDVR.TabIndex = 3;
            this.tabDVR.Text = "DVR";
            this.tabDVR.Enter += new System.EventHandler(this.tabDVR_Enter);
            // 
            // _pnlDvrContainer
            // 
            this._pnlDvrContainer.AutoSize = true;
            this._pnlDvrContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._pnlDvrContainer.Controls.Add(this.dvrManagementPanel1);
            this._pnlDvrContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlDvrContainer.Location = new System.Drawing.Point(0, 0);
            this._pnlDvrContainer.Name = "_pnlDvrContainer";
            this._pnlDvrContainer.Size = new System.Drawing.Size(1320, 806);
            this._pnlDvrContainer.TabIndex = 0;
            // 
            // dvrManagementPanel1
            // 
            this.dvrManagementPanel1.BackColor = System.Drawing.Color.Gray;
            this.dvrManagementPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dvrManagementPanel1.Location = new System.Drawing.Point(0, 0);
            this.dvrManagementPanel1.MinimumSize = new System.Drawing.Size(640, 480);
            this.dvrManagementPanel1.Name = "dvrManagementPanel1";
            this.dvrManagementPanel1.Size = new System.Drawing.Size(1320, 806);
            this.dvrManagementPanel1.TabIndex = 0;
            // 
            // timerDownload
            // 
            this.timerDownload.Tick += new System.EventHandler(this.timerDownload_Tick);
            // 
            // axGVSinglePlayer1
            // 
            this.axGVSinglePlayer1.Enabled = true;
            this.axGVSinglePlayer1.Location = new System.Drawing.Point(226, 319);
            this.axGVSinglePlayer1.Name = "axGVSinglePlayer1";
            this.axGVSinglePlayer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axGVSinglePlayer1.OcxState")));
            this.axGVSinglePlayer1.Size = new System.Drawing.Size(177, 83);
            this.axGVSinglePlayer1.TabIndex = 21;
            // 
            // ApplicationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1342, 864);
            this.Controls.Add(this.tabControl1);
            this.Name = "ApplicationForm";
            this.Text = "Midanex : HIKVision Release";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ApplicationForm_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabQuery.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.pnlQuery.PerformLayout();
            this.pnlChooser.ResumeLayout(false);
            this.pnlTransactions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tblTransactions)).EndInit();
            this.mnuTransaction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.transactionLightBindingSource)).EndInit();
            this.tabMonitor.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tabAdmin.ResumeLayout(false);
            this.adminTabs.ResumeLayout(false);
            this.tabParams.ResumeLayout(false);
            this.tabUsers.ResumeLayout(false);
            this.tabCounters.ResumeLayout(false);
            this.tabDVR.ResumeLayout(false);
            this.tabDVR.PerformLayout();
            this._pnlDvrContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axGVSinglePlayer1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Container for the context menu, binding source and timer, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabQuery;
        private System.Windows.Forms.TabPage tabMonitor;
        private System.Windows.Forms.TabPage tabAdmin;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Panel pnlQuery;
        private System.Windows.Forms.Panel pnlChooser;
        private System.Windows.Forms.Panel pnlTransactions;
        /// <summary>
        /// Single-select, full-row, read-only grid. LoadTransaction reads its hidden nsuk column by
        /// name.
        /// </summary>
        private System.Windows.Forms.DataGridView tblTransactions;
        /// <summary>
        /// Typed to transactionLight in the designer so the columns bind before any data arrives.
        /// ReadTransactions replaces its DataSource with each result list.
        /// </summary>
        private System.Windows.Forms.BindingSource transactionLightBindingSource;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// The form uses DateTime.MinValue as the empty value of both pickers, both for reset and
        /// for the query.
        /// </summary>
        private Midanex.util.NullableDateTimePicker dateTo;
        private Midanex.util.NullableDateTimePicker dateFrom;
        private System.Windows.Forms.Label label8;
        private Midanex.util.NumericTextBox txtLowVal;
        private Midanex.util.NumericTextBox txtHighVal;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cboTransType;
        private System.Windows.Forms.ComboBox cboCounter;
        private System.Windows.Forms.ComboBox cboTeller;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtMemberName;
        private System.Windows.Forms.TextBox txtMemberNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Holds the loaded transaction that play, summary and record share, and it is the layout
        /// the window-state handler resets to 2.
        /// </summary>
        private Midanex.video.VideoLayoutControl _videoChooser;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label _lblMonitorFrom;
        private System.Windows.Forms.DateTimePicker _monitorFromTime;
        private System.Windows.Forms.ComboBox _cboPlayMode;
        private System.Windows.Forms.Button btnStartMonitorPlay;
        /// <summary>
        /// Multi View panel. Its layout survives maximize and restore, and
        /// btnStartMonitorPlay_Click drives its playback.
        /// </summary>
        private Midanex.video.VideoLayoutControl _monitorVideoPanel;
        private System.Windows.Forms.TabControl adminTabs;
        private System.Windows.Forms.TabPage tabParams;
        private System.Windows.Forms.TabPage tabUsers;
        private System.Windows.Forms.TabPage tabCounters;
        private System.Windows.Forms.TabPage tabDVR;
        private Midanex.ui.ParamsPanel _pnlParams;
        private Midanex.ui.CounterManagementPanel _pnlCounterManagement;
        private System.Windows.Forms.Panel _pnlDvrContainer;
        private Midanex.ui.DVRManagementPanel dvrManagementPanel1;
        private Midanex.ui.UserManagementPanel _pnlUserManagement;
        private System.Windows.Forms.ContextMenuStrip mnuTransaction;
        private System.Windows.Forms.ToolStripMenuItem mniTransSummary;
        private System.Windows.Forms.ToolStripMenuItem mniTransRecord;
        private System.Windows.Forms.DataGridViewTextBoxColumn transDateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn transDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn counterNoDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn tellerNoDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn memberNoDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn memberNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn transTypeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn tenderedDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn changeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn cashWithdrawnDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn chequeWithdrawnDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nsuk;
        /// <summary>
        /// Single player used by LoginSuccess, button1_Click_1 and button2_Click.
        /// </summary>
        private AxGVSINGLEPLAYERLib.AxGVSinglePlayer axGVSinglePlayer1;
        /// <summary>
        /// Polls the active download once a second while enabled.
        /// </summary>
        private System.Windows.Forms.Timer timerDownload;

    }
}
