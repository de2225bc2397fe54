/*
 * Implements adding and removing OnError handlers for a COM object that is a connection point
 * container. The first add_OnError runs Init, which finds the connection point for
 * _DINpMacWinEvents. Each add advises a new sink helper and keeps its cookie. Each remove
 * unadvises the first helper whose delegate equals the handler. When the last helper goes, the
 * connection point is released and both fields return to null, so the next add runs Init again.
 * Add and remove lock on the instance.
 */
namespace MinoNix
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///_DINpMacWinEvents_EventProvider
    /// </summary>
    internal sealed partial class _DINpMacWinEvents_EventProvider : global::MinoNix._DINpMacWinEvents_Event, System.IDisposable
    {
        
        /// <summary>
        /// Set once by the constructor. The cast there throws if the object is not a connection
        /// point container.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Null before the first add and again after the last remove. remove_OnError checks for
        /// that.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid guid = typeof(_DINpMacWinEvents).GUID;
            // If this throws, m_ConnectionPoint stays null and the next add tries again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out pCP);
            this.m_ConnectionPoint = pCP;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        ///OnError 
        /// </summary>
        public void add_OnError(_DINpMacWinEvents_OnErrorEventHandler handler)
        {
            lock(this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DINpMacWinEvents_SinkHelper helper = new _DINpMacWinEvents_SinkHelper();
                int cookie = 0;
                // Advise runs before the helper is stored. If it throws, nothing is recorded for
                // this handler.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        ///OnError 
        /// </summary>
        public void remove_OnError(_DINpMacWinEvents_OnErrorEventHandler handler)
        {
            lock(this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    // The count is taken before RemoveAt, but the loop breaks right after
                    // removing, so it never goes stale. With two helpers cnt is 2 and the
                    // connection stays; removing the survivor later sees cnt 1 and releases it.
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < cnt); 
                    i = (i + 1))
                    {
                        _DINpMacWinEvents_SinkHelper helper = ((_DINpMacWinEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Delegate equality needs the same target and method. A handler added
                        // twice loses one helper per remove, and an unknown handler changes
                        // nothing.
                        if (((helper.m_OnErrorDelegate != null) 
                                    && helper.m_OnErrorDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((cnt == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        ///_DINpMacWinEvents_EventProvider
        /// </summary>
        public _DINpMacWinEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        ///Dispose
        /// </summary>
        public void Dispose()
        {
            this.Disconnect();
            System.GC.SuppressFinalize(this);
        }
    }
}
