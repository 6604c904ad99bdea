using System;

namespace PowerMeterManagement
{
    /// <summary>Raised before and after the meter's channel list grows or shrinks.</summary>
    public class ChangeChannelCountEventArgs : EventArgs
    {
        public ChangeChannelCountEventArgs(int oldCount, int newCount)
        {
            OldCount = oldCount;
            NewCount = newCount;
        }

        public int OldCount { get; private set; }
        public int NewCount { get; private set; }
    }
}
