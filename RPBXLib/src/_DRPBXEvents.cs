/*
 * Declares the COM event contract of the RPBX control and the managed side that receives it. The
 * control calls the methods of _DRPBXEvents by DispId through IDispatch. _DRPBXEvents_Event gives
 * managed code one event per method, each typed by a parameterless delegate. A
 * _DRPBXEvents_SinkHelper receives those calls and forwards each one to the delegate stored for
 * it. Each event, delegate type, helper field and dispinterface method share one name across the
 * types.
 */
using System.Runtime.InteropServices;

namespace RPBXLib
{
    // Nothing passes or reads the events' arguments: the delegates take none.
    [ComVisible(false)] public delegate void _DRPBXEvents_OnLoginOKEventHandler();
    /// <summary>
    /// Each delegate type pairs with the dispinterface method and event of the same name;
    /// ComVisible(false) keeps these types out of what COM sees of the assembly.
    /// </summary>
    [ComVisible(false)] public delegate void _DRPBXEvents_OnLoginFailEventHandler();
    [ComVisible(false)] public delegate void _DRPBXEvents_OnGetListFailEventHandler();
    [ComVisible(false)] public delegate void _DRPBXEvents_OnGetCamDateListEventHandler();
    [ComVisible(false)] public delegate void _DRPBXEvents_OnGetAudDateListEventHandler();
    [ComVisible(false)] public delegate void _DRPBXEvents_OnGetCamEventListEventHandler();
    [ComVisible(false)] public delegate void _DRPBXEvents_OnGetAudEventListEventHandler();
    [ComVisible(false)] public delegate void _DRPBXEvents_OnFileNotFindEventHandler();
    [ComVisible(false)] public delegate void _DRPBXEvents_OnFileReadyEventHandler();
    [ComVisible(false)] public delegate void _DRPBXEvents_OnStartDownloadFileEventHandler();
    [ComVisible(false)] public delegate void _DRPBXEvents_OnDownloadFailEventHandler();
    [ComVisible(false)] public delegate void _DRPBXEvents_OnDownloadCompleteEventHandler();
    [ComVisible(false)] public delegate void _DRPBXEvents_OnGetPictureEventHandler();
    [ComVisible(false)] public delegate void _DRPBXEvents_OnDisconnectEventHandler();
    [ComVisible(false)] public delegate void _DRPBXEvents_OnCantFindEventListEventHandler();
    [ComVisible(false)] public delegate void _DRPBXEvents_OnInvalidVersionEventHandler();
    /// <summary>
    /// From RPBEvents on, the names drop the On prefix, but the delegate name is still the method
    /// name plus EventHandler.
    /// </summary>
    [ComVisible(false)] public delegate void _DRPBXEvents_RPBEventsEventHandler();
    [ComVisible(false)] public delegate void _DRPBXEvents_PlayFile2EventEventHandler();
    [ComVisible(false)] public delegate void _DRPBXEvents_SearchDownloadAVIEventEventHandler();
    [ComVisible(false)] public delegate void _DRPBXEvents_DownloadAVIEventEventHandler();
    [ComVisible(false)] public delegate void _DRPBXEvents_DownAVICompleteEventHandler();
    [ComVisible(false)] public delegate void _DRPBXEvents_ImageWndLButtonDownEventHandler();
    [ComVisible(false)] public delegate void _DRPBXEvents_ImageWndLButtonUpEventHandler();

    /// <summary>
    /// The control's source (event) dispinterface: the control calls these through IDispatch on every
    /// sink advised on its connection point for this IID.
    /// </summary>
    [ComImport, Guid("F8740ED8-4CEF-4A56-9E98-8159CFAFB65A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _DRPBXEvents
    {
        /// <summary>
        /// The control calls by these DispIds, not by name, so each must match the number the
        /// control fires; renumbering one sends that call to another method or leaves it
        /// unanswered.
        /// </summary>
        [DispId(1)] void OnLoginOK();
        [DispId(2)] void OnLoginFail();
        [DispId(3)] void OnGetListFail();
        [DispId(4)] void OnGetCamDateList();
        [DispId(5)] void OnGetAudDateList();
        [DispId(6)] void OnGetCamEventList();
        [DispId(7)] void OnGetAudEventList();
        [DispId(8)] void OnFileNotFind();
        [DispId(9)] void OnFileReady();
        [DispId(10)] void OnStartDownloadFile();
        [DispId(11)] void OnDownloadFail();
        [DispId(12)] void OnDownloadComplete();
        [DispId(13)] void OnGetPicture();
        [DispId(14)] void OnDisconnect();
        [DispId(15)] void OnCantFindEventList();
        [DispId(16)] void OnInvalidVersion();
        [DispId(17)] void RPBEvents();
        [DispId(18)] void PlayFile2Event();
        [DispId(19)] void SearchDownloadAVIEvent();
        [DispId(20)] void DownloadAVIEvent();
        [DispId(21)] void DownAVIComplete();
        [DispId(22)] void ImageWndLButtonDown();
        /// <summary>
        /// The numbering ends at 23, matching 23 delegates, 23 events and 23 helper fields and
        /// methods. A new control event needs a delegate, a method here, an event, a helper field
        /// and method, and the provider's add and remove pair.
        /// </summary>
        [DispId(23)] void ImageWndLButtonUp();
    }

    /// <summary>
    /// The events managed code subscribes to; the runtime creates the provider named here, handing it
    /// the control's IConnectionPointContainer.
    /// </summary>
    [ComEventInterface(typeof(_DRPBXEvents), typeof(_DRPBXEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DRPBXEvents_Event
    {
        /// <summary>
        /// Each event's delegate has the signature of the dispinterface method of the same name, so
        /// a handler can be stored in the helper field that method reads.
        /// </summary>
        event _DRPBXEvents_OnLoginOKEventHandler OnLoginOK;
        event _DRPBXEvents_OnLoginFailEventHandler OnLoginFail;
        event _DRPBXEvents_OnGetListFailEventHandler OnGetListFail;
        event _DRPBXEvents_OnGetCamDateListEventHandler OnGetCamDateList;
        event _DRPBXEvents_OnGetAudDateListEventHandler OnGetAudDateList;
        event _DRPBXEvents_OnGetCamEventListEventHandler OnGetCamEventList;
        event _DRPBXEvents_OnGetAudEventListEventHandler OnGetAudEventList;
        event _DRPBXEvents_OnFileNotFindEventHandler OnFileNotFind;
        event _DRPBXEvents_OnFileReadyEventHandler OnFileReady;
        event _DRPBXEvents_OnStartDownloadFileEventHandler OnStartDownloadFile;
        event _DRPBXEvents_OnDownloadFailEventHandler OnDownloadFail;
        event _DRPBXEvents_OnDownloadCompleteEventHandler OnDownloadComplete;
        event _DRPBXEvents_OnGetPictureEventHandler OnGetPicture;
        event _DRPBXEvents_OnDisconnectEventHandler OnDisconnect;
        event _DRPBXEvents_OnCantFindEventListEventHandler OnCantFindEventList;
        event _DRPBXEvents_OnInvalidVersionEventHandler OnInvalidVersion;
        /// <summary>
        /// Adding or removing a handler goes through the explicit implementations in
        /// _DRPBXEvents_EventProvider to its add_ or remove_ method of the matching name.
        /// </summary>
        event _DRPBXEvents_RPBEventsEventHandler RPBEvents;
        event _DRPBXEvents_PlayFile2EventEventHandler PlayFile2Event;
        event _DRPBXEvents_SearchDownloadAVIEventEventHandler SearchDownloadAVIEvent;
        event _DRPBXEvents_DownloadAVIEventEventHandler DownloadAVIEvent;
        event _DRPBXEvents_DownAVICompleteEventHandler DownAVIComplete;
        event _DRPBXEvents_ImageWndLButtonDownEventHandler ImageWndLButtonDown;
        event _DRPBXEvents_ImageWndLButtonUpEventHandler ImageWndLButtonUp;
    }

    /// <summary>
    /// One sink per subscription: the provider advises it, keeps its cookie and sets one delegate;
    /// the methods of the other events find their delegate null and do nothing.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DRPBXEvents_SinkHelper : _DRPBXEvents
    {
        /// <summary>
        /// Holds the value Advise returned; the provider's finalizer passes it to Unadvise, so it
        /// must not change while the helper is advised.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Public so the provider writes these fields directly; a field left null makes its method
        /// below a no-op.
        /// </summary>
        public _DRPBXEvents_OnLoginOKEventHandler m_OnLoginOKDelegate;
        public _DRPBXEvents_OnLoginFailEventHandler m_OnLoginFailDelegate;
        public _DRPBXEvents_OnGetListFailEventHandler m_OnGetListFailDelegate;
        public _DRPBXEvents_OnGetCamDateListEventHandler m_OnGetCamDateListDelegate;
        public _DRPBXEvents_OnGetAudDateListEventHandler m_OnGetAudDateListDelegate;
        public _DRPBXEvents_OnGetCamEventListEventHandler m_OnGetCamEventListDelegate;
        public _DRPBXEvents_OnGetAudEventListEventHandler m_OnGetAudEventListDelegate;
        public _DRPBXEvents_OnFileNotFindEventHandler m_OnFileNotFindDelegate;
        public _DRPBXEvents_OnFileReadyEventHandler m_OnFileReadyDelegate;
        public _DRPBXEvents_OnStartDownloadFileEventHandler m_OnStartDownloadFileDelegate;
        public _DRPBXEvents_OnDownloadFailEventHandler m_OnDownloadFailDelegate;
        public _DRPBXEvents_OnDownloadCompleteEventHandler m_OnDownloadCompleteDelegate;
        public _DRPBXEvents_OnGetPictureEventHandler m_OnGetPictureDelegate;
        public _DRPBXEvents_OnDisconnectEventHandler m_OnDisconnectDelegate;
        public _DRPBXEvents_OnCantFindEventListEventHandler m_OnCantFindEventListDelegate;
        public _DRPBXEvents_OnInvalidVersionEventHandler m_OnInvalidVersionDelegate;
        public _DRPBXEvents_RPBEventsEventHandler m_RPBEventsDelegate;
        public _DRPBXEvents_PlayFile2EventEventHandler m_PlayFile2EventDelegate;
        public _DRPBXEvents_SearchDownloadAVIEventEventHandler m_SearchDownloadAVIEventDelegate;
        public _DRPBXEvents_DownloadAVIEventEventHandler m_DownloadAVIEventDelegate;
        public _DRPBXEvents_DownAVICompleteEventHandler m_DownAVICompleteDelegate;
        public _DRPBXEvents_ImageWndLButtonDownEventHandler m_ImageWndLButtonDownDelegate;
        public _DRPBXEvents_ImageWndLButtonUpEventHandler m_ImageWndLButtonUpDelegate;

        /// <summary>
        /// Runs on the control's call into the sink. The null test returns at once for an unset
        /// event, and an exception from the handler is not caught here, so COM interop hands it
        /// back to the control as a failure HRESULT.
        /// </summary>
        public void OnLoginOK()
            { if (m_OnLoginOKDelegate != null) m_OnLoginOKDelegate(); }
        public void OnLoginFail()
            { if (m_OnLoginFailDelegate != null) m_OnLoginFailDelegate(); }
        public void OnGetListFail()
            { if (m_OnGetListFailDelegate != null) m_OnGetListFailDelegate(); }
        public void OnGetCamDateList()
            { if (m_OnGetCamDateListDelegate != null) m_OnGetCamDateListDelegate(); }
        public void OnGetAudDateList()
            { if (m_OnGetAudDateListDelegate != null) m_OnGetAudDateListDelegate(); }
        public void OnGetCamEventList()
            { if (m_OnGetCamEventListDelegate != null) m_OnGetCamEventListDelegate(); }
        public void OnGetAudEventList()
            { if (m_OnGetAudEventListDelegate != null) m_OnGetAudEventListDelegate(); }
        public void OnFileNotFind()
            { if (m_OnFileNotFindDelegate != null) m_OnFileNotFindDelegate(); }
        public void OnFileReady()
            { if (m_OnFileReadyDelegate != null) m_OnFileReadyDelegate(); }
        public void OnStartDownloadFile()
            { if (m_OnStartDownloadFileDelegate != null) m_OnStartDownloadFileDelegate(); }
        public void OnDownloadFail()
            { if (m_OnDownloadFailDelegate != null) m_OnDownloadFailDelegate(); }
        public void OnDownloadComplete()
            { if (m_OnDownloadCompleteDelegate != null) m_OnDownloadCompleteDelegate(); }
        public void OnGetPicture()
            { if (m_OnGetPictureDelegate != null) m_OnGetPictureDelegate(); }
        public void OnDisconnect()
            { if (m_OnDisconnectDelegate != null) m_OnDisconnectDelegate(); }
        public void OnCantFindEventList()
            { if (m_OnCantFindEventListDelegate != null) m_OnCantFindEventListDelegate(); }
        public void OnInvalidVersion()
            { if (m_OnInvalidVersionDelegate != null) m_OnInvalidVersionDelegate(); }
        /// <summary>
        /// These methods forward in the same way, each reading only its own field, so a helper
        /// never raises an event whose delegate it was not given.
        /// </summary>
        public void RPBEvents()
            { if (m_RPBEventsDelegate != null) m_RPBEventsDelegate(); }
        public void PlayFile2Event()
            { if (m_PlayFile2EventDelegate != null) m_PlayFile2EventDelegate(); }
        public void SearchDownloadAVIEvent()
            { if (m_SearchDownloadAVIEventDelegate != null) m_SearchDownloadAVIEventDelegate(); }
        public void DownloadAVIEvent()
            { if (m_DownloadAVIEventDelegate != null) m_DownloadAVIEventDelegate(); }
        public void DownAVIComplete()
            { if (m_DownAVICompleteDelegate != null) m_DownAVICompleteDelegate(); }
        public void ImageWndLButtonDown()
            { if (m_ImageWndLButtonDownDelegate != null) m_ImageWndLButtonDownDelegate(); }
        public void ImageWndLButtonUp()
            { if (m_ImageWndLButtonUpDelegate != null) m_ImageWndLButtonUpDelegate(); }
    }
}
