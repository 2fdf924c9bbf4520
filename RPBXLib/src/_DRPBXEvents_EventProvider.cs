/*
 * Connects .NET handlers to the events of a COM object through the connection-point interfaces in
 * System.Runtime.InteropServices.ComTypes. The constructor only keeps the object as a
 * connection-point container, and the first add_ call runs Init to look up one connection point
 * and start a list of sink helpers. Every add_ method advises a new _DRPBXEvents_SinkHelper
 * holding one handler and its cookie, and every remove_ method unadvises the first helper with an
 * equal handler of its kind. All these methods share three fields under a lock on the instance,
 * and removing the last helper of any kind releases the connection point so the next add_ starts
 * over.
 */
namespace RPBXLib
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    
    internal sealed partial class _DRPBXEvents_EventProvider : _DRPBXEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and read only by Init, which asks it for the connection
        /// point every time the subscription state starts over after the last helper was removed.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Advised sink helpers in subscription order, one per successful add_ call, whatever event
        /// each belongs to. It is null before the first add_ and again after the last helper is
        /// removed, which is why every remove_ method tests it for null before scanning.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point the helpers are advised on, or null when nothing is subscribed. The
        /// add_ methods treat null as the signal to run Init, so this field and m_aEventSinkHelpers
        /// must become null together, as the remove_ methods make them.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Prepares the shared state for a first subscription by asking the container for the
        /// connection point of the event interface below and starting an empty helper list. It is
        /// called only from the add_ methods, inside their lock, and only when m_ConnectionPoint is
        /// null.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pCP = null;
            // Interface ID of the outgoing event interface, built from its 16 raw bytes. The
            // lookup below succeeds only for an interface that the container exposes as a
            // connection point.
            Guid iid = new Guid(new byte[] { 0xd8, 0xe, 0x74, 0xf8, 0xef, 0x4c, 0x56, 0x4a, 0x9e, 0x98, 0x81, 0x59, 0xcf, 0xaf, 0xb6, 0x5a });
            // The ComTypes declaration of FindConnectionPoint turns a failing HRESULT into an
            // exception, so when the container has no such connection point Init stops here,
            // neither field below is set, and the calling add_ method fails before advising
            // anything.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out pCP);
            // Stored only after the lookup returns, so after a failed lookup m_ConnectionPoint is
            // still null and the next add_ call tries Init again.
            this.m_ConnectionPoint = pCP;
            // A fresh list for each connection point; it and the connection point are dropped
            // together by the remove_ method that takes out the last helper.
            this.m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// Subscribes one handler: makes sure the connection point exists, creates a dedicated sink
        /// helper, advises it and records it. Each call opens a separate connection with its own
        /// cookie, so adding the same handler twice yields two helpers, and two remove_OnLoginOK
        /// calls are needed to take both away.
        /// </summary>
        public void add_OnLoginOK(_DRPBXEvents_OnLoginOKEventHandler handler)
        {
            // Locking the instance makes the null test, Init, Advise and the list update one step,
            // so two threads subscribing at once cannot both run Init, and no remove_ method can
            // change the list halfway through. Other code that locks on this provider object waits
            // on the same lock.
            lock (this)
            {
                // Null here means either that nothing was ever subscribed or that the last helper
                // was removed; in both cases Init builds a new connection point and list.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Of the delegate fields in this file, this method sets only m_OnLoginOKDelegate
                // on its helper, which is what lets remove_OnLoginOK tell its own helpers from
                // those of other events.
                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the helper as a sink on the connection point and returns a
                // cookie naming this one connection. If Advise throws, nothing has been added to
                // the list, since the helper is appended only later.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie travels with the helper because Unadvise in the remove_ methods needs
                // exactly this value to end this connection and no other.
                helper.m_dwCookie = cookie;
                helper.m_OnLoginOKDelegate = handler;
                // The list is what the remove_ methods search; it keeps a reference to every
                // advised helper until its matching remove_ call.
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Unsubscribes one handler: scans the helpers in subscription order, unadvises the first
        /// whose OnLoginOK delegate equals the handler, and stops. If the list is null or nothing
        /// matches, the call changes nothing. Delegate equality compares target and method, so a
        /// handler created anew from the same method on the same object still matches.
        /// </summary>
        public void remove_OnLoginOK(_DRPBXEvents_OnLoginOKEventHandler handler)
        {
            // Taken for the whole scan so that an add_ call on another thread cannot append to the
            // list, or run Init, while the index and count are in use.
            lock (this)
            {
                // Null before any add_ call and after the last remove_, so unsubscribing from an
                // idle provider returns without touching the connection point.
                if (this.m_aEventSinkHelpers != null)
                {
                    // Read before the removal. Because of the break, the loop never uses it after
                    // RemoveAt, and the test below reads it as the number of helpers there were
                    // before this one left.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Helpers created for other events leave this field null; skipping them
                        // avoids calling Equals on a null field.
                        if (helper.m_OnLoginOKDelegate != null)
                        {
                            // Example: with the list holding h1 (OnLoginOK A), h2 (OnFileReady B),
                            // h3 (OnLoginOK A), remove_OnLoginOK(A) reads count 3, matches h1 at i
                            // 0, removes and unadvises it and breaks, leaving h2 and h3; a second
                            // call skips h2 at i 0 and removes h3 at i 1.
                            if (helper.m_OnLoginOKDelegate.Equals(handler))
                            {
                                // The helper leaves the list first; its cookie is still read
                                // through the local helper reference on the next line.
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                // Ends this helper's connection using the cookie the add_ method
                                // stored on it.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // Only a count of 1 before the removal leads here, so the list
                                    // is now empty. The connection point's runtime callable
                                    // wrapper is released and the field cleared, so no later call
                                    // goes through the released object.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    // With both fields null, the provider is back in its initial
                                    // state, and the next add_ call runs Init to find the
                                    // connection point again and make a new list. Example: one
                                    // helper, count 1, it is removed and unadvised, the wrapper
                                    // released, both fields cleared.
                                    this.m_aEventSinkHelpers = null;
                                }
                                // One call removes one subscription; the break also keeps the loop
                                // from reading an index that RemoveAt has just shifted or moved
                                // past the shortened list.
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Follows the same steps as add_OnLoginOK, storing the handler in m_OnLoginFailDelegate;
        /// one handler subscribed to both events lives in two separate helpers with two cookies.
        /// </summary>
        public void add_OnLoginFail(_DRPBXEvents_OnLoginFailEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                // An exception from Advise leaves the lock through the lock statement and records
                // no helper, so the list only ever holds helpers with a valid cookie.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnLoginFailDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Matches only helpers created by add_OnLoginFail, since only they have
        /// m_OnLoginFailDelegate set; a delegate stored for another event is never removed here.
        /// </summary>
        public void remove_OnLoginFail(_DRPBXEvents_OnLoginFailEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_OnLoginFailDelegate != null)
                        {
                            if (helper.m_OnLoginFailDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // The count includes helpers of every event, so with one
                                    // OnLoginFail helper and one OnLoginOK helper, removing either
                                    // leaves count at 2 before removal and keeps the connection
                                    // point.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes an OnGetListFail handler the same way. When called after every other
        /// subscription was removed, it runs Init again and advises on the connection point found
        /// anew.
        /// </summary>
        public void add_OnGetListFail(_DRPBXEvents_OnGetListFailEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnGetListFailDelegate = handler;
                // Appended at the end, so when the same handler is added more than once, the
                // oldest helper is the one the matching remove_ call takes away first.
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Removing a handler that was never added, or that was already removed, scans the whole
        /// list without a match and leaves every field as it was.
        /// </summary>
        public void remove_OnGetListFail(_DRPBXEvents_OnGetListFailEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_OnGetListFailDelegate != null)
                        {
                            if (helper.m_OnGetListFailDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // Reached only when this was the last helper of any kind; the
                                    // wrapper is released here, not when an individual helper is
                                    // unadvised.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// A null handler still gets a helper and a cookie; because the remove_ methods skip
        /// helpers whose delegate field is null, remove_OnGetCamDateList never matches that helper.
        /// </summary>
        public void add_OnGetCamDateList(_DRPBXEvents_OnGetCamDateListEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnGetCamDateListDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// The index stays valid for the whole loop because the list changes at most once,
        /// immediately before the break.
        /// </summary>
        public void remove_OnGetCamDateList(_DRPBXEvents_OnGetCamDateListEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_OnGetCamDateListDelegate != null)
                        {
                            // Equals on a multicast delegate compares the whole invocation list,
                            // so passing a combined delegate matches only a helper that stored
                            // that same combination, not helpers holding its parts.
                            if (helper.m_OnGetCamDateListDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes an OnGetAudDateList handler; the lock means that a concurrent remove_ that
        /// releases the connection point finishes first, and this call then sees null and runs
        /// Init.
        /// </summary>
        public void add_OnGetAudDateList(_DRPBXEvents_OnGetAudDateListEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnGetAudDateListDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Searches for the OnGetAudDateList delegate only; a helper holding the same handler for
        /// another event is passed over.
        /// </summary>
        public void remove_OnGetAudDateList(_DRPBXEvents_OnGetAudDateListEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_OnGetAudDateListDelegate != null)
                        {
                            if (helper.m_OnGetAudDateListDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // Clearing the fields after release makes the null check in
                                    // every add_ method run Init again instead of advising on a
                                    // released wrapper.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes an OnGetCamEventList handler in its own helper; subscriptions are never
        /// merged, so ten add calls produce ten helpers and ten cookies.
        /// </summary>
        public void add_OnGetCamEventList(_DRPBXEvents_OnGetCamEventListEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnGetCamEventListDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Removes one OnGetCamEventList subscription; with three equal handlers subscribed, three
        /// calls are needed, each taking the earliest remaining one.
        /// </summary>
        public void remove_OnGetCamEventList(_DRPBXEvents_OnGetCamEventListEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_OnGetCamEventListDelegate != null)
                        {
                            if (helper.m_OnGetCamEventListDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // Example: the list held only one OnGetCamEventList helper,
                                    // count was 1, so after RemoveAt and Unadvise the connection
                                    // point is released and both fields are set to null.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes an OnGetAudEventList handler; the connection point is looked up only when it
        /// is null, so later subscriptions reuse the one Init found.
        /// </summary>
        public void add_OnGetAudEventList(_DRPBXEvents_OnGetAudEventListEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnGetAudEventListDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Takes away at most one OnGetAudEventList subscription per call, in the order they were
        /// added.
        /// </summary>
        public void remove_OnGetAudEventList(_DRPBXEvents_OnGetAudEventListEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_OnGetAudEventListDelegate != null)
                        {
                            if (helper.m_OnGetAudEventListDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // Count here is the size before RemoveAt; a count of 2 would
                                    // leave one helper, still advised on this connection point,
                                    // which therefore must stay alive.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes an OnFileNotFind handler; the cookie and handler are kept together in the
        /// helper so that remove_OnFileNotFind can later unadvise exactly this connection.
        /// </summary>
        public void add_OnFileNotFind(_DRPBXEvents_OnFileNotFindEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnFileNotFindDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// A null list means nothing is advised at all, so there is no connection to end and the
        /// method returns at once.
        /// </summary>
        public void remove_OnFileNotFind(_DRPBXEvents_OnFileNotFindEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_OnFileNotFindDelegate != null)
                        {
                            if (helper.m_OnFileNotFindDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                // Unadvise is called on the current connection point, which is the
                                // one this helper was advised on, because a new connection point
                                // is only found after the list has been emptied and dropped.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes an OnFileReady handler; each call opens a fresh COM connection rather than
        /// combining handlers into one delegate.
        /// </summary>
        public void add_OnFileReady(_DRPBXEvents_OnFileReadyEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnFileReadyDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Removes the earliest helper whose OnFileReady delegate equals the handler; other helpers
        /// keep their place in the list.
        /// </summary>
        public void remove_OnFileReady(_DRPBXEvents_OnFileReadyEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_OnFileReadyDelegate != null)
                        {
                            if (helper.m_OnFileReadyDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // Only the removal that empties the list releases the
                                    // connection point, so helpers for other events keep working
                                    // while any one of them is still subscribed.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes an OnStartDownloadFile handler; Init runs inside the lock, so two
        /// simultaneous first subscriptions share one connection point and one list.
        /// </summary>
        public void add_OnStartDownloadFile(_DRPBXEvents_OnStartDownloadFileEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnStartDownloadFileDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Unsubscribes an OnStartDownloadFile handler; a handler that equals one stored for
        /// another event is not removed by this method.
        /// </summary>
        public void remove_OnStartDownloadFile(_DRPBXEvents_OnStartDownloadFileEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_OnStartDownloadFileDelegate != null)
                        {
                            if (helper.m_OnStartDownloadFileDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // The release happens inside the lock, so no add_ call can
                                    // advise on this connection point between the release and the
                                    // clearing of the field.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes an OnDownloadFail handler in a helper of its own, with its own cookie.
        /// </summary>
        public void add_OnDownloadFail(_DRPBXEvents_OnDownloadFailEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnDownloadFailDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Scans helpers of every event but compares only their OnDownloadFail field; helpers whose
        /// field is null are skipped.
        /// </summary>
        public void remove_OnDownloadFail(_DRPBXEvents_OnDownloadFailEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_OnDownloadFailDelegate != null)
                        {
                            if (helper.m_OnDownloadFailDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // Example: helpers for OnDownloadFail and OnDownloadComplete,
                                    // count 2; removing the OnDownloadFail one skips this block,
                                    // and a later removal of the other sees count 1 and releases
                                    // the connection point.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes an OnDownloadComplete handler; if the connection point had been released
        /// earlier, Init finds it again before this helper is advised.
        /// </summary>
        public void add_OnDownloadComplete(_DRPBXEvents_OnDownloadCompleteEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnDownloadCompleteDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Unsubscribes one OnDownloadComplete handler and, when it was the only helper left,
        /// releases the connection point as well.
        /// </summary>
        public void remove_OnDownloadComplete(_DRPBXEvents_OnDownloadCompleteEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_OnDownloadCompleteDelegate != null)
                        {
                            if (helper.m_OnDownloadCompleteDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // Clearing only the connection point and not the list, or the
                                    // reverse, would leave the two fields out of step with the
                                    // null checks in the add_ and remove_ methods, so both are
                                    // cleared here.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes an OnGetPicture handler; the helper is appended after Advise succeeds, so its
        /// cookie is already set when it enters the list.
        /// </summary>
        public void add_OnGetPicture(_DRPBXEvents_OnGetPictureEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnGetPictureDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Unsubscribes an OnGetPicture handler; the search stops at the first match, so later
        /// equal handlers stay subscribed.
        /// </summary>
        public void remove_OnGetPicture(_DRPBXEvents_OnGetPictureEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_OnGetPictureDelegate != null)
                        {
                            if (helper.m_OnGetPictureDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // Reached only for the last helper in the list; after this,
                                    // m_ConnectionPoint is null and the next subscription of any
                                    // event runs Init.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes an OnDisconnect handler in a new helper; it does not check whether the same
        /// handler is already subscribed.
        /// </summary>
        public void add_OnDisconnect(_DRPBXEvents_OnDisconnectEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnDisconnectDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Unsubscribes one OnDisconnect handler; without a match nothing is unadvised and the
        /// connection point stays as it was.
        /// </summary>
        public void remove_OnDisconnect(_DRPBXEvents_OnDisconnectEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_OnDisconnectDelegate != null)
                        {
                            if (helper.m_OnDisconnectDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // The count test uses the size from before the removal, so
                                    // this block runs exactly when the list has just become empty.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscribes an OnCantFindEventList handler; the null test sends the first subscription
        /// after a full release back through Init.
        /// </summary>
        public void add_OnCantFindEventList(_DRPBXEvents_OnCantFindEventListEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnCantFindEventListDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Removes the first OnCantFindEventList subscription equal to the handler; helpers of
        /// other events in front of it are skipped over.
        /// </summary>
        public void remove_OnCantFindEventList(_DRPBXEvents_OnCantFindEventListEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_OnCantFindEventListDelegate != null)
                        {
                            if (helper.m_OnCantFindEventListDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // Example: list with one OnCantFindEventList helper; count 1,
                                    // it is removed and unadvised, the connection point released,
                                    // and both fields set to null for the next Init.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes an OnInvalidVersion handler; the helper carries only this delegate, so the
        /// matching remove_ method can identify it.
        /// </summary>
        public void add_OnInvalidVersion(_DRPBXEvents_OnInvalidVersionEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnInvalidVersionDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Unsubscribes one OnInvalidVersion handler; a null list or a handler that was never added
        /// leaves all state unchanged.
        /// </summary>
        public void remove_OnInvalidVersion(_DRPBXEvents_OnInvalidVersionEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_OnInvalidVersionDelegate != null)
                        {
                            if (helper.m_OnInvalidVersionDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // Reached when the helper just removed was the last of any
                                    // event, so the provider holds no connection after this block.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes an RPBEvents handler; each subscription keeps its own cookie, so it can be
        /// ended without disturbing the others.
        /// </summary>
        public void add_RPBEvents(_DRPBXEvents_RPBEventsEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_RPBEventsDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Unsubscribes one RPBEvents handler; equality is by delegate target and method, not by
        /// reference.
        /// </summary>
        public void remove_RPBEvents(_DRPBXEvents_RPBEventsEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_RPBEventsDelegate != null)
                        {
                            if (helper.m_RPBEventsDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // Clearing the fields right after the release keeps later add_
                                    // calls from advising on the released wrapper; they run Init
                                    // instead.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a PlayFile2Event handler; the connection point is shared by all helpers,
        /// whatever event they carry.
        /// </summary>
        public void add_PlayFile2Event(_DRPBXEvents_PlayFile2EventEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_PlayFile2EventDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Unsubscribes one PlayFile2Event handler, taking the earliest equal subscription if
        /// several exist.
        /// </summary>
        public void remove_PlayFile2Event(_DRPBXEvents_PlayFile2EventEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_PlayFile2EventDelegate != null)
                        {
                            if (helper.m_PlayFile2EventDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // Example: helpers for PlayFile2Event and RPBEvents, count 2;
                                    // removing the first keeps the connection point for the
                                    // second, and only a removal that sees count 1 reaches here.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a SearchDownloadAVIEvent handler in its own helper, advised before it is
        /// added to the list.
        /// </summary>
        public void add_SearchDownloadAVIEvent(_DRPBXEvents_SearchDownloadAVIEventEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_SearchDownloadAVIEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Unsubscribes a SearchDownloadAVIEvent handler; the scan is linear over all helpers of
        /// all events.
        /// </summary>
        public void remove_SearchDownloadAVIEvent(_DRPBXEvents_SearchDownloadAVIEventEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_SearchDownloadAVIEventDelegate != null)
                        {
                            if (helper.m_SearchDownloadAVIEventDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // Releases the connection point because the helper just
                                    // removed was the last one of any event.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a DownloadAVIEvent handler; the lock keeps the null check and Init from
        /// interleaving with another thread's subscription.
        /// </summary>
        public void add_DownloadAVIEvent(_DRPBXEvents_DownloadAVIEventEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DownloadAVIEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Unsubscribes one DownloadAVIEvent handler; to remove every subscription of one handler,
        /// call it once for each add.
        /// </summary>
        public void remove_DownloadAVIEvent(_DRPBXEvents_DownloadAVIEventEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_DownloadAVIEventDelegate != null)
                        {
                            if (helper.m_DownloadAVIEventDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // With the list empty, the release and cleared fields let a
                                    // later add_DownloadAVIEvent, or any other add_, start from
                                    // Init.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a DownAVIComplete handler; a failure in Init or Advise propagates to the
        /// caller and no helper is kept.
        /// </summary>
        public void add_DownAVIComplete(_DRPBXEvents_DownAVICompleteEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DownAVICompleteDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Unsubscribes one DownAVIComplete handler; helpers for other events are skipped because
        /// their DownAVIComplete field is null.
        /// </summary>
        public void remove_DownAVIComplete(_DRPBXEvents_DownAVICompleteEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_DownAVICompleteDelegate != null)
                        {
                            if (helper.m_DownAVICompleteDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // Example: a single DownAVIComplete helper gives count 1, so
                                    // once it is unadvised the connection point is released and
                                    // the state returns to the one Init starts from.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes an ImageWndLButtonDown handler in its own helper; like the other add_
        /// methods, it runs Init first when there is no connection point.
        /// </summary>
        public void add_ImageWndLButtonDown(_DRPBXEvents_ImageWndLButtonDownEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ImageWndLButtonDownDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Unsubscribes one ImageWndLButtonDown handler, the earliest equal one, and releases the
        /// connection point if it was the last helper.
        /// </summary>
        public void remove_ImageWndLButtonDown(_DRPBXEvents_ImageWndLButtonDownEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_ImageWndLButtonDownDelegate != null)
                        {
                            if (helper.m_ImageWndLButtonDownDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // Reached only when the list held one helper before this
                                    // removal; a provider with ImageWndLButtonDown and
                                    // ImageWndLButtonUp helpers keeps its connection until both
                                    // are gone.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes an ImageWndLButtonUp handler; the helper goes at the end of the list, after
        /// every earlier subscription.
        /// </summary>
        public void add_ImageWndLButtonUp(_DRPBXEvents_ImageWndLButtonUpEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                _DRPBXEvents_SinkHelper helper = new _DRPBXEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ImageWndLButtonUpDelegate = handler;
                // Added last, so a matching remove_ meets the older helpers first.
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Unsubscribes one ImageWndLButtonUp handler; no match, or a null list, leaves everything
        /// as it is.
        /// </summary>
        public void remove_ImageWndLButtonUp(_DRPBXEvents_ImageWndLButtonUpEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DRPBXEvents_SinkHelper helper = ((_DRPBXEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (helper.m_ImageWndLButtonUpDelegate != null)
                        {
                            if (helper.m_ImageWndLButtonUpDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // if we removed the last element release all the resources
                                if (count == 1)
                                {
                                    // Releases the connection point only after the last helper is
                                    // unadvised, so no connection advised on it is still open.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only stores the container; nothing is looked up or advised until the first add_ call.
        /// The cast throws InvalidCastException when the object is not an
        /// IConnectionPointContainer, while a null container passes the cast and fails only when
        /// Init calls FindConnectionPoint on it.
        /// </summary>
        public _DRPBXEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Runs finalization work on demand: it invokes Finalize on this instance through
        /// reflection, then asks the runtime not to finalize it again. It does not take the lock
        /// used by the add_ and remove_ methods.
        /// </summary>
        public void Dispose()
        {
            // Finalize is protected, so it is reached through reflection with the NonPublic and
            // Instance flags; invoking the virtual method found on object dispatches to the
            // override of this instance's runtime type, if one exists.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            // Called after the explicit call so the garbage collector does not queue this object
            // for finalization a second time.
            GC.SuppressFinalize(this);
        }
    }
}
