// Stand-in for the USB power sensors and their driver (devices not to be had here): the sensor's
// trace arithmetic (pulse and marker measurements), also used for stored traces.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerSensors
{
    /// <summary>One pulse found on a trace; powers in watts, times in seconds from the trigger.</summary>
    public class PulseInfo
    {
        public double Start;
        public double End;
        public double Rise = double.NaN;
        public double Fall = double.NaN;
        public double Peak;
        public double Min;
        public double Avg;

        public double Width
        {
            get { return End - Start; }
        }
    }

    /// <summary>Pulse measurements of one trace; NaN where the trace does not show the feature.</summary>
    public class PulseResult
    {
        public double Top;
        public double Bottom;
        public double Peak;
        public double CycleAvg;
        public double OnAvg = double.NaN;
        public double Period = double.NaN;
        public double Width = double.NaN;
        public double Rise = double.NaN;
        public double Fall = double.NaN;
        public double EdgeDelay = double.NaN;
        public double Overshoot = double.NaN;
        public double Droop = double.NaN;
        public List<PulseInfo> Pulses = new List<PulseInfo>();
    }

    /// <summary>
    /// Pulse and marker arithmetic on a trace in watts. Reference levels (distal, mesial, proximal)
    /// are percent of the top-to-bottom amplitude in watts, or in volts when voltsRef is set.
    /// </summary>
    public static class TraceAnalysis
    {
        public static void Levels(SensorTrace trace, out double top, out double bottom)
        {
            float[] a = trace.Avg;
            double max = a.Max();
            double min = a.Min();
            double mid = (max + min) / 2;
            var upper = a.Where(v => v >= mid).Select(v => (double)v).OrderBy(v => v).ToArray();
            var lower = a.Where(v => v < mid).Select(v => (double)v).OrderBy(v => v).ToArray();
            top = upper.Length > 0 ? upper[upper.Length / 2] : max;
            bottom = lower.Length > 0 ? lower[lower.Length / 2] : min;
        }

        /// <summary>The power in watts at percent of the way from bottom to top.</summary>
        public static double RefLevel(double top, double bottom, double percent, bool voltsRef)
        {
            if (!voltsRef)
            {
                return bottom + percent / 100.0 * (top - bottom);
            }
            double vt = Math.Sqrt(Math.Max(top, 0));
            double vb = Math.Sqrt(Math.Max(bottom, 0));
            double v = vb + percent / 100.0 * (vt - vb);
            return v * v;
        }

        /// <summary>Times where the average trace crosses level, rising or falling, interpolated.</summary>
        public static List<double> Crossings(SensorTrace trace, double level, bool rising)
        {
            var result = new List<double>();
            float[] a = trace.Avg;
            for (int i = 1; i < a.Length; i++)
            {
                bool hit = rising ? (a[i - 1] < level && a[i] >= level) : (a[i - 1] > level && a[i] <= level);
                if (hit)
                {
                    double f = (level - a[i - 1]) / (a[i] - a[i - 1]);
                    result.Add(trace.TimeOf(i - 1) + f * trace.TimePerPoint);
                }
            }
            return result;
        }

        public static PulseResult Analyze(SensorTrace trace, bool voltsRef, double distal, double mesial, double proximal)
        {
            var r = new PulseResult();
            double top, bottom;
            Levels(trace, out top, out bottom);
            r.Top = top;
            r.Bottom = bottom;
            r.Peak = trace.Max.Max();
            r.CycleAvg = trace.Avg.Average(v => (double)v);
            if (top <= bottom * 2)
            {
                // no pulse: a flat trace
                return r;
            }
            double lMes = RefLevel(top, bottom, mesial, voltsRef);
            double lDis = RefLevel(top, bottom, distal, voltsRef);
            double lProx = RefLevel(top, bottom, proximal, voltsRef);
            var ups = Crossings(trace, lMes, true);
            var downs = Crossings(trace, lMes, false);
            var upsP = Crossings(trace, lProx, true);
            var upsD = Crossings(trace, lDis, true);
            var downsP = Crossings(trace, lProx, false);
            var downsD = Crossings(trace, lDis, false);

            foreach (double up in ups)
            {
                var p = new PulseInfo { Start = up };
                double down = downs.FirstOrDefault(d => d > up);
                if (down <= up)
                {
                    continue;
                }
                p.End = down;
                double pr = upsP.Where(t => t <= up).DefaultIfEmpty(double.NaN).Last();
                double di = upsD.Where(t => t >= up).DefaultIfEmpty(double.NaN).First();
                p.Rise = di - pr;
                double fd = downsD.Where(t => t <= down).DefaultIfEmpty(double.NaN).Last();
                double fp = downsP.Where(t => t >= down).DefaultIfEmpty(double.NaN).First();
                p.Fall = fp - fd;
                Interval(trace, up, down, out p.Avg, out p.Min, out p.Peak);
                r.Pulses.Add(p);
            }
            if (ups.Count > 0)
            {
                // the first rising edge, whether or not its pulse ends on the trace
                r.EdgeDelay = ups[0];
                r.Rise = upsD.Where(t => t >= ups[0]).DefaultIfEmpty(double.NaN).First() - upsP.Where(t => t <= ups[0]).DefaultIfEmpty(double.NaN).Last();
            }
            if (downs.Count > 0)
            {
                r.Fall = downsP.Where(t => t >= downs[0]).DefaultIfEmpty(double.NaN).First() - downsD.Where(t => t <= downs[0]).DefaultIfEmpty(double.NaN).Last();
            }
            if (r.Pulses.Count == 0)
            {
                return r;
            }
            PulseInfo first = r.Pulses[0];
            r.Width = first.Width;
            r.OnAvg = first.Avg;
            if (ups.Count > 1)
            {
                r.Period = ups[1] - ups[0];
                // whole periods only, so the average does not depend on where the trace starts
                int n = (int)((ups[ups.Count - 1] - ups[0]) / r.Period + 0.5);
                if (n > 0)
                {
                    double mn, mx, avg;
                    Interval(trace, ups[0], ups[0] + n * r.Period, out avg, out mn, out mx);
                    r.CycleAvg = avg;
                }
            }
            r.Overshoot = first.Peak / top;
            // droop: the top at the end of the pulse against its beginning
            double w = first.Width;
            double a1, a2, x1, x2, y1, y2;
            Interval(trace, first.Start + 0.1 * w, first.Start + 0.3 * w, out a1, out x1, out y1);
            Interval(trace, first.Start + 0.7 * w, first.Start + 0.9 * w, out a2, out x2, out y2);
            r.Droop = a1 > 0 ? a2 / a1 : double.NaN;
            return r;
        }

        /// <summary>Average, minimum and maximum between t1 and t2 (watts); NaN outside the trace.</summary>
        public static void Interval(SensorTrace trace, double t1, double t2, out double avg, out double min, out double max)
        {
            if (t2 < t1)
            {
                double t = t1;
                t1 = t2;
                t2 = t;
            }
            int i1 = Math.Max(0, (int)Math.Ceiling((t1 - trace.Start) / trace.TimePerPoint - 1e-9));
            int i2 = Math.Min(trace.Count - 1, (int)Math.Floor((t2 - trace.Start) / trace.TimePerPoint + 1e-9));
            if (i2 < i1)
            {
                // narrower than a point: the nearest point
                double v = ValueAt(trace.Avg, trace, (t1 + t2) / 2);
                avg = min = max = v;
                return;
            }
            double sum = 0;
            min = double.MaxValue;
            max = double.MinValue;
            for (int i = i1; i <= i2; i++)
            {
                sum += trace.Avg[i];
                min = Math.Min(min, trace.Min[i]);
                max = Math.Max(max, trace.Max[i]);
            }
            avg = sum / (i2 - i1 + 1);
        }

        /// <summary>Largest and smallest value of the average trace between t1 and t2 after a moving average over window points.</summary>
        public static void FilteredExtremes(SensorTrace trace, double t1, double t2, int window, out double min, out double max)
        {
            if (t2 < t1)
            {
                double t = t1;
                t1 = t2;
                t2 = t;
            }
            int i1 = Math.Max(0, (int)Math.Ceiling((t1 - trace.Start) / trace.TimePerPoint - 1e-9));
            int i2 = Math.Min(trace.Count - 1, (int)Math.Floor((t2 - trace.Start) / trace.TimePerPoint + 1e-9));
            min = double.NaN;
            max = double.NaN;
            window = Math.Max(1, window);
            for (int i = i1; i <= i2; i++)
            {
                double sum = 0;
                int n = 0;
                for (int k = i - window / 2; k <= i + window / 2; k++)
                {
                    if (k >= 0 && k < trace.Count)
                    {
                        sum += trace.Avg[k];
                        n++;
                    }
                }
                double v = sum / n;
                if (double.IsNaN(min) || v < min) min = v;
                if (double.IsNaN(max) || v > max) max = v;
            }
        }

        /// <summary>The trace data at time t, interpolated between points; NaN outside the trace.</summary>
        public static double ValueAt(float[] data, SensorTrace trace, double t)
        {
            double x = (t - trace.Start) / trace.TimePerPoint;
            if (x < -1e-6 || x > trace.Count - 1 + 1e-6)
            {
                return double.NaN;
            }
            int i = Math.Max(0, Math.Min(trace.Count - 2, (int)Math.Floor(x)));
            double f = x - i;
            return data[i] + f * (data[i + 1] - data[i]);
        }
    }
}
