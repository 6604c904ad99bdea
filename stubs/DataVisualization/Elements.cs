// Stand-in for the charting part of System.Windows.Forms.DataVisualization (Mono's copy throws NotImplementedException): chart area, legend, cursor and the small parts around them.
using System;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            AxisX = new Axis(true);
            AxisY = new Axis(false);
            AxisX2 = new Axis(true);
            AxisY2 = new Axis(false);
        }

        public Axis AxisX { get; private set; }

        public Axis AxisY { get; private set; }

        public Axis AxisX2 { get; private set; }

        public Axis AxisY2 { get; private set; }

        public Color BackColor { get; set; } = Color.Empty;

        public Color BorderColor { get; set; } = Color.Black;

        public Cursor CursorX { get; } = new Cursor();

        public Cursor CursorY { get; } = new Cursor();

        /// <summary>Where the plot sits inside the area, in percent of the area.</summary>
        public ElementPosition InnerPlotPosition { get; } = new ElementPosition();

        public bool IsSameFontSizeForAllAxes { get; set; }

        public AreaAlignmentOrientations AlignmentOrientation { get; set; }

        public AreaAlignmentStyles AlignmentStyle { get; set; }

        /// <summary>The scales are worked out from the data on each drawing; this redraws.</summary>
        public void RecalculateAxesScale()
        {
            Invalidate();
        }
    }

    public class Legend : ChartNamedElement
    {
        public Color BackColor { get; set; } = Color.Empty;

        public Color ForeColor { get; set; } = Color.Black;

        public string DockedToChartArea { get; set; } = "";

        public LegendStyle LegendStyle { get; set; }

        public LegendTableStyle TableStyle { get; set; }
    }

    /// <summary>The cursor of one axis: here only its drag selection, which zooms the axis.</summary>
    public class Cursor
    {
        public double Interval { get; set; } = 1;

        public bool IsUserSelectionEnabled { get; set; }

        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;

        public int LineWidth { get; set; } = 1;
    }

    public class ElementPosition
    {
        public bool Auto { get; set; } = true;

        public float X { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }
    }

    public class BorderSkin
    {
        public Color BorderColor { get; set; } = Color.Black;
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; internal set; }

        public int PointIndex { get; internal set; } = -1;

        public object Object { get; internal set; }
    }

    public class ToolTipEventArgs : EventArgs
    {
        internal ToolTipEventArgs(HitTestResult result)
        {
            HitTestResult = result;
            Text = "";
        }

        public HitTestResult HitTestResult { get; private set; }

        public string Text { get; set; }
    }
}
