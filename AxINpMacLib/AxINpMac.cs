/*
 * Wraps a COM ActiveX control in a Windows Forms AxHost so that .NET code can place it on a form
 * and call it. AxHost creates the control from the class id passed to its constructor. It then
 * calls AttachInterfaces, which casts the native object to INpMacLib._DINpMac and stores it in
 * ocx. Every property and method here forwards to ocx and throws InvalidActiveXStateException
 * while ocx is still null. CreateSink connects an event multicaster to the control's
 * _DINpMacEvents connection point, and DetachSink disconnects it through the saved cookie. Error
 * notifications reach callers as the OnError event, which carries an integer code.
 */
#pragma warning disable 1591

namespace AxINpMacLib {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// The class id in this attribute and the string passed to the base constructor name the same
    /// COM class, so they must be changed together.
    /// </summary>
    [ClsidAttribute("{06e6a8ac-f7e5-4a84-bb4d-df9ab5f9b59f}")]
    [DesignTimeVisible(true)]
    [DefaultEvent("OnError")]
    public class AxINpMac : AxHost {
        
        /// <summary>
        /// Typed interface to the live control. It stays null until AttachInterfaces succeeds, and
        /// the null checks in every member rely on that.
        /// </summary>
        private INpMacLib._DINpMac ocx;

        /// <summary>
        /// Sink object handed to the connection point in CreateSink. It is built with a reference
        /// back to this wrapper.
        /// </summary>
        private AxINpMacEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Handle to the event connection made in CreateSink. DetachSink needs it to disconnect, so
        /// it has to be kept for as long as the connection exists.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        public AxINpMac() : 
                base("06e6a8ac-f7e5-4a84-bb4d-df9ab5f9b59f") {
            // Registers AboutBox as the delegate AxHost uses when the About box is requested, so
            // the request ends up at the control's own AboutBox through ocx.
            SetAboutBoxDelegate(new AxHost.AboutBoxDelegate(AboutBox));
        }

        /// <summary>
        /// DispId ties this property to the dispatch id of the matching member on the COM
        /// interface. Hidden keeps the designer from writing the value into form code, so it is
        /// only read or set at run time, after ocx exists.
        /// </summary>
        [DispId(1)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object Value {
            get {
                // This guard is repeated in every member. Before AttachInterfaces has stored the
                // interface, a call fails with the member name and the kind of access (get, set or
                // method call) rather than with a NullReferenceException.
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Value", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Value;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Value", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Value = value;
            }
        }
        
        [DispId(2)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Offset {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Offset", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Offset;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Offset", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Offset = value;
            }
        }
        
        [DispId(3)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual byte Type {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Type", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Type;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Type", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Type = value;
            }
        }
        
        [DispId(4)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual byte Mode {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Mode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Mode;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Mode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Mode = value;
            }
        }

        [DispId(5)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual byte GroupNo {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("GroupNo", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.GroupNo;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("GroupNo", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.GroupNo = value;
            }
        }
        
        /// <summary>
        /// Dispatch ids jump from 5 to 10 here. Each id must match the COM interface, not the order
        /// of the properties in this class.
        /// </summary>
        [DispId(10)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Status {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Status", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Status;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Status", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Status = value;
            }
        }
        
        [DispId(11)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string MemoryName {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MemoryName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MemoryName;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MemoryName", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MemoryName = value;
            }
        }
        
        [DispId(12)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ProcessName {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ProcessName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ProcessName;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ProcessName", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ProcessName = value;
            }
        }

        [DispId(13)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int BitOffset {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("BitOffset", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BitOffset;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("BitOffset", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BitOffset = value;
            }
        }
        
        /// <summary>
        /// Raised through RaiseOnOnError. Subscribers receive the control's error code in
        /// _DINpMacEvents_OnErrorEvent.errCode.
        /// </summary>
        public event _DINpMacEvents_OnErrorEventHandler OnError;

        /// <summary>
        /// Returns the value the control reports for the named process and memory pair. Neither
        /// name is checked here.
        /// </summary>
        public virtual int RtGetSize(string procName, string memName) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("RtGetSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.RtGetSize(procName, memName);
        }
        
        public virtual void AboutBox() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        public virtual int GetQareaSize(int groupNo) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetQareaSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetQareaSize(groupNo);
        }
        
        /// <summary>
        /// lpData is an out parameter here but the control takes it by ref. It is set to 0 first to
        /// meet C#'s definite assignment rule, and the control then writes into it. buff_Size is
        /// forwarded unchanged.
        /// </summary>
        public virtual int GetQarea(int groupNo, int offset, out byte lpData, int buff_Size) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetQarea", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            lpData = 0;
            return this.ocx.GetQarea(groupNo, offset, ref lpData, buff_Size);
        }
        
        public virtual int GetIareaSize(int groupNo) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetIareaSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetIareaSize(groupNo);
        }
        
        /// <summary>
        /// Unlike GetQarea, this passes the caller's byte by ref as it is, so the caller decides
        /// its starting value.
        /// </summary>
        public virtual int SetIarea(int groupNo, int offset, ref byte lpData, int buff_Size) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetIarea", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetIarea(groupNo, offset, ref lpData, buff_Size);
        }
        
        /// <summary>
        /// Takes no group number, unlike the Qarea and Iarea size calls.
        /// </summary>
        public virtual int GetMareaSize() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetMareaSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetMareaSize();
        }
        
        /// <summary>
        /// Uses the same out-to-ref pattern as GetQarea, but without a group number.
        /// </summary>
        public virtual int GetMarea(int offset, out byte lpData, int buff_Size) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetMarea", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            lpData = 0;
            return this.ocx.GetMarea(offset, ref lpData, buff_Size);
        }
        
        public virtual int SetMarea(int offset, ref byte lpData, int buff_Size) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetMarea", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetMarea(offset, ref lpData, buff_Size);
        }
        
        /// <summary>
        /// The Ex variants pass an object instead of a byte. lpData starts as null and is filled by
        /// the control through the ref, so its runtime type is whatever the control chooses to
        /// return.
        /// </summary>
        public virtual int GetQareaEx(int groupNo, int offset, out object lpData, int buff_Size) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetQareaEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            lpData = null;
            return this.ocx.GetQareaEx(groupNo, offset, ref lpData, buff_Size);
        }
        
        public virtual int SetIareaEx(int groupNo, int offset, ref object lpData, int buff_Size) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetIareaEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetIareaEx(groupNo, offset, ref lpData, buff_Size);
        }
        
        public virtual int GetMareaEx(int offset, out object lpData, int buff_Size) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetMareaEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            lpData = null;
            return this.ocx.GetMareaEx(offset, ref lpData, buff_Size);
        }
        
        public virtual int SetMareaEx(int offset, ref object lpData, int buff_Size) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetMareaEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetMareaEx(offset, ref lpData, buff_Size);
        }
        
        /// <summary>
        /// Combines the name-based lookup of RtGetSize with an offset and a buffer size. lpData
        /// starts as null and holds whatever the control writes.
        /// </summary>
        public virtual int RtReadMemory(string procName, string memName, int offset, out object lpData, int buff_Size) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("RtReadMemory", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            lpData = null;
            return this.ocx.RtReadMemory(procName, memName, offset, ref lpData, buff_Size);
        }
        
        public virtual int RtWriteMemory(string procName, string memName, int offset, ref object lpData, int buff_Size) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("RtWriteMemory", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.RtWriteMemory(procName, memName, offset, ref lpData, buff_Size);
        }
        
        /// <summary>
        /// AxHost calls this to connect events. The multicaster is created first because the cookie
        /// constructor takes it as the sink. An exception from either step is discarded, which
        /// leaves the control usable but without events.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxINpMacEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(INpMacLib._DINpMacEvents));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Disconnects the sink through the cookie made in CreateSink. Any exception is discarded
        /// so that teardown carries on.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// GetOcx returns the underlying COM object, and the cast to _DINpMac sets ocx. If the cast
        /// throws, ocx stays null and every member afterwards throws InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((INpMacLib._DINpMac)(this.GetOcx()));
            }
            catch (System.Exception) {
            }
        }
        
        
        /// <summary>
        /// Passes an error notification on to OnError subscribers, with the sender unchanged. When
        /// no handler is attached, the call does nothing.
        /// </summary>
        internal void RaiseOnOnError(object sender, _DINpMacEvents_OnErrorEvent e) {
            if ((this.OnError != null)) {
                this.OnError(sender, e);
            }
        }
    }

    /// <summary>
    /// Event data for OnError. It holds only the integer error code.
    /// </summary>
    public class _DINpMacEvents_OnErrorEvent {
        public _DINpMacEvents_OnErrorEvent(int errCode) {
            this.errCode = errCode;
        }
        
        /// <summary>
        /// This is a public field rather than a property, so handlers read it directly.
        /// </summary>
        public int errCode;
    }

    /// <summary>
    /// Handler signature for OnError, following the usual sender plus event-data pattern.
    /// </summary>
    public delegate void _DINpMacEvents_OnErrorEventHandler(object sender, _DINpMacEvents_OnErrorEvent e);
}
#pragma warning restore 1591
