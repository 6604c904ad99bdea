// Stand-in for the USB power sensors and their driver (devices not to be had here): the sensor's
// statistical (CCDF) accumulator.
using System;

namespace PowerSensors
{
    /// <summary>
    /// Histogram of sample powers in 0.01 dB bins, with the sums the CCDF needs. Powers relative to
    /// the average are in dB (dBr).
    /// </summary>
    public class PowerStatistics
    {
        const double LowDbm = -120;
        const double BinDb = 0.01;
        readonly long[] m_bins = new long[18000];
        double m_sum;

        public long Count { get; private set; }
        public double Peak { get; private set; } = double.NaN;
        public double Min { get; private set; } = double.NaN;
        public double Seconds { get; set; }

        public double Average
        {
            get { return Count == 0 ? double.NaN : m_sum / Count; }
        }

        public void Clear()
        {
            Array.Clear(m_bins, 0, m_bins.Length);
            m_sum = 0;
            Count = 0;
            Seconds = 0;
            Peak = Min = double.NaN;
        }

        /// <summary>Halves every count (terminal action "decimate"), keeping the shape.</summary>
        public void Decimate()
        {
            long n = 0;
            for (int i = 0; i < m_bins.Length; i++)
            {
                m_bins[i] /= 2;
                n += m_bins[i];
            }
            m_sum = Count == 0 ? 0 : m_sum * n / Count;
            Count = n;
            Seconds /= 2;
        }

        public void Add(double watts)
        {
            double dbm = 10 * Math.Log10(Math.Max(watts, 1e-15) * 1000);
            int bin = (int)((dbm - LowDbm) / BinDb);
            m_bins[Math.Max(0, Math.Min(m_bins.Length - 1, bin))]++;
            m_sum += watts;
            Count++;
            Peak = double.IsNaN(Peak) ? watts : Math.Max(Peak, watts);
            Min = double.IsNaN(Min) ? watts : Math.Min(Min, watts);
        }

        double AverageDbm
        {
            get { return 10 * Math.Log10(Average * 1000); }
        }

        /// <summary>Fraction (0..1) of the samples above the average plus dBr.</summary>
        public double FractionAbove(double dBr)
        {
            if (Count == 0)
            {
                return double.NaN;
            }
            double level = AverageDbm + dBr;
            int bin = (int)Math.Floor((level - LowDbm) / BinDb);
            long above = 0;
            for (int i = Math.Max(0, bin + 1); i < m_bins.Length; i++)
            {
                above += m_bins[i];
            }
            return (double)above / Count;
        }

        /// <summary>The dBr that the given fraction (0..1) of the samples lies above.</summary>
        public double PowerAtFraction(double fraction)
        {
            if (Count == 0)
            {
                return double.NaN;
            }
            long target = (long)Math.Round(fraction * Count);
            long above = 0;
            for (int i = m_bins.Length - 1; i >= 0; i--)
            {
                if (above + m_bins[i] > target)
                {
                    return LowDbm + (i + 1) * BinDb - AverageDbm;
                }
                above += m_bins[i];
            }
            return LowDbm - AverageDbm;
        }
    }
}
