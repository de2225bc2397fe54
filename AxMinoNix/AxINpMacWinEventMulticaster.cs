namespace AxMinoNix
{
    using System;

    /// <summary>
    /// The multicaster allows us to fire event on all listeners, event if their
    /// number is greater than one (which is the case with the traditional
    /// Delegate class). Otherwise, we would end up having more than one wrapper
    /// per event (one per listener).
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(
         System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxINpMacWinEventMulticaster:
        MinoNix._DINpMacWinEvents
    {
        // Parent control
        private AxINpMacWin parent;

        /// <summary>
        /// Constructor
        /// </summary>
        public AxINpMacWinEventMulticaster(AxINpMacWin parent)
        {
            // Parent must not be null, since OnError uses it on every call.
            this.parent = parent;
        }

        /// <summary>
        /// The component calls this through the sink interface. One multicaster serves every
        /// listener, because the parent control's raise method does the fan-out.
        /// </summary>
        public virtual void OnError(int errCode)
        {
            // Create the event arguments
            MinoNix._DINpMacWinEvents_OnErrorEvent e;
            // The error code is passed on unchanged.
            e = new MinoNix._DINpMacWinEvents_OnErrorEvent(errCode);

            // Raise the event with the parent control as sender
            parent.RaiseOnOnError(parent, e);
        }
    }
}
