namespace PowerMeterManagement
{
    /// <summary>
    /// Condition of a returned measurement. The forms use several spellings for the same code, so
    /// each code has its aliases with the same value.
    /// </summary>
    public enum PwrSnsrCondCodeEnum
    {
        Normal = 0,
        Valid = Normal,
        ConditionCodeNormal = Normal,
        PWR_SENSOR_NORMAL = Normal,
        Error = 1,
        Invalid = Error,
        PWRSNSR_CONDCODE_ERROR = Error,
        Underrange = 2,
        PWRSNSR_CONDCODE_OUTSIDE_LOWER_BOUNDARY = Underrange,
        Overrange = 3,
        PWRSNSR_CONDCODE_OUTSIDE_UPPER_BOUNDARY = Overrange,
        Timeout = 4,
        ConditionCodeTimeout = Timeout
    };

    public enum PwrSnsrBandwidthEnum
    {
        PWR_SENSOR_HIGH_BANDWIDTH = 0,
        PWR_SENSOR_LOW_BANDWIDTH = 1,
        BandwidthHigh = PWR_SENSOR_HIGH_BANDWIDTH,
        BandwidthLow = PWR_SENSOR_LOW_BANDWIDTH
    };

    public enum PwrSnsrFilterStateEnum
    {
        FILTER_OFF = 0,
        FILTER_ON = 1,
        FILTER_AUTO = 2
    };

    public enum PwrSnsrHoldoffModeEnum
    {
        HoldoffModeNormal = 0,
        HoldoffModeGap = 1
    };

    /// <summary>Trace averaging: the value is the number of sweeps averaged.</summary>
    public enum PwrSnsrAveragingEnum
    {
        AveragingOff = 1,
        Averaging2 = 2,
        Averaging4 = 4,
        Averaging8 = 8,
        Averaging16 = 16,
        Averaging32 = 32,
        Averaging64 = 64,
        Averaging128 = 128,
        Averaging256 = 256,
        Averaging512 = 512,
        Averaging1024 = 1024,
        Averaging2048 = 2048,
        Averaging4096 = 4096,
        Averaging8192 = 8192,
        Averaging16384 = 16384
    };
}
