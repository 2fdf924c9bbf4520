/*
 * A Windows Forms user control that shows one recorder channel at a time through CHCNetSDK calls,
 * either as a live preview or as playback by time. At construction it logs into every recorder
 * that ConnectionHelper lists. For each device IP it keeps a login handle, device info and a pair
 * of live and recorded child controls, and setting Channel swaps in the set for that IP. Recorded
 * playback goes through the shared netDvrVodPara: HIKSearch2 fills its time window, HIKSeekTo
 * opens a playback handle from it, and HIKPlay starts that handle, while pause, speed and frame
 * calls act on the same handle. A separate download handle saves a window around a transaction to
 * an .avi file, and a one-second timer polls its progress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Midanex.util;
using Midanex.Service.Transaction;
using System.Globalization;
using System.Threading;
using Midanex.Service.DVR;
using AxGVSINGLEPLAYERLib;

namespace Midanex.video
{
    /// <summary>
    /// _isPlaying, _isPaused and _isRecording are the control-level state that Play, Pause, Stop
    /// and DoPlay check. m_bPause and m_bPlayFrame separately track the last command sent to the
    /// playback handle, and the two sets can differ.
    /// </summary>
    public class VideoPlayer : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Channel number within the device, -1 when none is selected; DoPlay only plays when it is
        /// at least 1.
        /// </summary>
        private int _channel;
        private bool _isPlaying;
        private bool _isRecording;
        private bool _isPaused;
        private object _videoObj;
        private string _status;
        private DateTime _fromTime;
        private bool _channelChanged;
        private Image _bkgndImage;
        /// <summary>
        /// Last value given to Channel; it is reset to null when the descriptor lookup fails, which
        /// sends the setter into its no-channel branch.
        /// </summary>
        private string newChannel;
        /// <summary>
        /// These five maps are all keyed by recorder IP and filled together in
        /// setupLoggedInControls; the Channel setter reads them to switch to the device of the
        /// chosen channel.
        /// </summary>
        private Dictionary<string, SeekPictureBox> _RecordedPlayerMap;
        private Dictionary<string, LivePictureBox> _LivePlayerMap;
        private Dictionary<string, int> _UserIDMap;
        private Dictionary<string, CHCNetSDK.NET_DVR_DEVICEINFO_V30> _DeviceInfoMap;
        private Dictionary<string, dvrLight> _DVRMap;
        /// <summary>
        /// Descriptor of the current channel, null when none; the Channel getter builds its value
        /// from it.
        /// </summary>
        private ChannelDescriptor cd;
        private static int NORMAL_SPEED = 0;
        private static int SLOW_MOTION = 1;
        /// <summary>
        /// playSpeed counts fast steps and slowMotion counts slow steps sent to the playback handle
        /// since normal speed; setPlayingSpeed uses them to undo earlier steps.
        /// </summary>
        private int playSpeed;
        private int slowMotion;
        /// <summary>
        /// True for a live preview, false for recorded playback; Play, Stop and ShowControl branch
        /// on it, so it must match what is open when they run.
        /// </summary>
        private bool isLive;
        /// <summary>
        /// Flips on each search, so the suffix after the 14-digit timestamp alternates between 001
        /// and 002.
        /// </summary>
        private bool flipFlop;
        private bool _searchRequired;
        private bool merging;
        private int _mergePercent;

        //HikVision Specific Variables
        public CHCNetSDK.NET_DVR_DEVICEINFO_V30 DeviceInfo;  //Device information
        public CHCNetSDK.NET_DVR_IPPARACFG_V40 m_struIpParaCfgV40;
        public CHCNetSDK.NET_DVR_GET_STREAM_UNION m_unionGetStream;
        public CHCNetSDK.NET_DVR_IPCHANINFO m_struChanInfo;
        public CHCNetSDK.NET_DVR_VOD_PARA netDvrVodPara;
        /// <summary>
        /// Absolute time of the playback position, filled by setCurrentPlayTime from the begin time
        /// plus the position the SDK reports.
        /// </summary>
        public DateTime currentPlayTime;
        /// <summary>
        /// Whether the playback handle was last paused; HIKPause and HIKPlay pick their command
        /// from it.
        /// </summary>
        private bool m_bPause;
        /// <summary>
        /// Set after a single-frame step, so the next resume from pause sends NET_DVR_PLAYNORMAL
        /// instead of NET_DVR_PLAYRESTART.
        /// </summary>
        private bool m_bPlayFrame;
        /// <summary>
        /// Last SDK error code, read right after a failed call; each failure overwrites it.
        /// </summary>
        private UInt32 iLastErr;
        private int downloadProgress;
        /// <summary>
        /// Scratch string for SDK error messages before they are logged.
        /// </summary>
        private string str;
        private string str1;
        private string str2;
        private string str3;
        /// <summary>
        /// Recorder of the current channel; its address and credentials go into the external player
        /// command.
        /// </summary>
        private dvrLight dvrLocal;
        private bool m_bInitSDK;
        private System.Windows.Forms.Timer timerPlayback;
        private System.Windows.Forms.Timer timerDownload;
        //end hikvision variables
        //VLC
        private string vlcCommand;     
        private System.ComponentModel.IContainer components;
        protected event ChannelEventHandler ChannelEvent;
        private ChannelEventHandler _eventListener;
        private bool _disposeOnStop;
        /// <summary>
        /// Holds the last search start string, timestamp plus suffix, set by DoPlay; SearchEvent
        /// passes it to HIKSeekTo.
        /// </summary>
        private string _time = "";
        private string _nowTime = "";
        private string filename = "";

        /// <summary>
        /// Each SDK handle uses -1 for none, and methods test for a negative value before using it.
        /// m_lUserID is replaced from _UserIDMap on each channel switch.
        /// </summary>
        private int m_lUserID = -1;     //用户句柄
        private int m_lFindHandle = -1; //查找历史文件句柄
        private int m_lPlayHandle = -1; //回放的句柄
        private int m_lDownHandle = -1; //下载句柄
        /// <summary>
        /// Live preview handle; HIKPlayX opens a preview when this is -1 and stops it otherwise.
        /// </summary>
        private int m_lRealHandle = -1;
        /// <summary>
        /// Live and recorded controls of the current device; the Channel setter swaps in the
        /// instances created per IP in setupLoggedInControls.
        /// </summary>
        LivePictureBox axLiveX1 = new LivePictureBox();

        SeekPictureBox _control = new SeekPictureBox();
        public ChannelDescriptor getCd
        {
            get { return cd; }
        }
        public SeekPictureBox getControl  {
            get {
                return _control;
            }
        }

        /// <summary>
        /// Set by updateTime on the UI thread from the player's time event.
        /// </summary>
        public String nowTime {
            get { return _nowTime; }
            set {
                _nowTime = value;
            }
        }
        public int mergePercent  {
            get {
                return _mergePercent;
            }
            set {
                _mergePercent = value;
            }
        }
        public String time  {
            get { return _time; }
            set {
                _time = value;
                
            }
        }
        /// <summary>
        /// Reads as the device IP, a colon and the channel number, or null with no descriptor.
        /// Setting it looks up the descriptor, switches to that device's controls and login, closes
        /// any open session, and raises ChannelEvent when the value changed.
        /// </summary>
        public String Channel
        {
            get
            {
                if (cd != null)
                {
                    return cd.DeviceIP + ":" + _channel.ToString();
                }
                return null; 
            }
            set
            {
                this.SuspendLayout();
                // Read through the getter before cd is replaced, so it reflects the previous
                // channel.
                string oldChannel = Channel;
                newChannel = value;
                if (newChannel != null)
                {
                    ConnectionHelper helper = ConnectionHelper.Instance;
                    cd = helper.GetChannelDescriptor(newChannel);
                    if (cd != null)
                    {
                        // Each device IP has its own recorded and live control and its own login,
                        // created in setupLoggedInControls. A channel switch picks those of its device.
                        if (_RecordedPlayerMap.ContainsKey(cd.DeviceIP)) {
                            _control = _RecordedPlayerMap[cd.DeviceIP];
                            m_lUserID = _UserIDMap[cd.DeviceIP];
                            DeviceInfo = _DeviceInfoMap[cd.DeviceIP];
                            dvrLocal = _DVRMap[cd.DeviceIP];
                        }
                        if (_LivePlayerMap.ContainsKey(cd.DeviceIP))
                        {
                            axLiveX1 = _LivePlayerMap[cd.DeviceIP];
                        }
                        _frame.Text = cd.Text + "   (Double click to launch external player)";
                        _channel = cd.ChannelNo;
                    }
                    else
                    {
                        // An unknown name is treated as no channel: newChannel is cleared, so the
                        // block below resets cd and the frame text.
                        MessageBox.Show("Unknown channel : '" + newChannel + "'");
                        newChannel = null;
                    }
                    // The session is closed after the switch, so Stop and ShowControl act on the
                    // controls just selected.
                    if (_isPlaying)
                    {
                        CloseVideoSession();
                    }
                }
                // Reached both for a null value and for a failed lookup.
                if (newChannel == null)
                {
                    cd = null;
                    _frame.Text = "No Channel";
                    if (_control != null)
                    {
                        if (_isPlaying) {
                            CloseVideoSession();
                            
                        }
                       
                        _control.Visible = false;
                        _channel = -1;
                    }
                }
                this.ResumeLayout();
                // Raises the event for any real change, including to or from no channel. Setting
                // the same channel again, or null when already null, raises nothing; going from a
                // channel to null raises it with newCh null.
                if ((oldChannel != null && !oldChannel.Equals(newChannel)) || 
                    (oldChannel == null && newChannel != null))
                {
                    _channelChanged = true;                    
                    OnChannelChange(oldChannel, newChannel);
                }
            }
        }

        /// <summary>
        /// Menu item for one channel; its Tag holds the channel name, which HandleChannelChange
        /// assigns to Channel on click. A null channel yields the No Channel entry.
        /// </summary>
        private ToolStripItem CreateMenuItem(string channel)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.DisplayStyle = ToolStripItemDisplayStyle.Text;
            item.Name = channel;
            item.Size = new System.Drawing.Size(152, 22);
            item.Text = channel == null? "No Channel" : ConnectionHelper.Instance.GetChannelDescriptor(channel).Text;
            item.Tag = channel;
            item.Click += new EventHandler(HandleChannelChange);
            item.Enabled = true;

            return item;
        }

        private void HandleChannelChange(object sender, EventArgs args)
        {
            Channel = (string) ((ToolStripItem) sender).Tag;
        }
        /// <summary>
        /// Rebuilds the popup menu with No Channel always first, then one item per name in list
        /// order; a null list leaves only that first item. ChannelState indexes the same order.
        /// </summary>
        public List<string> ChannelMenuList
        {
            set
            {
                Logging.Log("Setting channels");
                this.SuspendLayout();
                lock (_popupMenu.Items)
                {
                    _popupMenu.Items.Clear();
                    _popupMenu.Items.Add(CreateMenuItem(null));
                    if (value != null)
                    {
                        foreach (string channel in value)
                        {
                            _popupMenu.Items.Add(CreateMenuItem(channel));
                        }
                    }
                }
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Array of boolean values reprepsenting the channel states that the menu selects
        /// will set the state of the channels in the order they are supplied.
        /// </summary>
        public bool[] ChannelState
        {
            // Item i takes value[i], so index 0 is the No Channel entry; items past the end of the
            // array keep their state and are logged.
            set
            {
                this.SuspendLayout();
                lock (_popupMenu.Items)
                {
                    int i = 0;
                    foreach (ToolStripItem item in _popupMenu.Items)
                    {
                        if (i < value.Length)
                        {
                            item.Enabled = value[i];
                        }
                        else
                        {
                            Logging.Log("Error setting channel state : " + (item.Tag == null ? "" : item.Tag.ToString()));
                        }
                        i++;
                    }
                }
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Keeps one listener: a new value unsubscribes the previous one first, so assigning twice
        /// does not fire twice, and null just removes it.
        /// </summary>
        public ChannelEventHandler ChannelListener
        {
            get
            {
                return _eventListener;
            }
            set
            {
                if (_eventListener != null)
                {
                    ChannelEvent -= _eventListener;
                }
                if (value != null)
                {
                    ChannelEvent += value;
                }
                _eventListener = value;
            }
        }

        /// <summary>
        /// Called by the Channel setter after layout resumes; with no subscriber the change is only
        /// logged.
        /// </summary>
        protected void OnChannelChange(string oldCh, string newCh)
        {
            if (ChannelEvent != null)
            {
                ChannelEvent(this, new ChannelEventArgs(oldCh, newCh));
            }
            else
            {
                Logging.Log("Channel Event NULL!!!!");
            }
        }


        public string Status
        {
            get { return _status; }
            set
            {
                _status = value;                
            }
        }

        public Image BackgroundImg
        {
            set { _bkgndImage = value; }
            get { return _bkgndImage; }
        }
        public int DownloadProgress {
            get { return downloadProgress; }
            set { downloadProgress = value; }
        }
        /// <summary>
        /// The constructor logs into every listed recorder through setupLoggedInControls, so
        /// creating the control makes a login per device.
        /// </summary>
        public VideoPlayer()
            : base()
        {
            InitializeComponent();
            _channel = -1;
            _isPlaying = false;
            _isRecording = false;
            _isPaused = false;
            _videoObj = null;
            _transparentPanel.ContextMenuStrip = _popupMenu;
            _fromTime = DateTime.MinValue;
            _bkgndImage = null;

            
            setupLoggedInControls();

        }
        private delegate void Invoker(string parameter);

        /// <summary>
        /// Initialises the SDK and, when m_lUserID is negative, logs into dvr, leaving the handle
        /// in m_lUserID and the device details in DeviceInfo. When a login is already held it logs
        /// that handle out instead, unless playback is open, so a second call toggles. On a login
        /// failure m_lUserID stays -1 and the error is only logged.
        /// </summary>
        public void loginToHIKDevice(dvrLight dvr) {
            dvrLocal = dvr;
            m_bInitSDK = CHCNetSDK.NET_DVR_Init();
            if (m_bInitSDK == false)
            {
                MessageBox.Show("NET_DVR_Init error!");
                return;
            }
            else
            {
                //保存SDK日志 To save the SDK log
                CHCNetSDK.NET_DVR_SetLogToFile(3, "C:\\dcs-java\\", true);
                //登录设备 Login the device
                if (m_lUserID < 0)  //未登录过 not log in yet
                {
                   
                    // Ports below 8000 are not tried; m_lUserID is set to -1 and the error path
                    // below logs it.
                    if (dvr.dvrPort >= 8000)
                    {
                        m_lUserID = CHCNetSDK.NET_DVR_Login_V30(dvr.dvrIP, dvr.dvrPort, dvr.dvrUsername, dvr.dvrPassword, ref DeviceInfo);
                    }
                    else m_lUserID = -1;
                        
                    if (m_lUserID < 0)
                    {
                        iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                        str1 = "NET_DVR_Login_V30 failed, error code= " + iLastErr;
                        Logging.Log(str1);
                        return;
                    }
                    //登录成功
                }
                else
                {
                    //注销登录 Logout the device
                    if (m_lPlayHandle >= 0)
                    {
                        MessageBox.Show("Please stop playback firstly");
                        return;
                    }
                    // A failed logout keeps the handle in m_lUserID.
                    if (!CHCNetSDK.NET_DVR_Logout(m_lUserID))
                    {
                        iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                        str1 = "NET_DVR_Logout failed, error code= " + iLastErr;
                        Logging.Log(str1);
                        return;
                    }
                    m_lUserID = -1;
                }

            }
        
        }
        /// <summary>
        /// Builds the per-IP maps from ConnectionHelper's recorder list: it logs into each
        /// recorder, records its user handle, device info and recorder, and adds a recorded and a
        /// live control to _pnl. Dictionary.Add throws on a repeated key, so recorder IPs must be
        /// distinct.
        /// </summary>
        public void setupLoggedInControls() {
       
            _RecordedPlayerMap = new Dictionary< string, SeekPictureBox>();
            _LivePlayerMap = new Dictionary<string, LivePictureBox>();
            _UserIDMap = new Dictionary<string, int>();
            _DeviceInfoMap = new Dictionary<string, CHCNetSDK.NET_DVR_DEVICEINFO_V30>();
            _DVRMap = new Dictionary<string, dvrLight>();
            List<dvrLight> l = new List<dvrLight>(ConnectionHelper.Instance.GetDVRList().Values);
           
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoPlayer));
           
            // Layout is suspended while the child controls are added and resumed once after the
            // loop.
            _pnl.SuspendLayout();
             
            foreach (dvrLight dvr in l)
            {
                // Each recorder gets a login of its own, so the call must not find the last one's
                // handle and log that out instead.
                m_lUserID = -1;
                loginToHIKDevice(dvr);
                // Stored even when negative, so a channel on a recorder whose login failed gets
                // -1, and HIKPlayX then asks for a login.
                _UserIDMap.Add(dvr.dvrIP, m_lUserID);
                _DeviceInfoMap.Add(dvr.dvrIP, DeviceInfo);
                _DVRMap.Add(dvr.dvrIP, dvr);
               
               SeekPictureBox picbox = new SeekPictureBox();
                _pnl.Controls.Add(picbox);
               _RecordedPlayerMap.Add(dvr.dvrIP, picbox);
               LivePictureBox picbox2 = new LivePictureBox();
               _pnl.Controls.Add(picbox2);
               _LivePlayerMap.Add(dvr.dvrIP, picbox2);
            }
           _pnl.ResumeLayout();


        }

        /// <summary>
        /// Stops playback, then removes and disposes the recorded and live controls of each listed
        /// recorder and replaces the two control maps with empty ones. The login, device info and
        /// recorder maps keep their entries.
        /// </summary>
        public void destroyLiveAndRecordedPlayers()
        {

          
            List<dvrLight> l = new List<dvrLight>(ConnectionHelper.Instance.GetDVRList().Values);

            _pnl.SuspendLayout();

            foreach (dvrLight dvr in l)
            {

                if (_RecordedPlayerMap.ContainsKey(dvr.dvrIP))
                {
                    SeekPictureBox picbox = _RecordedPlayerMap[dvr.dvrIP];
                    // HIKStop acts on the single playback handle, so it runs once per recorder
                    // that has a control, but only the first call can find it open.
                    HIKStop();
                    _pnl.Controls.Remove(picbox);
                    picbox.Dispose();
                    picbox = null;
                }
                if (_LivePlayerMap.ContainsKey(dvr.dvrIP))
                {
                    LivePictureBox picbox2 =_LivePlayerMap[dvr.dvrIP];
                    picbox2.stop();
                   _pnl.Controls.Remove(picbox2);
                    picbox2.Dispose();
                    picbox2 = null;
                }
            }
            _RecordedPlayerMap = new Dictionary<string, SeekPictureBox>();
            _LivePlayerMap = new Dictionary<string, LivePictureBox>();
            _pnl.ResumeLayout();


        }
        /// <summary>
        /// HIKSeekTo does not read its argument; the time comes from netDvrVodPara as left by
        /// HIKSearch2 or skipBack.
        /// </summary>
        public void seekTo(String time) {

            HIKSeekTo(time);
        }

        #region HIKVISION

        /// <summary>
        /// Handler for the player control's time event; forwards the reported time to updateTime.
        /// </summary>
        public void NowTime(object sender, AxGVSINGLEPLAYERLib._DGVSinglePlayerEvents_NowTimeEvent e)
        {

            updateTime(e.lpNowTime);
        
            
        }


        private void timerPlayback_Tick(object sender, EventArgs e)
        {

            setCurrentPlayTime();

        }

        /// <summary>
        /// Asks the playback handle for its position with NET_DVR_PLAYGETTIME into a 4-byte buffer,
        /// reads it as whole seconds and adds it to the begin time in netDvrVodPara. Example: a
        /// begin of 10:00:00 and a position of 75 give 10:01:15. The buffer is freed after the
        /// read.
        /// </summary>
        private void setCurrentPlayTime() { 
         
            uint iOutValue = 0;
            int iPos = 0;
            IntPtr lpOutBuffer = Marshal.AllocHGlobal(4);
            CHCNetSDK.NET_DVR_PlayBackControl_V40(m_lPlayHandle, CHCNetSDK.NET_DVR_PLAYGETTIME, IntPtr.Zero, 0, lpOutBuffer, ref iOutValue);
            iPos = (int)Marshal.PtrToStructure(lpOutBuffer, typeof(int));
        
            currentPlayTime = new DateTime((int)netDvrVodPara.struBeginTime.dwYear, (int)netDvrVodPara.struBeginTime.dwMonth,(int)netDvrVodPara.struBeginTime.dwDay,
                (int)netDvrVodPara.struBeginTime.dwHour, (int)netDvrVodPara.struBeginTime.dwMinute, (int)netDvrVodPara.struBeginTime.dwSecond);
            
            currentPlayTime = currentPlayTime.AddSeconds(iPos);

            Marshal.FreeHGlobal(lpOutBuffer);
        }
        /// <summary>
        /// The call can arrive off the UI thread; BeginInvoke reposts it to the UI thread without
        /// waiting, and that second run stores the value.
        /// </summary>
        private void updateTime(String time)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Invoker(updateTime), new object[]{time});
                return;
            }
            
            _nowTime = time; 
        }

        /// <summary>
        /// Reopens playback by time from netDvrVodPara; the time string is passed but not read.
        /// </summary>
        public void SearchEvent(object sender, AxGVSINGLEPLAYERLib._DGVSinglePlayerEvents_SearchEvent e)
        {
            HIKSeekTo(time);
        }

        public void LoginSuccess(object sender, EventArgs e)
        {
           
            
        }
        public void LoginFailure(object sender, AxGVSINGLEPLAYERLib._DGVSinglePlayerEvents_LoginFailEvent e)
        {
            e.ToString();
        }
        #endregion
        private void RemoveControl()
        {
            if (_control != null)
            {
                this.SuspendLayout();
                CloseVideoSession();
                _frame.Controls.Remove(_control);
                _control.Dispose();
                this.ResumeLayout();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The session is closed before components are disposed, while the player controls
            // still exist; not from the finalizer, which must not wait on the UI thread.
            if (disposing) CloseVideoSession();
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Stops only when playing, then hides whichever control isLive selects; the hiding happens
        /// even when nothing was playing.
        /// </summary>
        public void CloseVideoSession()
        {
            Logging.Log("Closing video session");
            if (_isPlaying == true)
            {
                Stop();
            }
            ShowControl(false);
        }

        /// <summary>
        /// Resizes the video window and the overlay panel that carries the menu and the background
        /// image.
        /// </summary>
        public void SetSize(System.Drawing.Size size) {
            Logging.Log("Resizeing control : " + size.ToString());
            VideoPlayWndSeek.Size = size;
            _transparentPanel.Size = size;
        }
        /// <summary>
        /// Marks the control playing before starting. Live mode calls HIKPlayX, which opens a
        /// preview when none is open and stops it when one is. Recorded mode resets the speed
        /// counters to normal, then HIKPlay starts or resumes the handle opened by HIKSeekTo.
        /// </summary>
        public bool Play()
        {
            ShowControl(true);
            bool ret;
            _isPlaying = true;
            _isPaused = false;
            _isRecording = false;
            if (isLive) {
                ret = HIKPlayX();
               
            } else {
                // Clears any fast or slow steps left from before, so HIKPlay resumes at normal
                // speed.
                setPlayingSpeed(0);
                ret = HIKPlay();
            }
            return ret;

        }

        /// <summary>
        /// DateTime.MinValue selects live view; any other time searches and opens recorded
        /// playback.
        /// </summary>
        public bool PlayFrom(DateTime from, bool searchRequired)
        {
            return DoPlay(from, searchRequired);
        }

        public bool PlayFrom(DateTime from)
        {
            return DoPlay(from);
        }

        /// <summary>
        /// Shows or hides the control for the current mode: the live control when isLive, else the
        /// recorded one. Hidden means size zero and Visible false, and shown means the size of this
        /// control. Nothing happens when the visibility already matches. Off the UI thread the
        /// change runs through Invoke, which waits for it.
        /// </summary>
        private void ShowControl(bool show) {
            if (isLive)
            {
                if (axLiveX1.Visible != show)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                        {
                            if (show)
                            {
                                axLiveX1.Height = this.Size.Height;
                                axLiveX1.Width = this.Size.Width;
                            }
                            else
                            {
                                axLiveX1.Height = 0;
                                axLiveX1.Width = 0;
                            }
                            axLiveX1.Visible = show;
                        }));
                        return;
                    }

                    if (show)
                    {
                        axLiveX1.Height = this.Size.Height;
                        axLiveX1.Width = this.Size.Width;
                    }
                    else
                    {
                        axLiveX1.Height = 0;
                        axLiveX1.Width = 0;
                    }
                    axLiveX1.Visible = show;
                }
            }
            else
            {
                if (_control.Visible != show)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                        {
                            if (show)
                            {
                                _control.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height);
                            }
                            else
                            {
                                _control.Size = new System.Drawing.Size(0, 0);
                            }
                            _control.Visible = show;
                        }));
                        return;
                    }

                    if (show)
                    {
                        _control.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height);
                    }
                    else
                    {
                        _control.Size = new System.Drawing.Size(0, 0);
                    }
                    _control.Visible = show;
                }
            }
        }


       
        /// <summary>
        /// Public entry that always searches before playback.
        /// </summary>
        public bool DoPlay(DateTime fromTime)
        {
            return DoPlay(fromTime, true);
        }
        /// <summary>
        /// Chooses live or recorded from fromTime and needs _channel to be at least 1; otherwise it
        /// hides the control and sets Status. A recorded search covers fromTime to ten minutes
        /// later, e.g. 10:00:00 to 10:10:00. HIKSearch2 fills netDvrVodPara and HIKSeekTo opens a
        /// handle, which HIKPlay must later start. Exceptions become Status, and the result is
        /// _isPlaying as the taken branch leaves it.
        /// </summary>
        private bool DoPlay(DateTime fromTime, bool searchRequired)
        {
            if (_isRecording)
            {
                Stop();
            }
            // DateTime.MinValue is the live marker; this also decides which path Stop and
            // ShowControl take below.
            isLive = (fromTime == DateTime.MinValue);
            _fromTime = fromTime;            

            try
            {
                if (_channel >= 1)
                {
                    if (isLive)
                    {
                        if (cd != null)
                        {
                            // Stop takes the path of what is open: a live view that still plays is
                            // stopped too, else Play would find its handle and toggle it off.
                            isLive = m_lRealHandle >= 0;
                            ShowControl(false);
                            Stop();
                            isLive = true;
                            ShowControl(true);
                            axLiveX1.ChangeCamX(_channel);
                            Play();
                            _isPlaying = true;
                        
                        }
                    }
                    else
                    {
                        if (searchRequired)
                        {
                            // The suffix only alternates between calls; parseDate reads just the
                            // first 14 characters, so it does not change the times.
                            string ch = "001";
                            if (flipFlop)
                            {
                                ch = "002";
                                flipFlop = false;
                            }
                            else
                            {
                                ch = "001";
                                flipFlop = true;
                            }

                            // isLive is set so ShowControl and Stop act on the live control and
                            // handle first, then cleared for the recorded path that follows.
                            isLive = true;
                            ShowControl(false);
                            Stop();
                            isLive = false;
                            Stop();
                           ShowControl(true);
                        
                            // Kept in time so a later SearchEvent has it.
                            time = fromTime.ToString("yyyyMMddHHmmss") + ch;
                            string time1 = fromTime.ToString("yyyyMMddHHmmss") + ch;
                            string time2 = fromTime.AddMinutes(10).ToString("yyyyMMddHHmmss") + ch;
                            HIKSearch2(0,0,_channel, time1, time2);
                            HIKSeekTo(time1);
                        
                        }
                        else
                        {
                            // Without a search, the playback handle that is already open is
                            // started or resumed as it is.
                            HIKPlay();
                        }

                   } 
                }
                else
                {
                    ShowControl(false);
                    Status = "Camera not selected";
                }
            }
            catch (Exception e)
            {
                Status = "Error : " + e.Message;
            }
            Logging.Log("[Channel " + _channel.ToString() + "] : " + Status);

            return _isPlaying;
               
        }
                
        private bool StartRecord(Object recordParams)
        {
            int ret = 0;
                
            string errorMessage = "Recording";
            switch (ret)
            {
                case 1:
                    errorMessage =
                        "Device capabilities not supported to open video stream";
                    break;
                case 2:
                    errorMessage =
                        "Device not connected to open video stream";
                    break;
                case 0:
                    break;
                default:
                    errorMessage =
                        "Invalid parameters to open video stream";
                    break;
            }
            Logging.Log("[Record Channel " + _channel.ToString() + "] " + errorMessage);
            _isRecording = (ret == 0);
            return _isRecording;
        }




        /// <summary>
        /// Fills netDvrVodPara for the window from fromTime to toTime on the current channel and
        /// sets filename to dir plus a backslash. The result is true whatever the search does.
        /// </summary>
        public bool Record(DateTime fromTime, String dir, DateTime toTime, transactionLight trans)
        {
            merging = true;
            filename = dir + "\\";
            string ch = "001";
            if (flipFlop)
            {
                ch = "002";
                flipFlop = false;
            }
            else
            {
                ch = "001";
                flipFlop = true;
            }
            string time1 = fromTime.ToString("yyyyMMddHHmmss") + ch;
            string time2 = toTime.ToString("yyyyMMddHHmmss") + ch;
            HIKSearch2(0, 0, _channel, time1, time2);
            this.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
            {
            }));
            

            return true;
        }
       
        /// <summary>
        /// Pauses only when playing and not yet paused; a second call returns true without sending
        /// anything. Speed goes back to normal first, then HIKPause toggles the handle's pause
        /// state.
        /// </summary>
        public bool Pause()
        {
            if (!_isPlaying) {
                return false;
            }
  
            if (_isPaused)
            {
                return true;
            }
            _isPaused = true;
            setPlayingSpeed(0);
            HIKPause();
            return true;
           
        }

        /// <summary>
        /// Clears _isPaused and calls Play. For recorded playback HIKPlay sees m_bPause and sends a
        /// restart, or a normal-play command after a frame step.
        /// </summary>
        public bool UnPause()
        {
            if (!_isPlaying)
            {
                return false;
            }
            if (!_isPaused) {
                return true;
            }
            _isPaused = false;
            return Play();

        }

        /// <summary>
        /// base.Dispose raises Dispose(true), so the session close in Dispose runs as well; when
        /// playing, the Stop here runs first.
        /// </summary>
        public void StopAndDispose()
        {
            if (_isPlaying)
            {
                Logging.Log("[" + _channel.ToString() + "] Closing video session");
                _disposeOnStop = true;
                Stop();
                base.Dispose();
            }
            else
            {
                base.Dispose();
            }
        }

        /// <summary>
        /// Returns true without action when not playing. Otherwise it clears the state flags,
        /// resets the speed to normal while the handle still exists, closes the live or recorded
        /// handle according to isLive, and hides that control.
        /// </summary>
        public bool Stop()
        {
            if (!_isPlaying)
            {
                return true;
            }
            _isPlaying = false;
            _isRecording = false;
            _isPaused = false;
            // Comes before HIKStop, since HIKSetSpeed sends nothing once the handle is -1.
            setPlayingSpeed(0);
            if (isLive) {
                HIKStopX();
              
            }
            else {
                HIKStop();
            }
            ShowControl(false);
            return true;
        }


        /// <summary>
        /// HIKPause toggles the handle's pause state, the speed steps are applied, and HIKPlay
        /// resumes it. speed is the number of fast steps above normal, e.g. 2 means two
        /// NET_DVR_PLAYFAST calls.
        /// </summary>
        public bool FastForward(int speed)
        {
            if (!_isPlaying)
            {
                Status = "(FF) Stream not playing";
                return false;
            }
            HIKPause();
            setPlayingSpeed(speed);
            return HIKPlay();
        }

        /// <summary>
        /// As FastForward, but speed counts slow steps.
        /// </summary>
        public bool SlowMotion(int speed) {
            if (!_isPlaying)
            {
                Status = "(FF) Stream not playing";
                return false;
            }
            HIKPause();
            setPlayingSpeed(speed, SLOW_MOTION);
            return HIKPlay();
        }
     
        public bool Rewind(int speed)
        {
            if (!_isPlaying)
            {
                Status = "(Rew) Stream not playing";
                return false;
            }
            // The rate is changed, then playback is restarted, as in FastForward.
            HIKPause();
            setPlayingSpeed(speed);

            return HIKPlay();
        }

        /// <summary>
        /// Advances one frame through HIKNext, which leaves m_bPlayFrame set.
        /// </summary>
        public bool FieldAdvance()
        {
            if (!_isPlaying)
            {
                Status = "(FAdv) Stream not playing";
                return false;
            }
           return HIKNext();
        }

        private void setPlayingSpeed(int speed) {
            setPlayingSpeed(speed, NORMAL_SPEED);
        }

        /// <summary>
        /// Moves the handle from its current step counts to the requested one with single fast or
        /// slow commands. In normal mode, slow steps are undone with fast steps and earlier fast
        /// steps with slow ones, then speed fast steps are sent. Example: playSpeed 2, slowMotion 0
        /// and speed 1 give two slow steps and then one fast step, ending with playSpeed 1. Slow
        /// mode mirrors this with slowMotion, and speed 0 returns to normal.
        /// </summary>
        private void setPlayingSpeed(int speed, int mode)
        {

            //Normal Play Mode
            if (mode == NORMAL_SPEED)
            {
                //Reset Opposite speed
                while (slowMotion > 0)
                {
                    HIKSetSpeed(true);
                    slowMotion--;
                }

                //Play Changes
                while (playSpeed > 0) {
                        HIKSetSpeed(false);
                        playSpeed--;
                }
                for (int i = 0 ; i < speed ; i++) {
                    HIKSetSpeed(true);
                    playSpeed++;
                }
            }
            if (mode == SLOW_MOTION) {
                //Reset Opposite speed
                while (playSpeed > 0)
                {
                    HIKSetSpeed(false);
                    playSpeed--;
                }

                //Play Changes
                while (slowMotion > 0)
                {
                    HIKSetSpeed(true);
                    slowMotion--;
                }
                for (int i = 0; i < speed; i++)
                {
                    HIKSetSpeed(false);
                    slowMotion++;
                }
            }
        }

        /// <summary>
        /// Steps back one frame by way of HIKPrev.
        /// </summary>
        public bool FieldReverse()
        {
            if (!_isPlaying)
            {
                Status = "(FRev) Stream not playing";
                return false;
            }
            return HIKPrev();
        }

       
        
        private void _popupMenu_Opening(object sender, CancelEventArgs e)
        {
        }

        private void VideoPlayer_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
        }

        private void VideoPlayer_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Logs the sizes and states of the control and its containers when the mouse enters the
        /// overlay.
        /// </summary>
        private void _transparentPanel_MouseEnter(object sender, EventArgs e)
        {
            Logging.Log("[" + _channel.ToString() + "] : Control : " + _control.Size.ToString() + "(visible=" + _control.Visible.ToString() + ", playing=" + _isPlaying.ToString() + "); Frame=" + _frame.Size.ToString() + "; Panel=" + _pnl.Size.ToString());
        }

        /// <summary>
        /// Keeps the current recorded control two pixels smaller than this control in each
        /// direction, e.g. 342 by 261 gives 340 by 259.
        /// </summary>
        private void _pnl_Layout(object sender, LayoutEventArgs e)
        {
            System.Drawing.Size size = new System.Drawing.Size(this.Size.Width - 2, this.Size.Height - 2);
            _control.Size = size;
            _control.PerformLayout();
        }

        /// <summary>
        /// Draws the background image only while not playing. For a 400 by 300 window and a 200 by
        /// 100 image, x 100 and y 100 make width 300 and height 200. The window is then filled
        /// black, x and y become 50 and 50, and the image is drawn unscaled at (50, 50), clipped to
        /// 300 by 200. A larger image gets x or y of 0, its own size, and a negative offset that
        /// centres it under clipping.
        /// </summary>
        private void _transparentPanel_Paint(object sender, PaintEventArgs e)
        {
            if (!_isPlaying && _bkgndImage != null)
            {
                Graphics g = e.Graphics;
                int x = VideoPlayWndSeek.Size.Width < _bkgndImage.Width ? 0 : (VideoPlayWndSeek.Size.Width - _bkgndImage.Width) / 2;
                int y = VideoPlayWndSeek.Size.Height < _bkgndImage.Height ? 0 : (VideoPlayWndSeek.Size.Height - _bkgndImage.Height) / 2;
                int width = x > 0 ? VideoPlayWndSeek.Size.Width - x : _bkgndImage.Width;
                int height = y > 0 ? VideoPlayWndSeek.Size.Height - y : _bkgndImage.Height;
                if (x > 0 || y > 0)
                {
                    using (Brush blackBrush = new SolidBrush(Color.Black))
                        g.FillRectangle(blackBrush, 0, 0, VideoPlayWndSeek.Size.Width, VideoPlayWndSeek.Size.Height);
                }
                x = (VideoPlayWndSeek.Size.Width - width) / 2;
                y = (VideoPlayWndSeek.Size.Height - height) / 2;
                Rectangle rect = new Rectangle(x, y, width, height);
                g.DrawImageUnscaledAndClipped(_bkgndImage, rect);
            }
        }

        #region HIKStuff
        /// <summary>
        /// The stop player.
        /// </summary>
        public void HIKStop()
        {
            // With no handle there is nothing to stop. When the SDK refuses, the handle and flags
            // are left as they were.
            if (m_lPlayHandle < 0)
            {
                return;
            }

            if (!CHCNetSDK.NET_DVR_StopPlayBack(m_lPlayHandle))
            {
                iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                str = "NET_DVR_StopPlayBack failed, error code= " + iLastErr;
                Logging.Log(str);
                return;
            }
            // Clears the control flags and the pause state so the next playback starts fresh, and
            // repaints the window.
            _isPlaying = false;
            m_bPause = false;
            m_lPlayHandle = -1;
            VideoPlayWndSeek.Invalidate();
        }
        /// <summary>
        /// The h ik search 2.
        /// </summary>
        /// <param name="dummy1">
        /// The dummy 1.
        /// </param>
        /// <param name="dummy2">
        /// The dummy 2.
        /// </param>
        /// <param name="channel">
        /// The channel.
        /// </param>
        /// <param name="time1">
        /// The time 1.
        /// </param>
        /// <param name="time2">
        /// The time 2.
        /// </param>
        public void HIKSearch2(int dummy1, int dummy2, int channel, string time1, string time2)
        {
            // Starts from a new parameter block, so fields set by earlier searches or by skipBack
            // do not carry over. The first two arguments are not read.
            netDvrVodPara = new CHCNetSDK.NET_DVR_VOD_PARA();
            // Device channel numbers start at byStartDChan, so channel 1 maps to it: with
            // byStartDChan 5, channel 2 becomes 6.
            uint channelOffset = Convert.ToUInt32(this.DeviceInfo.byStartDChan) - 1;
            netDvrVodPara.struIDInfo.dwChannel = (uint)(channel) + channelOffset;
    
            // Playback renders into the window handle of VideoPlayWndSeek.
            netDvrVodPara.hWnd = VideoPlayWndSeek.Handle;

            // Only the first 14 characters of each string are parsed.
            DateTime beginTime = parseDate(time1);
            DateTime endTime = parseDate(time2);


            //开始时间 start time
            netDvrVodPara.struBeginTime.dwYear = (uint)beginTime.Year;
            netDvrVodPara.struBeginTime.dwMonth = (uint)beginTime.Month;
            netDvrVodPara.struBeginTime.dwDay = (uint)beginTime.Day;
            netDvrVodPara.struBeginTime.dwHour = (uint)beginTime.Hour;
            netDvrVodPara.struBeginTime.dwMinute = (uint)beginTime.Minute;
            netDvrVodPara.struBeginTime.dwSecond = (uint)beginTime.Second;
            //结束时间 end time
            netDvrVodPara.struEndTime.dwYear = (uint)endTime.Year;
            netDvrVodPara.struEndTime.dwMonth = (uint)endTime.Month;
            netDvrVodPara.struEndTime.dwDay = (uint)endTime.Day;
            netDvrVodPara.struEndTime.dwHour = (uint)endTime.Hour;
            netDvrVodPara.struEndTime.dwMinute = (uint)endTime.Minute;
            netDvrVodPara.struEndTime.dwSecond = (uint)endTime.Second;

            // The external player command is rebuilt from the new begin time on every search.
            buildVLCExecutionString(channel);
        }
        private void _frame_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Removes and then adds the double-click handler on both the frame and the video window,
        /// so each search leaves exactly one subscription on each. The command opens an RTSP stream
        /// of the recorder with its user name and password. It uses track channel*100+1, e.g. 201
        /// for channel 2, and starts at the search begin time.
        /// </summary>
        private void buildVLCExecutionString(int channel)
        {
            _frame.DoubleClick -= new EventHandler(executeVLCCommand);
            VideoPlayWndSeek.DoubleClick -= new EventHandler(executeVLCCommand);
            _frame.DoubleClick += new EventHandler(executeVLCCommand);
            VideoPlayWndSeek.DoubleClick += new EventHandler(executeVLCCommand);
            int mainStream = (channel*100 + 1);

            vlcCommand = " -vvv " 
                + " rtsp://"
                + dvrLocal.dvrUsername
                + ":"
                + dvrLocal.dvrPassword
                + "@"
                + dvrLocal.dvrIP
                + ":554/Streaming/tracks/"
                +mainStream.ToString()

                + "?"
                + "starttime=" + buildVLCTimestamp() + "z"
                + " ";

        }

        private void executeVLCCommand(object sender, EventArgs e)
        {
           // vlc.exe is started by file name, so the shell must be able to resolve it. Its arguments
           // are vlcCommand, which HIKSearch2 sets; before any search it starts with none.
           ProcessStartInfo cmdsi = new ProcessStartInfo("vlc.exe");
           Process cmd = new Process();
           cmdsi.Arguments = vlcCommand;
           cmd.StartInfo = cmdsi;
            // Each click starts a separate process; nothing here waits for it or keeps the
            // Process.
            cmd.Start();

        }
        private void btnZoom_Click(object sender, EventArgs e)
        {
            executeVLCCommand(sender, e );
        }

        /// <summary>
        /// Formats the begin time as the year, a two-digit month and day, a T, then a two-digit
        /// hour, minute and second, e.g. month 3 and hour 9 become 03 and 09.
        /// </summary>
        private string buildVLCTimestamp() {
            return    netDvrVodPara.struBeginTime.dwYear.ToString()
                   + netDvrVodPara.struBeginTime.dwMonth.ToString().PadLeft(2,'0')
                   + netDvrVodPara.struBeginTime.dwDay.ToString().PadLeft(2, '0')
                   + "T"
                   + netDvrVodPara.struBeginTime.dwHour.ToString().PadLeft(2,'0')
                   + netDvrVodPara.struBeginTime.dwMinute.ToString().PadLeft(2, '0')
                   + netDvrVodPara.struBeginTime.dwSecond.ToString().PadLeft(2, '0');
        }

        
        /// <summary>
        /// The h ik seek to.
        /// </summary>
        /// <param name="time">
        /// The time.
        /// </param>
        public void HIKSeekTo(string time)
        {
            // Any open playback is stopped first, so only one playback handle exists.
            if (m_lPlayHandle >= 0)
            {
                HIKStop();
            }
                // Opens playback for the window in netDvrVodPara under the current login; it does
                // not advance until HIKPlay sends NET_DVR_PLAYSTART. On failure m_lPlayHandle
                // stays negative and the error is logged.
                m_lPlayHandle = CHCNetSDK.NET_DVR_PlayBackByTime_V40(m_lUserID, ref netDvrVodPara);

                if (m_lPlayHandle < 0)
                {
                    iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                    str = "NET_DVR_PlayBackByTime_V40 failed, error code= " + iLastErr;
                    Logging.Log(str);
                    return;
                }
            
        }

        /// <summary>
        /// The h ik play.
        /// </summary>
        /// <returns>
        /// The hik play.
        /// </returns>
        public bool HIKPlayX() {
            // Needs a login for the current device, which the Channel setter puts in m_lUserID.
            if (m_lUserID < 0)
            {
                System.Windows.Forms.MessageBox.Show("Please login the device firstly!");
                return false;
            }

            // Toggles: with no preview open it starts one into VideoPlayWndSeek, and with one open
            // it stops it and repaints the window.
            if (m_lRealHandle < 0)
             {
                CHCNetSDK.NET_DVR_PREVIEWINFO lpPreviewInfo;
                lpPreviewInfo = new CHCNetSDK.NET_DVR_PREVIEWINFO();
                lpPreviewInfo.hPlayWnd = VideoPlayWndSeek.Handle;

                int iChannelOffset = Convert.ToInt32(this.DeviceInfo.byStartDChan) - 1;
                // Same channel offset as HIKSearch2.
                lpPreviewInfo.lChannel = _channel + iChannelOffset;

                lpPreviewInfo.dwStreamType = 0;

                lpPreviewInfo.dwLinkMode = 0;

                lpPreviewInfo.bBlocked = true;
                lpPreviewInfo.dwDisplayBufNum = 15;


                IntPtr pUser = IntPtr.Zero;

                m_lRealHandle = CHCNetSDK.NET_DVR_RealPlay_V40(m_lUserID, ref lpPreviewInfo, null/*RealData*/, pUser);
                if (m_lRealHandle < 0)
                {
                    iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                    str = "NET_DVR_RealPlay_V40 failed, error code= " + iLastErr;
                    Logging.Log(str);
                    return false;
                }
            }
                 else
            {
                if (!CHCNetSDK.NET_DVR_StopRealPlay(m_lRealHandle))
                {
                    iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                    str = "NET_DVR_StopRealPlay failed, error code= " + iLastErr;
                    Logging.Log(str);
                    return false;
                }
                m_lRealHandle = -1;
                VideoPlayWndSeek.Invalidate();
            }
             return true;
        }
        /// <summary>
        /// Stops the live preview and repaints; the handle becomes -1 only when the SDK accepts the
        /// stop.
        /// </summary>
        public bool HIKStopX() {
            if (!CHCNetSDK.NET_DVR_StopRealPlay(m_lRealHandle))
                {
                    iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                    str = "NET_DVR_StopRealPlay failed, error code= " + iLastErr;
                    Logging.Log(str);
                    return false;
                }
                m_lRealHandle = -1;
                VideoPlayWndSeek.Invalidate();
            
            return true;
        }
        /// <summary>
        /// Starts or resumes the handle opened by HIKSeekTo. When not paused it sends
        /// NET_DVR_PLAYSTART. When paused after a frame step it sends NET_DVR_PLAYNORMAL and clears
        /// the frame flag, and when paused otherwise it sends NET_DVR_PLAYRESTART. With no handle
        /// it shows a message and returns false.
        /// </summary>
        public bool HIKPlay()
        {
            

            uint iOutValue = 0;
            if (m_lPlayHandle < 0)
            {
                str = "Please double click on a transaction to start playing it";
                MessageBox.Show(str);
                return false;
            }
            if (!m_bPause)  //not paused
            {
                if (!CHCNetSDK.NET_DVR_PlayBackControl_V40(m_lPlayHandle, CHCNetSDK.NET_DVR_PLAYSTART, IntPtr.Zero, 0, IntPtr.Zero, ref iOutValue))
                {
                    iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                    str = "NET_DVR_PLAYSTART failed, error code= " + iLastErr;
                    Logging.Log(str);
                    return false;
                }
            }
            else
            {
                 
            
                if (!m_bPlayFrame)//不是逐帧
                {
                    if (!CHCNetSDK.NET_DVR_PlayBackControl_V40(m_lPlayHandle, CHCNetSDK.NET_DVR_PLAYRESTART, IntPtr.Zero, 0, IntPtr.Zero, ref iOutValue))
                    {
                        iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                        str = "NET_DVR_PLAYRESTART failed, error code= " + iLastErr;
                        Logging.Log(str);
                        return false;
                    }
                }
                else
                {
                    if (!CHCNetSDK.NET_DVR_PlayBackControl_V40(m_lPlayHandle, CHCNetSDK.NET_DVR_PLAYNORMAL, IntPtr.Zero, 0, IntPtr.Zero, ref iOutValue))
                    {
                        iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                        str = "NET_DVR_PLAYRESTART failed, error code= " + iLastErr;
                        Logging.Log(str);
                        return false;
                    }
                    m_bPlayFrame = false;
                }
                m_bPause = false;
            }
            _isPlaying = true;
            return true;

        }
        /// <summary>
        /// Reads the first 14 characters as yyyyMMddHHmmss. Substring throws on a shorter string,
        /// and a failed parse returns DateTime.MinValue from TryParseExact.
        /// </summary>
        private DateTime parseDate(String strDate)
        {
            string pattern1 = "yyyyMMddHHmmss";
            DateTime result;
            DateTime.TryParseExact(strDate.Substring(0, 14), pattern1, null, DateTimeStyles.None, out result);
            return result;
        }

    /// <summary>
    /// The h ik pause.
    /// </summary>
    public void HIKPause()
        {

            // Toggles the handle's pause state, flipping m_bPause only when the SDK accepts the
            // command.
            UInt32 iOutValue = 0;
            if (!m_bPause)  //not paused
            {
                if (!CHCNetSDK.NET_DVR_PlayBackControl_V40(m_lPlayHandle, CHCNetSDK.NET_DVR_PLAYPAUSE, IntPtr.Zero, 0, IntPtr.Zero, ref iOutValue))
                {
                    iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                    str = "NET_DVR_PLAYPAUSE failed, error code= " + iLastErr;
                    Logging.Log(str);
                    return;
                }
                m_bPause = true;
            }
            else
            {
                if (!CHCNetSDK.NET_DVR_PlayBackControl_V40(m_lPlayHandle, CHCNetSDK.NET_DVR_PLAYRESTART, IntPtr.Zero, 0, IntPtr.Zero, ref iOutValue))
                {
                    iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                    str = "NET_DVR_PLAYRESTART failed, error code= " + iLastErr;
                    Logging.Log(str);
                    return;

                }
                m_bPause = false;
            }
        }

        /// <summary>
        /// Shows one frame and sets m_bPlayFrame, which HIKPlay reads to choose normal play when
        /// resuming.
        /// </summary>
        public bool HIKNext() {
            UInt32 iOutValue = 0;
            if (!CHCNetSDK.NET_DVR_PlayBackControl_V40(m_lPlayHandle, CHCNetSDK.NET_DVR_PLAYFRAME, IntPtr.Zero, 0, IntPtr.Zero, ref iOutValue))
            {
                iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                str = "NET_DVR_PLAYFRAME failed, error code= " + iLastErr;
                Logging.Log(str);
                return false;
            }
            m_bPlayFrame = true;
            return true;
        }
        /// <summary>
        /// Reopens playback one second before the current position and plays it, pauses, then steps
        /// two frames forward. It returns true whatever the SDK calls return.
        /// </summary>
        public bool HIKPrev() {
            skipBack(1);
            HIKPause();
            HIKNext();
            HIKNext();
           
        return true;
        }

        /// <summary>
        /// The h ik set speed.
        /// </summary>
        /// <param name="increase">
        /// The increase.
        /// </param>
        public void HIKSetSpeed(bool increase)
        {

            // Each call is one step: true sends NET_DVR_PLAYFAST and false NET_DVR_PLAYSLOW.
            // Without a playback handle nothing is sent.
            UInt32 iOutValue = 0;

            if (m_lPlayHandle < 0)
            {
                return;
            }

            if (increase)
            {
                if (!CHCNetSDK.NET_DVR_PlayBackControl_V40(m_lPlayHandle, CHCNetSDK.NET_DVR_PLAYFAST, IntPtr.Zero, 0, IntPtr.Zero, ref iOutValue))
                {
                    iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                    str = "NET_DVR_PLAYFAST failed, error code= " + iLastErr;
                    Logging.Log(str);

                    return;
                }
            }
            else
            {
                if (!CHCNetSDK.NET_DVR_PlayBackControl_V40(m_lPlayHandle, CHCNetSDK.NET_DVR_PLAYSLOW, IntPtr.Zero, 0, IntPtr.Zero, ref iOutValue))
                {
                    iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                    str = "NET_DVR_PLAYSLOW failed, error code= " + iLastErr;
                    Logging.Log(str);

                    return;
                }
            }
        }

        /// <summary>
        /// Moves playback back by the given seconds. It reads the current position, writes that
        /// time minus seconds as the new begin time, closes the handle, then reopens and starts it.
        /// Example: at 10:01:15, seconds 1 gives a begin time of 10:01:14. Returns false with no
        /// handle or when the stop fails.
        /// </summary>
        public bool skipBack(int seconds)
        {
            if (m_lPlayHandle < 0)
            {
                return false;
            }
            DateTime tempDateTime = new DateTime();
            //rever unit : sec

            setCurrentPlayTime();

            tempDateTime = currentPlayTime.AddSeconds(seconds * -1);

            //开始时间 start time
            netDvrVodPara.struBeginTime.dwYear = (UInt32)tempDateTime.Year;
            netDvrVodPara.struBeginTime.dwMonth = (UInt32)tempDateTime.Month;
            netDvrVodPara.struBeginTime.dwDay = (UInt32)tempDateTime.Day;
            netDvrVodPara.struBeginTime.dwHour = (UInt32)tempDateTime.Hour;
            netDvrVodPara.struBeginTime.dwMinute = (UInt32)tempDateTime.Minute;
            netDvrVodPara.struBeginTime.dwSecond = (UInt32)tempDateTime.Second;

            if (m_lPlayHandle >= 0)  
            {
                if (!CHCNetSDK.NET_DVR_StopPlayBack(m_lPlayHandle))
                {
                    iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                    str = "NET_DVR_StopPlayBack failed, error code= " + iLastErr;
                    Logging.Log(str);
                    return false;
                }
                // Same reset as HIKStop minus the repaint; the handle is reopened straight after.
                _isPlaying = false;
                m_bPause = false;
                m_lPlayHandle = -1;
            }
            // Reopens playback from the begin time written above and starts it.
            HIKSeekTo("");
            HIKPlay();
            return true;

        }

        /// <summary>
        /// The get skip back time valid.
        /// </summary>
        /// <param name="seconds">
        /// The seconds.
        /// </param>
        /// <returns>
        /// The get skip back time valid.
        /// </returns>
        private bool getSkipBackTimeValid(int seconds)
        {
            setCurrentPlayTime();
            DateTime tempDateTime = currentPlayTime.AddSeconds(-seconds);

            DateTime orgDateTime = new DateTime((int)netDvrVodPara.struBeginTime.dwYear, (int)netDvrVodPara.struBeginTime.dwMonth,
                                               (int)netDvrVodPara.struBeginTime.dwDay, (int)netDvrVodPara.struBeginTime.dwHour,
                                               (int)netDvrVodPara.struBeginTime.dwMinute, (int)netDvrVodPara.struBeginTime.dwSecond);
         
            if (DateTime.Compare(tempDateTime, orgDateTime) < 0)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region recording

        /// <summary>
        /// The get download by time filename.
        /// </summary>
        /// <param name="trans">
        /// The trans.
        /// </param>
        /// <param name="prerollInMinutes">
        /// The preroll in minutes.
        /// </param>
        /// <param name="recordLengthInMinutes">
        /// The record length in minutes.
        /// </param>
        /// <param name="recordDirectory">
        /// The record directory.
        /// </param>
        /// <returns>
        /// The get download by time filename.
        /// </returns>
        public string getDownloadByTimeFilename(uint channel, transactionLight trans, int prerollInMinutes, int recordLengthInMinutes, string recordDirectory)
        {
            // Builds the same path that downloadByTime writes to. The start is transDate minus the
            // preroll, and slashes and backslashes in memberNo become dashes. Example: memberNo
            // A/12, counter 4 and channel 2 give dir\A-12_4_<start>_ch2.avi, with the start as 14
            // digits. recordLengthInMinutes is not used.
            DateTime startTime = trans.transDate.AddMinutes(-prerollInMinutes);
      
            string memberNo = trans.memberNo;
            memberNo = memberNo.Replace("\\", "-");
            memberNo = memberNo.Replace("/", "-");
            string filename = recordDirectory + "\\" + memberNo
                              + "_" + trans.counterNo
                              + "_" + startTime.ToString("yyyyMMddHHmmss") + "_ch"
                              + channel.ToString()
                              + ".avi";

            return filename;


        }

        /// <summary>
        /// The download by time.
        /// </summary>
        /// <param name="trans">
        /// The trans.
        /// </param>
        /// <param name="prerollInMinutes">
        /// The preroll in minutes.
        /// </param>
        /// <param name="recordLengthInMinutes">
        /// The record length in minutes.
        /// </param>
        public void downloadByTime(uint channel, transactionLight trans, int prerollInMinutes, int recordLengthInMinutes, string recordDirectory)
        {

            // One download at a time: an open download handle refuses a new request.
            if (m_lDownHandle >= 0)
            {
                MessageBox.Show("Downloading, please stop firstly!");

                return;

            }
            // The window runs from the preroll minutes before the transaction to the record length
            // after it, e.g. 2 and 5 give seven minutes.
            DateTime startTime = trans.transDate.AddMinutes(-prerollInMinutes);
            DateTime endTime = trans.transDate.AddMinutes(recordLengthInMinutes);
            CHCNetSDK.NET_DVR_PLAYCOND struDownPara = new CHCNetSDK.NET_DVR_PLAYCOND();
            uint channelOffset = Convert.ToUInt32(this.DeviceInfo.byStartDChan) - 1;
            struDownPara.dwChannel = channel + channelOffset;

            //开始时间 start time
            struDownPara.struStartTime.dwYear = (uint)startTime.Year;
            struDownPara.struStartTime.dwMonth = (uint)startTime.Month;
            struDownPara.struStartTime.dwDay = (uint)startTime.Day;
            struDownPara.struStartTime.dwHour = (uint)startTime.Hour;
            struDownPara.struStartTime.dwMinute = (uint)startTime.Minute;
            struDownPara.struStartTime.dwSecond = (uint)startTime.Second;
            //结束时间 end time
            struDownPara.struStopTime.dwYear = (uint)endTime.Year;
            struDownPara.struStopTime.dwMonth = (uint)endTime.Month;
            struDownPara.struStopTime.dwDay = (uint)endTime.Day;
            struDownPara.struStopTime.dwHour = (uint)endTime.Hour;
            struDownPara.struStopTime.dwMinute = (uint)endTime.Minute;
            struDownPara.struStopTime.dwSecond = (uint)endTime.Second;
            string memberNo = trans.memberNo;
            memberNo = memberNo.Replace("\\", "-");
            memberNo = memberNo.Replace("/", "-");
            // Kept in the filename field; the format matches getDownloadByTimeFilename.
            filename = recordDirectory + "\\" + memberNo
                              + "_" + trans.counterNo
                              + "_" + startTime.ToString("yyyyMMddHHmmss") + "_ch"
                              + channel.ToString()
                              + ".avi";

            // The SDK writes the recording for the window straight to filename under the current
            // login.
            m_lDownHandle = CHCNetSDK.NET_DVR_GetFileByTime_V40(m_lUserID, filename, ref struDownPara);
            if (m_lDownHandle < 0)
            {
                iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                str = "NET_DVR_GetFileByTime_V40 failed, error code= " + iLastErr;
                Logging.Log(str);
                return;
            }

            //设置下载进度的定时器 set timer for download progress bar
            UInt32 iOutValue = 0;
            // A download handle is started with the same playback-control call as playback.
            if (!CHCNetSDK.NET_DVR_PlayBackControl_V40(m_lDownHandle, CHCNetSDK.NET_DVR_PLAYSTART, IntPtr.Zero, 0, IntPtr.Zero, ref iOutValue))
            {
                iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                str = "NET_DVR_PLAYSTART failed, error code= " + iLastErr;
                Logging.Log(str);
                // The download that did not start is released, so the next one is not refused.
                CHCNetSDK.NET_DVR_StopGetFile(m_lDownHandle);
                m_lDownHandle = -1;
                return;
            }
            // Progress is polled once a second by timerDownload_Tick.
            downloadProgress = 0;
            timerDownload.Interval = 1000;
            timerDownload.Enabled = true;

        }

        /// <summary>
        /// The timer download_ tick.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void timerDownload_Tick(object sender, EventArgs e)
        {
            // Reads the download position. A value from 1 to 99 is stored as progress. For 100 or
            // 200 the value is stored, the download is stopped, the handle is cleared and the
            // timer halted. If that stop fails, the timer keeps running and the next tick tries
            // again. Other values leave progress unchanged.
            int recposition = 0;
            recposition = CHCNetSDK.NET_DVR_GetDownloadPos(m_lDownHandle);


            if (recposition > 0 && recposition < 100)
            {
                downloadProgress = recposition;
            }
            if (recposition == 100)
            {
                downloadProgress = recposition;
                //停止下载  Stop the download
                if (!CHCNetSDK.NET_DVR_StopGetFile(m_lDownHandle))
                {
                    iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                    str = "NET_DVR_StopGetFile failed, error code= " + iLastErr;
                    Logging.Log(str);
                    return;
                }
                m_lDownHandle = -1;
                timerDownload.Stop();

            }

            if (recposition == 200)
            {
                downloadProgress = recposition;
                //停止下载 Stop the download
                if (!CHCNetSDK.NET_DVR_StopGetFile(m_lDownHandle))
                {
                    iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                    str = "NET_DVR_StopGetFile failed, error code= " + iLastErr;
                    Logging.Log(str);
                    return;
                }
                m_lDownHandle = -1;
                timerDownload.Stop();
            }

        }
        #endregion


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private System.Windows.Forms.Button btnZoom;
        /// <summary>
        /// Creates the frame, panel, transparent overlay and video window nested in that order,
        /// plus the popup menu and the two timers, and wires their events. btnZoom is added
        /// straight onto this control beside the frame; converting its location to screen and back
        /// leaves it unchanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnZoom = new System.Windows.Forms.Button();
            this.components = new System.ComponentModel.Container();
            this._popupMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fooToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._frame = new System.Windows.Forms.GroupBox();
            this._pnl = new System.Windows.Forms.Panel();
            this._transparentPanel = new Midanex.video.TransparentPanel();
            this.VideoPlayWndSeek = new System.Windows.Forms.PictureBox();
            // 
            // timerPlayback
            // 
            this.timerPlayback = new System.Windows.Forms.Timer(this.components);
            // 
            // timerDownload
            // 
            this.timerDownload = new System.Windows.Forms.Timer(this.components);
            this._popupMenu.SuspendLayout();
            this._frame.SuspendLayout();
            this._pnl.SuspendLayout();
            this._transparentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VideoPlayWndSeek)).BeginInit();
            this.SuspendLayout();
            // 
            // _popupMenu
            // 
            this._popupMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fooToolStripMenuItem});
            this._popupMenu.Name = "_popupMenu";
            this._popupMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this._popupMenu.Size = new System.Drawing.Size(98, 26);
            this._popupMenu.Text = "Foo";
            this._popupMenu.Opening += new System.ComponentModel.CancelEventHandler(this._popupMenu_Opening);
            // 
            // fooToolStripMenuItem
            // 
            this.fooToolStripMenuItem.Name = "fooToolStripMenuItem";
            this.fooToolStripMenuItem.Size = new System.Drawing.Size(97, 22);
            this.fooToolStripMenuItem.Text = "";
            // 
            // _frame
            // 
            this._frame.BackColor = System.Drawing.Color.Transparent;
            this._frame.Controls.Add(this._pnl);
            this._frame.Dock = System.Windows.Forms.DockStyle.Fill;
            this._frame.Location = new System.Drawing.Point(0, 0);
            this._frame.Name = "_frame";
            this._frame.Size = new System.Drawing.Size(342, 261);
            this._frame.TabIndex = 2;
            this._frame.TabStop = false;
            this._frame.Text = "No Channel";
            // 
            // btnZoom
            // 
            System.Drawing.Point client = this.PointToScreen(btnZoom.Location);

            client = this.PointToClient(client);
            this.btnZoom.Parent = this;
            btnZoom.Location = client;
            btnZoom.Name = "btnZoom";
            btnZoom.Size = new System.Drawing.Size(75, 23);
            btnZoom.Text = "Zoom";
            btnZoom.Click += new System.EventHandler(this.btnZoom_Click);
            // 
            // _pnl
            // 
            this._pnl.AutoSize = true;
            this._pnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._pnl.BackColor = System.Drawing.Color.Transparent;
            this._pnl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._pnl.Controls.Add(this._transparentPanel);
            this._pnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnl.Location = new System.Drawing.Point(3, 16);
            this._pnl.Name = "_pnl";
            this._pnl.Size = new System.Drawing.Size(336, 242);
            this._pnl.TabIndex = 2;
            this._pnl.Layout += new System.Windows.Forms.LayoutEventHandler(this._pnl_Layout);
            // 
            // _transparentPanel
            // 
            this._transparentPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._transparentPanel.BackColor = System.Drawing.Color.Transparent;
            this._transparentPanel.Controls.Add(this.VideoPlayWndSeek);
            this._transparentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._transparentPanel.Location = new System.Drawing.Point(0, 0);
            this._transparentPanel.Name = "_transparentPanel";
            this._transparentPanel.Size = new System.Drawing.Size(334, 240);
            this._transparentPanel.TabIndex = 1;
            this._transparentPanel.Paint += new System.Windows.Forms.PaintEventHandler(this._transparentPanel_Paint);
            this._transparentPanel.MouseEnter += new System.EventHandler(this._transparentPanel_MouseEnter);
            // 
            // VideoPlayWndSeek
            // 
            this.VideoPlayWndSeek.Location = new System.Drawing.Point(0, 24);
            this.VideoPlayWndSeek.Name = "VideoPlayWndSeek";
            this.VideoPlayWndSeek.Size = new System.Drawing.Size(338, 244);
            this.VideoPlayWndSeek.TabIndex = 1;
            this.VideoPlayWndSeek.TabStop = false;
            

            // 
            // timerPlayback
            // 
            this.timerPlayback.Tick += new System.EventHandler(this.timerPlayback_Tick);
            // 
            // timerDownload
            // 
            this.timerDownload.Tick += new System.EventHandler(this.timerDownload_Tick);
            // 
            // VideoPlayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this._frame);
            this.Controls.Add(btnZoom);
            this.Name = "VideoPlayer";
            this.Size = new System.Drawing.Size(342, 261);
            this.Load += new System.EventHandler(this.VideoPlayer_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.VideoPlayer_Layout);
            this._popupMenu.ResumeLayout(false);
            this._frame.ResumeLayout(false);
            this._frame.PerformLayout();
            this._pnl.ResumeLayout(false);
            this._transparentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.VideoPlayWndSeek)).EndInit();
            this.ResumeLayout(false);
            
        }

        private System.Windows.Forms.ContextMenuStrip _popupMenu;
        private System.Windows.Forms.Panel _pnl;
        private System.Windows.Forms.GroupBox _frame;
        private TransparentPanel _transparentPanel;
        private System.Windows.Forms.ToolStripMenuItem fooToolStripMenuItem;
        public PictureBox VideoPlayWndSeek;


        #endregion

    }

    
}
