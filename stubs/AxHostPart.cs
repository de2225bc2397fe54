// Stand-in for AxHost's part, which Mono's AxHost does not do: it hands a wrapper its control
// (what AttachInterfaces gets from GetOcx on Windows) and advises an event sink on the control's
// connection point (what AxHost.ConnectionPointCookie does in CreateSink).
namespace Stubs
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices.ComTypes;
    using System.Windows.Forms;

    public static class AxHostPart
    {
        public static void Attach(AxHost wrapper, object control)
        {
            wrapper.GetType().GetField("ocx", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wrapper, control);
        }

        /// <summary>
        /// Advises sink for eventInterface on source and returns the cookie.
        /// </summary>
        public static int Connect(object source, object sink, Type eventInterface)
        {
            IConnectionPoint connectionPoint;
            Guid iid = eventInterface.GUID;
            ((IConnectionPointContainer)source).FindConnectionPoint(ref iid, out connectionPoint);
            int cookie;
            connectionPoint.Advise(sink, out cookie);
            return cookie;
        }
    }
}
