// Stand-in for the charting part of System.Windows.Forms.DataVisualization (Mono's copy throws NotImplementedException): an axis, its labels, grids and tick marks, and its zoom.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// One axis of a chart area. The scale is worked out on each drawing from Minimum, Maximum and
    /// the data; a logarithmic axis works in decades (log10) inside, so intervals, zoom and
    /// ScaleView.MinSize are in decades there.
    /// </summary>
    public class Axis
    {
        internal static readonly Font DefaultFont = new Font(FontFamily.GenericSansSerif, 8f);

        private readonly List<double[]> m_zoom = new List<double[]>();
        private bool m_round;

        internal Axis(bool horizontal)
        {
            IsHorizontal = horizontal;
            MajorGrid.Enabled = true;
            MajorTickMark.Enabled = true;
        }

        public AxisEnabled Enabled { get; set; }

        public string Title { get; set; } = "";

        public Font TitleFont { get; set; } = DefaultFont;

        /// <summary>NaN: taken from the data.</summary>
        public double Minimum { get; set; } = double.NaN;

        /// <summary>NaN: taken from the data.</summary>
        public double Maximum { get; set; } = double.NaN;

        /// <summary>0 or NaN: chosen from the length of the axis.</summary>
        public double Interval { get; set; }

        public double IntervalOffset { get; set; }

        public DateTimeIntervalType IntervalType { get; set; }

        public DateTimeIntervalType IntervalOffsetType { get; set; }

        public IntervalAutoMode IntervalAutoMode { get; set; }

        public bool IsStartedFromZero { get; set; } = true;

        public bool IsLogarithmic { get; set; }

        public bool IsMarksNextToAxis { get; set; } = true;

        public double Crossing { get; set; } = double.NaN;

        public LabelAutoFitStyles LabelAutoFitStyle { get; set; }

        public float MaximumAutoSize { get; set; } = 75f;

        public TextOrientation TextOrientation { get; set; }

        public Color LineColor { get; set; } = Color.Black;

        public LabelStyle LabelStyle { get; } = new LabelStyle();

        public Grid MajorGrid { get; } = new Grid();

        public Grid MinorGrid { get; } = new Grid();

        public TickMark MajorTickMark { get; } = new TickMark();

        public TickMark MinorTickMark { get; } = new TickMark();

        public AxisScaleView ScaleView { get; } = new AxisScaleView();

        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();

        public AxisScaleBreakStyle ScaleBreakStyle { get; } = new AxisScaleBreakStyle();

        /// <summary>Ends taken from the data are rounded out to the interval from now on.</summary>
        public void RoundAxisValues()
        {
            m_round = true;
        }

        internal bool IsHorizontal { get; private set; }

        /// <summary>The whole scale, in inner units (decades on a logarithmic axis).</summary>
        internal double Min { get; private set; }

        internal double Max { get; private set; }

        /// <summary>The part shown, which differs from Min..Max while zoomed.</summary>
        internal double ViewMin { get; private set; }

        internal double ViewMax { get; private set; }

        /// <summary>Left (X) or bottom (Y) end of the plot, and its length, in pixels.</summary>
        internal float PixelStart { get; private set; }

        internal float PixelLength { get; private set; }

        internal bool IsZoomed
        {
            get { return m_zoom.Count > 0; }
        }

        internal double ToInner(double value)
        {
            return IsLogarithmic ? Math.Log10(value) : value;
        }

        /// <summary>Sets the scale from the data range (inner units; NaN when there is no data).</summary>
        internal void SetScale(double dataMin, double dataMax, float pixelStart, float pixelLength)
        {
            PixelStart = pixelStart;
            PixelLength = Math.Max(1f, pixelLength);
            if (double.IsNaN(dataMin) || double.IsNaN(dataMax))
            {
                dataMin = 0;
                dataMax = IsLogarithmic ? 2 : 1;
            }
            if (!IsLogarithmic && IsStartedFromZero)
            {
                dataMin = Math.Min(dataMin, 0);
                dataMax = Math.Max(dataMax, 0);
            }

            double min = double.IsNaN(Minimum) ? double.NaN : ToInner(Minimum);
            double max = double.IsNaN(Maximum) ? double.NaN : ToInner(Maximum);
            bool autoMin = double.IsNaN(min) || double.IsInfinity(min);
            bool autoMax = double.IsNaN(max) || double.IsInfinity(max);
            if (autoMin)
            {
                min = autoMax ? dataMin : Math.Min(dataMin, max);
            }
            if (autoMax)
            {
                max = Math.Max(dataMax, min);
            }
            if (max <= min)
            {
                if (autoMin && !autoMax)
                {
                    min = max - 1;
                }
                else
                {
                    max = min + 1;
                }
            }
            if (m_round || IsLogarithmic)
            {
                double step = IsLogarithmic ? 1 : NiceInterval(max - min, 5);
                if (autoMin)
                {
                    min = Math.Floor(min / step + 1e-9) * step;
                }
                if (autoMax)
                {
                    max = Math.Ceiling(max / step - 1e-9) * step;
                }
            }
            Min = min;
            Max = max;
            if (IsZoomed)
            {
                double[] view = m_zoom[m_zoom.Count - 1];
                ViewMin = view[0];
                ViewMax = view[1];
            }
            else
            {
                ViewMin = min;
                ViewMax = max;
            }
        }

        internal float ToPixel(double inner)
        {
            double fraction = (inner - ViewMin) / (ViewMax - ViewMin);
            return (float)(IsHorizontal ? PixelStart + fraction * PixelLength : PixelStart - fraction * PixelLength);
        }

        internal double FromPixel(float pixel)
        {
            double fraction = IsHorizontal ? (pixel - PixelStart) / PixelLength : (PixelStart - pixel) / PixelLength;
            return ViewMin + fraction * (ViewMax - ViewMin);
        }

        /// <summary>
        /// The interval for labels, grid lines or tick marks: their own when it gives a sensible
        /// number of marks in the view, else the axis interval (a fifth of it for minor marks).
        /// </summary>
        internal double IntervalOf(double own, bool minor)
        {
            if (IsUsable(own))
            {
                return own;
            }
            double span = ViewMax - ViewMin;
            double major = IsUsable(Interval) ? Interval : NiceInterval(span, Math.Max(2f, PixelLength / (IsHorizontal ? 70f : 40f)));
            if (IsLogarithmic && !IsUsable(Interval) && span >= 1)
            {
                // Whole decades while the view spans one or more.
                major = Math.Max(1, Math.Ceiling(major));
            }
            return minor ? major / 5 : major;
        }

        /// <summary>Positions (inner units) in the view at base + k·interval, base being the scale's start plus the offset.</summary>
        internal IEnumerable<double> Marks(double interval, double offset)
        {
            double start = Min + offset;
            double k = Math.Ceiling((ViewMin - start) / interval - 1e-6);
            for (int i = 0; i < 500; i++, k++)
            {
                double value = start + k * interval;
                if (value > ViewMax + interval * 1e-6)
                {
                    yield break;
                }
                yield return value;
            }
        }

        internal string FormatLabel(double inner)
        {
            double value = IsLogarithmic ? Math.Pow(10, Math.Round(inner, 9)) : Math.Round(inner, 9);
            if (value == 0)
            {
                value = 0;
            }
            return string.IsNullOrEmpty(LabelStyle.Format) ? value.ToString("G10") : value.ToString(LabelStyle.Format);
        }

        /// <summary>Zooms to lo..hi (inner units), kept inside the scale and at least ScaleView.MinSize wide.</summary>
        internal void Zoom(double from, double to)
        {
            double lo = Math.Max(Math.Min(from, to), Min);
            double hi = Math.Min(Math.Max(from, to), Max);
            double minSize = ScaleView.MinSize;
            if (minSize > 0 && hi - lo < minSize)
            {
                double centre = (lo + hi) / 2;
                lo = centre - minSize / 2;
                hi = centre + minSize / 2;
            }
            if (hi > lo)
            {
                m_zoom.Add(new double[] { lo, hi });
            }
        }

        /// <summary>Goes back one zoom step.</summary>
        internal void ZoomReset()
        {
            if (IsZoomed)
            {
                m_zoom.RemoveAt(m_zoom.Count - 1);
            }
        }

        private bool IsUsable(double interval)
        {
            double count = (ViewMax - ViewMin) / interval;
            return interval > 0 && count >= 1 && count <= 200;
        }

        private static double NiceInterval(double span, double count)
        {
            double raw = span / count;
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double normal = raw / magnitude;
            double nice = normal <= 1 ? 1 : normal <= 2 ? 2 : normal <= 5 ? 5 : 10;
            return nice * magnitude;
        }
    }

    public class LabelStyle
    {
        public Font Font { get; set; } = Axis.DefaultFont;

        public string Format { get; set; } = "";

        public double Interval { get; set; } = double.NaN;

        public double IntervalOffset { get; set; }

        public DateTimeIntervalType IntervalType { get; set; }

        public DateTimeIntervalType IntervalOffsetType { get; set; }

        public bool TruncatedLabels { get; set; }
    }

    public class Grid
    {
        public bool Enabled { get; set; }

        public double Interval { get; set; } = double.NaN;

        public double IntervalOffset { get; set; }

        public DateTimeIntervalType IntervalType { get; set; }

        public DateTimeIntervalType IntervalOffsetType { get; set; }

        public Color LineColor { get; set; } = Color.Black;
    }

    public class TickMark : Grid
    {
        public TickMarkStyle TickMarkStyle { get; set; }
    }

    public class AxisScaleView
    {
        /// <summary>The narrowest zoom, in axis units (decades on a logarithmic axis).</summary>
        public double MinSize { get; set; } = double.NaN;
    }

    public class AxisScrollBar
    {
        /// <summary>Thickness in pixels of the bar shown while the axis is zoomed.</summary>
        public double Size { get; set; } = 14;
    }

    public class AxisScaleBreakStyle
    {
        public BreakLineStyle BreakLineStyle { get; set; }

        public Color LineColor { get; set; } = Color.Black;
    }
}
