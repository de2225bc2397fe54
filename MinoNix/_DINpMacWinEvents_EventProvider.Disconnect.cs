namespace MinoNix
{
    internal sealed partial class _DINpMacWinEvents_EventProvider
    {
        /// <summary>
        /// Disconnects every sink helper and the connection point, as the last remove_OnError
        /// does, so that a later add_OnError starts afresh. Nothing it meets is thrown on.
        /// </summary>
        private void Disconnect()
        {
            lock(this)
            {
                try
                {
                    if ((this.m_ConnectionPoint != null))
                    {
                        foreach (_DINpMacWinEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                        {
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        }
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    }
                }
                catch (System.Exception)
                {
                }
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
        }
    }
}
