/*
 * Arranges a grid of VideoPlayer panes (1, 2, 4, 6, 9 or 16) and drives them all from one toolbar
 * for live viewing, transaction playback and recording. Each layout change stops and disposes the
 * old panes and builds new ones. Channels come from _channels, and any gap is filled with the
 * first unused entry of _availableChannels, which ConnectionListener loads on connect. Setting
 * Transaction stores a start time and flags whether HandlePlay or RecordTransaction must first
 * reload the camera list from the transaction service. _playing, _paused, _livePlay and the two
 * speed counters are shared by every toolbar handler, and HandleMediaButtonState must run after
 * each change so icons and enabled flags match them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Midanex.util;
using Midanex.Service.Transaction;
using Midanex.Service;

namespace Midanex.video
{
    public class VideoLayoutControl : UserControl
    {
        /// <summary>
        /// One channel per pane, indexed by the pane's position in _videoLayout.Controls; a null
        /// entry means that pane shows nothing. HandleChangeLayout appends entries when a layout
        /// has more panes than this list.
        /// </summary>
        private List<string> _channels;
        /// <summary>
        /// Channel list fetched from ConnectionHelper on connect; entry i corresponds to slot i + 1
        /// of the ChannelState array given to each pane.
        /// </summary>
        private List<string> _availableChannels;
        /// <summary>
        /// Pane count last accepted by SetLayout; reused to rebuild the same grid after a resize or
        /// when the chooser panel is shown or hidden.
        /// </summary>
        public int _currentLayout;

        private bool _playing; //Are we in the playback state or just live displaying??
        private bool _livePlay; //Are we live playing??
        /// <summary>
        /// Only meaningful while _playing is true; HandlePause flips it and HandleStop clears it.
        /// </summary>
        private bool _paused;

        /// <summary>
        /// A value of DateTime.MinValue means live viewing: HandlePlay sets _livePlay from exactly
        /// that test.
        /// </summary>
        public DateTime FromDate { get { return _fromDate; } set { _fromDate = value; } }

        /// <summary>
        /// btnMediaFwd stops raising _playbackSpeed once it reaches MAX_FORWARD_SPEED (3).
        /// </summary>
        private static int MAX_FORWARD_SPEED = 3;
        private static int MAX_REWIND_SPEED = -3;
        /// <summary>
        /// Slow motion runs at counter values 1 and 2; HandleButtonAction wraps the counter back to
        /// 0 once it passes this value.
        /// </summary>
        private static int MAX_SLOWMOTION_SPEED = 2;
        /// <summary>
        /// Seconds skipped back by btnSkipBack when slow motion is not active.
        /// </summary>
        private static int SKIP_SECONDS = 10;
        private static int FORWARDS = 0;
        private static int BACKWARDS = 1;
        /// <summary>
        /// Keyed by the radio button's Name; the "x" prefixed key holds the image for the checked
        /// state, so btn4 shows "btn4" when unchecked and "xbtn4" when checked.
        /// </summary>
        private Dictionary<string, System.Drawing.Image> _buttonIcons = new Dictionary<string, System.Drawing.Image>();
        /// <summary>
        /// Filled in the constructor in the order 1, 2, 4, 6, 9, 16; SetLayout finds the button to
        /// check by comparing its Tag with the layout number.
        /// </summary>
        private RadioButton[] _chooserButtons = new RadioButton[6];

        /// <summary>
        /// 0 is normal speed, raised by the forward button up to 3 and lowered by the rewind
        /// button, which resets it to 0 instead of letting it go negative.
        /// </summary>
        private int _playbackSpeed;
        /// <summary>
        /// Counts slow-motion clicks since the last pause, stop or wrap; any value above 0 also
        /// changes what the skip-back button does.
        /// </summary>
        private int _slowMotionSpeed;
        /// <summary>
        /// Toolbar icons swapped by HandleMediaButtonState as the play state changes.
        /// </summary>
        private Image _iconPlay;
        private Image _iconStop;
        private Image _iconPause;
        private Image _iconRew;
        private Image _iconFF;
        private Image _iconStepForward;
        private Image _iconStepBack;
        private DateTime _fromDate = DateTime.MinValue;


        /// <summary>
        /// Parent form size last seen, so SetResizeLayout can skip a rebuild when ResizeEnd fires
        /// without the size having changed.
        /// </summary>
        private int formHeight;
        private int formWidth;

        private bool _useBackground;
        /// <summary>
        /// Turning this on applies the two background images at once on the UI thread. Turning it
        /// off only stores the flag; the images are cleared the next time SetBackgrounds runs,
        /// which happens on each layout change.
        /// </summary>
        public bool UseBackground
        {
            get { return _useBackground; }
            set
            {
                _useBackground = value;
                if (_useBackground)
                {
                    _videoLayout.SuspendLayout();

                    // Invoke runs SetBackgrounds on the UI thread and blocks the caller until it
                    // has finished.
                    if (InvokeRequired)
                        Invoke((MethodInvoker)(SetBackgrounds));
                    else
                        SetBackgrounds();

                    _videoLayout.ResumeLayout();
                }
            }
        }

        private transactionLight _transaction;
        /// <summary>
        /// True when the current transaction has a different counterId from the previous one, or
        /// there was none; HandlePlay and RecordTransaction reload the camera list only then.
        /// </summary>
        private bool _setChannelsReqd = false;
        private object lockControls = new object();

        /// <summary>
        /// Assigns channels to panes by position; panes past the end of the list get null. It does
        /// not refresh ChannelState, so menus still show the previous in-use marks.
        /// </summary>
        public List<string> Channels
        {
            set
            {
                Logging.Log("Setting channels");
                _channels = value;
                _videoLayout.SuspendLayout();
                int c = 0;
                foreach (VideoPlayer player in _videoLayout.Controls) 
                {
                    // With 4 panes and a list of 2 channels, panes 0 and 1 get those channels and
                    // panes 2 and 3 get null.
                    player.Channel = _channels != null && c < _channels.Count && _channels[c] != null ? _channels[c] : null;
                    c++;
                }
                _videoLayout.ResumeLayout();
            }
        }

        /// <summary>
        /// Setting a transaction prepares playback but starts nothing; PlayTransaction or
        /// RecordTransaction act on it afterwards.
        /// </summary>
        public transactionLight Transaction
        {
            get
            {
                return _transaction;
            }
            set
            {
                if (value != null)
                {
                    // Selecting a transaction with the same nsuk returns before the button
                    // refresh, leaving the current playback state and start time untouched.
                    if (_transaction != null && _transaction.nsuk == value.nsuk)
                        return;

                    // Transactions sharing a counterId use the same cameras, so the service is
                    // queried again only when the counterId changes.
                    _setChannelsReqd = _transaction == null || !(_transaction.counterId == value.counterId);

                    _transaction = value;
                    // TimeSpan(0, 0, Preroll) is hours, minutes, seconds, so Preroll counts
                    // seconds here: a transDate of 10:00:00 with Preroll 30 gives a start of
                    // 09:59:30.
                    _fromDate = _transaction.transDate.Subtract(new TimeSpan(0, 0, Context.Instance.Preroll));
                }
                else
                {
                    // Clearing the transaction puts the control back into live mode, because
                    // _fromDate returns to MinValue.
                    _transaction = null;
                    _fromDate = DateTime.MinValue;
                    _setChannelsReqd = false;
                }

                // Button states based on the transaction state
                if (toolStrip1.InvokeRequired)
                    toolStrip1.Invoke((MethodInvoker)(HandleMediaButtonState));
                else
                    HandleMediaButtonState();
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke, which blocks the caller until the delegate
        /// finishes. Panes stay in the grid; only those that have child controls are stopped and
        /// disposed, and each one is relabelled.
        /// </summary>
        public void RemoveAllControls()
        {
            Invoke((MethodInvoker)delegate
            {
                _videoLayout.SuspendLayout();
                int c = 0;
                foreach (Control ctl in GetPlayers())
                {
                    ctl.Text = "No Channel";
                    if (ctl.HasChildren)
                    {
                        Logging.Log("Destroy pane " + c);
                        ((VideoPlayer)ctl).StopAndDispose();
                    }
                }
                _videoLayout.ResumeLayout();
            });
        }

        /// <summary>
        /// Starts with two panes side by side (layout 2).
        /// </summary>
        public VideoLayoutControl() : this(2)
        {
        }

        private bool _chooserVisible = true;
        /// <summary>
        /// Showing or hiding the panel raises its VisibleChanged event, whose handler re-runs
        /// SetLayout so the panes fill the new width.
        /// </summary>
        public bool ChooserVisible
        {
            get
            {
                return _chooserVisible;
            }
            set
            {
                _chooserVisible = value; 
                if (InvokeRequired)
                    Invoke((MethodInvoker)(delegate {
                        _pnlChooser.Visible = _chooserVisible;
                    }));
                else
                    _pnlChooser.Visible = _chooserVisible;
            }
        }
        /// <summary>
        /// InitializeComponent must run first, because the chooser array and the icon lookups use
        /// the controls it creates. SetLayout then builds the panes before HandleMediaButtonState
        /// reads _channels to decide whether Play is enabled.
        /// </summary>
        public VideoLayoutControl(int initialLayout)
        {
            InitializeComponent();

            _chooserButtons[0] = btn1;
            _chooserButtons[1] = btn2;
            _chooserButtons[2] = btn4;
            _chooserButtons[3] = btn6;
            _chooserButtons[4] = btn9;
            _chooserButtons[5] = btn16;

            _buttonIcons["btn1"] =  Midanex.Properties.Resources._1screen;
            _buttonIcons["xbtn1"] = Midanex.Properties.Resources._1screen_shad;
            _buttonIcons["btn2"] =  Midanex.Properties.Resources._2screen;
            _buttonIcons["xbtn2"] = Midanex.Properties.Resources._2screen_shad;
            _buttonIcons["btn4"] =  Midanex.Properties.Resources._4screen;
            _buttonIcons["xbtn4"] = Midanex.Properties.Resources._4screen_shad;
            _buttonIcons["btn6"] =  Midanex.Properties.Resources._6screen;
            _buttonIcons["xbtn6"] = Midanex.Properties.Resources._6screen_shad;
            _buttonIcons["btn9"] =  Midanex.Properties.Resources._9screen;
            _buttonIcons["xbtn9"] = Midanex.Properties.Resources._9screen_shad;
            _buttonIcons["btn16"] =  Midanex.Properties.Resources._16screen;
            _buttonIcons["xbtn16"] = Midanex.Properties.Resources._16screen_shad;

            _iconPlay = Midanex.Properties.Resources.media_play;
            _iconStop = Midanex.Properties.Resources.media_stop;
            _iconPause = Midanex.Properties.Resources.media_pause;
            _iconRew = Midanex.Properties.Resources.media_rewind;
            _iconFF = Midanex.Properties.Resources.media_fast_forward;
            _iconStepForward = Midanex.Properties.Resources.media_step_forward;
            _iconStepBack = Midanex.Properties.Resources.media_step_back;

            // Each button starts with the icon for its current checked state. Click switches the
            // layout, and CheckedChanged swaps the icon.
            foreach (RadioButton btn in _chooserButtons)
            {
                btn.Image = _buttonIcons[(btn.Checked ? "x" : "") + btn.Name];
                btn.Click += HandleSelectLayout;
                btn.CheckedChanged += HandleCheckedChanged;
            }

            // checkButton is true so the radio button matching initialLayout gets checked, which
            // in turn swaps in its "x" icon.
            SetLayout(initialLayout, true);

            HandleMediaButtonState();

            // These sizes are captured again by SetResizeEndEvent once the control is hosted on a
            // form.
            if (this.ParentForm != null)
            {
                formHeight = this.ParentForm.Height;
                formWidth = this.ParentForm.Width;
            }
        }

        /// <summary>
        /// Radio buttons in the same group box uncheck each other, so this runs for both the newly
        /// checked and the newly unchecked button and updates both icons.
        /// </summary>
        private void HandleCheckedChanged(object sender, EventArgs e)
        {
            RadioButton btn = (RadioButton)sender;
            btn.Image = _buttonIcons[(btn.Checked ? "x" : "") + btn.Name];
        }

        /// <summary>
        /// The Tag holds the layout number as a string, so "9" selects the 3x3 grid.
        /// </summary>
        private void HandleSelectLayout(object sender, EventArgs e)
        {
            SetLayout(Convert.ToInt32(((RadioButton)sender).Tag));
        }

        /// <summary>
        /// Must be called once the control sits on a form, because ParentForm is dereferenced. Each
        /// call subscribes the handler again.
        /// </summary>
        public void SetResizeEndEvent()
        {
            formHeight = this.ParentForm.Height;
            formWidth = this.ParentForm.Width;
            this.ParentForm.ResizeEnd += new EventHandler(SetResizeLayout);
        }

        /// <summary>
        /// Form.ResizeEnd is also raised when the user finishes moving the form; comparing the
        /// sizes avoids tearing down and rebuilding the panes on a plain move.
        /// </summary>
        public void SetResizeLayout(object sender, EventArgs e)
        {
            if (formWidth != this.ParentForm.Width || formHeight != this.ParentForm.Height)
            {
                SetLayout(_currentLayout);
                formHeight = this.ParentForm.Height;
                formWidth = this.ParentForm.Width;
            }
        }

        public void SetLayout(int layout)
        {
            SetLayout(layout, false);
        }

        /// <summary>
        /// Maps a pane count to a grid: 1 gives 1x1, 2 gives 1 row by 2 columns, 4 gives 2x2, 9
        /// gives 3x3 and 16 gives 4x4. For 6, a 3x3 grid is used with the first pane spanning 2x2.
        /// The cell sizes passed here are replaced by sizes computed from the control's current
        /// size.
        /// </summary>
        public void SetLayout(int layout, bool checkButton)
        {
            switch (layout)
            {
                case 1:
                    HandleChangeLayout(1, 844, 696);
                    break;
                case 2:
                    HandleChangeLayout(1, 2, 462, 381);
                    break;
                case 4:
                    HandleChangeLayout(2, 462, 381);
                    break;
                case 6:
                    HandleChangeLayout(3, 3, 310, 250, true);
                    break;
                case 9:
                    HandleChangeLayout(3, 310, 250);
                    break;
                case 16:
                    HandleChangeLayout(4, 240, 195);
                    break;
                default:
                    // An unknown count shows a message and returns before _currentLayout or any
                    // button is changed.
                    MessageBox.Show("Invalid layout '" + layout + "'");
                    return;

            }

            // Button clicks pass false, because the clicked button is already checked.
            if (checkButton)
            {
                foreach (RadioButton btn in _chooserButtons)
                {
                    if (Convert.ToInt32(btn.Tag) == layout)
                    {
                        btn.Checked = true;
                        break;
                    }
                }
            }
            _currentLayout = layout;
        }

        /// <summary>
        /// Stops every pane first, so that HandlePlay starts cleanly from the _fromDate set by the
        /// Transaction setter.
        /// </summary>
        public void PlayTransaction()
        {
            HandleStop();
            HandlePlay(true);
        }

        /// <summary>
        /// Here preroll counts minutes, as TimeSpan(0, preroll, 0) is hours, minutes, seconds. For
        /// example, a transDate of 10:00 with preroll 2 and recordLength 5 records from 09:58 to
        /// 10:03. Nothing happens if no transaction is selected.
        /// </summary>
        public void RecordTransaction(int preroll, string dir, int recordLength, transactionLight trans)
        {
            HandleStop();
            if (_transaction != null)
            {
                DateTime start = _transaction.transDate.Subtract(new TimeSpan(0, preroll, 0));
                DateTime to = start.AddMinutes(recordLength);

                _videoLayout.SuspendLayout();

                // The camera list is built the same way as in HandlePlay. Each entry is
                // "dvrIP:channelNo", and a channel whose DVR is unknown is reported and skipped.
                // If the service throws, the error is shown and the cameras found so far are kept.
                if (_setChannelsReqd)
                {
                    //Get all cameras for the selected transaction from the cameraList in the DB
                    TransactionProxy trProxy = ProxyHelper.Instance.TransactionService;
                    List<string> cameras = new List<string>();
                    try
                    {
                        dvrChannel[] dvrChannels = trProxy.getChannelsForTransaction(_transaction.nsuk);
                        ConnectionHelper cnHelp = ConnectionHelper.Instance;
                        if (dvrChannels != null)
                        {
                            foreach (dvrChannel ch in dvrChannels)
                            {
                                Service.DVR.dvrLight dvr = cnHelp.GetDVR(ch.dvrID);
                                if (dvr == null)
                                    MessageBox.Show("No DVR available for transaction ID=" + _transaction.nsuk);
                                else
                                    cameras.Add(dvr.dvrIP + ":" + ch.channelNo);
                            }
                        }
                    }
                    catch (WebServiceError wse)
                    {
                        wse.ShowMessage();
                    }

                    Channels = cameras;
                }

                //Evaluate channels for recording
                int c = 0;        
                // Each pane takes the channel at its own position and records the start-to-to
                // window, with trans passed on to it.
                foreach (VideoPlayer player in GetPlayers(true))
                {
                    if (player == null)
                        continue;
                    player.Channel = c < _channels.Count ? _channels[c] : null;
                    player.Record(start, dir, to, trans);
                    c++;
                }
                // The buttons are refreshed while _playing is true. The HandleStop below then
                // stops all panes and clears _playing and _paused.
                _playing = true;
                HandleMediaButtonState();
                _videoLayout.ResumeLayout();

                HandleStop();
            }
        }

        /// <summary>
        /// Raised by a pane when its channel is changed. It stores the new channel in that pane's
        /// slot of _channels, rebuilds the set of channels in use, and pushes a fresh ChannelState
        /// to every pane so each menu can mark channels already shown elsewhere.
        /// </summary>
        private void ChannelChangeListener(object sender, ChannelEventArgs args)
        {
            Dictionary<string, bool> inUse = new Dictionary<string, bool>();
            int i = 0;
            foreach (Control ctl in _videoLayout.Controls)
            {
                // Panes past the end of _channels are not examined, so their channels do not count
                // as in use.
                if (i >= _channels.Count)
                    break;

                if (ctl.Equals(sender))
                {
                    _channels[i] = args.NewChannel;

                    // While playing live, a pane that had no channel before starts playing from
                    // MinValue, which is the live position.
                    if (_playing && args.OldChannel == null && _fromDate == DateTime.MinValue)
                    {
                        ((VideoPlayer)ctl).PlayFrom(_fromDate);
                    }
                }
                string channel = ((VideoPlayer)ctl).Channel;
                if (channel != null)
                    inUse[channel] = true;
                i++;
            }
            // Slot 0 is always true and slot i + 1 tells whether available channel i is free. With
            // available [A, B, C] and A in use, the array is [true, false, true, true].
            bool[] state = new bool[(_availableChannels != null ? _availableChannels.Count + 1 : 1)];
            state[0] = true;
            for (i = 0; _availableChannels != null && i < _availableChannels.Count; i++)
                if (_availableChannels[i] != null)
                    state[i + 1] = !inUse.ContainsKey(_availableChannels[i]);

            foreach (VideoPlayer cw in _videoLayout.Controls)
                cw.ChannelState = state;
        }

        /// <summary>
        /// On Connected, the channel list is fetched and handed to every pane's menu. Then the
        /// first channels are assigned to the panes in order; other event types are ignored.
        /// </summary>
        public void ConnectionListener(object sender, ConnectionEventArgs args)
        {
            if (args != null && args.Type == ConnectionEventArgs.EventType.Connected)
            {
                _availableChannels = ConnectionHelper.Instance.GetChannelList();

                // Shares the lock with the pane-creation loop in HandleChangeLayout, so menu
                // assignment and pane creation do not interleave.
                lock (_videoLayout)
                {
                    foreach (VideoPlayer cw in _videoLayout.Controls)
                        cw.ChannelMenuList = _availableChannels;
                }

                // With 6 panes and 4 channels, all 4 are assigned and the last 2 panes get null.
                // With 4 panes and 6 channels, the first 4 channels are used.
                if (_videoLayout.Controls.Count > _availableChannels.Count)
                    Channels = new List<string>(_availableChannels);
                else
                {
                    List<string> tChannels = new List<string>();
                    for (int c = 0; c < _videoLayout.Controls.Count; c++)
                        tChannels.Add(_availableChannels[c]);

                    Channels = tChannels;
                }
            }
        }

        /// <summary>
        /// Square grid: the same count is used for rows and columns.
        /// </summary>
        private void HandleChangeLayout(int cellCount, int cellWidth, int cellHeight)
        {
            HandleChangeLayout(cellCount, cellCount, cellWidth, cellHeight);
        }

        private void HandleChangeLayout(int rows, int cols, int cellWidth, int cellHeight)
        {
            HandleChangeLayout(rows, cols, cellWidth, cellHeight, false);
        }

        /// <summary>
        /// Tears down all panes and builds rows * cols new ones, minus 3 when the first pane spans
        /// 2x2. Each new pane gets a channel, a listener, a video window size and the shared
        /// ChannelState.
        /// </summary>
        private void HandleChangeLayout(int rows, int cols, int cellWidth, int cellHeight, bool doubleFirst)
        {
            int layoutWidth;
            int layoutHeight;
            // With the chooser shown, its 80-pixel width is taken off the space; the two branches
            // then subtract 40 or 70 pixels of height for the toolbar area.
            if (_pnlChooser.Visible)
            {
                layoutWidth = Width - 80;
                layoutHeight = Height - 40;
            }
            else
            {
                layoutWidth = Width ;
                layoutHeight = Height - 70;
            }

            int margin = 0;

            // Space available per cell, before the aspect ratio is applied.
            layoutWidth /= cols;
            layoutHeight /= rows;
            // Cells keep a 1.21:1 width-to-height ratio within the space per cell. At the default
            // 594x481 with the chooser shown and layout 4, each cell has 257x220. The height
            // limits it, so the cell is 220 high and (int)(220 * 1.21) = 266 wide, which is then
            // clamped to 257.
            if (layoutWidth < layoutHeight)
            {
                cellWidth = layoutWidth - margin;
                cellHeight = (int)((layoutWidth) / 1.21);
            }
            else
                    
            {

                cellHeight = layoutHeight - margin;
                cellWidth = (int)(layoutHeight * 1.21);

                if (cellWidth > layoutWidth)
                {
                    cellWidth = layoutWidth;
                }
            }

            // Width of the spacer label that pushes the media buttons toward the middle: at a
            // width of 594 it is 297 - 240 = 57. It is floored at 0 for narrow controls.
            int seekerwidth = (this.Width / 2) - 240;

            if (seekerwidth < 0)
                seekerwidth = 0;

            
            toolStripLabel1.Size = new Size(seekerwidth, 35);

            // Playback is stopped before the panes are disposed, so no pane is torn down while it
            // is playing.
            HandleStop();

            _videoLayout.SuspendLayout();

            int existingControls = _videoLayout.Controls.Count;
            // For layout 6 the grid has 9 cells; the first pane spans 4 of them, so 9 - 3 = 6
            // panes are created.
            int totalControls = rows * cols;

            if (doubleFirst)
                totalControls -= 3;

            // Remove Controls
            Logging.Log("Removing " + (existingControls - totalControls) + " controls");
            // Walks every existing pane from last to first, detaching ChannelChangeListener before
            // each StopAndDispose call.
            for (int i = existingControls; i > 0 ; i--)
            {
                VideoPlayer player = (VideoPlayer)_videoLayout.Controls[i-1];
                player.ChannelListener = null;
                player.StopAndDispose();
            }

            // Resize Layout panel
           
                _videoLayout.Size = new Size(cellWidth * cols, cellHeight * rows);
          
            // Only the first ColumnCount and RowCount styles apply; they are all equal
            // percentages, so the cells share the space evenly.
            _videoLayout.ColumnCount = cols;
            _videoLayout.RowCount = rows;

            // Iterate over each position on the grid
            // Make sure not to choose an existing channel


            Dictionary<string, bool> inUse = new Dictionary<string, bool>();
            // Seeds the in-use set from whatever panes are still in the grid, so new panes avoid
            // those channels.
            foreach (VideoPlayer vp in _videoLayout.Controls)
            {
                string channel = vp.Channel;
                if (channel != null)
                    inUse[channel] = true;
            }

            lock (_videoLayout)
            {
                // chanptr survives across loop iterations, so each pane that needs a channel
                // continues the scan where the previous one stopped instead of starting from 0.
                int chanptr = 0;
                for (int i = 0; i < totalControls; i++)
                {
                    VideoPlayer player = new VideoPlayer();
                     player.ChannelMenuList = _availableChannels;
                   
                     player.ChannelListener = new ChannelEventHandler(ChannelChangeListener);

                    // Evaluate channel
                    if (_channels != null && i >= _channels.Count)
                    {
                        // Picks the first free channel: with available [A, B, C] and A in use,
                        // pane 2 gets B and pane 3 gets C.
                        string newchan = null;
                        for (; _availableChannels != null && chanptr < _availableChannels.Count && newchan == null; chanptr++)
                        {
                            if (_availableChannels[chanptr] != null && !inUse.ContainsKey(_availableChannels[chanptr]))
                            {
                                newchan = _availableChannels[chanptr];
                                inUse[_availableChannels[chanptr]] = true;
                            }
                        }
                        // A null is added when no channel is free, which keeps _channels aligned
                        // with pane indexes.
                        _channels.Add(newchan);
                    }

                    player.Dock = DockStyle.Fill;
                    // The spanning first pane of layout 6 gets a video window twice as wide and
                    // twice as high as the others.
                    if (doubleFirst && i == 0)
                        player.VideoPlayWndSeek.Size = new Size(cellWidth * 2, cellHeight * 2);
                    else
                        player.VideoPlayWndSeek.Size = new Size(cellWidth, cellHeight);


                    _videoLayout.Controls.Add(player);

                    // When playing live, a new pane with a channel starts at once; when playing
                    // back from a date, panes wait for the next PlayFrom.
                    if (_channels != null && i < _channels.Count)
                    {
                        player.Channel = _channels[i];
                        if (player.Channel != null)
                            inUse[player.Channel] = true;

                        if (_playing && _fromDate == DateTime.MinValue)
                        {
                            player.Play();
                        }
                    }
                    else
                        player.Channel = null;

                }
            }
            // Same in-use array as in ChannelChangeListener, pushed to every new pane so its menu
            // starts correct.
            bool[] state = new bool[(_availableChannels != null ? _availableChannels.Count + 1 : 1)];
            state[0] = true;
            if (_availableChannels != null)
            {
                for (int i = 0; i < _availableChannels.Count; i++)
                    if (_availableChannels[i] != null)
                        state[i + 1] = !inUse.ContainsKey(_availableChannels[i]);
            }
            foreach (VideoPlayer cw in _videoLayout.Controls)
                cw.ChannelState = state;

            // Each valid layout yields at least one pane, so Controls[0] exists; its span is reset
            // to 1 for the layouts that do not double it.
            int span = doubleFirst ? 2 : 1;
            Control control1 = _videoLayout.Controls[0];
            _videoLayout.SetColumnSpan(control1, span);
            _videoLayout.SetRowSpan(control1, span);

            // The new panes get the background images that applied to the old ones.
            SetBackgrounds();
            _videoLayout.ResumeLayout();
        }


        private void HandleChangeLayoutOld(int rows, int cols, int cellWidth, int cellHeight, bool doubleFirst)
        {

            HandleStop();

            _videoLayout.SuspendLayout();

            int existingControls = _videoLayout.Controls.Count;
            int totalControls = rows * cols;

            if (doubleFirst)
                totalControls -= 3;

            if (existingControls > totalControls)
            { // Remove Controls
                Logging.Log("Removing " + (existingControls - totalControls) + " controls");
                for (int i = existingControls; i > totalControls; i--)
                {
                    VideoPlayer player = (VideoPlayer)_videoLayout.Controls[i - 1];
                    player.ChannelListener = null;
                    player.StopAndDispose();
                }
            }

            // Resize Layout panel
            _videoLayout.Size = new Size(cellWidth * cols, cellHeight * rows);
            _videoLayout.ColumnCount = cols;
            _videoLayout.RowCount = rows;

            // Iterate over each position on the grid
            // Make sure not to choose an existing channel


            Dictionary<string, bool> inUse = new Dictionary<string, bool>();
            foreach (VideoPlayer vp in _videoLayout.Controls)
            {
                string channel = vp.Channel;
                if (channel != null)
                    inUse[channel] = true;
            }
            if (totalControls > existingControls)
            {
                lock (_videoLayout)
                {
                    int chanptr = 0;
                    for (int i = existingControls; i < totalControls; i++)
                    {
                        VideoPlayer player = new VideoPlayer();
                        player.ChannelMenuList = _availableChannels;
                        player.ChannelListener = new ChannelEventHandler(ChannelChangeListener);

                        // Evaluate channel
                        if (_channels != null && i >= _channels.Count)
                        {
                            string newchan = null;
                            for (; chanptr < _availableChannels.Count && newchan == null; chanptr++)
                            {
                                if (!inUse.ContainsKey(_availableChannels[chanptr]))
                                {
                                    newchan = _availableChannels[chanptr];
                                    inUse[_availableChannels[chanptr]] = true;
                                }
                            }

                            _channels.Add(newchan);
                        }
                        player.Dock = DockStyle.Fill;
                        player.VideoPlayWndSeek.Size = new Size(cellWidth, cellHeight);
                        _videoLayout.Controls.Add(player);

                        if (_channels != null && i < _channels.Count)
                        {
                            player.Channel = _channels[i];

                            if (_playing && _fromDate == DateTime.MinValue)
                            {
                                player.Play();
                            }
                        }
                        else
                            player.Channel = null;

                    }
                }
            }

            bool[] state = new bool[(_availableChannels != null ? _availableChannels.Count + 1 : 1)];
            state[0] = true;
            if (_availableChannels != null)
            {
                for (int i = 0; i < _availableChannels.Count; i++)
                    state[i + 1] = !inUse.ContainsKey(_availableChannels[i]);
            }
            foreach (VideoPlayer cw in _videoLayout.Controls)
                cw.ChannelState = state;

            int span = doubleFirst ? 2 : 1;
            Control control1 = _videoLayout.Controls[0];
            _videoLayout.SetColumnSpan(control1, span);
            _videoLayout.SetRowSpan(control1, span);

            SetBackgrounds();
            _videoLayout.ResumeLayout();
        }

        /// <summary>
        /// Loads the two resource images on first use and reuses them afterwards. Only the first
        /// two panes take a background; with the flag off both are set to null, which clears them.
        /// </summary>
        private void SetBackgrounds()
        {
            Image bg1 = null;
            Image bg2 = null;
            if (_useBackground)
            {
                if (_background1 == null)
                {
                    _background1 = Midanex.Properties.Resources.screen1;
                    _background2 = Midanex.Properties.Resources.screen2;
                }


                bg1 = _background1;
                bg2 = _background2;
            }

            if (_videoLayout.Controls.Count > 0)
                ((VideoPlayer)_videoLayout.Controls[0]).BackgroundImg = bg1;
            if (_videoLayout.Controls.Count > 1)
                ((VideoPlayer)_videoLayout.Controls[1]).BackgroundImg = bg2;

        }

        private Image _background1;
        private Image _background2;

        private void SetButtonState(ToolStripButton btn, Image icon, bool en)
        {
            btn.Image = icon;
            btn.Enabled = en;
        }

        /// <summary>
        /// Sets the icons and enabled flags of the toolbar from _playing, _paused and _livePlay. It
        /// must follow every change to those flags or to the speed counters, because nothing else
        /// updates the toolbar.
        /// </summary>
        private void HandleMediaButtonState()
        {
            toolStrip1.SuspendLayout();

            try
            {
                if (_playing)
                { // Currently Playing a transaction
                    // During playback the play button shows Pause, or Play when paused. Forward
                    // and back become step buttons while paused, and all three are disabled in
                    // live view.
                    SetButtonState(btnMediaPlay, _paused ? _iconPlay : _iconPause, !_livePlay);
                    SetButtonState(btnMediaFwd, (_paused && !_livePlay) ? _iconStepForward : _iconFF, !_livePlay);
                    SetButtonState(btnMediaRev, (_paused && !_livePlay) ? _iconStepBack : _iconRew, !_livePlay);
                    // The speed labels are shown only during non-live, unpaused playback with a
                    // non-zero counter, for example "Speed 2".
                    _txtSpeed.Text = !_livePlay && !_paused && _playbackSpeed != 0 ? "Speed " + _playbackSpeed : "";
                    _txtSlowSpeed.Text = !_livePlay && !_paused && _slowMotionSpeed != 0 ? "Slow " + _slowMotionSpeed : "";
                    btnMediaStop.Enabled = true;
                }
                else
                {
                    // Are we able to play?
                    bool canPlay = false;
                    // Play is enabled when any pane has a channel, or in live mode.
                    if (_channels != null)
                    {
                        foreach (string channel in _channels)
                            if (channel != null)
                            {
                                canPlay = true;
                                break;
                            }
                    }
                    SetButtonState(btnMediaPlay, _iconPlay, canPlay || _livePlay);
                    SetButtonState(btnMediaFwd, _iconFF, false);
                    SetButtonState(btnMediaRev, _iconRew, false);
                    btnMediaStop.Enabled = false;
                    _txtSpeed.Text = "";
                    _txtSlowSpeed.Text = "";
                }
                // These two buttons are enabled whenever the view is not live, whether or not
                // playback is running.
                SetButtonState(btnSkipBack, _iconRew, !_livePlay);

                SetButtonState(btnMediaSlow, (_paused && !_livePlay) ? _iconStepForward : _iconFF, !_livePlay);
            }
            finally
            {
                toolStrip1.ResumeLayout();
            }

        }

        /// <summary>
        /// Restarts playback from the given time; a value of DateTime.MinValue starts live viewing.
        /// </summary>
        public void DoPlay(DateTime from)
        {
            if (_playing)
                HandleStop();

            _fromDate = from;
            HandlePlay(true);
        }

        /// <summary>
        /// A single button: it starts playback when stopped and toggles pause when playing.
        /// </summary>
        private void btnMediaPlay_Click(object sender, EventArgs e)
        {
            if (!_playing)
                HandlePlay(false);
            else
                HandlePause();
        }

 
        /// <summary>
        /// Returns a new list, so the caller can iterate it while panes change. Every child of
        /// _videoLayout must be a VideoPlayer, or the cast throws.
        /// </summary>
        public List<VideoPlayer> GetPlayers()
        {
            return GetPlayers(false);
        }
        private List<VideoPlayer> GetPlayers(bool add)
        {
            List<VideoPlayer> l = new List<VideoPlayer>();
           
            foreach (Control ctl in _videoLayout.Controls)
                l.Add((VideoPlayer)ctl);

            return l;
           
        }





        /// <summary>
        /// Reloads cameras when needed, then opens every pane that has a channel from _fromDate
        /// before starting them in a second pass. _playing is set from that second pass.
        /// </summary>
        private void HandlePlay(bool searchRequired)
        {
            // HandlePause returns at once unless _playing is true; each caller that starts
            // playback has already stopped or checked that it is not playing.
            HandlePause();


            _videoLayout.SuspendLayout();

            // Live mode is decided only by whether _fromDate is MinValue, and the playback speed
            // restarts at normal.
            _livePlay = _fromDate == DateTime.MinValue;
            _playbackSpeed = 0;

            //Get all cameras for the selected transaction from the cameraList in the DB
            if (_transaction != null && _setChannelsReqd)
            {
                
                TransactionProxy trProxy = ProxyHelper.Instance.TransactionService;
                List<string> cameras = new List<string>();
                try
                {
                    dvrChannel[] dvrChannels = trProxy.getChannelsForTransaction(_transaction.nsuk);
                    ConnectionHelper cnHelp = ConnectionHelper.Instance;
                    if (dvrChannels != null)
                    {
                        foreach (dvrChannel ch in dvrChannels)
                        {
                            Service.DVR.dvrLight dvr = cnHelp.GetDVR(ch.dvrID);
                            if (dvr == null)
                                MessageBox.Show("No DVR available for transaction ID=" + _transaction.nsuk);
                            else
                                cameras.Add(dvr.dvrIP + ":" + ch.channelNo);
                        }
                    }
                }
                catch (WebServiceError wse)
                {
                    wse.ShowMessage();
                }


                Channels = cameras;
            }

            // Evaluate channels for playback
            int i = 0;
            int played = 0;
            // First pass: PlayFrom opens each pane that has a channel at _fromDate; searchRequired
            // is passed straight through.
            foreach (VideoPlayer player in GetPlayers(true))
            {
                if (player == null)
                    continue;

                if (_channels != null && i < _channels.Count)
                {
                    var chan = _channels[i];
                }



                
                if (player.Channel != null)
                { // GVPlay
                    played++;
                    player.PlayFrom(_fromDate, searchRequired);
                }
                i++;
            }

            // Second pass: each pane is started only after all panes have been opened by the first
            // pass. If no pane has a channel, _playing stays false.
            foreach (VideoPlayer player in GetPlayers(true))
            {
                if (player == null)
                    continue;

                if (_channels != null && i < _channels.Count)
                {
                    var chan = _channels[i];
                }
                if (player.Channel != null)
                { // HIKPlay
                    // Live panes already play (PlayFrom opened them); otherwise _playing ends up
                    // holding the result from the last pane with a channel.
                    _playing = _livePlay || player.HIKPlay();
                }

            }
           


            // The toolbar is refreshed only after _playing has been decided, so Stop and the speed
            // buttons reflect the outcome.
            HandleMediaButtonState();
            _videoLayout.ResumeLayout();
        }

        /// <summary>
        /// The chooser's width changes the space for the grid, so the current layout is rebuilt at
        /// the new size.
        /// </summary>
        private void pnlChooser_VisibleChanged(object sender, EventArgs e)
        {
            SetLayout(_currentLayout);
        }

        /// <summary>
        /// Toggles pause on every pane. Resuming resets _playbackSpeed to normal, and both
        /// directions reset slow motion.
        /// </summary>
        private void HandlePause()
        {
            if (!_playing)
                return;
            _videoLayout.SuspendLayout();
            foreach (VideoPlayer player in GetPlayers())
            {
                if (player == null)
                    continue;

                if (!_paused)
                {
                    player.Pause();
                }
                else
                {
                    _playbackSpeed = 0;                 
                    player.UnPause();
                    

                }
            }
            // The flag flips once after all panes have changed, so each pane sees the same old
            // value inside the loop.
            _paused = !_paused;
            _slowMotionSpeed = 0;
            HandleMediaButtonState();
            _videoLayout.ResumeLayout();
        }

        /// <summary>
        /// Stops every pane and returns the toolbar to its stopped state; Play is then enabled only
        /// if some pane has a channel or the view is live.
        /// </summary>
        public void HandleStop()
        {
            _videoLayout.SuspendLayout();
            foreach (VideoPlayer player in GetPlayers())
            {
                if (player != null)
                {
                    player.Stop();
                  
                }
            }
            _playing = false;
            _paused = false;
            HandleMediaButtonState();
            _slowMotionSpeed = 0;
            _videoLayout.ResumeLayout();
        }

        private void btnMediaStop_Click(object sender, EventArgs e)
        {
            HandleStop();
        }

        /// <summary>
        /// Applies one toolbar action to every pane, in two passes. The first pass handles speed
        /// and frame stepping; the second handles skipping back. Afterwards the toolbar is
        /// refreshed for the new speeds.
        /// </summary>
        private void HandleButtonAction(ButtonAction action)
        {
            _videoLayout.SuspendLayout();

            // step forwards etc
            foreach (VideoPlayer player in GetPlayers())
            {
                if (player != null)
                {
                    switch (action)
                    {
                        // Handles both the forward and the rewind button, because rewind only
                        // lowers _playbackSpeed and then reapplies it through FastForward.
                        case ButtonAction.FastForward: // implies rewind also
                            player.FastForward(_playbackSpeed);
                            break;
                        case ButtonAction.SlowMotion:
                           
                            // The counter steps 1 and 2 in slow motion; a third click takes it to
                            // 3, and it is reset to 0 and normal speed is applied.
                            if (_slowMotionSpeed > MAX_SLOWMOTION_SPEED)
                            {
                                _slowMotionSpeed = 0;
                                player.FastForward(_slowMotionSpeed);
                            }
                            else
                            {
                                player.SlowMotion(_slowMotionSpeed);
                            }
                            break;
                        // Frame stepping is used while paused, when the forward and back buttons
                        // show the step icons.
                        case ButtonAction.FrameAdvance:
                            player.FieldAdvance();
                            break;
                        case ButtonAction.FrameRewind:
                            player.FieldReverse();
                            break;
                    }
                }
            }


            foreach (VideoPlayer player in GetPlayers())
            {
                if (player != null)
                {
                    switch (action)
                    {
                        case ButtonAction.Play:
                            
                            break;
                        case ButtonAction.Rewind:
                            // During slow motion the pane jumps back 2 seconds and
                            // HIKSetSpeed(false) is called once per slow-motion step; otherwise it
                            // jumps back SKIP_SECONDS (10).
                            if (_slowMotionSpeed > 0)
                            {
                                player.skipBack(2);

                                for (int i = 0; i < _slowMotionSpeed; i++)
                                {
                                    player.HIKSetSpeed(false);
                                }

                            }
                            else
                            {
                                player.skipBack(SKIP_SECONDS);
                            }

                            break;

                    }
                }
            }
            HandleMediaButtonState();

            _videoLayout.ResumeLayout();

        }


        private string skipXseconds(string time, int skipSeconds, int mode)
        {
            string retStr = "";

            DateTime dateVal = DateTime.ParseExact
                                    (time, "yyyyMMddhhmmssfff", null);
            if (mode == FORWARDS)
                retStr = dateVal.AddSeconds(skipSeconds).ToString("yyyyMMddhhmmssfff");
            else
                retStr = dateVal.AddSeconds(-skipSeconds).ToString("yyyyMMddhhmmssfff");


            return retStr;
        }

        /// <summary>
        /// Ignored when not playing. Unpaused, it lowers the speed toward normal: at 2 it becomes 1
        /// and is reapplied, while at 0 it would become -1 and is reset to 0 with nothing
        /// reapplied. Paused, it steps back one frame.
        /// </summary>
        private void btnMediaRev_Click(object sender, EventArgs e)
        {
            if (!_playing)
                return;
            // Not a valid state
            if (!_paused)
            {
                if (_playbackSpeed >= MAX_REWIND_SPEED)
                {
                    _playbackSpeed--;
                    if (_playbackSpeed >= 0)
                        HandleButtonAction(ButtonAction.FastForward);
                    else
                        _playbackSpeed = 0;
                }
            }
            else
            {
                HandleButtonAction(ButtonAction.FrameRewind);
            }
        }

        /// <summary>
        /// Ignored when not playing. Unpaused, it raises the speed until it reaches 3: at 0 it
        /// becomes 1 and FastForward(1) is applied, while at 3 the click does nothing. Paused, it
        /// steps forward one frame.
        /// </summary>
        private void btnMediaFwd_Click(object sender, EventArgs e)
        {
            if (!_playing)
                return;
            if (!_paused)
            {
                if (_playbackSpeed < MAX_FORWARD_SPEED)
                {
                    _playbackSpeed++;
                    if (_playbackSpeed >= 0)
                        HandleButtonAction(ButtonAction.FastForward);
                    else
                        HandleButtonAction(ButtonAction.Rewind);
                }
            }
            else
            {
                HandleButtonAction(ButtonAction.FrameAdvance);
            }
        }

        /// <summary>
        /// Counts a slow-motion click only during unpaused playback; HandleButtonAction then
        /// applies the new counter or wraps it.
        /// </summary>
        private void btnMediaSlow_Click(object sender, EventArgs e)
        {
            if (!_paused && _playing)
            {
                _slowMotionSpeed += 1;
                HandleButtonAction(ButtonAction.SlowMotion);
            }
        }


        /// <summary>
        /// Public, so it can be attached to another control's Leave event; sender must be a
        /// Control, since its Text is logged. It closes every pane's video session and resets the
        /// play flags.
        /// </summary>
        public void LeaveHandler(object sender, EventArgs e)
        {
            Logging.Log("[" + ((Control)sender).Text + "] : Leaving");
            _videoLayout.SuspendLayout();
            int c = 0; 
            foreach (Control ctl in _videoLayout.Controls)
            {
                Logging.Log("[LeaveHandler] Destroy pane " + (++c));
                ((VideoPlayer)ctl).CloseVideoSession();
                _paused = false;
                _playing = false;
                _playbackSpeed = 0;
                HandleMediaButtonState();

            }
            _videoLayout.ResumeLayout();
        }

        private void btnSkipBack_Click(object sender, EventArgs e)
        {
            // Skips back whether or not playback is running; the button is disabled only in live
            // mode.
            HandleButtonAction(ButtonAction.Rewind);
        }

        /// <summary>
        /// Controls created by InitializeComponent; they are referenced by name throughout the
        /// class, and the button Names double as keys into _buttonIcons.
        /// </summary>
        private IContainer components;
        private GroupBox _pnlChooser;
        private RadioButton btn1;
        private RadioButton btn6;
        private RadioButton btn9;
        private RadioButton btn16;
        private RadioButton btn2;
        private RadioButton btn4;
        private Panel panel1;
        private ToolStrip toolStrip1;
        private ToolStripButton btnMediaRev;
        private ToolStripButton btnMediaPlay;
        private ToolStripButton btnMediaFwd;
        private ToolStripButton btnMediaStop;
        private ToolStripLabel _txtSpeed;
        private TableLayoutPanel _videoLayout;
        private ToolStripButton btnMediaSlow;
        private ToolStripLabel _txtSlowSpeed;
        private ToolStripButton btnSkipBack;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel1;

        /// <summary>
        /// Disposes the components container if there is one, then the base control, which also
        /// disposes child controls such as the panes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the chooser, the scrolling panel that holds the grid, and the bottom toolbar. The
        /// grid starts at 5x5 with equal percentage styles until SetLayout resizes it. Button Tags
        /// carry the layout numbers, and the Click and VisibleChanged handlers defined above are
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this._pnlChooser = new GroupBox();
            this.btn16 = new RadioButton();
            this.btn2 = new RadioButton();
            this.btn4 = new RadioButton();
            this.btn6 = new RadioButton();
            this.btn9 = new RadioButton();
            this.btn1 = new RadioButton();
            this.panel1 = new Panel();
            this._videoLayout = new TableLayoutPanel();
            this.toolStrip1 = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.btnSkipBack = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnMediaRev = new ToolStripButton();
            this.btnMediaPlay = new ToolStripButton();
            this.btnMediaFwd = new ToolStripButton();
            this.btnMediaStop = new ToolStripButton();
            this._txtSpeed = new ToolStripLabel();
            this.btnMediaSlow = new ToolStripButton();
            this._txtSlowSpeed = new ToolStripLabel();
            this._pnlChooser.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlChooser
            // 
            this._pnlChooser.Controls.Add(this.btn16);
            this._pnlChooser.Controls.Add(this.btn2);
            this._pnlChooser.Controls.Add(this.btn4);
            this._pnlChooser.Controls.Add(this.btn6);
            this._pnlChooser.Controls.Add(this.btn9);
            this._pnlChooser.Controls.Add(this.btn1);
            this._pnlChooser.Dock = DockStyle.Left;
            this._pnlChooser.Location = new Point(0, 0);
            this._pnlChooser.MaximumSize = new Size(80, 0);
            this._pnlChooser.MinimumSize = new Size(80, 0);
            this._pnlChooser.Name = "_pnlChooser";
            this._pnlChooser.Size = new Size(80, 481);
            this._pnlChooser.TabIndex = 0;
            this._pnlChooser.TabStop = false;
            this._pnlChooser.Text = "groupBox1";
            this._pnlChooser.VisibleChanged += new EventHandler(this.pnlChooser_VisibleChanged);
            // 
            // btn16
            // 
            this.btn16.Appearance = Appearance.Button;
            this.btn16.AutoSize = true;
            this.btn16.Location = new Point(18, 329);
            this.btn16.MaximumSize = new Size(56, 56);
            this.btn16.MinimumSize = new Size(56, 56);
            this.btn16.Name = "btn16";
            this.btn16.Size = new Size(56, 56);
            this.btn16.TabIndex = 5;
            this.btn16.TabStop = true;
            this.btn16.Tag = "16";
            this.btn16.UseVisualStyleBackColor = true;
            // 
            // btn2
            // 
            this.btn2.Appearance = Appearance.Button;
            this.btn2.AutoSize = true;
            this.btn2.Location = new Point(18, 81);
            this.btn2.MaximumSize = new Size(56, 56);
            this.btn2.MinimumSize = new Size(56, 56);
            this.btn2.Name = "btn2";
            this.btn2.Size = new Size(56, 56);
            this.btn2.TabIndex = 4;
            this.btn2.TabStop = true;
            this.btn2.Tag = "2";
            this.btn2.UseVisualStyleBackColor = true;
            // 
            // btn4
            // 
            this.btn4.Appearance = Appearance.Button;
            this.btn4.AutoSize = true;
            this.btn4.Location = new Point(18, 143);
            this.btn4.MaximumSize = new Size(56, 56);
            this.btn4.MinimumSize = new Size(56, 56);
            this.btn4.Name = "btn4";
            this.btn4.Size = new Size(56, 56);
            this.btn4.TabIndex = 3;
            this.btn4.TabStop = true;
            this.btn4.Tag = "4";
            this.btn4.UseVisualStyleBackColor = true;
            // 
            // btn6
            // 
            this.btn6.Appearance = Appearance.Button;
            this.btn6.AutoSize = true;
            this.btn6.Location = new Point(18, 205);
            this.btn6.MaximumSize = new Size(56, 56);
            this.btn6.MinimumSize = new Size(56, 56);
            this.btn6.Name = "btn6";
            this.btn6.Size = new Size(56, 56);
            this.btn6.TabIndex = 2;
            this.btn6.TabStop = true;
            this.btn6.Tag = "6";
            this.btn6.UseVisualStyleBackColor = true;
            // 
            // btn9
            // 
            this.btn9.Appearance = Appearance.Button;
            this.btn9.AutoSize = true;
            this.btn9.Location = new Point(18, 267);
            this.btn9.MaximumSize = new Size(56, 56);
            this.btn9.MinimumSize = new Size(56, 56);
            this.btn9.Name = "btn9";
            this.btn9.Size = new Size(56, 56);
            this.btn9.TabIndex = 1;
            this.btn9.TabStop = true;
            this.btn9.Tag = "9";
            this.btn9.UseVisualStyleBackColor = true;
            // 
            // btn1
            // 
            this.btn1.Appearance = Appearance.Button;
            this.btn1.AutoSize = true;
            this.btn1.Location = new Point(18, 19);
            this.btn1.MaximumSize = new Size(56, 56);
            this.btn1.MinimumSize = new Size(56, 56);
            this.btn1.Name = "btn1";
            this.btn1.Size = new Size(56, 56);
            this.btn1.TabIndex = 0;
            this.btn1.TabStop = true;
            this.btn1.Tag = "1";
            this.btn1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this._videoLayout);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(80, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(514, 436);
            this.panel1.TabIndex = 0;
            // 
            // _videoLayout
            // 
            this._videoLayout.ColumnCount = 5;
            this._videoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this._videoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this._videoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this._videoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this._videoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this._videoLayout.Location = new Point(0, 0);
            this._videoLayout.Name = "_videoLayout";
            this._videoLayout.RowCount = 5;
            this._videoLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this._videoLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this._videoLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this._videoLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this._videoLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this._videoLayout.Size = new Size(1024, 768);
            this._videoLayout.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Dock = DockStyle.Bottom;
            this.toolStrip1.ImageScalingSize = new Size(40, 35);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel1,
            this.btnSkipBack,
            this.toolStripSeparator1,
            this.btnMediaRev,
            this.btnMediaPlay,
            this.btnMediaFwd,
            this.btnMediaStop,
            this._txtSpeed,
            this.btnMediaSlow,
            this._txtSlowSpeed});
            this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new Point(80, 436);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(514, 45);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.AutoSize = false;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(0, 35);
            // 
            // btnSkipBack
            // 
            this.btnSkipBack.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnSkipBack.Image = Midanex.Properties.Resources.media_rewind;
            this.btnSkipBack.ImageTransparentColor = Color.Magenta;
            this.btnSkipBack.Name = "btnSkipBack";
            this.btnSkipBack.Size = new Size(44, 39);
            this.btnSkipBack.Text = "Skip Back";
            this.btnSkipBack.ToolTipText = "Skip Back ";
            this.btnSkipBack.Click += new EventHandler(this.btnSkipBack_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 23);
            // 
            // btnMediaRev
            // 
            this.btnMediaRev.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnMediaRev.Image = Midanex.Properties.Resources.media_rewind;
            this.btnMediaRev.ImageTransparentColor = Color.Magenta;
            this.btnMediaRev.Margin = new Padding(50, 1, 0, 2);
            this.btnMediaRev.Name = "btnMediaRev";
            this.btnMediaRev.Size = new Size(44, 39);
            this.btnMediaRev.Click += new EventHandler(this.btnMediaRev_Click);
            // 
            // btnMediaPlay
            // 
            this.btnMediaPlay.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnMediaPlay.Image = Midanex.Properties.Resources.media_play_green;
            this.btnMediaPlay.ImageTransparentColor = Color.Magenta;
            this.btnMediaPlay.Name = "btnMediaPlay";
            this.btnMediaPlay.Size = new Size(44, 39);
            this.btnMediaPlay.ToolTipText = "Play/Pause";
            this.btnMediaPlay.Click += new EventHandler(this.btnMediaPlay_Click);
            // 
            // btnMediaFwd
            // 
            this.btnMediaFwd.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnMediaFwd.Image = Midanex.Properties.Resources.media_fast_forward;
            this.btnMediaFwd.ImageTransparentColor = Color.Magenta;
            this.btnMediaFwd.Name = "btnMediaFwd";
            this.btnMediaFwd.Size = new Size(44, 39);
            this.btnMediaFwd.ToolTipText = "FastForward/Frame Advance";
            this.btnMediaFwd.Click += new EventHandler(this.btnMediaFwd_Click);
            // 
            // btnMediaStop
            // 
            this.btnMediaStop.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnMediaStop.Image = Midanex.Properties.Resources.media_stop;
            this.btnMediaStop.ImageTransparentColor = Color.Magenta;
            this.btnMediaStop.Name = "btnMediaStop";
            this.btnMediaStop.Size = new Size(44, 39);
            this.btnMediaStop.ToolTipText = "Stop";
            this.btnMediaStop.Click += new EventHandler(this.btnMediaStop_Click);
            // 
            // _txtSpeed
            // 
            this._txtSpeed.Alignment = ToolStripItemAlignment.Right;
            this._txtSpeed.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this._txtSpeed.Margin = new Padding(40, 1, 0, 2);
            this._txtSpeed.Name = "_txtSpeed";
            this._txtSpeed.Size = new Size(0, 0);
            // 
            // btnMediaSlow
            // 
            this.btnMediaSlow.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnMediaSlow.Image = Midanex.Properties.Resources.media_step_forward;
            this.btnMediaSlow.ImageTransparentColor = Color.Magenta;
            this.btnMediaSlow.Name = "btnMediaSlow";
            this.btnMediaSlow.Size = new Size(44, 39);
            this.btnMediaSlow.Text = "Slow";
            this.btnMediaSlow.Click += new EventHandler(this.btnMediaSlow_Click);
            // 
            // _txtSlowSpeed
            // 
            this._txtSlowSpeed.Name = "_txtSlowSpeed";
            this._txtSlowSpeed.Size = new Size(0, 0);
            // 
            // VideoLayoutControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Gray;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this._pnlChooser);
            this.Name = "VideoLayoutControl";
            this.Size = new Size(594, 481);
            this._pnlChooser.ResumeLayout(false);
            this._pnlChooser.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
