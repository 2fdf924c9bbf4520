// Stand-in for the DVR's network SDK together with the DVR itself: the device is simulated in this
// process. Logins give user ids, each kept with the recorder's address; playback and live handles paint
// a frame naming that address, the channel and the play time (or LIVE) into the window they were given,
// and downloads write a small text file naming the same.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Midanex
{
    public class CHCNetSDK
    {
        public const uint NET_DVR_PLAYSTART = 1;
        public const uint NET_DVR_PLAYPAUSE = 3;
        public const uint NET_DVR_PLAYRESTART = 4;
        public const uint NET_DVR_PLAYFAST = 5;
        public const uint NET_DVR_PLAYSLOW = 6;
        public const uint NET_DVR_PLAYNORMAL = 7;
        public const uint NET_DVR_PLAYFRAME = 8;
        public const uint NET_DVR_PLAYGETTIME = 11;

        // Failure codes given by NET_DVR_GetLastError.
        private const uint ERR_NOT_LOGGED_IN = 7, ERR_UNKNOWN_HANDLE = 12, ERR_UNKNOWN_CHANNEL = 18, ERR_UNKNOWN_COMMAND = 23;

        // The simulated device numbers its camera channels from this one on.
        private const byte START_CHANNEL = 33;
        private const double FRAME_SECONDS = 0.04;

        public struct NET_DVR_DEVICEINFO_V30 { public byte byStartDChan; }
        public struct NET_DVR_IPPARACFG_V40 { }
        public struct NET_DVR_GET_STREAM_UNION { }
        public struct NET_DVR_IPCHANINFO { }
        public struct NET_DVR_TIME { public uint dwYear, dwMonth, dwDay, dwHour, dwMinute, dwSecond; }
        public struct NET_DVR_STREAM_INFO { public uint dwChannel; }
        public struct NET_DVR_VOD_PARA
        {
            public NET_DVR_STREAM_INFO struIDInfo;
            public NET_DVR_TIME struBeginTime, struEndTime;
            public IntPtr hWnd;
        }
        public struct NET_DVR_PLAYCOND
        {
            public uint dwChannel;
            public NET_DVR_TIME struStartTime, struStopTime;
        }
        public struct NET_DVR_PREVIEWINFO
        {
            public int lChannel;
            public uint dwStreamType, dwLinkMode, dwDisplayBufNum;
            public bool bBlocked;
            public IntPtr hPlayWnd;
        }

        /// <summary>
        /// An open playback, live view or download. The position is the seconds played since the
        /// begin time; while running it grows at 2^speed seconds a second.
        /// </summary>
        private class Session
        {
            public int channel, speed, progress;
            public string device;
            public bool live, running;
            public DateTime begin, end, since;
            public double pos;
            public string file;
            public Control wnd;
            public Timer timer;

            public double Pos()
            {
                double p = pos + (running ? (DateTime.Now - since).TotalSeconds * Math.Pow(2, speed) : 0);
                return Math.Min(p, (end - begin).TotalSeconds);
            }

            public void Paint(object sender, PaintEventArgs e)
            {
                string state = live ? "LIVE  " + DateTime.Now.ToString("HH:mm:ss")
                    : begin.AddSeconds(Pos()).ToString("yyyy-MM-dd HH:mm:ss.ff")
                      + (running ? (speed != 0 ? "  x" + Math.Pow(2, speed) : "") : "  paused");
                e.Graphics.Clear(Color.Black);
                using (Font f = new Font(FontFamily.GenericSansSerif, 11))
                    e.Graphics.DrawString(device + " - Channel " + channel + "\n" + state, f, Brushes.White, 8, 8);
            }
        }

        private static int nextId;
        private static uint lastError;
        private static Dictionary<int, string> users = new Dictionary<int, string>();
        private static Dictionary<int, Session> sessions = new Dictionary<int, Session>();

        private static bool Fail(uint code)
        {
            lastError = code;
            return false;
        }

        private static int FailId(uint code)
        {
            lastError = code;
            return -1;
        }

        private static DateTime ToDate(NET_DVR_TIME t)
        {
            return new DateTime((int)t.dwYear, (int)t.dwMonth, (int)t.dwDay, (int)t.dwHour, (int)t.dwMinute, (int)t.dwSecond);
        }

        /// <summary>
        /// Opens a session for a logged-in user on one of the device's channels, painting into wnd.
        /// </summary>
        private static int Open(int user, long channel, IntPtr wnd, Session s)
        {
            if (!users.TryGetValue(user, out s.device))
                return FailId(ERR_NOT_LOGGED_IN);
            if (channel < START_CHANNEL)
                return FailId(ERR_UNKNOWN_CHANNEL);
            s.channel = (int)(channel - START_CHANNEL + 1);
            s.since = DateTime.Now;
            s.wnd = wnd == IntPtr.Zero ? null : Control.FromHandle(wnd);
            if (s.wnd != null)
            {
                s.wnd.Paint += s.Paint;
                s.timer = new Timer { Interval = 200 };
                s.timer.Tick += (o, e) => s.wnd.Invalidate();
                s.timer.Start();
                s.wnd.Invalidate();
            }
            sessions[nextId] = s;
            return nextId++;
        }

        private static bool Close(int handle, bool live)
        {
            Session s;
            if (!sessions.TryGetValue(handle, out s) || s.live != live)
                return Fail(ERR_UNKNOWN_HANDLE);
            sessions.Remove(handle);
            if (s.wnd != null)
            {
                s.timer.Dispose();
                s.wnd.Paint -= s.Paint;
                s.wnd.Invalidate();
            }
            return true;
        }

        /// <summary>
        /// Does nothing, and no other call in this stub checks that it has run. The real SDK must
        /// be initialized first, and its other calls fail until it is.
        /// </summary>
        public static bool NET_DVR_Init()
        {
            return true;
        }

        /// <summary>
        /// Ignores its arguments and writes no log, whereas the real SDK writes its log files into
        /// strLogDir.
        /// </summary>
        public static bool NET_DVR_SetLogToFile(int nLogLevel, string strLogDir, bool bAutoDel)
        {
            return true;
        }

        public static uint NET_DVR_GetLastError()
        {
            return lastError;
        }

        /// <summary>
        /// Never contacts a device and accepts any address, port, user name and password. The real
        /// call connects to the recorder and returns -1, with an error code, when it cannot reach
        /// it or the login is refused. Only byStartDChan of the device info is filled in.
        /// </summary>
        public static int NET_DVR_Login_V30(string sDVRIP, int wDVRPort, string sUserName, string sPassword, ref NET_DVR_DEVICEINFO_V30 lpDeviceInfo)
        {
            lpDeviceInfo.byStartDChan = START_CHANNEL;
            users.Add(nextId, sDVRIP);
            return nextId++;
        }

        public static bool NET_DVR_Logout(int iUserID)
        {
            return users.Remove(iUserID) || Fail(ERR_NOT_LOGGED_IN);
        }

        public static int NET_DVR_PlayBackByTime_V40(int lUserID, ref NET_DVR_VOD_PARA pVodPara)
        {
            return Open(lUserID, pVodPara.struIDInfo.dwChannel, pVodPara.hWnd,
                new Session { begin = ToDate(pVodPara.struBeginTime), end = ToDate(pVodPara.struEndTime) });
        }

        public static bool NET_DVR_PlayBackControl_V40(int lPlayHandle, uint dwControlCode, IntPtr lpInBuffer, uint dwInValueLen, IntPtr lpOutBuffer, ref uint lpOutValueLen)
        {
            Session s;
            if (!sessions.TryGetValue(lPlayHandle, out s) || s.live)
                return Fail(ERR_UNKNOWN_HANDLE);
            if (dwControlCode == NET_DVR_PLAYGETTIME)
            {
                Marshal.WriteInt32(lpOutBuffer, (int)s.Pos());
                lpOutValueLen = 4;
                return true;
            }
            s.pos = s.Pos();
            s.since = DateTime.Now;
            switch (dwControlCode)
            {
                case NET_DVR_PLAYSTART: case NET_DVR_PLAYRESTART: s.running = true; break;
                case NET_DVR_PLAYNORMAL: s.running = true; s.speed = 0; break;
                case NET_DVR_PLAYPAUSE: s.running = false; break;
                case NET_DVR_PLAYFAST: s.speed++; break;
                case NET_DVR_PLAYSLOW: s.speed--; break;
                case NET_DVR_PLAYFRAME: s.running = false; s.pos = Math.Min(s.pos + FRAME_SECONDS, (s.end - s.begin).TotalSeconds); break;
                default: return Fail(ERR_UNKNOWN_COMMAND);
            }
            return true;
        }

        public static bool NET_DVR_StopPlayBack(int lPlayHandle)
        {
            return Close(lPlayHandle, false);
        }

        /// <summary>
        /// The stream type, link mode, blocking flag, data callback and pUser are all ignored, so
        /// no stream data ever reaches a callback. The real SDK delivers stream data to the
        /// callback when one is given.
        /// </summary>
        public static int NET_DVR_RealPlay_V40(int iUserID, ref NET_DVR_PREVIEWINFO lpPreviewInfo, Delegate fRealDataCallBack, IntPtr pUser)
        {
            return Open(iUserID, lpPreviewInfo.lChannel, lpPreviewInfo.hPlayWnd, new Session { live = true, running = true });
        }

        public static bool NET_DVR_StopRealPlay(int iRealHandle)
        {
            return Close(iRealHandle, true);
        }

        public static int NET_DVR_GetFileByTime_V40(int lUserID, string sSavedFileName, ref NET_DVR_PLAYCOND pDownloadCond)
        {
            return Open(lUserID, pDownloadCond.dwChannel, IntPtr.Zero, new Session
            {
                file = sSavedFileName, begin = ToDate(pDownloadCond.struStartTime), end = ToDate(pDownloadCond.struStopTime)
            });
        }

        /// <summary>
        /// Each call moves the download on by a quarter; at 100 the file is written, and 200 says
        /// it could not be.
        /// </summary>
        public static int NET_DVR_GetDownloadPos(int lFileHandle)
        {
            Session s;
            if (!sessions.TryGetValue(lFileHandle, out s) || s.file == null)
                return FailId(ERR_UNKNOWN_HANDLE);
            if (s.progress < 100 && (s.progress += 25) == 100)
            {
                try
                {
                    File.WriteAllText(s.file.Replace('\\', Path.DirectorySeparatorChar),
                        "Channel " + s.channel + " of " + s.device + " from " + s.begin.ToString("yyyy-MM-dd HH:mm:ss") + " to " + s.end.ToString("yyyy-MM-dd HH:mm:ss") + "\n");
                }
                catch (Exception)
                {
                    s.progress = 200;
                }
            }
            return s.progress;
        }

        public static bool NET_DVR_StopGetFile(int lFileHandle)
        {
            Session s;
            return sessions.TryGetValue(lFileHandle, out s) && s.file != null ? Close(lFileHandle, false) : Fail(ERR_UNKNOWN_HANDLE);
        }
    }
}
