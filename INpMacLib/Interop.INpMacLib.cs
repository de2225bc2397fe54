/*
 * These declarations let .NET code host an ActiveX control through COM interop. _DINpMac is the
 * control's dispatch interface: typed properties, plus methods that read and write the areas the
 * names call Qarea, Iarea and Marea, and memory looked up by process and memory name. INpMac links
 * that interface to the creatable INpMacClass. The control's OnError event reaches .NET through
 * _DINpMacEvents: a _DINpMacEvents_SinkHelper receives each call and forwards it to the delegate
 * that callers attach through add_OnError and remove_OnError.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace INpMacLib
{
	/// <summary>
	/// The sink class has no class interface, so COM sees only _DINpMacEvents. The hidden flag
	/// keeps it out of type browsers.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _DINpMacEvents_SinkHelper : _DINpMacEvents
	{
		/// <summary>
		/// The handler that OnError forwards to. While it is null, incoming errors are dropped.
		/// </summary>
		public _DINpMacEvents_OnErrorEventHandler m_OnErrorDelegate;

		/// <summary>
		/// The cookie holds the connection-point advise value. It starts at 0 until the sink is
		/// advised and is needed to unadvise it later.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// The control calls this as dispatch member 1 of _DINpMacEvents. ErrCode reaches the
		/// handler unchanged; nothing here interprets it.
		/// </summary>
		public void OnError(int ErrCode)
		{
			// The delegate field is public and can be null when no handler is attached; checking
			// it first means an event raised with no subscriber does nothing instead of throwing
			// NullReferenceException back into the control.
			if (this.m_OnErrorDelegate != null)
			{
				this.m_OnErrorDelegate(ErrCode);
			}
		}

		/// <summary>
		/// Being internal, only code inside this assembly can create a sink. Both fields start
		/// empty, so a new sink is unadvised and forwards nothing until its delegate and cookie are
		/// filled in.
		/// </summary>
		internal _DINpMacEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_OnErrorDelegate = null;
		}
	}
	/// <summary>
	/// The control's outgoing event interface. Because it is IDispatch-only, a handler is matched
	/// to the method by DispId, not by vtable slot.
	/// </summary>
	[Guid("C4FFF401-8970-4163-84F1-03AB689BCF7C"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
	public interface _DINpMacEvents
	{
		/// <summary>
		/// DispId 1 here must stay equal to the id the control fires, or OnError handlers never
		/// run.
		/// </summary>
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall), PreserveSig]
		void OnError(int ErrCode);
	}
	/// <summary>
	/// The ComSourceInterfaces string lists interface names separated by NUL, ending in a double
	/// NUL. The runtime uses this list to build the _DINpMacEvents_Event connection-point plumbing
	/// that creates _DINpMacEvents_SinkHelper instances.
	/// </summary>
	[ComSourceInterfaces("INpMacLib._DINpMacEvents\0\0"), Guid("06E6A8AC-F7E5-4A84-BB4D-DF9AB5F9B59F"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), ClassInterface(ClassInterfaceType.None), ComImport]
	public class INpMacClass : _DINpMac, INpMac, _DINpMacEvents_Event
	{
		/// <summary>
		/// Marshaled as UnmanagedType.Struct, that is a VARIANT. The getter can hand back any boxed
		/// type and the setter accepts any object a VARIANT can hold.
		/// </summary>
		[DispId(1)]
		public virtual extern object Value { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(2)]
		public virtual extern int Offset { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(3)]
		public virtual extern byte Type { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(4)]
		public virtual extern byte Mode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(5)]
		public virtual extern byte GroupNo { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// Ids 6 to 9 belong to methods, so the properties jump from 5 to 10. Each DispId must keep
		/// matching _DINpMac.
		/// </summary>
		[DispId(10)]
		public virtual extern int Status { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// BStr marshaling turns .NET strings into COM BSTRs and back.
		/// </summary>
		[DispId(11)]
		public virtual extern string MemoryName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(12)]
		public virtual extern string ProcessName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(13)]
		public virtual extern int BitOffset { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// Each DispId must match the control's dispatch table, because calls go through IDispatch.
		/// -552 is the standard DISPID_ABOUTBOX.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(-552), PreserveSig]
		public virtual extern void AboutBox();
		/// <summary>
		/// Returns an int for the given group, passed as int here although the GroupNo property is
		/// a byte.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), PreserveSig, DispId(6)]
		public virtual extern int GetQareaSize(int GroupNo);
		/// <summary>
		/// The ref byte passes the address of a single byte. Callers pass the first element of an
		/// array, for example ref buf[0] of a byte[16] with Buff_Size 16. The native side gets only
		/// that pointer, so Buff_Size is its only record of the buffer's length.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), PreserveSig, DispId(7)]
		public virtual extern int GetQarea(int GroupNo, int Offset, ref byte lpData, int Buff_Size);
		[MethodImpl(MethodImplOptions.InternalCall), PreserveSig, DispId(8)]
		public virtual extern int GetIareaSize(int GroupNo);
		/// <summary>
		/// [In] marks the buffer as input only, so the bytes travel to the control and changes are
		/// not copied back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(9), PreserveSig]
		public virtual extern int SetIarea(int GroupNo, int Offset, [In] ref byte lpData, int Buff_Size);
		/// <summary>
		/// Takes no group number, unlike the Qarea and Iarea size calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), PreserveSig, DispId(14)]
		public virtual extern int GetMareaSize();
		/// <summary>
		/// Uses the same first-element buffer convention as GetQarea, without a group number.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(15), PreserveSig]
		public virtual extern int GetMarea(int Offset, ref byte lpData, int Buff_Size);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16), PreserveSig]
		public virtual extern int SetMarea(int Offset, [In] ref byte lpData, int Buff_Size);
		/// <summary>
		/// The Ex variants pass lpData as a VARIANT by reference instead of a raw byte pointer. The
		/// control can replace the object that lpData refers to, so callers should read lpData
		/// again after the call.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
		public virtual extern int GetQareaEx(int GroupNo, int Offset, [MarshalAs(UnmanagedType.Struct)] ref object lpData, int Buff_Size);
		/// <summary>
		/// Unlike GetQareaEx, the [In] attribute limits this VARIANT to the inbound direction.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
		public virtual extern int SetIareaEx(int GroupNo, int Offset, [In, MarshalAs(UnmanagedType.Struct)] ref object lpData, int Buff_Size);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(19), PreserveSig]
		public virtual extern int GetMareaEx(int Offset, [MarshalAs(UnmanagedType.Struct)] ref object lpData, int Buff_Size);
		[DispId(20), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int SetMareaEx(int Offset, [In, MarshalAs(UnmanagedType.Struct)] ref object lpData, int Buff_Size);
		/// <summary>
		/// The target is named by process and memory strings, not by a group number; both go across
		/// as BSTRs.
		/// </summary>
		[PreserveSig, DispId(21), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int RtReadMemory([MarshalAs(UnmanagedType.BStr)] string ProcName, [MarshalAs(UnmanagedType.BStr)] string MemName, int Offset, [MarshalAs(UnmanagedType.Struct)] ref object lpData, int Buff_Size);
		/// <summary>
		/// Writes lpData, marked [In], to the memory named by ProcName and MemName, starting at
		/// Offset.
		/// </summary>
		[DispId(22), MethodImpl(MethodImplOptions.InternalCall), PreserveSig]
		public virtual extern int RtWriteMemory([MarshalAs(UnmanagedType.BStr)] string ProcName, [MarshalAs(UnmanagedType.BStr)] string MemName, int Offset, [In, MarshalAs(UnmanagedType.Struct)] ref object lpData, int Buff_Size);
		/// <summary>
		/// Returns an int for the named process and memory pair, taking no offset or buffer.
		/// </summary>
		[PreserveSig, DispId(23), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int RtGetSize([MarshalAs(UnmanagedType.BStr)] string ProcName, [MarshalAs(UnmanagedType.BStr)] string MemName);
		/// <summary>
		/// The runtime implements these through _DINpMacEvents_Event, so subscribing to OnError
		/// works through the connection point instead of a plain field.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnError(_DINpMacEvents_OnErrorEventHandler handler);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnError(_DINpMacEvents_OnErrorEventHandler handler);
	}
	/// <summary>
	/// ComVisible(false) keeps the delegate out of COM. It exists only for .NET subscribers, and
	/// its signature mirrors _DINpMacEvents.OnError.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DINpMacEvents_OnErrorEventHandler(int ErrCode);
	/// <summary>
	/// ComEventInterface ties this .NET-side event interface to the source interface _DINpMacEvents
	/// and to _DINpMacEvents_EventProvider, which handles add and remove calls.
	/// </summary>
	[ComEventInterface(typeof(_DINpMacEvents), typeof(_DINpMacEvents_EventProvider)), ComVisible(false)]
	public interface _DINpMacEvents_Event
	{
		void add_OnError(_DINpMacEvents_OnErrorEventHandler handler);
		void remove_OnError(_DINpMacEvents_OnErrorEventHandler handler);
	}
	/// <summary>
	/// This carries the same Guid as _DINpMac. CoClass lets C# code write new INpMac(), which
	/// creates an INpMacClass instance. Combining the event interface lets one reference both call
	/// the control and subscribe to OnError.
	/// </summary>
	[Guid("58EE3DCE-E8AE-4291-9310-42568B04336E"), CoClass(typeof(INpMacClass)), ComImport]
	public interface INpMac : _DINpMac, _DINpMacEvents_Event
	{
	}
	/// <summary>
	/// All calls on this interface go through IDispatch::Invoke with the DispIds below. The ids,
	/// not the member order, decide which control member runs, so they must stay in step with
	/// INpMacClass.
	/// </summary>
	[Guid("58EE3DCE-E8AE-4291-9310-42568B04336E"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
	public interface _DINpMac
	{
		[DispId(1)]
		object Value { [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] set; }
		[DispId(2)]
		int Offset { get; set; }
		[DispId(3)]
		byte Type { get; set; }
		[DispId(4)]
		byte Mode { get; set; }
		[DispId(5)]
		byte GroupNo { get; set; }
		[DispId(10)]
		int Status { get; set; }
		[DispId(11)]
		string MemoryName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(12)]
		string ProcessName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(13)]
		int BitOffset { get; set; }
		/// <summary>
		/// AboutBox returns nothing, unlike the data methods that follow.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(-552)]
		void AboutBox();
		[DispId(6), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
		int GetQareaSize(int GroupNo);
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		int GetQarea(int GroupNo, int Offset, ref byte lpData, int Buff_Size);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(8), PreserveSig]
		int GetIareaSize(int GroupNo);
		[PreserveSig, DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
		int SetIarea(int GroupNo, int Offset, [In] ref byte lpData, int Buff_Size);
		[PreserveSig, DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
		int GetMareaSize();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(15), PreserveSig]
		int GetMarea(int Offset, ref byte lpData, int Buff_Size);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16), PreserveSig]
		int SetMarea(int Offset, [In] ref byte lpData, int Buff_Size);
		[PreserveSig, DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
		int GetQareaEx(int GroupNo, int Offset, [MarshalAs(UnmanagedType.Struct)] ref object lpData, int Buff_Size);
		[DispId(18), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
		int SetIareaEx(int GroupNo, int Offset, [MarshalAs(UnmanagedType.Struct), In] ref object lpData, int Buff_Size);
		[DispId(19), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
		int GetMareaEx(int Offset, [MarshalAs(UnmanagedType.Struct)] ref object lpData, int Buff_Size);
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
		int SetMareaEx(int Offset, [MarshalAs(UnmanagedType.Struct), In] ref object lpData, int Buff_Size);
		[PreserveSig, DispId(21), MethodImpl(MethodImplOptions.InternalCall)]
		int RtReadMemory([MarshalAs(UnmanagedType.BStr)] string ProcName, [MarshalAs(UnmanagedType.BStr)] string MemName, int Offset, [MarshalAs(UnmanagedType.Struct)] ref object lpData, int Buff_Size);
		[DispId(22), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
		int RtWriteMemory([MarshalAs(UnmanagedType.BStr)] string ProcName, [MarshalAs(UnmanagedType.BStr)] string MemName, int Offset, [MarshalAs(UnmanagedType.Struct), In] ref object lpData, int Buff_Size);
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
		int RtGetSize([MarshalAs(UnmanagedType.BStr)] string ProcName, [MarshalAs(UnmanagedType.BStr)] string MemName);
	}
}
