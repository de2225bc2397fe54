/*
 * Receives OnError calls from the control and passes each error code on to the delegate stored in
 * the public field.
 */
namespace MinoNix
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DINpMacWinEvents_SinkHelper : _DINpMacWinEvents
    {
        public _DINpMacWinEvents_OnErrorEventHandler m_OnErrorDelegate;
        public int m_dwCookie;

        internal _DINpMacWinEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnErrorDelegate = null;
        }

        public void OnError(int ErrCode)
        {
            // With no delegate assigned the code is dropped rather than throwing back into the
            // control.
            if (this.m_OnErrorDelegate != null)
            {
                this.m_OnErrorDelegate(ErrCode);
            }
        }
    }
}
