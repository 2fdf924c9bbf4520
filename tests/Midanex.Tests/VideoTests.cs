/*
 * Drives the video panes of the Search tab (the chooser) and the Multi View tab (the monitor)
 * through the main window. Playback is checked by reading fields of each VideoPlayer and the
 * CHCNetSDK login table through reflection. Double-clicking a grid row loads the transaction's
 * channels into the chooser and plays them from the preroll, and the media buttons act on every
 * pane. The monitor's layouts, pane menus and Go button assign channels and start live view. The
 * later tests pin the rules these rest on: how unused channels fill panes, speed limits, skip
 * distances, calls on stopped panes, and channel keys of the form "dvrIP:channelNo".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Midanex.Service;
using Midanex.Service.DVR;
using Midanex.Service.Transaction;
using Midanex.util;
using Midanex.video;
using Xunit;

namespace Midanex.Tests
{
    /// <summary>
    /// The video panes of the Search and Multi View tabs, driven through the program against the
    /// ServiceStub and the in-process DVR stand-in.
    /// </summary>
    [Collection("App")]
    public class VideoTests
    {
        /// <summary>
        /// Shared window fixture for the "App" collection.
        /// </summary>
        private readonly AppFixture fx;

        public VideoTests(AppFixture fx)
        {
            this.fx = fx;
        }

        /// <summary>
        /// Field of any object by name, through the fixture.
        /// </summary>
        private static T F<T>(object o, string name) => AppFixture.Field<T>(o, name);

        /// <summary>
        /// Walks from the runtime type up through its bases, using DeclaredOnly so that private
        /// methods of base classes are found too. It matches by name and argument count only, and
        /// the most derived match wins.
        /// </summary>
        private static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                if (m != null)
                    return m.Invoke(o, args);
            }
        }

        /// <summary>
        /// Pane host on the Search tab that the transaction double-click fills.
        /// </summary>
        private VideoLayoutControl Chooser => F<VideoLayoutControl>(fx.Form, "_videoChooser");
        /// <summary>
        /// Pane host on the Multi View tab.
        /// </summary>
        private VideoLayoutControl Monitor => F<VideoLayoutControl>(fx.Form, "_monitorVideoPanel");
        /// <summary>
        /// Read on the window's thread; each call returns the panes the layout holds now.
        /// </summary>
        private List<VideoPlayer> Panes(VideoLayoutControl v) => fx.Get(f => v.GetPlayers());
        private void Tab(string tab) => fx.Do(f => F<TabControl>(f, "tabControl1").SelectedTab = F<TabPage>(f, tab));
        /// <summary>
        /// All presses run in one call on the window's thread, one after another.
        /// </summary>
        private void Press(VideoLayoutControl v, string button, int times = 1) => fx.Do(f => { for (int i = 0; i < times; i++) F<ToolStripButton>(v, button).PerformClick(); });
        private static bool Playing(VideoPlayer p) => F<bool>(p, "_isPlaying");
        /// <summary>
        /// A real-time handle of 0 or more, on top of the playing flag, is what marks live view
        /// here.
        /// </summary>
        private static bool Live(VideoPlayer p) => Playing(p) && F<int>(p, "m_lRealHandle") >= 0;

        /// <summary>The recorder that the pane's login is with, as the DVR stand-in keeps it.</summary>
        private static string Device(VideoPlayer p) => ((Dictionary<int, string>)typeof(CHCNetSDK)
            .GetField("users", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))[F<int>(p, "m_lUserID")];

        /// <summary>
        /// The begin time set in the pane's playback request, rebuilt field by field to whole
        /// seconds.
        /// </summary>
        private static DateTime Begin(VideoPlayer p)
        {
            CHCNetSDK.NET_DVR_VOD_PARA v = p.netDvrVodPara;
            CHCNetSDK.NET_DVR_TIME b = v.struBeginTime;
            return new DateTime((int)b.dwYear, (int)b.dwMonth, (int)b.dwDay, (int)b.dwHour, (int)b.dwMinute, (int)b.dwSecond);
        }

        /// <summary>The time the DVR is playing on that pane, in whole seconds.</summary>
        private DateTime PlayTime(VideoPlayer p) => fx.Get(f => { Call(p, "setCurrentPlayTime"); return p.currentPlayTime; });

        /// <summary>
        /// Keys in the form "dvrIP:channelNo", in the service's channel order for that transaction.
        /// </summary>
        private static List<string> ChannelsOf(transactionLight t) => ProxyHelper.Instance.TransactionService.getChannelsForTransaction(t.nsuk)
            .Select(c => ConnectionHelper.Instance.GetDVR(c.dvrID).dvrIP + ":" + c.channelNo).ToList();

        /// <summary>Lists every transaction, then double-clicks the first on the Search tab.</summary>
        private transactionLight PlayTransaction()
        {
            // Same capture-then-wait as the search tests, so the grid holds fresh rows before one
            // is double-clicked.
            object old = null;
            fx.Do(f =>
            {
                F<TabControl>(f, "tabControl1").SelectedTab = F<TabPage>(f, "tabQuery");
                old = F<BindingSource>(f, "transactionLightBindingSource").DataSource;
                F<Button>(f, "btnReset").PerformClick();
                F<Button>(f, "btnSearch").PerformClick();
            });
            fx.WaitFor(() => F<BindingSource>(fx.Form, "transactionLightBindingSource").DataSource != old);
            return fx.Get(f =>
            {
                DataGridView tbl = F<DataGridView>(f, "tblTransactions");
                // The handler reads the current row, so that row is set before it is called with
                // the grid as sender.
                tbl.CurrentCell = tbl.Rows[0].Cells[0];
                Call(f, "tblTransactions_DoubleClick", tbl, EventArgs.Empty);
                return (transactionLight)tbl.Rows[0].DataBoundItem;
            });
        }

        /// <summary>Shows the Multi View tab in the given layout.</summary>
        private List<VideoPlayer> MultiView(int layout)
        {
            // Each layout radio button is named "btn" plus the pane count, e.g. btn9 for nine
            // panes.
            Tab("tabMonitor");
            fx.Do(f => F<RadioButton>(Monitor, "btn" + layout).PerformClick());
            return Panes(Monitor);
        }

        /// <summary>Opens a pane's menu and returns the channels it offers (those not greyed).</summary>
        private List<string> Offered(VideoPlayer p) => fx.Get(f =>
        {
            // The menu is shown so that its items are built and enabled for this pane, then closed
            // again.
            ContextMenuStrip m = F<ContextMenuStrip>(p, "_popupMenu");
            m.Show(p, Point.Empty);
            // Items with a null Tag, such as any non-channel entries, are left out.
            List<string> l = m.Items.Cast<ToolStripItem>().Where(i => i.Enabled && i.Tag != null).Select(i => (string)i.Tag).ToList();
            m.Close();
            return l;
        });

        /// <summary>Presses Go (a message box on the way would leave the panes unplayed).</summary>
        private void Go(Func<bool> playing)
        {
            // Posted so that a message box raised by Go does not block this call; the wait below
            // then times out after 10 seconds instead.
            fx.Do(f => f.BeginInvoke((MethodInvoker)F<Button>(f, "btnStartMonitorPlay").PerformClick));
            fx.WaitFor(playing, 10);
        }

        /// <summary>Picks a channel from a pane's menu (posted, so that a message box fails the wait instead of blocking).</summary>
        private void Pick(VideoPlayer p, string channel)
        {
            // A null channel picks the item whose Tag is null, which empties the pane.
            fx.Do(f => f.BeginInvoke((MethodInvoker)F<ContextMenuStrip>(p, "_popupMenu").Items.Cast<ToolStripItem>()
                .First(i => (string)i.Tag == channel).PerformClick));
            // This round trip through the window's thread comes after the posted click, so the
            // pick has run before the test reads the pane.
            fx.Get(f => 0);
        }

        // ---- the jobs ----

        [Fact]
        public void DoubleClickOnATransactionPlaysItsCountersCamerasFromPrerollBefore()
        {
            // The chooser shows exactly the transaction's channels, in service order.
            transactionLight t = PlayTransaction();
            List<VideoPlayer> panes = Panes(Chooser);
            Assert.Equal(ChannelsOf(t), panes.Select(p => p.Channel));
            Assert.All(panes, p => Assert.True(Playing(p)));
            // For example, a transaction at 12:00:30 with a Preroll of 10 seconds starts every
            // pane at 12:00:20.
            Assert.All(panes, p => Assert.Equal(t.transDate.AddSeconds(-Context.Instance.Preroll), Begin(p)));
            Assert.True(fx.Get(f => new[] { "btnMediaPlay", "btnMediaFwd", "btnMediaRev", "btnMediaStop", "btnSkipBack" }
                .All(b => F<ToolStripButton>(Chooser, b).Enabled)));
            DateTime at = PlayTime(panes[0]);
            // Longer than one second, because play times are whole seconds.
            Thread.Sleep(1100);
            Assert.True(PlayTime(panes[0]) > at, "the video runs");
        }

        [Fact]
        public void MediaButtonsPauseStepSpeedSkipAndStop()
        {
            PlayTransaction();
            VideoPlayer p = Panes(Chooser)[0];
            // Play while playing toggles to pause.
            Press(Chooser, "btnMediaPlay");
            DateTime paused = PlayTime(p);
            Thread.Sleep(1100);
            Assert.Equal(paused, PlayTime(p));
            Press(Chooser, "btnMediaFwd");
            Assert.True(F<bool>(p, "m_bPlayFrame"), "forward steps a frame while paused");
            DateTime stepped = PlayTime(p);
            Press(Chooser, "btnMediaRev");
            // Reverse while paused steps back exactly one second from the stepped frame.
            Assert.Equal(stepped.AddSeconds(-1), PlayTime(p));
            Press(Chooser, "btnMediaPlay");
            Assert.False(F<bool>(Chooser, "_paused"));
            DateTime before = PlayTime(p);
            Press(Chooser, "btnSkipBack");
            // Skip back goes about 10 seconds; the range allows for a second of rounding either
            // way.
            Assert.InRange((before - PlayTime(p)).TotalSeconds, 9, 11);
            DateTime skipped = PlayTime(p);
            Thread.Sleep(1100);
            Assert.True(Playing(p) && PlayTime(p) > skipped, "it plays on after skipping back");
            // Two forward presses while playing raise the speed to 2, and one reverse lowers it to
            // 1.
            Press(Chooser, "btnMediaFwd", 2);
            Assert.Equal(2, F<int>(p, "playSpeed"));
            Press(Chooser, "btnMediaRev");
            Assert.Equal(1, F<int>(p, "playSpeed"));
            Press(Chooser, "btnMediaSlow");
            // Slow motion resets the fast speed to 0 and sets slow motion level 1.
            Assert.Equal(new[] { 0, 1 }, new[] { F<int>(p, "playSpeed"), F<int>(p, "slowMotion") });
            Press(Chooser, "btnMediaStop");
            // Stop clears the pane's and the chooser's playing flags and greys out the Stop
            // button.
            Assert.False(Playing(p) || F<bool>(Chooser, "_playing") || fx.Get(f => F<ToolStripButton>(Chooser, "btnMediaStop").Enabled));
        }

        [Fact]
        public void MultiViewLayoutsMenusAndGoLive()
        {
            // Each layout must build exactly its number of panes.
            foreach (int n in new[] { 1, 2, 4, 6, 9, 16 })
                Assert.Equal(n, MultiView(n).Count);
            MultiView(4);
            // Leaving the tab and coming back keeps the four-pane layout.
            Tab("tabQuery");
            Tab("tabMonitor");
            List<VideoPlayer> panes = Panes(Monitor);
            Assert.Equal(4, panes.Count);
            List<string> all = ConnectionHelper.Instance.GetChannelList();
            Pick(panes[0], null);
            Assert.Null(panes[0].Channel);
            List<string> shown = panes.Select(p => p.Channel).Where(c => c != null).ToList();
            // Every pane, the emptied one included, offers just the channels no pane is showing.
            Assert.All(panes, p => Assert.Equal(all.Except(shown), Offered(p)));
            string free = all.Except(shown).First();
            Pick(panes[0], free);
            Assert.Equal(free, panes[0].Channel);
            // A channel shown in one pane is no longer offered to another.
            Assert.DoesNotContain(free, Offered(panes[1]));
            panes = MultiView(9);
            // Assigning the full list gives the nine panes their channels before Go.
            fx.Do(f => Monitor.Channels = ConnectionHelper.Instance.GetChannelList());
            Go(() => panes.All(p => p.Channel == null || Live(p)) && F<bool>(Monitor, "_playing"));
            // Each pane with a channel is logged in to the DVR that the channel's key names.
            Assert.All(panes.Where(p => p.Channel != null), p => Assert.StartsWith(Device(p) + ":", p.Channel));
            // DateTime.MinValue asks for live view, which a pane already live keeps.
            fx.Do(f => panes[0].PlayFrom(DateTime.MinValue));
            Assert.True(Live(panes[0]), "live view asked for again stays live");
        }

        [Fact]
        public void DoubleClickOnAPlayingPaneStartsTheExternalPlayer()
        {
            // A fresh log path per run.
            string log = Path.Combine(Path.GetTempPath(), "midanex-vlc-" + Guid.NewGuid() + ".log");
            string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));
            Environment.SetEnvironmentVariable("VLC_LOG", log);
            // Putting the stubs folder first on PATH makes it the first place searched for the
            // external player. VLC_LOG names the file the player's arguments are checked in.
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            fx.Do(f => F<Button>(MultiView(1)[0], "btnZoom").PerformClick());
            // A zoom on a single empty Multi View pane must produce a log holding only a newline.
            fx.WaitFor(() => File.Exists(log) && File.ReadAllText(log) == "\n");
            File.Delete(log);
            PlayTransaction();
            // The second chooser pane, so the check does not depend on the first channel.
            VideoPlayer p = Panes(Chooser)[1];
            fx.Do(f => Call(p.VideoPlayWndSeek, "OnDoubleClick", EventArgs.Empty));
            fx.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Length > 0);
            dvrLight dvr = ConnectionHelper.Instance.GetDVRList().Values.First(d => p.Channel.StartsWith(d.dvrIP + ":"));
            // The track is channelNo × 100 + 1, e.g. channel 3 gives 301. The start time is the
            // pane's begin time in yyyyMMdd'T'HHmmss followed by "z".
            Assert.Equal("-vvv rtsp://" + dvr.dvrUsername + ":" + dvr.dvrPassword + "@" + dvr.dvrIP + ":554/Streaming/tracks/"
                + (p.getCd.ChannelNo * 100 + 1) + "?starttime=" + Begin(p).ToString("yyyyMMdd'T'HHmmss") + "z\n", File.ReadAllText(log));
            File.Delete(log);
        }

        [Fact]
        public void MaximizeOrRestoreLaysThePanesOutAgainAndLeavingATabClosesItsVideo()
        {
            List<VideoPlayer> old = MultiView(4);
            Size size = fx.Get(f => f.Size);
            int width = fx.Get(f => old[0].VideoPlayWndSeek.Width);
            // 0xF120 is sent with the form first shrunk by 300×200, and 0xF030 with the original
            // size back.
            foreach (int cmd in new[] { 0xF120, 0xF030 })
            {
                fx.Do(f =>
                {
                    f.Size = cmd == 0xF120 ? new Size(size.Width - 300, size.Height - 200) : size;
                    // The command goes to WndProc as message 0x112 with the code in WParam, as the
                    // system would send it.
                    Call(f, "WndProc", Message.Create(f.Handle, 0x112, new IntPtr(cmd), IntPtr.Zero));
                });
                List<VideoPlayer> panes = Panes(Monitor);
                Assert.Equal(4, panes.Count);
                // Resizing builds new panes rather than reusing the old ones.
                Assert.Empty(panes.Intersect(old));
                // The shrunken form gives narrower panes, and the original size gives the original
                // width.
                Assert.True(cmd == 0xF120 ? panes[0].VideoPlayWndSeek.Width < width : panes[0].VideoPlayWndSeek.Width == width);
                // The chooser keeps its two panes through both commands.
                Assert.Equal(2, Panes(Chooser).Count);
            }
            PlayTransaction();
            Tab("tabMonitor");
            // Moving to Multi View stops the chooser's panes and clears its playing flag.
            Assert.DoesNotContain(Panes(Chooser), Playing);
            Assert.False(F<bool>(Chooser, "_playing"));
            Go(() => F<bool>(Monitor, "_playing"));
            Tab("tabAdmin");
            // Leaving Multi View for Admin stops the monitor's panes.
            Assert.DoesNotContain(Panes(Monitor), Playing);
            Tab("tabQuery");
            PlayTransaction();
            old = Panes(Chooser);
            // Removing the panes stops them too; the two-pane layout is then put back for later
            // tests.
            Chooser.RemoveAllControls();
            Assert.Empty(Panes(Chooser));
            Assert.DoesNotContain(old, Playing);
            fx.Do(f => Chooser.SetLayout(2));
        }

        // ---- the rules they rest on ----

        [Fact]
        public void PanesBeyondTheChannelsGetUnusedOnesUntilNoneIsLeft()
        {
            List<string> all = ConnectionHelper.Instance.GetChannelList();
            MultiView(1);
            // Starts from one chosen channel, all[1], which must stay first when the layout grows.
            fx.Do(f => Monitor.Channels = new List<string> { all[1] });
            List<string> shown = MultiView(4).Select(p => p.Channel).ToList();
            Assert.Equal(all[1], shown[0]);
            // The other three panes take unused channels from the first four in the list, in some
            // order.
            Assert.Equal(all.Take(4).OrderBy(c => c), shown.OrderBy(c => c));
            List<VideoPlayer> nine = MultiView(9);
            // The assertion holds only for six channels in all: four shown, the remaining two,
            // then three empty panes.
            Assert.Equal(shown.Concat(all.Skip(4)).Concat(new string[] { null, null, null }), nine.Select(p => p.Channel));
            // With every channel shown, the last empty pane has nothing to offer.
            Assert.Empty(Offered(nine[8]));
            List<VideoPlayer> sixteen = MultiView(16);
            // A connection event refills the sixteen panes in list order: six channels, then ten
            // empty.
            fx.Do(f => ConnectionHelper.Instance.fireConnectionEvent());
            Assert.Equal(all.Concat(new string[10]), sixteen.Select(p => p.Channel));
            Pick(sixteen[2], null);
            // Emptying pane 2 frees all[2], which becomes the only channel an empty pane offers.
            Assert.Equal(new[] { all[2] }, Offered(sixteen[15]));
        }

        [Fact]
        public void AChannelPickedForAnEmptyPaneDuringLiveViewStartsAtOnce()
        {
            List<string> all = ConnectionHelper.Instance.GetChannelList();
            MultiView(1);
            // One channel and one deliberately empty pane, then the two-pane layout.
            fx.Do(f => Monitor.Channels = new List<string> { all[0], null });
            List<VideoPlayer> panes = MultiView(2);
            Go(() => Live(panes[0]));
            Pick(panes[1], all[1]);
            // Picking a channel for the empty pane while live view runs must start it within 5
            // seconds, without pressing Go again.
            fx.WaitFor(() => Live(panes[1]), 5);
            // Emptying a live pane stops it and clears its channel.
            Pick(panes[0], null);
            Assert.False(Playing(panes[0]));
            Assert.Null(panes[0].Channel);
        }

        [Fact]
        public void SpeedsStopAtThreeFastAndNormalAndSlowMotionCyclesBackToNormal()
        {
            PlayTransaction();
            VideoPlayer p = Panes(Chooser)[0];
            // Five forward presses stop at 3: 1, 2, 3, 3, 3, on both the chooser and the pane. The
            // label reads "Speed 3".
            Press(Chooser, "btnMediaFwd", 5);
            Assert.Equal(new[] { 3, 3 }, new[] { F<int>(Chooser, "_playbackSpeed"), F<int>(p, "playSpeed") });
            Assert.Equal("Speed 3", fx.Get(f => F<ToolStripLabel>(Chooser, "_txtSpeed").Text));
            // Five reverse presses come down to 0 and stay there: 2, 1, 0, 0, 0.
            Press(Chooser, "btnMediaRev", 5);
            Assert.Equal(new[] { 0, 0 }, new[] { F<int>(Chooser, "_playbackSpeed"), F<int>(p, "playSpeed") });
            // Slow motion counts 1, 2 and then wraps to 0 on the third press.
            Press(Chooser, "btnMediaSlow", 2);
            Assert.Equal(new[] { 2, 2 }, new[] { F<int>(Chooser, "_slowMotionSpeed"), F<int>(p, "slowMotion") });
            Press(Chooser, "btnMediaSlow");
            Assert.Equal(new[] { 0, 0 }, new[] { F<int>(Chooser, "_slowMotionSpeed"), F<int>(p, "slowMotion") });
            // Rewind on a playing pane returns true, and the video keeps running.
            Assert.True(fx.Get(f => p.Rewind(1)));
            DateTime at = PlayTime(p);
            Thread.Sleep(1100);
            Assert.True(PlayTime(p) > at, "the video runs on after Rewind");
        }

        [Fact]
        public void SkipBackInSlowMotionGoesBackTwoSecondsAndKeepsPlaying()
        {
            PlayTransaction();
            VideoPlayer p = Panes(Chooser)[0];
            // Runs at speed 3 for a while, so the skip is measured after slow motion replaces fast
            // play.
            Press(Chooser, "btnMediaFwd", 3);
            Thread.Sleep(1500);
            Press(Chooser, "btnMediaSlow");
            DateTime before = PlayTime(p);
            Press(Chooser, "btnSkipBack");
            // In slow motion, skip back goes about 2 seconds instead of 10, with one second of
            // slack either way.
            Assert.InRange((before - PlayTime(p)).TotalSeconds, 1, 3);
            Assert.True(Playing(p));
        }

        [Fact]
        public void MediaCallsOnAStoppedPaneDoNothing()
        {
            PlayTransaction();
            Press(Chooser, "btnMediaStop");
            VideoPlayer p = Panes(Chooser)[0];
            // Each call on a stopped pane returns false. FieldAdvance runs last, so its message is
            // the status left behind.
            Assert.Equal(new[] { false, false, false, false, false, false },
                fx.Get(f => new[] { p.Pause(), p.UnPause(), p.FastForward(1), p.SlowMotion(1), p.Rewind(1), p.FieldAdvance() }));
            Assert.Equal("(FAdv) Stream not playing", p.Status);
            Assert.False(Playing(p));
        }

        [Fact]
        public void EveryChannelOfEveryDvrIsKnownByItsKey()
        {
            ConnectionHelper h = ConnectionHelper.Instance;
            dvrLight[] dvrs = ProxyHelper.Instance.DVRService.GetDVRs();
            // Every DVR contributes channels 1 to channelCount, in the service's DVR order.
            Assert.Equal(dvrs.SelectMany(d => Enumerable.Range(1, d.channelCount).Select(n => d.dvrIP + ":" + n)), h.GetChannelList());
            Assert.All(dvrs, d => Assert.Equal(d.dvrIP, h.GetDVR(d.dvrID).dvrIP));
            ChannelDescriptor cd = h.GetChannelDescriptor(dvrs[0].dvrIP + ":2");
            Assert.Equal(new object[] { dvrs[0].dvrIP, 2 }, new object[] { cd.DeviceIP, cd.ChannelNo });
            // One past the DVR's channel count has no descriptor.
            Assert.Null(h.GetChannelDescriptor(dvrs[0].dvrIP + ":" + (dvrs[0].channelCount + 1)));
            // An id above every known DVR id gives null.
            Assert.Null(h.GetDVR(dvrs.Max(d => d.dvrID) + 1));
        }
    }
}
