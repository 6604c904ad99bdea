/*
 * Exercises VirtualPowerMeter on simulated sensors. Every test opens its meter through
 * OpenPulseMeter, which joins fresh "::SIM" resource names with semicolons and sets each channel
 * to the same 0 dBm, 10 kHz, 10 % pulse with a normal trigger. The tests then check pulse timing,
 * single-sweep hold, marker power in dBm, watts and volts, the shared timebase of two sensors,
 * memory-channel archives, the settings clone and XML round trip, and CCDF statistics. Every test
 * ends with Close(true). The static serial counter keeps resource names from repeating between
 * tests in one run.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using PowerMeterManagement;
using Xunit;

namespace ZenroFen.Tests
{
    /// <summary>Simulated meters (resources ending in "::SIM") seen through VirtualPowerMeter.</summary>
    public class PowerMeterTests
    {
        /// <summary>
        /// Incremented before each use, so the first sensor made is serial 9001. Each sensor opened
        /// in this run gets a resource name not used before.
        /// </summary>
        static int s_serial = 9000;

        /// <summary>A meter of n simulated sensors with a 10 kHz, 10 % pulse at 0 dBm, triggered on its rising edge.</summary>
        internal static VirtualPowerMeter OpenPulseMeter(int n)
        {
            // The ++ inside the lambda runs as Join enumerates, once per sensor. For example, n =
            // 2 with the counter at 9000 gives
            // "USB::1BFE::0x5500::9001::SIM;USB::1BFE::0x5500::9002::SIM".
            string resource = string.Join(";", Enumerable.Range(0, n).Select(i => "USB::1BFE::0x5500::" + (++s_serial) + "::SIM"));
            VirtualPowerMeter meter = VirtualPowerMeter.GetByResourceName(resource);
            foreach (string ch in meter.GetMeasChannelNames())
            {
                // 0 dBm is a 1 mW peak. 10000 Hz gives the 100 µs period and 10 % duty gives the
                // 10 µs width that the period test asserts.
                meter.SetSimSignalAmplitude(ch, 0);
                meter.SetSimSignalPRF(ch, 10000);
                meter.SetSimSignalDuty(ch, 10);
            }
            // Normal mode at -10 dBm: the 0 dBm pulse crosses the level on its rising edge, but a
            // channel turned down to -30 dBm cannot trigger on its own.
            meter.TriggerMode = PwrSnsrTriggerModeEnum.TriggerModeNormal;
            meter.TriggerLevel = -10;
            // These are the starting values that the settings test expects to get back after
            // changing them (saved.Timebase equal to 50e-6).
            meter.Timebase = 50e-6f;
            meter.Vernier = 1;
            return meter;
        }

        [Fact]
        public void PeriodicPulseGivesPeriodWidthAndDuty()
        {
            VirtualPowerMeter meter = OpenPulseMeter(1);
            // Preset to Error so that the Normal assertion shows FetchPeriod really wrote the
            // condition code through the ref.
            var cond = PwrSnsrCondCodeEnum.Error;
            // The last argument is the number of decimal places compared: 100e-6 = 1 / 10000 Hz,
            // and 10e-6 is 10 % of that period.
            Assert.Equal(100e-6, meter.FetchPeriod("CH1", ref cond), 6);
            Assert.Equal(PwrSnsrCondCodeEnum.Normal, cond);
            Assert.Equal(10e-6, meter.FetchWidth("CH1", ref cond), 7);
            Assert.Equal(10, meter.FetchDutyCycle("CH1", ref cond), 1);
            meter.Close(true);
        }

        [Fact]
        public void SingleSweepStopsAndHoldsItsTrace()
        {
            VirtualPowerMeter meter = OpenPulseMeter(1);
            // SingleSweep must clear InitiateContinuous, so the trace fetched afterwards stays
            // fixed.
            meter.SingleSweep();
            Assert.False(meter.InitiateContinuous);
            float[] held = null, later = null;
            meter.FetchWaveform("CH1", ref held);
            // The pause gives a continuously running simulation time to produce a new trace. Equal
            // arrays show that none was taken.
            System.Threading.Thread.Sleep(50);
            meter.FetchWaveform("CH1", ref later);
            Assert.Equal(held, later);
            meter.Close(true);
        }

        [Fact]
        public void PowerBetweenMarkersFollowsTheUnits()
        {
            VirtualPowerMeter meter = OpenPulseMeter(1);
            // Both markers lie inside the 10 µs on-time, so the power between them is the 0 dBm
            // peak and the Marker1/Marker2 ratio is 0 dB.
            meter.set_MarkerTimePosition(PwrSnsrMarkerNumberEnum.Marker1, 2e-6f);
            meter.set_MarkerTimePosition(PwrSnsrMarkerNumberEnum.Marker2, 8e-6f);
            float avg = 0, max = 0, min = 0, pk = 0, m1 = 0, m2 = 0, ratio = 0;
            PwrSnsrCondCodeEnum c1 = 0, c2 = 0, c3 = 0, c4 = 0, c5 = 0, c6 = 0, c7 = 0;
            meter.FetchArrayMarkerPower("CH1", ref avg, ref c1, ref max, ref c2, ref min, ref c3, ref pk, ref c4, ref m1, ref c5, ref m2, ref c6, ref ratio, ref c7);
            Assert.Equal(0, avg, 1);
            Assert.Equal(0, ratio, 1);

            // a whole period between the markers: 10 % of 1 mW on average
            meter.set_MarkerTimePosition(PwrSnsrMarkerNumberEnum.Marker2, 102e-6f);
            // With the markers now spanning 2..102 µs (one full period) and units in watts: the
            // average is 10 % of 1 mW, about 0.1e-3, and the maximum is the 1 mW peak.
            meter.SetChannelUnits(PwrSnsrUnitsEnum.Watts, "CH1");
            meter.FetchArrayMarkerPower("CH1", ref avg, ref c1, ref max, ref c2, ref min, ref c3, ref pk, ref c4, ref m1, ref c5, ref m2, ref c6, ref ratio, ref c7);
            Assert.InRange(avg, 0.098e-3, 0.102e-3);
            Assert.InRange(max, 0.98e-3, 1.05e-3);
            // In volts the 1 mW peak is expected between 0.22 and 0.23, which matches √(0.001 W ×
            // 50 Ω) ≈ 0.2236 V.
            meter.SetChannelUnits(PwrSnsrUnitsEnum.Volts, "CH1");
            var cond = PwrSnsrCondCodeEnum.Error;
            Assert.InRange(meter.FetchMarkerMax("CH1", PwrSnsrMarkerNumberEnum.Marker1, ref cond), 0.22, 0.23);
            meter.Close(true);
        }

        [Fact]
        public void TwoSensorMeterKeepsTimebaseAndTriggerInStep()
        {
            // CH1 is set to -30 dBm, below the -10 dBm level, so the trigger source is moved to
            // CH2.
            VirtualPowerMeter meter = OpenPulseMeter(2);
            meter.SetSimSignalAmplitude("CH1", -30);
            meter.TriggerSource = PwrSnsrTriggerSourceEnum.TriggerSourceChannel2;
            meter.Timebase = 2e-6f;
            meter.Vernier = 5;
            foreach (string ch in new[] { "CH1", "CH2" })
            {
                int points = 0, status = 0;
                double rate = 0, trig = 0, span = 0, start = 0;
                // Both channels must report the same acquisition: a 20 µs span starting at -10 µs,
                // so trigger time 0 sits at the middle of the span.
                meter.GetAcqStatusArray(ch, ref points, ref rate, ref trig, ref span, ref start, ref status);
                Assert.Equal(20e-6, span, 9);
                Assert.Equal(-10e-6, start, 9);
                // The mask keeps only the Triggered bit. CH1 must have it set too, although its
                // own signal never reaches the level.
                Assert.Equal((int)VirtualPowerMeter.StatBits.Triggered, status & (int)VirtualPowerMeter.StatBits.Triggered);
                PwrSnsrCondCodeEnum cond;
                // CH1 (too weak to trigger) is sampled on CH2's trigger: its edge is at the trigger too
                Assert.InRange(meter.ReadEdgeDelay(ch, out cond), -20e-9, 20e-9);
            }
            meter.Close(true);
        }

        [Fact]
        public void MemoryChannelArchiveRoundTrip()
        {
            // MEM1 is a copy of CH1. Its archive string is then loaded as a second memory channel,
            // MEM2.
            VirtualPowerMeter meter = OpenPulseMeter(1);
            meter.CreateMemoryChannel("CH1", "MEM1");
            meter.LoadMemoryChannel("MEM2", meter.GetMemChanArchive("MEM1"));
            // The channel list keeps creation order: the sensor channel first, then the memory
            // channels.
            Assert.Equal(new[] { "CH1", "MEM1", "MEM2" }, meter.GetChannelNames());
            float[] a = new float[0], b = new float[0];
            meter.FetchWaveform("MEM1", ref a);
            meter.FetchWaveform("MEM2", ref b);
            Assert.Equal(a, b);
            var cond = PwrSnsrCondCodeEnum.Error;
            // MEM2 is measured like a live channel: it still shows the 100 µs period, and it
            // carries CH1's serial number.
            Assert.Equal(100e-6, meter.FetchPeriod("MEM2", ref cond), 6);
            Assert.Equal(meter.GetChannelSerialNumber("CH1"), meter.GetChannelSerialNumber("MEM2"));
            meter.Close(true);
        }

        [Fact]
        public void SettingsCloneAndXmlRoundTrip()
        {
            VirtualPowerMeter meter = OpenPulseMeter(2);
            meter.SetAveraging(16, "CH2");
            meter.SetChannelUnits(PwrSnsrUnitsEnum.Watts, "CH1");
            // Clone is taken before the changes below. saved.Timebase still being 50e-6 shows the
            // clone does not follow the live settings.
            PowerMeterSettings saved = meter.GetSettings().Clone();
            meter.Timebase = 1e-3f;
            meter.SetAveraging(1, "CH2");
            Assert.Equal(50e-6f, saved.Timebase);

            var xml = new StringWriter();
            // XmlSerializer round trip through a string. The restored object must keep
            // ResourceName, and LoadSettings must undo both later changes (timebase, and CH2
            // averaging back to 16).
            new XmlSerializer(typeof(PowerMeterSettings)).Serialize(xml, saved);
            var back = (PowerMeterSettings)new XmlSerializer(typeof(PowerMeterSettings)).Deserialize(new StringReader(xml.ToString()));
            Assert.Equal(meter.ResourceName, back.ResourceName);
            meter.LoadSettings(back);
            Assert.Equal(50e-6f, meter.Timebase);
            Assert.Equal(16, meter.GetAveraging("CH2"));
            Assert.Equal(PwrSnsrUnitsEnum.Watts, meter.GetChannelUnits("CH1"));
            Assert.Equal(PwrSnsrTriggerModeEnum.TriggerModeNormal, meter.TriggerMode);
            meter.Close(true);
        }

        [Fact]
        public void CcdfOfAPeriodicPulse()
        {
            // 10 % of the samples are on, 10 dB above the average
            VirtualPowerMeter meter = OpenPulseMeter(1);
            // Capturing is switched on and the accumulated statistics are cleared before any
            // fetch, so the counts below start from zero.
            meter.SetStatmodeCapturing("CH1", true);
            meter.RestartStatmode("CH1");
            VirtualPowerMeter.StatMeasurementArray stats = null;
            // Each pass replaces stats. The test expects 500000 samples once the tenth fetch has
            // returned.
            for (int i = 0; i < 10; i++)
            {
                stats = meter.FetchStatisticalMeasurementArray("CH1");
            }
            Assert.Equal(500000, stats.SampleCount);
            // Average = 0.1 × peak for a 10 % duty, so peak-to-average is 10·log10(10) = 10 dB.
            Assert.Equal(10, stats.PkToAvgRatio, 0);
            var cond = PwrSnsrCondCodeEnum.Error;
            // 5 dB above average is crossed only by the on samples (10 %), and 11 dB lies above
            // the peak (0 %). The power exceeded by 5 % of samples is therefore the 10 dB peak.
            Assert.Equal(10, meter.FetchCCDFPercent("CH1", 5, ref cond), 0);
            Assert.Equal(0, meter.FetchCCDFPercent("CH1", 11, ref cond), 1);
            Assert.Equal(10, meter.FetchCCDFPower("CH1", 5, ref cond), 1);
            float[] trace = new float[0];
            // The 500-point trace holds fractions rather than percents: point 125 is expected to
            // be 0.1 for the 10 % on-time.
            meter.FetchCCDFTrace("CH1", ref trace);
            Assert.Equal(500, trace.Length);
            Assert.Equal(0.1, trace[125], 2);
            meter.Close(true);
        }
    }
}
