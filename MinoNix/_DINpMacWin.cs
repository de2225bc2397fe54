/*
 * Declares the control's late-bound dispatch interface with the same operations as the class.
 * Calls are matched by DispId, not by method order, so each DispId must match the class and the
 * control.
 */
namespace MinoNix
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("5B4F140C-BE4D-4D03-A678-B16774E30D81"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DINpMacWin
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        void AboutBox();
        /// <summary>
        /// pMemName is sent as a BSTR, and the new handle comes back in hMem, the int type every
        /// hMem parameter takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(9)]
        int WinCreateMemory(out int hMem, [MarshalAs(UnmanagedType.BStr)] string pMemName, int Mem_Size);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(10)]
        int WinDeleteMemory(int hMem);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(15)]
        int WinGetSize(int pMap);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13)]
        int WinMapMemroy(int hMem, out int lpMap);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        int WinReadMemory(int hMem, int Offset, [MarshalAs(UnmanagedType.Struct)] out object lpData, int Buff_Size);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(14)]
        int WinUnMapMemory(int pMap);
        /// <summary>
        /// [In] ref sends lpData by reference as a VARIANT, but changes the control makes to it are
        /// not copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12)]
        int WinWriteMemory(int hMem, int Offset, [MarshalAs(UnmanagedType.Struct), In] ref object lpData, int Buff_Size);
    }
}
