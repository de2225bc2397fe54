/*
 * Declares the outgoing dispatch interface through which the control reports an int error code,
 * matched to listeners by DispId 1.
 */
namespace MinoNix
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("39A8AC97-9857-460A-A4C5-666DBCF2654C"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DINpMacWinEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void OnError(int ErrCode);
    }
}
