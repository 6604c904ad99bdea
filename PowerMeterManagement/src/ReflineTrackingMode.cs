/*
 * Lists the ReflineTrackingMode choices, numbered 0 to 4 in declaration order so Off is the
 * default, each with Description text from System.ComponentModel.
 */
using System.ComponentModel;

namespace PowerMeterManagement
{
    public enum ReflineTrackingMode
    {
        [Description("Tracking is off.")]
        Off,
        [Description("Track power levels at marker 1 and marker 2.")]
        Markers,
        [Description("Track bottom and top levels.")]
        TopBottom,
        [Description("Track distal and mesial levels.")]
        DistalMesial,
        [Description("Track distal and proximal levels.")]
        DistalProximal
    }
}
