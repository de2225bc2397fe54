namespace MinoNix
{
    /// <summary>
    /// Carries the control's error code unchanged to the wrapper's OnError handlers.
    /// </summary>
    public class _DINpMacWinEvents_OnErrorEvent
    {
        public _DINpMacWinEvents_OnErrorEvent(int errCode)
        {
            this.errCode = errCode;
        }

        public int errCode;
    }
}
