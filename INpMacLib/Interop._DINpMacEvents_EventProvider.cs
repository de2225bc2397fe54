/*
 * Connects a COM object's connection-point events to .NET delegates for the OnError event. The
 * constructor takes a connection-point container. The first added handler finds the connection
 * point for the _DINpMacEvents interface. Each added delegate gets its own sink helper, which is
 * advised on that connection point and keeps its cookie. Removing a delegate unadvises its helper,
 * and removing the last one releases the connection point so the next add looks it up again. Both
 * add and remove lock on the instance.
 */
namespace INpMacLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed class _DINpMacEvents_EventProvider : _DINpMacEvents_Event, IDisposable
    {
        // Methods
        public _DINpMacEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException if the container does not implement
            // IConnectionPointContainer.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        public void Dispose()
        {
        }

        private void Init()
        {
            IConnectionPoint ppCP = null;
            Guid guid = typeof(_DINpMacEvents).GUID;
            // The connection point is looked up by the interface GUID of _DINpMacEvents.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_OnError(_DINpMacEvents_OnErrorEventHandler NewDelegate)
        {
            int cookie;
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DINpMacEvents_SinkHelper pUnkSink = new _DINpMacEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(pUnkSink, out cookie);
                // The cookie is kept on the helper so remove_OnError can pass it to Unadvise.
                pUnkSink.m_dwCookie = cookie;
                pUnkSink.m_OnErrorDelegate = NewDelegate;
                this.m_aEventSinkHelpers.Add(pUnkSink);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnError(_DINpMacEvents_OnErrorEventHandler OldDelegate)
        {
            Monitor.Enter(this);
            try
            {
                // The list is null before any add and after the last removal, so removing a
                // handler then does nothing.
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _DINpMacEvents_SinkHelper helper = (_DINpMacEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            // Only the first helper whose delegate is equal is removed, so a
                            // delegate added twice needs two removals.
                            if ((helper.m_OnErrorDelegate != null) && helper.m_OnErrorDelegate.Equals(OldDelegate))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // The count was read before RemoveAt, so a value of 1 means the
                                // removed helper was the last one. Clearing both fields makes the
                                // next add call Init again.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        // Fields
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        private IConnectionPointContainer m_ConnectionPointContainer;
    }
}
