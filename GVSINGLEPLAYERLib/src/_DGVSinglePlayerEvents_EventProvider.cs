/*
 * Connects .NET event handlers to a COM object's connection point for one event interface, one
 * sink helper per handler. The constructor stores the container. The first add_ call finds the
 * connection point and creates the helper list. Each add_ method advises a new
 * _DGVSinglePlayerEvents_SinkHelper, stores its cookie, and puts the handler in the slot for that
 * event. Each remove_ method finds the first matching helper, unadvises it, and releases the
 * connection point once the list empties, so the next add_ starts over. All add_ and remove_ calls
 * lock this instance because they share the list and the connection point.
 */
namespace GVSINGLEPLAYERLib {
    using System.Collections;
    using System.Runtime.InteropServices;
    
    
    internal sealed partial class _DGVSinglePlayerEvents_EventProvider : _DGVSinglePlayerEvents_Event, System.IDisposable {
        /// <summary>
        /// The source object passed to the constructor, kept for the provider's lifetime. Only Init
        /// reads it, each time a connection point has to be looked up, either for the first time or
        /// after the previous one was released.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink helper for each handler registered through any add_ method, whatever its
        /// event. It is null before the first add_ and after the last helper is removed. Its Count
        /// decides when the connection point is released.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means no sink is connected: add_ methods test it to decide whether Init must run,
        /// and remove_ methods set it back to null after releasing it when the last helper leaves.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for the event interface, then starts an empty helper list.
        /// It runs only inside the lock, and only when m_ConnectionPoint is null, when the list is
        /// also null. So it never discards helpers that are still advised.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // These 16 bytes form the interface ID passed to FindConnectionPoint; the Guid(byte[])
            // constructor requires exactly 16.
            System.Guid iid = new System.Guid(new byte[] {48, 191, 52, 254, 70, 230, 48, 75, 143, 35, 51, 223, 95, 126, 117, 197});
            // The ComTypes signature returns void, so a failing lookup surfaces as an exception.
            // m_ConnectionPoint then stays null, the caller's finally releases the lock, and the
            // next add_ tries again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out pCP);
            this.m_ConnectionPoint = pCP;
            // The list is created here rather than in the constructor. Until the first add_,
            // remove_ methods therefore hit their null guard and do nothing.
            this.m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// Every add_ method follows this sequence: take the lock, run Init if disconnected, advise
        /// a new helper, keep its cookie, set the one delegate slot and append the helper. Adding
        /// the same handler twice creates two helpers with two cookies, and it must then be removed
        /// twice.
        /// </summary>
        public void add_LoginOK(_DGVSinglePlayerEvents_LoginOKEventHandler h) {
            _DGVSinglePlayerEvents_SinkHelper helper;
            int cookie;
            try {
                // One lock on this instance covers all event kinds, because they share one list
                // and one connection point.
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    // This is true on the very first add_, and again after a remove_ has released
                    // the connection point.
                    this.Init();
                }
                helper = new _DGVSinglePlayerEvents_SinkHelper();
                cookie = 0;
                // Advise registers the helper as a sink and returns the cookie. If it throws, the
                // helper is never added and the list stays as it was.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is kept on the helper because Unadvise needs exactly this value to
                // disconnect this sink and no other.
                helper.m_dwCookie = cookie;
                // Only the LoginOK slot is filled, so the null checks in the other remove_ methods
                // pass over this helper.
                helper.m_LoginOKDelegate = h;
                // The helper is appended only after Advise succeeded, so every entry in the list
                // is an advised sink.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                // The lock is released even when Init or Advise throws.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Scans the list for the first helper whose LoginOK slot equals h. Delegate Equals
        /// compares target and method, so a newly built delegate for the same method and object
        /// still matches. An unknown h, or a null list, leaves everything unchanged.
        /// </summary>
        public void remove_LoginOK(_DGVSinglePlayerEvents_LoginOKEventHandler h) {
            int index;
            int cnt;
            _DGVSinglePlayerEvents_SinkHelper helper;
            try {
                System.Threading.Monitor.Enter(this);
                // The list is null when nothing was ever added or when the last helper was
                // removed.
                if ((this.m_aEventSinkHelpers != null)) {
                    // cnt is read before any removal. The loop breaks right after RemoveAt, so the
                    // old count is never used to index the shorter list.
                    cnt = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < cnt); index = (index + 1)) {
                        helper = ((_DGVSinglePlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // The null test skips helpers that were added for other events.
                        if (((helper.m_LoginOKDelegate != null) 
                                    && helper.m_LoginOKDelegate.Equals(h))) {
                            // The helper is taken out of the list before its sink is disconnected.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // The cookie stored by add_LoginOK picks out which sink to disconnect.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // cnt is the count before removal, so 1 means the list is now empty.
                            // Example: with a LoginOK and a Search handler, removing LoginOK sees
                            // cnt 2 and stays connected; then removing Search sees cnt 1 and
                            // releases the connection point.
                            if ((cnt == 1)) {
                                // This drops the runtime's reference to the connection point; the
                                // next add_ gets a new one through Init.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // The list is cleared as well, so remove_ calls return through the
                                // null guard and the next add_ rebuilds both through Init.
                                this.m_aEventSinkHelpers = null;
                            }
                            // One call removes at most one helper, even if h was added several
                            // times.
                            break;
                        }
                    }
                }
            }
            finally {
                // The lock is released on every path, including an exception from Unadvise or
                // ReleaseComObject.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Follows the add_LoginOK sequence but fills the LoginFail slot. The helper joins the
        /// shared list, so a LoginFail handler alone keeps the connection point alive for every
        /// event.
        /// </summary>
        public void add_LoginFail(_DGVSinglePlayerEvents_LoginFailEventHandler h) {
            _DGVSinglePlayerEvents_SinkHelper helper;
            int cookie;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _DGVSinglePlayerEvents_SinkHelper();
                cookie = 0;
                // Each handler gets its own Advise call and cookie, even when other helpers are
                // already connected.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only this slot is set; the other slots of this helper stay null.
                helper.m_LoginFailDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first helper whose LoginFail slot equals h. Helpers from other add_ methods
        /// have null here and are skipped.
        /// </summary>
        public void remove_LoginFail(_DGVSinglePlayerEvents_LoginFailEventHandler h) {
            int index;
            int cnt;
            _DGVSinglePlayerEvents_SinkHelper helper;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_aEventSinkHelpers != null)) {
                    // The count includes helpers of every event kind, not just LoginFail ones.
                    cnt = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < cnt); index = (index + 1)) {
                        helper = ((_DGVSinglePlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_LoginFailDelegate != null) 
                                    && helper.m_LoginFailDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The release happens only when this was the last helper of any kind,
                            // not merely the last LoginFail one.
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Any further duplicates of h stay registered.
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Registers a Search handler with the same lazy connect as the other add_ methods. If Init
        /// throws, no helper is created.
        /// </summary>
        public void add_Search(_DGVSinglePlayerEvents_SearchEventHandler h) {
            _DGVSinglePlayerEvents_SinkHelper helper;
            int cookie;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _DGVSinglePlayerEvents_SinkHelper();
                cookie = 0;
                // A failed Advise leaves the new helper unreferenced and the list unchanged.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The Search slot is the only one remove_Search compares against.
                helper.m_SearchDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The same linear search as the other remove_ methods, limited to the Search slot. Its
        /// cost grows with the total number of helpers of all kinds.
        /// </summary>
        public void remove_Search(_DGVSinglePlayerEvents_SearchEventHandler h) {
            int index;
            int cnt;
            _DGVSinglePlayerEvents_SinkHelper helper;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_aEventSinkHelpers != null)) {
                    cnt = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < cnt); index = (index + 1)) {
                        helper = ((_DGVSinglePlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // A helper counts as a match only if its Search slot is set and equals h.
                        if (((helper.m_SearchDelegate != null) 
                                    && helper.m_SearchDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // After this call the source no longer holds this sink, while the
                            // other helpers stay advised.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: if this Search helper is the only entry, cnt is 1, so the
                            // connection point and list are dropped.
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Disconnect handlers are registered like the others; nothing here treats this event
        /// specially.
        /// </summary>
        public void add_Disconnect(_DGVSinglePlayerEvents_DisconnectEventHandler h) {
            _DGVSinglePlayerEvents_SinkHelper helper;
            int cookie;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _DGVSinglePlayerEvents_SinkHelper();
                cookie = 0;
                // The sink passed to Advise is the helper itself, not the handler h.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DisconnectDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one Disconnect helper. Calling it with a handler that was never added does
        /// nothing.
        /// </summary>
        public void remove_Disconnect(_DGVSinglePlayerEvents_DisconnectEventHandler h) {
            int index;
            int cnt;
            _DGVSinglePlayerEvents_SinkHelper helper;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_aEventSinkHelpers != null)) {
                    cnt = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < cnt); index = (index + 1)) {
                        helper = ((_DGVSinglePlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_DisconnectDelegate != null) 
                                    && helper.m_DisconnectDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // The helper is already out of the list when Unadvise runs, so an
                            // exception here still leaves it removed.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a Bitmap handler. A second handler for the same event adds a second helper instead
        /// of combining delegates.
        /// </summary>
        public void add_Bitmap(_DGVSinglePlayerEvents_BitmapEventHandler h) {
            _DGVSinglePlayerEvents_SinkHelper helper;
            int cookie;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _DGVSinglePlayerEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The handler is stored only after Advise succeeded.
                helper.m_BitmapDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first Bitmap helper whose delegate equals h; later matches stay registered.
        /// </summary>
        public void remove_Bitmap(_DGVSinglePlayerEvents_BitmapEventHandler h) {
            int index;
            int cnt;
            _DGVSinglePlayerEvents_SinkHelper helper;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_aEventSinkHelpers != null)) {
                    cnt = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < cnt); index = (index + 1)) {
                        helper = ((_DGVSinglePlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_BitmapDelegate != null) 
                                    && helper.m_BitmapDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // This tests the shared count, not a per-event count.
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a VideoInfo handler through its own advised helper.
        /// </summary>
        public void add_VideoInfo(_DGVSinglePlayerEvents_VideoInfoEventHandler h) {
            _DGVSinglePlayerEvents_SinkHelper helper;
            int cookie;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _DGVSinglePlayerEvents_SinkHelper();
                cookie = 0;
                // The out cookie overwrites the 0 set above.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_VideoInfoDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one VideoInfo helper, and disconnects entirely if it was the last helper left.
        /// </summary>
        public void remove_VideoInfo(_DGVSinglePlayerEvents_VideoInfoEventHandler h) {
            int index;
            int cnt;
            _DGVSinglePlayerEvents_SinkHelper helper;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_aEventSinkHelpers != null)) {
                    cnt = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < cnt); index = (index + 1)) {
                        helper = ((_DGVSinglePlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_VideoInfoDelegate != null) 
                                    && helper.m_VideoInfoDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                // Nulling the field is what makes the next add_ run Init.
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a Download handler; each call adds one list entry and one advised sink.
        /// </summary>
        public void add_Download(_DGVSinglePlayerEvents_DownloadEventHandler h) {
            _DGVSinglePlayerEvents_SinkHelper helper;
            int cookie;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _DGVSinglePlayerEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DownloadDelegate = h;
                // List order is insertion order, so remove_ finds the earliest matching
                // registration first.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the earliest Download helper whose delegate equals h.
        /// </summary>
        public void remove_Download(_DGVSinglePlayerEvents_DownloadEventHandler h) {
            int index;
            int cnt;
            _DGVSinglePlayerEvents_SinkHelper helper;
            try {
                System.Threading.Monitor.Enter(this);
                // A remove_ before any add_ lands here with a null list and returns.
                if ((this.m_aEventSinkHelpers != null)) {
                    cnt = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < cnt); index = (index + 1)) {
                        helper = ((_DGVSinglePlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_DownloadDelegate != null) 
                                    && helper.m_DownloadDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a KeyInLoginOK handler with the shared lock, lazy Init and per-handler Advise.
        /// </summary>
        public void add_KeyInLoginOK(_DGVSinglePlayerEvents_KeyInLoginOKEventHandler h) {
            _DGVSinglePlayerEvents_SinkHelper helper;
            int cookie;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _DGVSinglePlayerEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Sets only the KeyInLoginOK slot.
                helper.m_KeyInLoginOKDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one KeyInLoginOK helper, matching by delegate equality.
        /// </summary>
        public void remove_KeyInLoginOK(_DGVSinglePlayerEvents_KeyInLoginOKEventHandler h) {
            int index;
            int cnt;
            _DGVSinglePlayerEvents_SinkHelper helper;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_aEventSinkHelpers != null)) {
                    cnt = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < cnt); index = (index + 1)) {
                        helper = ((_DGVSinglePlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_KeyInLoginOKDelegate != null) 
                                    && helper.m_KeyInLoginOKDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // Unadvise runs while the lock is still held, so no add_ can reconnect
                            // in between.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a KeyInLoginCancel handler through a dedicated helper.
        /// </summary>
        public void add_KeyInLoginCancel(_DGVSinglePlayerEvents_KeyInLoginCancelEventHandler h) {
            _DGVSinglePlayerEvents_SinkHelper helper;
            int cookie;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _DGVSinglePlayerEvents_SinkHelper();
                cookie = 0;
                // The connection point exists here, because Init either set it or threw before
                // this line.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_KeyInLoginCancelDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first KeyInLoginCancel helper equal to h; nothing happens if none matches.
        /// </summary>
        public void remove_KeyInLoginCancel(_DGVSinglePlayerEvents_KeyInLoginCancelEventHandler h) {
            int index;
            int cnt;
            _DGVSinglePlayerEvents_SinkHelper helper;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_aEventSinkHelpers != null)) {
                    cnt = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < cnt); index = (index + 1)) {
                        helper = ((_DGVSinglePlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_KeyInLoginCancelDelegate != null) 
                                    && helper.m_KeyInLoginCancelDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((cnt == 1)) {
                                // The list was already empty when this release runs.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a NowTime handler as its own helper and sink.
        /// </summary>
        public void add_NowTime(_DGVSinglePlayerEvents_NowTimeEventHandler h) {
            _DGVSinglePlayerEvents_SinkHelper helper;
            int cookie;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _DGVSinglePlayerEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Stored in the NowTime slot, which remove_NowTime compares against.
                helper.m_NowTimeDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one NowTime helper and releases the connection point if no helpers remain.
        /// </summary>
        public void remove_NowTime(_DGVSinglePlayerEvents_NowTimeEventHandler h) {
            int index;
            int cnt;
            _DGVSinglePlayerEvents_SinkHelper helper;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_aEventSinkHelpers != null)) {
                    cnt = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < cnt); index = (index + 1)) {
                        helper = ((_DGVSinglePlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Passing null as h never matches, because the slot must be non-null and
                        // delegate Equals(null) is false.
                        if (((helper.m_NowTimeDelegate != null) 
                                    && helper.m_NowTimeDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a DownloadStart handler as a separate helper and sink.
        /// </summary>
        public void add_DownloadStart(_DGVSinglePlayerEvents_DownloadStartEventHandler h) {
            _DGVSinglePlayerEvents_SinkHelper helper;
            int cookie;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _DGVSinglePlayerEvents_SinkHelper();
                cookie = 0;
                // A new cookie is issued for this helper even if the same handler is already
                // advised for another event.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DownloadStartDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one DownloadStart helper whose delegate equals h.
        /// </summary>
        public void remove_DownloadStart(_DGVSinglePlayerEvents_DownloadStartEventHandler h) {
            int index;
            int cnt;
            _DGVSinglePlayerEvents_SinkHelper helper;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_aEventSinkHelpers != null)) {
                    cnt = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < cnt); index = (index + 1)) {
                        helper = ((_DGVSinglePlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_DownloadStartDelegate != null) 
                                    && helper.m_DownloadStartDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // The next add_ of any event rebuilds the list through Init.
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a DownloadSingleStart handler with the shared connect-on-demand sequence.
        /// </summary>
        public void add_DownloadSingleStart(_DGVSinglePlayerEvents_DownloadSingleStartEventHandler h) {
            _DGVSinglePlayerEvents_SinkHelper helper;
            int cookie;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _DGVSinglePlayerEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the DownloadSingleStart slot is filled on this helper.
                helper.m_DownloadSingleStartDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first DownloadSingleStart helper equal to h.
        /// </summary>
        public void remove_DownloadSingleStart(_DGVSinglePlayerEvents_DownloadSingleStartEventHandler h) {
            int index;
            int cnt;
            _DGVSinglePlayerEvents_SinkHelper helper;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_aEventSinkHelpers != null)) {
                    cnt = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < cnt); index = (index + 1)) {
                        helper = ((_DGVSinglePlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_DownloadSingleStartDelegate != null) 
                                    && helper.m_DownloadSingleStartDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // The loop exits here, so it never reads past the list after RemoveAt.
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a DownloadSingleEnd handler, one helper per call.
        /// </summary>
        public void add_DownloadSingleEnd(_DGVSinglePlayerEvents_DownloadSingleEndEventHandler h) {
            _DGVSinglePlayerEvents_SinkHelper helper;
            int cookie;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _DGVSinglePlayerEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // This slot is the one remove_DownloadSingleEnd checks.
                helper.m_DownloadSingleEndDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one DownloadSingleEnd helper, releasing the connection point when the list is
        /// left empty.
        /// </summary>
        public void remove_DownloadSingleEnd(_DGVSinglePlayerEvents_DownloadSingleEndEventHandler h) {
            int index;
            int cnt;
            _DGVSinglePlayerEvents_SinkHelper helper;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_aEventSinkHelpers != null)) {
                    cnt = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < cnt); index = (index + 1)) {
                        helper = ((_DGVSinglePlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_DownloadSingleEndDelegate != null) 
                                    && helper.m_DownloadSingleEndDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // cnt 1 before removal means no helper of any event remains.
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a Picture handler as its own advised helper.
        /// </summary>
        public void add_Picture(_DGVSinglePlayerEvents_PictureEventHandler h) {
            _DGVSinglePlayerEvents_SinkHelper helper;
            int cookie;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _DGVSinglePlayerEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Set only after Advise returned a cookie.
                helper.m_PictureDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first Picture helper whose delegate equals h.
        /// </summary>
        public void remove_Picture(_DGVSinglePlayerEvents_PictureEventHandler h) {
            int index;
            int cnt;
            _DGVSinglePlayerEvents_SinkHelper helper;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_aEventSinkHelpers != null)) {
                    cnt = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < cnt); index = (index + 1)) {
                        helper = ((_DGVSinglePlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_PictureDelegate != null) 
                                    && helper.m_PictureDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((cnt == 1)) {
                                // Releasing here is why the next add_ must look the connection
                                // point up again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a SearchList handler; it shares the connection point with every other event kind.
        /// </summary>
        public void add_SearchList(_DGVSinglePlayerEvents_SearchListEventHandler h) {
            _DGVSinglePlayerEvents_SinkHelper helper;
            int cookie;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _DGVSinglePlayerEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the SearchList slot is filled.
                helper.m_SearchListDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one SearchList helper; duplicates need one call each.
        /// </summary>
        public void remove_SearchList(_DGVSinglePlayerEvents_SearchListEventHandler h) {
            int index;
            int cnt;
            _DGVSinglePlayerEvents_SinkHelper helper;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_aEventSinkHelpers != null)) {
                    cnt = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < cnt); index = (index + 1)) {
                        helper = ((_DGVSinglePlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_SearchListDelegate != null) 
                                    && helper.m_SearchListDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // The stored cookie identifies exactly which sink is disconnected.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a Merging handler using the shared lock and lazy connect.
        /// </summary>
        public void add_Merging(_DGVSinglePlayerEvents_MergingEventHandler h) {
            _DGVSinglePlayerEvents_SinkHelper helper;
            int cookie;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _DGVSinglePlayerEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the Merging slot is set.
                helper.m_MergingDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first Merging helper whose delegate equals h.
        /// </summary>
        public void remove_Merging(_DGVSinglePlayerEvents_MergingEventHandler h) {
            int index;
            int cnt;
            _DGVSinglePlayerEvents_SinkHelper helper;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_aEventSinkHelpers != null)) {
                    cnt = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < cnt); index = (index + 1)) {
                        helper = ((_DGVSinglePlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_MergingDelegate != null) 
                                    && helper.m_MergingDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // After this line, remove_ calls return early until some add_ runs
                                // again.
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a Merged handler as a separate advised helper.
        /// </summary>
        public void add_Merged(_DGVSinglePlayerEvents_MergedEventHandler h) {
            _DGVSinglePlayerEvents_SinkHelper helper;
            int cookie;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _DGVSinglePlayerEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Stored in the Merged slot, the only one remove_Merged compares.
                helper.m_MergedDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first Merged helper whose delegate equals h, and disconnects if it was the
        /// last helper.
        /// </summary>
        public void remove_Merged(_DGVSinglePlayerEvents_MergedEventHandler h) {
            int index;
            int cnt;
            _DGVSinglePlayerEvents_SinkHelper helper;
            try {
                System.Threading.Monitor.Enter(this);
                if ((this.m_aEventSinkHelpers != null)) {
                    cnt = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < cnt); index = (index + 1)) {
                        helper = ((_DGVSinglePlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((helper.m_MergedDelegate != null) 
                                    && helper.m_MergedDelegate.Equals(h))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // At most one Merged registration is removed per call.
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Stores the source as a connection point container and does not connect yet; the first
        /// add_ does that. The cast throws InvalidCastException if container does not support the
        /// interface.
        /// </summary>
        public _DGVSinglePlayerEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Calls UnadviseAll first, then SuppressFinalize, which tells the runtime not to run a
        /// finalizer for this instance.
        /// </summary>
        public void Dispose() {
            this.UnadviseAll();
            System.GC.SuppressFinalize(this);
        }
    }
}
