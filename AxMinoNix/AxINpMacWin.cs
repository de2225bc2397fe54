/*
 * Wraps a COM control exposing _DINpMacWin in a Windows Forms AxHost, which makes it usable as a
 * form control. AttachInterfaces stores the object from GetOcx in ocx. Each public method checks
 * ocx, throws InvalidActiveXStateException while it is null, and otherwise passes its arguments
 * and the control's int result straight through. CreateSink advises a multicaster built on this
 * wrapper on the control's _DINpMacWinEvents connection point and keeps the cookie that DetachSink
 * disconnects. Events therefore depend on ocx having been set before CreateSink runs.
 */
#pragma warning disable 1591

namespace AxMinoNix {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    [ClsidAttribute("{00cccfff-51e9-47e3-9af7-6e0f84a10fa9}")]
    [DesignTimeVisible(true)]
    [DefaultEvent("OnError")]
    public class AxINpMacWin : AxHost {
        
        /// <summary>
        /// Null until AttachInterfaces succeeds. It stays null if the cast fails, and then every
        /// method below throws instead of calling out.
        /// </summary>
        private MinoNix._DINpMacWin ocx;

        private AxINpMacWinEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Held only so DetachSink can disconnect the sink that CreateSink advised.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        public AxINpMacWin() : 
                base("00cccfff-51e9-47e3-9af7-6e0f84a10fa9") {
            // Registers AboutBox with AxHost, so the inherited ShowAboutBox reaches the control
            // through this wrapper.
            SetAboutBoxDelegate(new AxHost.AboutBoxDelegate(AboutBox));
        }

        /// <summary>
        /// Raised only through RaiseOnOnError, which the sink created in CreateSink reaches.
        /// </summary>
        public event _DINpMacWinEvents_OnErrorEventHandler OnError;

        public virtual void AboutBox() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        /// <summary>
        /// On success hMem receives the control's handle for the block named pMemName. The read,
        /// write, map and delete calls take that handle.
        /// </summary>
        public virtual int WinCreateMemory(out int hMem, string pMemName, int mem_Size) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("WinCreateMemory", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WinCreateMemory(out hMem, pMemName, mem_Size);
        }
        
        public virtual int WinDeleteMemory(int hMem) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("WinDeleteMemory", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WinDeleteMemory(hMem);
        }
        
        public virtual int WinGetSize(int pMap) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("WinGetSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WinGetSize(pMap);
        }
        
        public virtual int WinMapMemroy(int hMem, out int lpMap) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("WinMapMemroy", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WinMapMemroy(hMem, out lpMap);
        }
        
        /// <summary>
        /// lpData comes back as whatever object the control fills in. The byte count is buff_Size,
        /// starting at offset.
        /// </summary>
        public virtual int WinReadMemory(int hMem, int offset, out object lpData, int buff_Size) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("WinReadMemory", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WinReadMemory(hMem, offset, out lpData, buff_Size);
        }
        
        public virtual int WinUnMapMemory(int pMap) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("WinUnMapMemory", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WinUnMapMemory(pMap);
        }
        
        /// <summary>
        /// lpData is passed by ref, so the control may replace the caller's object.
        /// </summary>
        public virtual int WinWriteMemory(int hMem, int offset, ref object lpData, int buff_Size) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("WinWriteMemory", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.WinWriteMemory(hMem, offset, ref lpData, buff_Size);
        }
        
        /// <summary>
        /// Any failure is swallowed, for example a null ocx or no such connection point. In that
        /// case cookie stays null and no events arrive.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxINpMacWinEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(MinoNix._DINpMacWinEvents));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// If CreateSink failed, cookie is null and the resulting exception is absorbed here too,
        /// so detaching never throws.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception) {
            }
        }
        
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((MinoNix._DINpMacWin)(this.GetOcx()));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// With no subscribers this does nothing. The sender is passed on exactly as the caller
        /// gave it.
        /// </summary>
        internal void RaiseOnOnError(object sender, MinoNix._DINpMacWinEvents_OnErrorEvent e) {
            if ((this.OnError != null)) {
                this.OnError(sender, e);
            }
        }
    }

    public delegate void _DINpMacWinEvents_OnErrorEventHandler(object sender, MinoNix._DINpMacWinEvents_OnErrorEvent e);
}
#pragma warning restore 1591
