/*
 * Holds one channel's settings as plain properties whose initializers are the defaults of a new
 * channel. XmlSerializer builds each object through the parameterless constructor, so elements
 * missing from saved XML keep these defaults. Clone copies every property value one-for-one.
 */
using System;

namespace PowerMeterManagement
{
    /// <summary>The settings of one channel inside a PowerMeterSettings snapshot.</summary>
    [Serializable]
    public class ChannelSettings
    {
        public string Name { get; set; }
        public bool On { get; set; } = true;
        public PwrSnsrUnitsEnum Units { get; set; }
        /// <summary>
        /// 1 equals PwrSnsrAveragingEnum.AveragingOff, a single sweep averaged; PeakHoldAveraging
        /// starts at the same value.
        /// </summary>
        public int Averaging { get; set; } = 1;
        public PwrSnsrBandwidthEnum Bandwidth { get; set; }
        public PwrSnsrFilterStateEnum FilterState { get; set; } = PwrSnsrFilterStateEnum.FILTER_AUTO;
        public float FilterTime { get; set; } = 0.01f;
        public float Frequency { get; set; } = 1e9f;
        public float dBOffset { get; set; }
        public int PeakHoldAveraging { get; set; } = 1;
        public bool PeakHoldTracking { get; set; }
        public float InternalSkew { get; set; }
        public float ExternalSkew { get; set; }
        public float SlaveSkew { get; set; }
        public float VerticalCenter { get; set; } = -20;
        public float VerticalScale { get; set; } = 10;
        public ReflineTrackingMode ReflineMode { get; set; }
        public bool ReflinesOn { get; set; }
        /// <summary>
        /// The two default reference lines sit one VerticalScale step (10) above and below the
        /// default VerticalCenter (-20).
        /// </summary>
        public float Refline1Level { get; set; } = -10;
        public float Refline2Level { get; set; } = -30;
        public PwrSnsrPulseUnitsEnum PulseUnits { get; set; }
        /// <summary>
        /// The default pulse reference levels keep distal above mesial above proximal: 90, 50, 10.
        /// </summary>
        public float Distal { get; set; } = 90;
        public float Mesial { get; set; } = 50;
        public float Proximal { get; set; } = 10;
        public bool StatmodeCapturing { get; set; }
        public PwrSnsrStatGatingEnum StatmodeGating { get; set; }
        public PwrSnsrTermActionEnum TermAction { get; set; } = PwrSnsrTermActionEnum.TermActionRestart;
        /// <summary>In megasamples, as the Stat Mode Control panel enters it ("Term Count (MSa)").</summary>
        public double TermCount { get; set; } = 100;
        public double TermTime { get; set; } = 10;
        public int CcdfTraceCount { get; set; } = 500;
        public double CcdfHorizontalScale { get; set; } = 2;
        public double CcdfHorizontalOffset { get; set; }
        public double StatModeCursorPower { get; set; } = 3;
        public double StatModeCursorPercent { get; set; } = 1;

        public ChannelSettings Clone()
        {
            // A shallow copy: the Name string is shared, which cannot leak edits because strings
            // are immutable.
            return (ChannelSettings)MemberwiseClone();
        }
    }
}
