/*
 * Declares the contract for a pulse graph that renders onto a WinForms Control. It covers the
 * graph's colors and grid divisions, channels, two markers, per-channel reference lines, a
 * selection box, time zoom, trigger settings and trace persistence. Implementers keep this state
 * between calls and draw it when Render is called.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using PowerMeterManagement;

namespace CommonControls.Graphics
{
    /// <summary>
    /// No access modifier is given, so the interface is internal to its assembly.
    /// </summary>
    interface IPulseGraph
    {
        Color ActiveMarkerColor { get; set; }
        /// <summary>
        /// A channel is added as a whole PulseGraph.ChannelInfo object but is found and removed by
        /// its string name.
        /// </summary>
        void AddChannel(PulseGraph.ChannelInfo channel);
        Color BackColor { get; set; }
        Color BorderColor { get; set; }
        float CalculateYPercent(int YCoordinate);
        Color CrosshairColor { get; set; }        
        PulseGraph.ChannelInfo GetChannel(string name);
        Color GridColor { get; set; }
        int HorizontalDivisionCount { get; set; }
        /// <summary>
        /// The marker members are graph-wide, while the reference-line members below are set and
        /// read per channel name.
        /// </summary>
        bool Marker1Active { get; set; }
        bool Marker1Enabled { get; set; }
        int Marker1Position { get; set; }
        bool Marker2Active { get; set; }
        bool Marker2Enabled { get; set; }
        int Marker2Position { get; set; }
        Color MarkerColor { get; set; }
        bool GetRefLine1Active(string channel);
        void SetRefline1Active(string channel, bool active);
        int GetRefLine1Position(string channel);
        bool GetRefLine2Active(string channel);
        void SetRefline2Active(string channel, bool active);
        int GetRefLine2Position(string channel);
        /// <summary>
        /// The position is nullable, so callers may pass null; what null means is up to the
        /// implementing class.
        /// </summary>
        void SetRefLine1Position(string channel, int? pos);
        void SetRefLine2Position(string channel, int? pos);
        void RemoveChannel(string channelName);
        void RemoveChannels();        
        void Render(Control control);
        Point SelectionCorner1 { get; set; }
        Point SelectionCorner2 { get; set; }
        bool ShowSelectionBox { get; set; }
        bool ShowTimeZoom { get; set; }
        int TimeZoomPos1 { get; set; }
        int TimeZoomPos2 { get; set; }        
        float TraceWidth { get; set; }
        string TrigChannel { get; set; }
        bool TriggerControlSelected { get; set; }
        float TriggerHorizontal { get; set; }
        float TriggerLevel { get; set; }
        bool TriggerLevelValid { get; set; }
        PwrSnsrTriggerStatusEnum TriggerStatus { get; set; }
        bool TrigPointerHitTest(int x, int y);
        int VerticalDivisionCount { get; set; }
        /// <summary>
        /// Both scale factors are read-only, so callers can read them but not set them.
        /// </summary>
        float XScaleFactor { get; }
        float YScaleFactor { get; }
        /// <summary>
        /// This method and GetPositionAtPower take the same vertical scale and center arguments;
        /// only GetPositionAtPower also takes a height.
        /// </summary>
        float GetPowerAtPosition(int position, float verticalScale, float verticalCenter);
        int GetPositionAtPower(float power, float verticalScale, float verticalCenter, int height);
        bool PersistenceOn { get; set; }
        void ClearPersistance();
        bool CapturePersistanceTraces { get; set; }
        
        // Determine if Single Sweep command was used
        Boolean SingleSweepCalled { get; set; }


    }
}
