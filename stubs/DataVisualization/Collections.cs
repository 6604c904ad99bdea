// Stand-in for the charting part of System.Windows.Forms.DataVisualization (Mono's copy throws NotImplementedException): named elements and their collections.
using System;
using System.Collections.ObjectModel;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// An element of the chart that is found by name (series, chart area, legend).
    /// </summary>
    public abstract class ChartNamedElement
    {
        public string Name { get; set; } = "";

        internal Chart Chart { get; set; }

        internal void Invalidate()
        {
            if (Chart != null)
            {
                Chart.Invalidate();
            }
        }
    }

    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart m_chart;

        internal ChartNamedElementCollection(Chart chart)
        {
            m_chart = chart;
        }

        public T this[string name]
        {
            get
            {
                int index = IndexOf(name);
                if (index < 0)
                {
                    throw new ArgumentException("No chart element with the name '" + name + "' was found.", "name");
                }
                return this[index];
            }
        }

        public int IndexOf(string name)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Name == name)
                {
                    return i;
                }
            }
            return -1;
        }

        protected override void InsertItem(int index, T item)
        {
            // An empty name is checked like any other here, so a second unnamed element throws;
            // the library instead gives an unnamed element a new unique name before adding it.
            if (IndexOf(item.Name) >= 0)
            {
                throw new ArgumentException("A chart element with the name '" + item.Name + "' already exists.");
            }
            item.Chart = m_chart;
            base.InsertItem(index, item);
            m_chart.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Chart = null;
            base.RemoveItem(index);
            m_chart.Invalidate();
        }

        protected override void ClearItems()
        {
            foreach (T item in this)
            {
                item.Chart = null;
            }
            base.ClearItems();
            m_chart.Invalidate();
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart chart) : base(chart)
        {
        }

        public Series Add(string name)
        {
            Series series = new Series();
            series.Name = name;
            Add(series);
            return series;
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart chart) : base(chart)
        {
        }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection(Chart chart) : base(chart)
        {
        }
    }
}
