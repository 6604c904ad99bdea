/*
 * Defines the integer-valued option sets for power meter management: markers, reading flags,
 * units, statistics gating, measurement buffer gating, start, stop and termination behaviour,
 * simulation settings, and trigger mode, output, position, slope, source and status. The types
 * hold no state and do not refer to each other. Several enums give one value more than one name,
 * so any of those names works in a cast or comparison, while Enum.ToString may return any one of
 * the shared names. Some enums begin at 0 and some at 1.
 */
namespace PowerMeterManagement
{
    /// <summary>
    /// Numbering starts at 1, so default(PwrSnsrMarkerNumberEnum) is 0 and matches no named member;
    /// Marker1 and Marker2 equal 1 and 2.
    /// </summary>
    public enum PwrSnsrMarkerNumberEnum
    {
        MarkerNumberMarker1 = 1,
        MarkerNumberMarker2 = 2,
        Marker1 = MarkerNumberMarker1,
        Marker2 = MarkerNumberMarker2
    };

    /// <summary>
    /// Each member is a distinct power of two, so members combine with bitwise OR, e.g.
    /// SequenceEnable | AvgEnable is 1 | 16 = 17; with no Flags attribute, ToString on that
    /// combination gives "17" rather than member names.
    /// </summary>
    public enum PwrSnsrRdgsEnableFlag
    {
        SequenceEnable = (1 << 0),
        StartTimeEnable = (1 << 1),
        DurationEnable = (1 << 2),
        MinEnable = (1 << 3),
        AvgEnable = (1 << 4),
        MaxEnable = (1 << 5)
    };

    public enum PwrSnsrSignalUnits
    {
        PwrSnsrSignalUnitsdBm = 0,
        PwrSnsrSignalUnitsWatts = 1
    };

    public enum PwrSnsrStatGatingEnum
    {
        StatGatingFreeRun = 0,
        StatGatingMarkers = 1,
        /// <summary>
        /// The three names below all equal StatGatingFreeRun (0), so they match it in comparisons,
        /// and one switch cannot use two of them as case labels.
        /// </summary>
        PwrSnsrStatGating_None = StatGatingFreeRun,
        pwrSnsrStatGatingOff = StatGatingFreeRun,
        PWRSNSR_STAT_GATE_NONE = StatGatingFreeRun,
        PwrSnsrStatGating_Markers = StatGatingMarkers
    };

    public enum PwrSnsrMeasBuffGateEnum
    {
        MeasBuffGateBurst = 0,
        MeasBuffGateMarker = 1,
        MeasBuffGateExtGate = 2,
        MeasBuffGatePeriodic = 3,
        MeasBuffGateExtTrig = 4
    };

    public enum PwrSnsrMeasBuffStartModeEnum
    {
        MeasBuffStartModeImmediate = 1,
        MeasBuffStartModeExternalEnable = 2,
        MeasBuffStartModeExternalStart = 3
    };

    public enum PwrSnsrMeasBuffStopReasonEnum
    {
        MeasBuffStopReasonCountReached = 1,
        MeasBuffStopReasonTimedOut = 2,
        MeasBuffStopReasonBufferOverran = 3,
        /// <summary>
        /// None is 0, so default(PwrSnsrMeasBuffStopReasonEnum) is None even though it is declared
        /// last.
        /// </summary>
        MeasBuffStopReasonNone = 0
    };

    public enum PwrSnsrTermActionEnum
    {
        TermActionStop = 0,
        TermActionRestart = 1,
        TermActionDecimate = 2,
        PwrSnsrTermAct_Stop = TermActionStop,
        PwrSnsrTermAct_Restart = TermActionRestart,
        PwrSnsrTermAct_Decimate = TermActionDecimate
    };

    public enum PwrSnsrSimParamWeight
    {
        PwrSnsrWeightNone = 0,
        PwrSnsrWeightLight = 1,
        PwrSnsrWeightMedium = 2,
        PwrSnsrWeightHeavy = 3
    };

    public enum PwrSnsrSimSignalType
    {
        PwrSnsrSimSignalPeriodic = 0,
        PwrSnsrSimSignalBurst = 1
    };

    public enum PwrSnsrPulseUnitsEnum
    {
        PulseUnitsWatts = 0,
        PulseUnitsVolts = 1
    };

    public enum PwrSnsrUnitsEnum
    {
        UnitsdBm = 0,
        Unitswatts = 1,
        Unitsvolts = 2,
        UnitsDBV = 3,
        UnitsDBMV = 4,
        UnitsDBUV = 5,
        dBm = UnitsdBm,
        Watts = Unitswatts,
        Volts = Unitsvolts,
        dBmV = UnitsDBMV,
        dBuV = UnitsDBUV,
        DBM = UnitsdBm,
        WATTS = Unitswatts,
        VOLTS = Unitsvolts,
        pwrUnitsWatt = Unitswatts,
        pwrUnitsVolt = Unitsvolts
    };

    public enum PwrSnsrTriggerModeEnum
    {
        TriggerModeNormal = 1,
        TriggerModeAuto = 2,
        TriggerModeAutoLevel = 3,
        TriggerModeFreerun = 4
    };

    public enum PwrSnsrTrigOutModeEnum
    {
        TrigOutModeMioOff = 0,
        TrigOutModeMioPullUp = 1,
        TrigOutModeMioTtl0 = 2,
        TrigOutModeMioTbRef = 3,
        TrigOutModeMioSweepHigh = 4,
        TrigOutModeMioSweepLow = 5,
        TrigOutModeMioTrigHigh = 6,
        TrigOutModeMioTrigLow = 7,
        TrigOutModeMioMaster = 8,
        TrigOutModeMioSlave = 9
    };

    public enum PwrSnsrTriggerPositionEnum
    {
        TriggerPositionLeft = 0,
        TriggerPositionMiddle = 1,
        TriggerPositionRight = 2
    };

    public enum PwrSnsrTriggerSlopeEnum
    {
        /// <summary>
        /// Negative is 0, which makes it the default value of this enum.
        /// </summary>
        TriggerSlopePositive = 1,
        TriggerSlopeNegative = 0
    };

    public enum PwrSnsrTriggerSourceEnum
    {
        /// <summary>
        /// Channel1 and Channel2 are 0 and 1 while External takes 2, so from Channel3 on the value
        /// equals the channel number, e.g. Channel3 is 3 and Channel16 is 16.
        /// </summary>
        TriggerSourceChannel1 = 0,
        TriggerSourceChannel2 = 1,
        TriggerSourceExternal = 2,
        TriggerSourceChannel3 = 3,
        TriggerSourceChannel4 = 4,
        TriggerSourceChannel5 = 5,
        TriggerSourceChannel6 = 6,
        TriggerSourceChannel7 = 7,
        TriggerSourceChannel8 = 8,
        TriggerSourceChannel9 = 9,
        TriggerSourceChannel10 = 10,
        TriggerSourceChannel11 = 11,
        TriggerSourceChannel12 = 12,
        TriggerSourceChannel13 = 13,
        TriggerSourceChannel14 = 14,
        TriggerSourceChannel15 = 15,
        TriggerSourceChannel16 = 16,
        TriggerSourceIndependent = 17,
        /// <summary>
        /// Ext1 and Line share External's value 2, and None shares Independent's 17.
        /// </summary>
        TriggerSourceExt1 = TriggerSourceExternal,
        TriggerSourceLine = TriggerSourceExternal,
        TriggerSourceNone = TriggerSourceIndependent
    };

    public enum PwrSnsrTriggerStatusEnum
    {
        TriggerStatusStopped = 0,
        TriggerStatusPretrig = 1,
        TriggerStatusWaiting = 2,
        TriggerStatusAcquiringNew = 3,
        TriggerStatusAutoTrig = 4,
        TriggerStatusFreerun = 5,
        TriggerStatusTriggered = 6,
        TriggerStatusRunning = 7
    };
}
