/*
 * Declares the delegate signatures for the _DGVSinglePlayerEvents callbacks: download progress,
 * key-in and login results, merging, current time, pictures, search results and video size. Each
 * delegate is marked ComVisible(false), which keeps it out of what COM sees, and its string
 * parameters are marshaled as COM BSTRs. A handler must match its delegate's parameter order and
 * types exactly.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace GVSINGLEPLAYERLib
{
    [ComVisible(false)]
    public delegate void _DGVSinglePlayerEvents_DownloadEventHandler(bool bSuccess, int nFiles,
        [MarshalAs(UnmanagedType.BStr)] string lpFileName);

    [ComVisible(false)]
    public delegate void _DGVSinglePlayerEvents_DownloadSingleEndEventHandler(
        bool bSuccess);

    [ComVisible(false)]
    public delegate void _DGVSinglePlayerEvents_DownloadSingleStartEventHandler(int iFileNumber,
                int iDownloadSize, int iTotalSize,
                [MarshalAs(UnmanagedType.BStr)] string lpFileName);

    [ComVisible(false)]
    public delegate void _DGVSinglePlayerEvents_DownloadStartEventHandler(int iTotalFiles, int iTotalSize);

    [ComVisible(false)]
    public delegate void _DGVSinglePlayerEvents_KeyInLoginCancelEventHandler();

    /// <summary>
    /// The address, ID and password each arrive as their own BSTR, and the port arrives as a plain
    /// int between the address and the ID.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DGVSinglePlayerEvents_KeyInLoginOKEventHandler(
                [MarshalAs(UnmanagedType.BStr)] string strAddress,
                int iPort,
                [MarshalAs(UnmanagedType.BStr)] string strID,
                [MarshalAs(UnmanagedType.BStr)] string strPassword);

    [ComVisible(false)]
    public delegate void _DGVSinglePlayerEvents_LoginFailEventHandler(int nStatus);

    [ComVisible(false)]
    public delegate void _DGVSinglePlayerEvents_LoginOKEventHandler();

    [ComVisible(false)]
    public delegate void _DGVSinglePlayerEvents_MergedEventHandler();

    [ComVisible(false)]
    public delegate void _DGVSinglePlayerEvents_MergingEventHandler(int iPercent);

    [ComVisible(false)]
    public delegate void _DGVSinglePlayerEvents_NowTimeEventHandler(
        [MarshalAs(UnmanagedType.BStr)] string lpNowTime);

    /// <summary>
    /// The picture comes as a COM interface pointer to a stdole.StdPicture, while its date and time
    /// come as two separate strings rather than one combined value.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DGVSinglePlayerEvents_PictureEventHandler(
                [MarshalAs(UnmanagedType.Interface)] stdole.StdPicture lpPicture,
                [MarshalAs(UnmanagedType.BStr)] string lpDate,
                [MarshalAs(UnmanagedType.BStr)] string lpTime);

    [ComVisible(false)]
    public delegate void _DGVSinglePlayerEvents_SearchEventHandler(bool bOK,
                [MarshalAs(UnmanagedType.BStr)] string lpStartTime,
                [MarshalAs(UnmanagedType.BStr)] string lpEndTime,
                [MarshalAs(UnmanagedType.BStr)] string lpNowTime);

    /// <summary>
    /// The event list comes as one BSTR, and its length is passed separately as an int in
    /// lpEventLength.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DGVSinglePlayerEvents_SearchListEventHandler(int iStatus,
                [MarshalAs(UnmanagedType.BStr)] string lpStartTime,
                [MarshalAs(UnmanagedType.BStr)] string lpEndTime,
                [MarshalAs(UnmanagedType.BStr)] string lpNowTime,
                [MarshalAs(UnmanagedType.BStr)] string lpEventList,
                int lpEventLength);

    /// <summary>
    /// Width and height are followed by two further int parameters, iReserve1 and iReserve2.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DGVSinglePlayerEvents_VideoInfoEventHandler(int iWidth, int iHeight, int iReserve1, int iReserve2);
}
