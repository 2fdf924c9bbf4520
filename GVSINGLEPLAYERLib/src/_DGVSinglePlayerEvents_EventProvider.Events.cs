/*
 * Completes the event provider for the player control. Each of the seventeen events of the event
 * interface is implemented explicitly, with accessors that only forward the handler to the
 * provider's add_ or remove_ method for that event. UnadviseAll undoes the connection those
 * methods set up: it disconnects every sink helper, releases the connection point and resets the
 * shared fields, all under a lock on the provider.
 */
namespace GVSINGLEPLAYERLib
{
    internal sealed partial class _DGVSinglePlayerEvents_EventProvider
    {
        /// <summary>
        /// Explicit implementation makes these events reachable only through the
        /// _DGVSinglePlayerEvents_Event interface; changing what subscribing does means changing
        /// add_ or remove_, not these accessors.
        /// </summary>
        event _DGVSinglePlayerEvents_LoginOKEventHandler _DGVSinglePlayerEvents_Event.LoginOK
        { add => this.add_LoginOK(value); remove => this.remove_LoginOK(value); }
        event _DGVSinglePlayerEvents_LoginFailEventHandler _DGVSinglePlayerEvents_Event.LoginFail
        { add => this.add_LoginFail(value); remove => this.remove_LoginFail(value); }
        event _DGVSinglePlayerEvents_SearchEventHandler _DGVSinglePlayerEvents_Event.Search
        { add => this.add_Search(value); remove => this.remove_Search(value); }
        event _DGVSinglePlayerEvents_DisconnectEventHandler _DGVSinglePlayerEvents_Event.Disconnect
        { add => this.add_Disconnect(value); remove => this.remove_Disconnect(value); }
        event _DGVSinglePlayerEvents_BitmapEventHandler _DGVSinglePlayerEvents_Event.Bitmap
        { add => this.add_Bitmap(value); remove => this.remove_Bitmap(value); }
        event _DGVSinglePlayerEvents_VideoInfoEventHandler _DGVSinglePlayerEvents_Event.VideoInfo
        { add => this.add_VideoInfo(value); remove => this.remove_VideoInfo(value); }
        event _DGVSinglePlayerEvents_DownloadEventHandler _DGVSinglePlayerEvents_Event.Download
        { add => this.add_Download(value); remove => this.remove_Download(value); }
        event _DGVSinglePlayerEvents_KeyInLoginOKEventHandler _DGVSinglePlayerEvents_Event.KeyInLoginOK
        { add => this.add_KeyInLoginOK(value); remove => this.remove_KeyInLoginOK(value); }
        event _DGVSinglePlayerEvents_KeyInLoginCancelEventHandler _DGVSinglePlayerEvents_Event.KeyInLoginCancel
        { add => this.add_KeyInLoginCancel(value); remove => this.remove_KeyInLoginCancel(value); }
        event _DGVSinglePlayerEvents_NowTimeEventHandler _DGVSinglePlayerEvents_Event.NowTime
        { add => this.add_NowTime(value); remove => this.remove_NowTime(value); }
        event _DGVSinglePlayerEvents_DownloadStartEventHandler _DGVSinglePlayerEvents_Event.DownloadStart
        { add => this.add_DownloadStart(value); remove => this.remove_DownloadStart(value); }
        event _DGVSinglePlayerEvents_DownloadSingleStartEventHandler _DGVSinglePlayerEvents_Event.DownloadSingleStart
        { add => this.add_DownloadSingleStart(value); remove => this.remove_DownloadSingleStart(value); }
        event _DGVSinglePlayerEvents_DownloadSingleEndEventHandler _DGVSinglePlayerEvents_Event.DownloadSingleEnd
        { add => this.add_DownloadSingleEnd(value); remove => this.remove_DownloadSingleEnd(value); }
        event _DGVSinglePlayerEvents_PictureEventHandler _DGVSinglePlayerEvents_Event.Picture
        { add => this.add_Picture(value); remove => this.remove_Picture(value); }
        event _DGVSinglePlayerEvents_SearchListEventHandler _DGVSinglePlayerEvents_Event.SearchList
        { add => this.add_SearchList(value); remove => this.remove_SearchList(value); }
        event _DGVSinglePlayerEvents_MergingEventHandler _DGVSinglePlayerEvents_Event.Merging
        { add => this.add_Merging(value); remove => this.remove_Merging(value); }
        event _DGVSinglePlayerEvents_MergedEventHandler _DGVSinglePlayerEvents_Event.Merged
        { add => this.add_Merged(value); remove => this.remove_Merged(value); }

        /// <summary>
        /// Dispose's work: unadvises every helper, releases the connection point and clears both
        /// fields, so a later add starts again with Init.
        /// </summary>
        private void UnadviseAll()
        {
            // Locking this keeps teardown from interleaving with any other code that locks the
            // same provider, so the list is not walked while it changes.
            lock (this)
            {
                // After one full run the field is null, so a second call skips everything and
                // returns.
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_DGVSinglePlayerEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        // Each helper's stored cookie tells the connection point which sink to
                        // stop calling.
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // Drops the runtime wrapper's reference to the connection point; the field is
                    // cleared straight after, so the released wrapper is not used again.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    // Nulling the list together with the connection point keeps the two in step:
                    // no connection point, no helpers.
                    this.m_aEventSinkHelpers = null;
                }
            }
        }
    }
}
