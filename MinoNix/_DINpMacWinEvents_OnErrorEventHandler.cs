/*
 * Handler type for OnError, hidden from COM, taking the error code.
 */
namespace MinoNix
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DINpMacWinEvents_OnErrorEventHandler(int ErrCode);
}
