namespace MinoNix
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The runtime hands add and remove of OnError to _DINpMacWinEvents_EventProvider, which
    /// connects a sink helper for each handler.
    /// </summary>
    [ComEventInterface(typeof(_DINpMacWinEvents), typeof(_DINpMacWinEvents_EventProvider)), ComVisible(false)]
    public interface _DINpMacWinEvents_Event
    {
        void add_OnError(_DINpMacWinEvents_OnErrorEventHandler handler);
        void remove_OnError(_DINpMacWinEvents_OnErrorEventHandler handler);
    }
}
