using PowerMeterManagement;

namespace CommonControls.PlotTools
{
    /// <summary>
    /// Root of a measurement-settings file (.bms) and of Settings.DefaultVPA, written and read with
    /// XmlSerializer: one analyzer's meter settings and its RadDock window layout.
    /// </summary>
    public class MeasurementSettings
    {
        public PowerMeterSettings MeterSettings { get; set; }

        public string WindowLayout { get; set; }
    }
}
