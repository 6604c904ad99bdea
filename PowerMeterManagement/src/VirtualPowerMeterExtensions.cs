namespace PowerMeterManagement
{
    /// <summary>
    /// The 'out' forms of VirtualPowerMeter calls that some callers make with 'ref' and others with
    /// 'out' (C# cannot overload on that alone; an extension is only chosen when the instance
    /// method does not fit).
    /// </summary>
    public static class VirtualPowerMeterExtensions
    {
        public static void GetAcqStatusArray(this VirtualPowerMeter meter, string ch, out int points, out double sampleRate, out double triggerRate, out double span, out double start, out int status)
        {
            points = 0;
            sampleRate = triggerRate = span = start = 0;
            status = 0;
            meter.GetAcqStatusArray(ch, ref points, ref sampleRate, ref triggerRate, ref span, ref start, ref status);
        }

        public static void FetchWaveformMinMax(this VirtualPowerMeter meter, string ch, out float[] min, out float[] max, out float[] avg)
        {
            min = max = avg = null;
            meter.FetchWaveformMinMax(ch, ref min, ref max, ref avg);
        }

        public static double FetchCCDFPower(this VirtualPowerMeter meter, string ch, double percent, out PwrSnsrCondCodeEnum cond)
        {
            cond = PwrSnsrCondCodeEnum.Normal;
            return meter.FetchCCDFPower(ch, percent, ref cond);
        }

        public static double FetchCCDFPercent(this VirtualPowerMeter meter, string ch, double dBr, out PwrSnsrCondCodeEnum cond)
        {
            cond = PwrSnsrCondCodeEnum.Normal;
            return meter.FetchCCDFPercent(ch, dBr, ref cond);
        }
    }
}
