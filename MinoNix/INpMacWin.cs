namespace MinoNix
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The coclass interface: it has the Guid of _DINpMacWin, and new INpMacWin() creates
    /// INpMacWinClass.
    /// </summary>
    [ComImport, Guid("5B4F140C-BE4D-4D03-A678-B16774E30D81"), CoClass(typeof(INpMacWinClass))]
    public interface INpMacWin : _DINpMacWin, _DINpMacWinEvents_Event
    {
    }
}
