// Stand-in for the charting part of System.Windows.Forms.DataVisualization (Mono's copy throws NotImplementedException): the enumerations, with the values CcdfForm names.
using System;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Only some of the library's members appear in these enumerations, numbered in order from
    /// zero, so their integer values differ from the library's (there Point is 0 and Line is 3).
    /// Use the names, not the numbers.
    /// </summary>
    public enum SeriesChartType
    {
        Line,
        Point,
    }

    public enum MarkerStyle
    {
        None,
        Circle,
        Diamond,
    }

    public enum ChartElementType
    {
        Nothing,
        DataPoint,
    }

    public enum ChartImageFormat
    {
        Bmp,
    }

    public enum AxisEnabled
    {
        Auto,
        True,
        False,
    }

    public enum ChartDashStyle
    {
        NotSet,
        Solid,
        Dot,
        DashDotDot,
    }

    public enum TickMarkStyle
    {
        OutsideArea,
        InsideArea,
    }

    public enum GradientStyle
    {
        None,
        DiagonalLeft,
    }

    public enum DateTimeIntervalType
    {
        Auto,
        Number,
    }

    public enum IntervalAutoMode
    {
        FixedCount,
        VariableCount,
    }

    [Flags]
    public enum LabelAutoFitStyles
    {
        None = 0,
        IncreaseFont = 1,
        DecreaseFont = 2,
        StaggeredLabels = 4,
        LabelsAngleStep30 = 8,
        LabelsAngleStep45 = 16,
        LabelsAngleStep90 = 32,
        WordWrap = 64,
    }

    public enum TextOrientation
    {
        Auto,
        Horizontal,
    }

    public enum BreakLineStyle
    {
        Straight,
    }

    public enum ChartColorPalette
    {
        None,
    }

    [Flags]
    public enum AreaAlignmentOrientations
    {
        None = 0,
    }

    [Flags]
    public enum AreaAlignmentStyles
    {
        None = 0,
    }

    public enum LegendStyle
    {
        Column,
    }

    public enum LegendTableStyle
    {
        Tall,
    }
}
