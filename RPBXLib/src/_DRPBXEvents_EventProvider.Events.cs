/*
 * Finishes the RPBX control's event provider. Every event of _DRPBXEvents_Event is implemented
 * explicitly and handed to the class's add_ and remove_ methods, which work with the sink helpers
 * and the connection point that the finalizer later tears down. A caller reaches these events only
 * through the interface, as a host does when it gets the provider from the runtime and casts it.
 */
namespace RPBXLib
{
    internal sealed partial class _DRPBXEvents_EventProvider
    {
        /// <summary>
        /// An explicit event has no backing field of its own, so all subscription state lives
        /// behind add_ and remove_.
        /// </summary>
        event _DRPBXEvents_OnLoginOKEventHandler _DRPBXEvents_Event.OnLoginOK
        { add => this.add_OnLoginOK(value); remove => this.remove_OnLoginOK(value); }
        event _DRPBXEvents_OnLoginFailEventHandler _DRPBXEvents_Event.OnLoginFail
        { add => this.add_OnLoginFail(value); remove => this.remove_OnLoginFail(value); }
        event _DRPBXEvents_OnGetListFailEventHandler _DRPBXEvents_Event.OnGetListFail
        { add => this.add_OnGetListFail(value); remove => this.remove_OnGetListFail(value); }
        event _DRPBXEvents_OnGetCamDateListEventHandler _DRPBXEvents_Event.OnGetCamDateList
        { add => this.add_OnGetCamDateList(value); remove => this.remove_OnGetCamDateList(value); }
        event _DRPBXEvents_OnGetAudDateListEventHandler _DRPBXEvents_Event.OnGetAudDateList
        { add => this.add_OnGetAudDateList(value); remove => this.remove_OnGetAudDateList(value); }
        event _DRPBXEvents_OnGetCamEventListEventHandler _DRPBXEvents_Event.OnGetCamEventList
        { add => this.add_OnGetCamEventList(value); remove => this.remove_OnGetCamEventList(value); }
        event _DRPBXEvents_OnGetAudEventListEventHandler _DRPBXEvents_Event.OnGetAudEventList
        { add => this.add_OnGetAudEventList(value); remove => this.remove_OnGetAudEventList(value); }
        event _DRPBXEvents_OnFileNotFindEventHandler _DRPBXEvents_Event.OnFileNotFind
        { add => this.add_OnFileNotFind(value); remove => this.remove_OnFileNotFind(value); }
        event _DRPBXEvents_OnFileReadyEventHandler _DRPBXEvents_Event.OnFileReady
        { add => this.add_OnFileReady(value); remove => this.remove_OnFileReady(value); }
        event _DRPBXEvents_OnStartDownloadFileEventHandler _DRPBXEvents_Event.OnStartDownloadFile
        { add => this.add_OnStartDownloadFile(value); remove => this.remove_OnStartDownloadFile(value); }
        event _DRPBXEvents_OnDownloadFailEventHandler _DRPBXEvents_Event.OnDownloadFail
        { add => this.add_OnDownloadFail(value); remove => this.remove_OnDownloadFail(value); }
        event _DRPBXEvents_OnDownloadCompleteEventHandler _DRPBXEvents_Event.OnDownloadComplete
        { add => this.add_OnDownloadComplete(value); remove => this.remove_OnDownloadComplete(value); }
        event _DRPBXEvents_OnGetPictureEventHandler _DRPBXEvents_Event.OnGetPicture
        { add => this.add_OnGetPicture(value); remove => this.remove_OnGetPicture(value); }
        event _DRPBXEvents_OnDisconnectEventHandler _DRPBXEvents_Event.OnDisconnect
        { add => this.add_OnDisconnect(value); remove => this.remove_OnDisconnect(value); }
        event _DRPBXEvents_OnCantFindEventListEventHandler _DRPBXEvents_Event.OnCantFindEventList
        { add => this.add_OnCantFindEventList(value); remove => this.remove_OnCantFindEventList(value); }
        event _DRPBXEvents_OnInvalidVersionEventHandler _DRPBXEvents_Event.OnInvalidVersion
        { add => this.add_OnInvalidVersion(value); remove => this.remove_OnInvalidVersion(value); }
        event _DRPBXEvents_RPBEventsEventHandler _DRPBXEvents_Event.RPBEvents
        { add => this.add_RPBEvents(value); remove => this.remove_RPBEvents(value); }
        event _DRPBXEvents_PlayFile2EventEventHandler _DRPBXEvents_Event.PlayFile2Event
        { add => this.add_PlayFile2Event(value); remove => this.remove_PlayFile2Event(value); }
        event _DRPBXEvents_SearchDownloadAVIEventEventHandler _DRPBXEvents_Event.SearchDownloadAVIEvent
        { add => this.add_SearchDownloadAVIEvent(value); remove => this.remove_SearchDownloadAVIEvent(value); }
        event _DRPBXEvents_DownloadAVIEventEventHandler _DRPBXEvents_Event.DownloadAVIEvent
        { add => this.add_DownloadAVIEvent(value); remove => this.remove_DownloadAVIEvent(value); }
        event _DRPBXEvents_DownAVICompleteEventHandler _DRPBXEvents_Event.DownAVIComplete
        { add => this.add_DownAVIComplete(value); remove => this.remove_DownAVIComplete(value); }
        event _DRPBXEvents_ImageWndLButtonDownEventHandler _DRPBXEvents_Event.ImageWndLButtonDown
        { add => this.add_ImageWndLButtonDown(value); remove => this.remove_ImageWndLButtonDown(value); }
        event _DRPBXEvents_ImageWndLButtonUpEventHandler _DRPBXEvents_Event.ImageWndLButtonUp
        { add => this.add_ImageWndLButtonUp(value); remove => this.remove_ImageWndLButtonUp(value); }

        /// <summary>
        /// Run by Dispose through reflection, and by the collector for a provider never disposed:
        /// unadvises every helper, releases the connection point and clears both fields, as
        /// GVSINGLEPLAYERLib's UnadviseAll does. A finalizer must not throw, so a failure here is dropped.
        /// </summary>
        ~_DRPBXEvents_EventProvider()
        {
            try
            {
                // Locks on the provider itself, so code taking the same lock cannot change the
                // helper list or the connection point while they are walked and released.
                lock (this)
                {
                    // A null connection point means teardown already ran or there is nothing to
                    // tear down, so a Dispose followed by the collector's run does the work once.
                    if (this.m_ConnectionPoint != null)
                    {
                        // Expects the helper list to be set whenever the connection point is; each
                        // entry is a helper still advised on that point.
                        foreach (_DRPBXEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                        {
                            // If Unadvise throws, for example on a cookie the point does not hold,
                            // the loop stops there: later helpers stay advised, the point is not
                            // released and both fields keep their values.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        }
                        // ReleaseComObject throws for a connection point that is a managed object
                        // rather than a COM one, as the example host's own comment notes under
                        // Mono, leaving both fields set.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        // Clearing both fields makes any later run skip the block through the null
                        // check above.
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
    }
}
