// Stand-in for the charting part of System.Windows.Forms.DataVisualization (Mono's copy throws NotImplementedException): series, data points and their collection.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Series : ChartNamedElement
    {
        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public DataPointCollection Points { get; private set; }

        public string ChartArea { get; set; } = "";

        /// <summary>
        /// This stub defaults to Line, while the library's default chart type is Column.
        /// </summary>
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;

        public bool Enabled { get; set; } = true;

        public string Legend { get; set; } = "";

        public string LegendText { get; set; } = "";

        public bool IsVisibleInLegend { get; set; } = true;

        /// <summary>Width of the line, in pixels.</summary>
        public int BorderWidth { get; set; } = 1;

        public Color BorderColor { get; set; } = Color.Empty;

        public Color Color { get; set; } = Color.Empty;

        public Color MarkerBorderColor { get; set; } = Color.Empty;

        public int MarkerBorderWidth { get; set; } = 1;

        public Color MarkerColor { get; set; } = Color.Empty;

        public int MarkerSize { get; set; } = 5;

        public MarkerStyle MarkerStyle { get; set; } = MarkerStyle.None;
    }

    /// <summary>
    /// One point. Its look falls back to its series' until it is set on the point.
    /// </summary>
    public class DataPoint
    {
        private Color? m_color;
        private Color? m_markerBorderColor;
        private int? m_markerBorderWidth;
        private MarkerStyle? m_markerStyle;

        public DataPoint(double xValue, double yValue)
        {
            YValues = new double[1];
            Label = "";
            LabelForeColor = Color.Black;
            XValue = xValue;
            YValues[0] = yValue;
        }

        internal Series Series { get; set; }

        public double XValue { get; set; }

        public double[] YValues { get; set; }

        public bool IsEmpty { get; set; }

        public object Tag { get; set; }

        public string Label { get; set; }

        public Color LabelForeColor { get; set; }

        public Color Color
        {
            get { return m_color ?? (Series != null ? Series.Color : Color.Empty); }
            set { m_color = value; }
        }

        public Color MarkerBorderColor
        {
            get { return m_markerBorderColor ?? (Series != null ? Series.MarkerBorderColor : Color.Empty); }
            set { m_markerBorderColor = value; }
        }

        public int MarkerBorderWidth
        {
            get { return m_markerBorderWidth ?? (Series != null ? Series.MarkerBorderWidth : 1); }
            set { m_markerBorderWidth = value; }
        }

        public MarkerStyle MarkerStyle
        {
            get { return m_markerStyle ?? (Series != null ? Series.MarkerStyle : MarkerStyle.None); }
            set { m_markerStyle = value; }
        }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series m_series;
        private int m_suspended;

        internal DataPointCollection(Series series)
        {
            m_series = series;
        }

        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
            return Count - 1;
        }

        /// <summary>Replaces the points with one point for each x value and the matching first y value.</summary>
        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            SuspendUpdates();
            Clear();
            // Only the first y sequence is read, and pairing stops when either sequence runs out.
            // The library fills each point's YValues from every y sequence it is given.
            IEnumerator y = yValues[0].GetEnumerator();
            foreach (object x in xValue)
            {
                if (!y.MoveNext())
                {
                    break;
                }
                Add(new DataPoint(Convert.ToDouble(x), Convert.ToDouble(y.Current)));
            }
            ResumeUpdates();
        }

        public void SuspendUpdates()
        {
            m_suspended++;
        }

        public void ResumeUpdates()
        {
            if (m_suspended > 0)
            {
                m_suspended--;
            }
            Changed();
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            item.Series = m_series;
            base.InsertItem(index, item);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Series = null;
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            foreach (DataPoint point in this)
            {
                point.Series = null;
            }
            base.ClearItems();
            Changed();
        }

        private void Changed()
        {
            if (m_suspended == 0)
            {
                m_series.Invalidate();
            }
        }
    }
}
