/*
 * Wraps a COM control as a creatable .NET class with int-handle methods to create, map, size,
 * read, write, unmap and delete a memory region, and an OnError event that carries an int code.
 * The runtime supplies every method body and forwards each call to the COM object. The int results
 * come back unchanged, so the caller must check them.
 */
namespace MinoNix
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComSourceInterfaces names _DINpMacWinEvents as the outgoing interface, which is how OnError
    /// handlers added here are tied to the control.
    /// </summary>
    [ComImport, Guid("00CCCFFF-51E9-47E3-9AF7-6E0F84A10FA9"), ComSourceInterfaces(typeof(_DINpMacWinEvents)), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    public class INpMacWinClass : _DINpMacWin, INpMacWin, _DINpMacWinEvents_Event
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        public virtual extern void AboutBox();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern int WinCreateMemory(out int hMem, [MarshalAs(UnmanagedType.BStr)] string pMemName, int Mem_Size);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern int WinDeleteMemory(int hMem);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern int WinGetSize(int pMap);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern int WinMapMemroy(int hMem, out int lpMap);
        /// <summary>
        /// lpData comes back as a VARIANT unpacked into an object, so the caller must cast it to
        /// whatever type the control stored there.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern int WinReadMemory(int hMem, int Offset, [MarshalAs(UnmanagedType.Struct)] out object lpData, int Buff_Size);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern int WinUnMapMemory(int pMap);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern int WinWriteMemory(int hMem, int Offset, [MarshalAs(UnmanagedType.Struct), In] ref object lpData, int Buff_Size);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnError(_DINpMacWinEvents_OnErrorEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnError(_DINpMacWinEvents_OnErrorEventHandler handler);
    }
}
