/*
 * Converts between display labels, watts and the other power and voltage units, and formats
 * numbers with SI prefixes. All prefix work goes through s_prefixes, where index i stands for
 * 10^(-15 + 3i). MakeLabels builds the label tables once through ToEngineeringNotation, and
 * ParseLabel reads labels back. Before formatting a value, the FormatAutomeas methods ask
 * Placeholder whether the condition code or a NaN calls for dash text.
 */
using System;
using System.Globalization;
using System.Linq;

namespace PowerMeterManagement
{
    /// <summary>
    /// Label tables for the timebase and vertical scale lists, unit conversions and the number
    /// formats of the measurement windows. Formatted measurements are "number unit" with one space
    /// between them.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// "" at index 5 is 10^0 and "T" at index 9 is 10^12, which is why exponents are clamped to
        /// -15..12 before indexing.
        /// </summary>
        static readonly string[] s_prefixes = { "f", "p", "n", "μ", "m", "", "k", "M", "G", "T" };
        const int FirstPrefixExponent = -15;

        /// <summary>
        /// Static initializers run in textual order, so s_prefixes is already set when MakeLabels
        /// uses it. Time labels run from "5 ns" to "10 s" (1 and 2 ns fall below min), watt labels
        /// from "1 nW" to "10 W", and volt labels from "1 μV" to "10 V".
        /// </summary>
        public static readonly string[] TimebaseLabels = MakeLabels(-9, 1, "s", 5e-9, 10);
        public static readonly string[] WattScaleLabels = MakeLabels(-9, 1, "W", 1e-9, 10);
        public static readonly string[] VoltScaleLabels = MakeLabels(-6, 1, "V", 1e-6, 10);
        public static readonly string[] dBmScaleLabels = { "0.1 dB", "0.2 dB", "0.5 dB", "1 dB", "2 dB", "5 dB", "10 dB", "20 dB" };

        /// <summary>1-2-5 steps from min to max, e.g. "5 ns", "10 ns", "20 ns" ... "10 s".</summary>
        static string[] MakeLabels(int fromExp, int toExp, string unit, double min, double max)
        {
            var labels = new System.Collections.Generic.List<string>();
            for (int e = fromExp; e <= toExp; e++)
            {
                foreach (int m in new[] { 1, 2, 5 })
                {
                    double v = m * Math.Pow(10, e);
                    // The 0.1% margins absorb floating-point error in m * 10^e, so min and max
                    // themselves are kept.
                    if (v >= min * 0.999 && v <= max * 1.001)
                    {
                        // For 5e-9 the exponent is -9, the prefix is n and the label is "5 ns".
                        labels.Add(ToEngineeringNotation(v, "#0", e) + unit);
                    }
                }
            }
            return labels.ToArray();
        }

        static double ParseLabel(string label, out double multiplier)
        {
            // A label must be "number unit" separated by one space; a number that double.Parse
            // cannot read throws FormatException.
            string[] parts = label.Trim().Split(' ');
            double value = double.Parse(parts[0], CultureInfo.InvariantCulture);
            multiplier = 1;
            // A unit part longer than one character may start with a prefix, so its first letter
            // is looked up, with "u" and the micro sign folded into Greek mu. "500 mW" gives a
            // multiplier of 0.001 and a value of 0.5. "10 dB" finds no 'd' and keeps 1, and "10 s"
            // is too short to check.
            if (parts.Length > 1 && parts[1].Length > 1)
            {
                int i = Array.IndexOf(s_prefixes, parts[1].Substring(0, 1).Replace("u", "μ").Replace("µ", "μ"));
                if (i >= 0)
                {
                    multiplier = Math.Pow(10, FirstPrefixExponent + 3 * i);
                }
            }
            return value * multiplier;
        }

        static string Nearest(string[] labels, double value)
        {
            double m;
            // Picks the label nearest on a log scale, that is by ratio; the 1e-30 floor keeps Log
            // away from zero, and the value's sign is dropped. For 3e-6 the result is "2 μs",
            // since ln(3/2)=0.41 beats ln(5/3)=0.51. OrderBy is stable, so a tie goes to the
            // earlier label.
            return labels.OrderBy(l => Math.Abs(Math.Log(Math.Max(ParseLabel(l, out m), 1e-30)) - Math.Log(Math.Max(Math.Abs(value), 1e-30)))).First();
        }

        public static string GetLabelFromTimebase(float timebase)
        {
            return Nearest(TimebaseLabels, timebase);
        }

        public static double GetTimebaseFromLabel(string label)
        {
            double m;
            return ParseLabel(label, out m);
        }

        public static string GetLabelFromWattsScale(double scale)
        {
            return Nearest(WattScaleLabels, scale);
        }

        public static string GetLabelFromVoltsScale(double scale)
        {
            return Nearest(VoltScaleLabels, scale);
        }

        public static string GetLabelFromdBScale(double scale)
        {
            return Nearest(dBmScaleLabels, scale);
        }

        public static double GetWattsScaleFromLabel(string label)
        {
            double m;
            return ParseLabel(label, out m);
        }

        public static double GetVoltsScaleFromLabel(string label)
        {
            double m;
            return ParseLabel(label, out m);
        }

        public static double GetdBScaleFromLabel(string label)
        {
            double m;
            return ParseLabel(label, out m);
        }

        /// <summary>The power of ten of the label's prefix, e.g. "500 mW" gives 0.001.</summary>
        public static double GetWattsMultiplierFromLabel(string label)
        {
            double m;
            ParseLabel(label, out m);
            return m;
        }

        public static double GetVoltsMultiplierFromLabel(string label)
        {
            double m;
            ParseLabel(label, out m);
            return m;
        }

        public static string GetUnitString(PwrSnsrUnitsEnum units)
        {
            switch (units)
            {
                case PwrSnsrUnitsEnum.Watts:
                    return "W";
                case PwrSnsrUnitsEnum.Volts:
                    return "V";
                case PwrSnsrUnitsEnum.UnitsDBV:
                    return "dBV";
                case PwrSnsrUnitsEnum.dBmV:
                    return "dBmV";
                case PwrSnsrUnitsEnum.dBuV:
                    return "dBuV";
                // Any other unit value, including dBm itself, gives "dBm".
                default:
                    return "dBm";
            }
        }

        /// <summary>True for watts and volts, whose ratios are shown in percent rather than dB.</summary>
        public static bool IsLinear(PwrSnsrUnitsEnum units)
        {
            return units == PwrSnsrUnitsEnum.Watts || units == PwrSnsrUnitsEnum.Volts;
        }

        /// <summary>Converts watts into units (a 50 Ω system for the voltage units).</summary>
        public static double ConvertFromWatts(double watts, PwrSnsrUnitsEnum units)
        {
            switch (units)
            {
                case PwrSnsrUnitsEnum.Watts:
                    return watts;
                case PwrSnsrUnitsEnum.Volts:
                    // Voltages use V = sqrt(P × 50), with negative watts treated as 0. dBV is
                    // 20·log10(V), and dBmV and dBuV first multiply V by 1e3 or 1e6. 1 mW gives
                    // 0.2236 V and -13.01 dBV.
                    return Math.Sqrt(Math.Max(watts, 0) * 50);
                case PwrSnsrUnitsEnum.UnitsDBV:
                    return 20 * Math.Log10(Math.Sqrt(Math.Max(watts, 0) * 50));
                case PwrSnsrUnitsEnum.dBmV:
                    return 20 * Math.Log10(Math.Sqrt(Math.Max(watts, 0) * 50) * 1e3);
                case PwrSnsrUnitsEnum.dBuV:
                    return 20 * Math.Log10(Math.Sqrt(Math.Max(watts, 0) * 50) * 1e6);
                default:
                    // 10·log10(P × 1000): 1 mW gives 0 dBm, and 0 W gives negative infinity.
                    return 10 * Math.Log10(Math.Max(watts, 0) * 1000);
            }
        }

        public static double ConvertToWatts(double value, PwrSnsrUnitsEnum units)
        {
            switch (units)
            {
                case PwrSnsrUnitsEnum.Watts:
                    return value;
                case PwrSnsrUnitsEnum.Volts:
                    return value * value / 50;
                case PwrSnsrUnitsEnum.UnitsDBV:
                    // Inverse of ConvertFromWatts, where 10^(dB/10) is the squared voltage: -13.01
                    // dBV gives 0.05 / 50 = 0.001 W. For dBmV and dBuV, the factors 1e-6 and 1e-12
                    // undo the squared 1e3 and 1e6.
                    return Math.Pow(10, value / 10) / 50;
                case PwrSnsrUnitsEnum.dBmV:
                    return Math.Pow(10, value / 10) * 1e-6 / 50;
                case PwrSnsrUnitsEnum.dBuV:
                    return Math.Pow(10, value / 10) * 1e-12 / 50;
                default:
                    return Math.Pow(10, value / 10) / 1000;
            }
        }

        public static double ConvertFromdBm(double dBm, PwrSnsrUnitsEnum units)
        {
            return ConvertFromWatts(Math.Pow(10, dBm / 10) / 1000, units);
        }

        public static double ConvertTodBm(double value, PwrSnsrUnitsEnum units)
        {
            return 10 * Math.Log10(ConvertToWatts(value, units) * 1000);
        }

        /// <summary>
        /// The value scaled to an SI prefix whose exponent is a multiple of three and not below
        /// minExp's, then formatted, followed by a space and the prefix: (1e-4, "#0", -4) gives
        /// "100 μ".
        /// </summary>
        public static string ToEngineeringNotation(double value, string format, int minExp)
        {
            // Rounding the logarithm to six decimals before Floor stops an exact power of ten
            // whose log comes out just under a whole number from dropping one decade. Zero, NaN
            // and infinity take exponent 0.
            int exp = value == 0 || double.IsNaN(value) || double.IsInfinity(value) ? 0 : (int)Math.Floor(Math.Round(Math.Log10(Math.Abs(value)), 6));
            exp = Math.Max(exp, minExp);
            // Floor on a double keeps negative exponents on the lower multiple of three, so -4
            // gives -6 (μ) rather than the -3 of integer division.
            int e3 = (int)Math.Floor(exp / 3.0) * 3;
            e3 = Math.Max(FirstPrefixExponent, Math.Min(12, e3));
            double scaled = value / Math.Pow(10, e3);
            return scaled.ToString(format, CultureInfo.InvariantCulture) + " " + s_prefixes[(e3 - FirstPrefixExponent) / 3];
        }

        /// <summary>As above with 'digits' significant digits: (1.2345e-8, 3, -9) gives "12.3 n".</summary>
        public static string ToEngineeringNotation(double value, int digits, int minExp)
        {
            int exp = value == 0 || double.IsNaN(value) || double.IsInfinity(value) ? 0 : (int)Math.Floor(Math.Log10(Math.Abs(value)));
            int e3 = (int)Math.Floor(Math.Max(exp, minExp) / 3.0) * 3;
            // intDigits counts the digits before the point after scaling by 10^e3, and decimals
            // takes the rest of 'digits'. For 0.5 with 4 digits: exp -1, e3 -3, intDigits 3,
            // decimals 1, giving "500.0 m".
            int intDigits = Math.Max(1, exp - e3 + 1);
            int decimals = Math.Max(0, digits - intDigits);
            // With decimals 0 the format is "0.", and the Replace drops any point left just before
            // the prefix space.
            return ToEngineeringNotation(value, "0." + new string('0', decimals), e3).Replace(". ", " ");
        }

        static string Placeholder(PwrSnsrCondCodeEnum cond)
        {
            // Normal and its alias names return null, which lets the value be formatted. Overrange
            // and underrange get their own text, and every other code gets dashes.
            switch (cond)
            {
                case PwrSnsrCondCodeEnum.Normal:
                    return null;
                case PwrSnsrCondCodeEnum.Overrange:
                    return "–High–";
                case PwrSnsrCondCodeEnum.Underrange:
                    return "–Low–";
                default:
                    return "–.–––";
            }
        }

        /// <summary>A measurement in channel units, e.g. "-3.010 dBm" or "12.35 mW".</summary>
        public static string FormatAutomeas(double value, PwrSnsrUnitsEnum units, PwrSnsrCondCodeEnum cond, int minExp)
        {
            string unit = GetUnitString(units);
            string p = Placeholder(cond) ?? (double.IsNaN(value) ? "–.–––" : null);
            if (p != null)
            {
                return p + " " + unit;
            }
            // Watts and volts use 4 significant digits with the prefix joined to the unit, so 0.5
            // W shows as "500.0 mW"; log units use three fixed decimals.
            if (IsLinear(units))
            {
                return ToEngineeringNotation(value, 4, minExp) + unit;
            }
            return value.ToString("0.000", CultureInfo.InvariantCulture) + " " + unit;
        }

        public static string FormatAutomeas(double value, PwrSnsrUnitsEnum units, PwrSnsrCondCodeEnum cond)
        {
            return FormatAutomeas(value, units, cond, -15);
        }

        /// <summary>A measurement with its own unit text, in engineering notation with 'digits' significant digits.</summary>
        public static string FormatAutomeas(double value, string unit, PwrSnsrCondCodeEnum cond, int digits)
        {
            string p = Placeholder(cond) ?? (double.IsNaN(value) ? "–.–––" : null);
            if (p != null)
            {
                return p + " " + unit;
            }
            return ToEngineeringNotation(value, digits, -15) + unit;
        }

        /// <summary>A measurement with a fixed number of decimals, e.g. "10.000 %   ".</summary>
        public static string FormatAutomeasFixed(double value, string unit, PwrSnsrCondCodeEnum cond, int decimals)
        {
            string p = Placeholder(cond) ?? (double.IsNaN(value) ? "–.–––" : null);
            if (p != null)
            {
                return p + " " + unit;
            }
            return value.ToString("F" + decimals, CultureInfo.InvariantCulture) + " " + unit;
        }

        /// <summary>Order-of-magnitude form, e.g. "1.00E+004 %   ".</summary>
        public static string FormatAutomeasOOM(double value, string unit, PwrSnsrCondCodeEnum cond)
        {
            string p = Placeholder(cond) ?? (double.IsNaN(value) || double.IsInfinity(value) ? "–.–––" : null);
            if (p != null)
            {
                return p + " " + unit;
            }
            return value.ToString("0.00E+000", CultureInfo.InvariantCulture) + " " + unit;
        }

        /// <summary>A vertical-axis value: linear units scaled by 10^exp with its prefix, log units with 'decimals' decimals.</summary>
        public static string FormatVerticalValue(double value, PwrSnsrUnitsEnum units, int exp, int decimals)
        {
            if (IsLinear(units))
            {
                // The prefix comes from exp, not from the value, so all labels on one axis share
                // it: 0.0025 W with exp -3 gives "2.5 mW", and with exp -4 it gives "2500 μW".
                int e3 = (int)Math.Floor(exp / 3.0) * 3;
                e3 = Math.Max(FirstPrefixExponent, Math.Min(12, e3));
                return (value / Math.Pow(10, e3)).ToString("0.###", CultureInfo.InvariantCulture) + " " + s_prefixes[(e3 - FirstPrefixExponent) / 3] + GetUnitString(units);
            }
            // Negative decimals are raised to 0, so the "F" format string stays valid.
            return value.ToString("F" + Math.Max(0, decimals), CultureInfo.InvariantCulture) + " " + GetUnitString(units);
        }
    }
}
