namespace CommonControls.Graphics
{
    /// <summary>
    /// Display state that decides whether a Direct3D device may be created now. Only what this
    /// process is told is known here: MainForm sets IsScreenPowerOff from the monitor power
    /// broadcasts; nothing else reports low power, a screensaver or a locked session.
    /// </summary>
    public static class ScreenUtil
    {
        public static bool IsScreenPowerOff { get; set; }

        public static bool IsLowPowerActive()
        {
            return false;
        }

        public static bool IsPowerOffActive()
        {
            return IsScreenPowerOff;
        }

        public static bool IsScreensaverRunning()
        {
            return false;
        }

        public static bool IsWorkstationLocked()
        {
            return false;
        }
    }
}
