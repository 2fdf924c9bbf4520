// Stand-in for the ActiveX single-channel player and its wrapper: AxHost cannot host an ActiveX
// control under Mono, so the form gets a plain Control with the members and event classes it names.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxGVSINGLEPLAYERLib
{
    public class AxGVSinglePlayer : Control, ISupportInitialize
    {
        public AxHost.State OcxState { get; set; }

        public int PlayMode { get; set; }

        public void BeginInit() { }

        public void EndInit() { }

        public void Login2(string ip, int port, string user, string password) { }

        public void Search(int mode, int dummy, int channel, string time) { }
    }

    public class _DGVSinglePlayerEvents_SearchEvent { }

    public class _DGVSinglePlayerEvents_LoginFailEvent { }

    public class _DGVSinglePlayerEvents_MergingEvent
    {
        public int iPercent;
    }

    public class _DGVSinglePlayerEvents_NowTimeEvent
    {
        public string lpNowTime;
    }
}
