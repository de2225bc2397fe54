/*
 * Receives the COM control's OnError callback through the _DINpMacEvents interface and forwards
 * it, wrapped in an event object, to the AxINpMac wrapper passed in.
 */
namespace AxINpMacLib {
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using Microsoft.Win32;


    [
        // This attribute prevents the class from exposing any interfaces to COM.
        ClassInterface( ClassInterfaceType.None ), 
    ]    
    public class AxINpMacEventMulticaster : INpMacLib._DINpMacEvents {
    
	  private AxINpMac parent;
    
        public AxINpMacEventMulticaster(AxINpMac parent) {
		    this.parent = parent;
        }
        
        
        public virtual void OnError(int errCode) {
              _DINpMacEvents_OnErrorEvent e = 
              new _DINpMacEvents_OnErrorEvent(errCode);
              // Passing the parent as sender means handlers see the wrapper control, not this
              // sink.
              parent.RaiseOnOnError(parent, e);
        }
    }
}
