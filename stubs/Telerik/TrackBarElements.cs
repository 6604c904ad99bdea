// Stand-in for Telerik UI for WinForms (not to be had here): the track bar's element tree. RadTrackBar lays the
// elements out (Bounds in control coordinates) and paints them.
using System;
using System.Collections.Generic;

namespace Telerik.WinControls.UI
{
    /// <summary>A tick label of the track bar's scale.</summary>
    public partial class TrackBarLabelElement : LightVisualElement
    {
        public bool IsTopLeft { get; internal set; }

        /// <summary>Scale value the label stands at.</summary>
        internal float ScaleValue { get; set; }
    }

    public partial class TrackBarLabelContainerElement : RadElement
    {
    }

    public partial class TrackBarScaleElement : RadElement
    {
        public TrackBarScaleElement()
        {
            LabelContainerElement = AddChild(new TrackBarLabelContainerElement());
        }

        public TrackBarLabelContainerElement LabelContainerElement { get; private set; }
    }

    public partial class TrackBarScaleContainerElement : RadElement
    {
        public TrackBarScaleContainerElement()
        {
            TopScaleElement = AddChild(new TrackBarScaleElement());
            BottomScaleElement = AddChild(new TrackBarScaleElement());
        }

        public TrackBarScaleElement TopScaleElement { get; private set; }
        public TrackBarScaleElement BottomScaleElement { get; private set; }
    }

    public partial class TrackBarBodyElement : RadElement
    {
        public TrackBarBodyElement()
        {
            ScaleContainerElement = AddChild(new TrackBarScaleContainerElement());
        }

        public TrackBarScaleContainerElement ScaleContainerElement { get; private set; }
    }

    /// <summary>Arrow button at an end of the track bar; Click is raised when pressed.</summary>
    public partial class TrackBarArrowButton : RadItem
    {
    }

    /// <summary>Root element of the track bar. Children: [0] left button, [1] body, [2] right button.</summary>
    public partial class RadTrackBarElement : RadItem
    {
        public RadTrackBarElement()
        {
            LeftButton = AddChild(new TrackBarArrowButton());
            BodyElement = AddChild(new TrackBarBodyElement());
            RightButton = AddChild(new TrackBarArrowButton());
        }

        public TrackBarArrowButton LeftButton { get; private set; }
        public TrackBarArrowButton RightButton { get; private set; }
        public TrackBarBodyElement BodyElement { get; private set; }
    }

    /// <summary>A range of the track bar (only its end is set by the code).</summary>
    public partial class TrackBarRange
    {
        public float Start { get; set; }
        public float End { get; set; }
        public string Text { get; set; }
    }
}
