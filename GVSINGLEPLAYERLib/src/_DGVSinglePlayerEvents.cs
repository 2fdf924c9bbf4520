/*
 * Lets managed code receive events from an ActiveX player control. The control calls the
 * dispinterface through IDispatch, the runtime maps each incoming dispatch ID to the interface
 * method carrying that DispId, and the sink helper forwards the call to the delegate stored for
 * that event. Managed subscribers see the event interface instead, whose add and remove reach the
 * event provider named in its ComEventInterface attribute. A sink has to be advised, and its
 * cookie stored, before the control's calls can reach it.
 */
using System.Runtime.InteropServices;

namespace GVSINGLEPLAYERLib
{
    /// <summary>
    /// Handler type for Disconnect, which carries no arguments; ComVisible(false) keeps the
    /// delegate type out of what COM can see.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DGVSinglePlayerEvents_DisconnectEventHandler();

    /// <summary>
    /// Handler type for Bitmap, likewise argument-less and hidden from COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DGVSinglePlayerEvents_BitmapEventHandler();

    /// <summary>
    /// The control's source (event) dispinterface: the control calls these through IDispatch on every
    /// sink advised on its connection point for this IID.
    /// </summary>
    [ComImport, Guid("FE34BF30-E646-4B30-8F23-33DF5F7E75C5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _DGVSinglePlayerEvents
    {
        /// <summary>
        /// Calls arrive by DispId, not by method name or order, so each number must match the one
        /// the control fires; swapping two would hand an event to the wrong method, and its
        /// arguments would be coerced to the wrong types or rejected.
        /// </summary>
        [DispId(1)] void LoginOK();
        [DispId(2)] void LoginFail(int nStatus);
        /// <summary>
        /// The three times come as BSTRs marshaled to strings; a null BSTR becomes a null string,
        /// so handlers should not assume there is text.
        /// </summary>
        [DispId(3)] void Search(bool bOK, [MarshalAs(UnmanagedType.BStr)] string lpStartTime,
            [MarshalAs(UnmanagedType.BStr)] string lpEndTime,
            [MarshalAs(UnmanagedType.BStr)] string lpNowTime);
        [DispId(4)] void Disconnect();
        [DispId(5)] void Bitmap();
        /// <summary>
        /// Width, height and the two iReserve values reach the handler unchanged; nothing here
        /// checks them.
        /// </summary>
        [DispId(6)] void VideoInfo(int iWidth, int iHeight, int iReserve1, int iReserve2);
        /// <summary>
        /// nFiles and lpFileName are forwarded as given, whatever bSuccess says.
        /// </summary>
        [DispId(7)] void Download(bool bSuccess, int nFiles,
            [MarshalAs(UnmanagedType.BStr)] string lpFileName);
        /// <summary>
        /// The address, port, ID and password reach the handler as plain managed values, with the
        /// password as an ordinary string.
        /// </summary>
        [DispId(8)] void KeyInLoginOK([MarshalAs(UnmanagedType.BStr)] string strAddress, int iPort,
            [MarshalAs(UnmanagedType.BStr)] string strID, [MarshalAs(UnmanagedType.BStr)] string strPassword);
        [DispId(9)] void KeyInLoginCancel();
        [DispId(10)] void NowTime([MarshalAs(UnmanagedType.BStr)] string lpNowTime);
        [DispId(11)] void DownloadStart(int iTotalFiles, int iTotalSize);
        [DispId(12)] void DownloadSingleStart(int iFileNumber, int iDownloadSize, int iTotalSize,
            [MarshalAs(UnmanagedType.BStr)] string lpFileName);
        [DispId(13)] void DownloadSingleEnd(bool bSuccess);
        /// <summary>
        /// The picture is marshaled as a COM interface, so the handler receives a runtime wrapper
        /// of type stdole.StdPicture together with the date and time strings.
        /// </summary>
        [DispId(14)] void Picture([MarshalAs(UnmanagedType.Interface)] stdole.StdPicture lpPicture,
            [MarshalAs(UnmanagedType.BStr)] string lpDate, [MarshalAs(UnmanagedType.BStr)] string lpTime);
        /// <summary>
        /// The event list arrives as one string, with lpEventLength as a separate int; the sink
        /// passes both on without checking one against the other.
        /// </summary>
        [DispId(15)] void SearchList(int iStatus, [MarshalAs(UnmanagedType.BStr)] string lpStartTime,
            [MarshalAs(UnmanagedType.BStr)] string lpEndTime,
            [MarshalAs(UnmanagedType.BStr)] string lpNowTime,
            [MarshalAs(UnmanagedType.BStr)] string lpEventList, int lpEventLength);
        /// <summary>
        /// iPercent is passed on as received; no range is enforced here.
        /// </summary>
        [DispId(16)] void Merging(int iPercent);
        [DispId(17)] void Merged();
    }

    /// <summary>
    /// The events managed code subscribes to; the runtime creates the provider named here, handing it
    /// the control's IConnectionPointContainer.
    /// </summary>
    [ComEventInterface(typeof(_DGVSinglePlayerEvents), typeof(_DGVSinglePlayerEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DGVSinglePlayerEvents_Event
    {
        /// <summary>
        /// Each event bears the name of the dispinterface method it surfaces, and the attribute
        /// above pairs this interface with that dispinterface, so adding a handler here goes
        /// through the provider rather than straight to the control.
        /// </summary>
        event _DGVSinglePlayerEvents_LoginOKEventHandler LoginOK;
        event _DGVSinglePlayerEvents_LoginFailEventHandler LoginFail;
        event _DGVSinglePlayerEvents_SearchEventHandler Search;
        event _DGVSinglePlayerEvents_DisconnectEventHandler Disconnect;
        event _DGVSinglePlayerEvents_BitmapEventHandler Bitmap;
        event _DGVSinglePlayerEvents_VideoInfoEventHandler VideoInfo;
        event _DGVSinglePlayerEvents_DownloadEventHandler Download;
        event _DGVSinglePlayerEvents_KeyInLoginOKEventHandler KeyInLoginOK;
        event _DGVSinglePlayerEvents_KeyInLoginCancelEventHandler KeyInLoginCancel;
        event _DGVSinglePlayerEvents_NowTimeEventHandler NowTime;
        event _DGVSinglePlayerEvents_DownloadStartEventHandler DownloadStart;
        event _DGVSinglePlayerEvents_DownloadSingleStartEventHandler DownloadSingleStart;
        event _DGVSinglePlayerEvents_DownloadSingleEndEventHandler DownloadSingleEnd;
        event _DGVSinglePlayerEvents_PictureEventHandler Picture;
        event _DGVSinglePlayerEvents_SearchListEventHandler SearchList;
        event _DGVSinglePlayerEvents_MergingEventHandler Merging;
        event _DGVSinglePlayerEvents_MergedEventHandler Merged;
    }

    /// <summary>
    /// One sink per subscription: the provider advises it, keeps its cookie and sets one delegate;
    /// the methods of the other events find their delegate null and do nothing.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DGVSinglePlayerEvents_SinkHelper : _DGVSinglePlayerEvents
    {
        /// <summary>
        /// The value Advise returned for this sink; UnadviseAll hands it back to Unadvise, so it
        /// must stay unchanged while the sink is advised.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Public so the provider can set a helper's delegate directly.
        /// </summary>
        public _DGVSinglePlayerEvents_LoginOKEventHandler m_LoginOKDelegate;
        public _DGVSinglePlayerEvents_LoginFailEventHandler m_LoginFailDelegate;
        public _DGVSinglePlayerEvents_SearchEventHandler m_SearchDelegate;
        public _DGVSinglePlayerEvents_DisconnectEventHandler m_DisconnectDelegate;
        public _DGVSinglePlayerEvents_BitmapEventHandler m_BitmapDelegate;
        public _DGVSinglePlayerEvents_VideoInfoEventHandler m_VideoInfoDelegate;
        public _DGVSinglePlayerEvents_DownloadEventHandler m_DownloadDelegate;
        public _DGVSinglePlayerEvents_KeyInLoginOKEventHandler m_KeyInLoginOKDelegate;
        public _DGVSinglePlayerEvents_KeyInLoginCancelEventHandler m_KeyInLoginCancelDelegate;
        public _DGVSinglePlayerEvents_NowTimeEventHandler m_NowTimeDelegate;
        public _DGVSinglePlayerEvents_DownloadStartEventHandler m_DownloadStartDelegate;
        public _DGVSinglePlayerEvents_DownloadSingleStartEventHandler m_DownloadSingleStartDelegate;
        public _DGVSinglePlayerEvents_DownloadSingleEndEventHandler m_DownloadSingleEndDelegate;
        public _DGVSinglePlayerEvents_PictureEventHandler m_PictureDelegate;
        public _DGVSinglePlayerEvents_SearchListEventHandler m_SearchListDelegate;
        public _DGVSinglePlayerEvents_MergingEventHandler m_MergingDelegate;
        public _DGVSinglePlayerEvents_MergedEventHandler m_MergedDelegate;

        /// <summary>
        /// A handler's exception is not caught here, so it leaves the sink method and goes back to
        /// the control as a failed Invoke.
        /// </summary>
        public void LoginOK()
            { if (m_LoginOKDelegate != null) m_LoginOKDelegate(); }
        public void LoginFail(int nStatus)
            { if (m_LoginFailDelegate != null) m_LoginFailDelegate(nStatus); }
        public void Search(bool bOK, string lpStartTime, string lpEndTime, string lpNowTime)
            { if (m_SearchDelegate != null) m_SearchDelegate(bOK, lpStartTime, lpEndTime, lpNowTime); }
        public void Disconnect()
            { if (m_DisconnectDelegate != null) m_DisconnectDelegate(); }
        public void Bitmap()
            { if (m_BitmapDelegate != null) m_BitmapDelegate(); }
        public void VideoInfo(int iWidth, int iHeight, int iReserve1, int iReserve2)
            { if (m_VideoInfoDelegate != null) m_VideoInfoDelegate(iWidth, iHeight, iReserve1, iReserve2); }
        public void Download(bool bSuccess, int nFiles, string lpFileName)
            { if (m_DownloadDelegate != null) m_DownloadDelegate(bSuccess, nFiles, lpFileName); }
        /// <summary>
        /// The four values are passed on in the order the control sent them.
        /// </summary>
        public void KeyInLoginOK(string strAddress, int iPort, string strID, string strPassword)
            { if (m_KeyInLoginOKDelegate != null) m_KeyInLoginOKDelegate(strAddress, iPort, strID,
                strPassword); }
        public void KeyInLoginCancel()
            { if (m_KeyInLoginCancelDelegate != null) m_KeyInLoginCancelDelegate(); }
        public void NowTime(string lpNowTime)
            { if (m_NowTimeDelegate != null) m_NowTimeDelegate(lpNowTime); }
        public void DownloadStart(int iTotalFiles, int iTotalSize)
            { if (m_DownloadStartDelegate != null) m_DownloadStartDelegate(iTotalFiles, iTotalSize); }
        public void DownloadSingleStart(int iFileNumber, int iDownloadSize, int iTotalSize, string lpFileName)
            { if (m_DownloadSingleStartDelegate != null) m_DownloadSingleStartDelegate(iFileNumber,
                iDownloadSize, iTotalSize, lpFileName); }
        public void DownloadSingleEnd(bool bSuccess)
            { if (m_DownloadSingleEndDelegate != null) m_DownloadSingleEndDelegate(bSuccess); }
        public void Picture(stdole.StdPicture lpPicture, string lpDate, string lpTime)
            { if (m_PictureDelegate != null) m_PictureDelegate(lpPicture, lpDate, lpTime); }
        /// <summary>
        /// All six arguments, lpEventLength included, are forwarded in declared order.
        /// </summary>
        public void SearchList(int iStatus, string lpStartTime, string lpEndTime, string lpNowTime,
            string lpEventList, int lpEventLength)
            { if (m_SearchListDelegate != null) m_SearchListDelegate(iStatus, lpStartTime, lpEndTime,
                lpNowTime, lpEventList, lpEventLength); }
        public void Merging(int iPercent)
            { if (m_MergingDelegate != null) m_MergingDelegate(iPercent); }
        public void Merged()
            { if (m_MergedDelegate != null) m_MergedDelegate(); }
    }
}
