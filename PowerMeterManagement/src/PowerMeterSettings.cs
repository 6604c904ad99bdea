/*
 * Holds a meter-wide settings snapshot with one ChannelSettings per channel, round-tripped to XML
 * text by ToXml and FromXml. Clone is the deep copy that gives an independent snapshot: it
 * duplicates the object and then each channel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace PowerMeterManagement
{
    /// <summary>
    /// A snapshot of a meter's settings: the meter-wide ones and one ChannelSettings per channel.
    /// Saved as XML (XmlSerializer) inside .bms files and the application settings.
    /// </summary>
    [Serializable]
    public class PowerMeterSettings : ICloneable
    {
        public string ResourceName { get; set; }
        public float Timebase { get; set; } = 20e-6f;
        public float Delay { get; set; }
        public float Vernier { get; set; } = 1;
        public PwrSnsrTriggerSourceEnum TriggerSource { get; set; } = PwrSnsrTriggerSourceEnum.TriggerSourceChannel1;
        public PwrSnsrTriggerModeEnum TriggerMode { get; set; } = PwrSnsrTriggerModeEnum.TriggerModeAuto;
        public float TriggerLevel { get; set; } = -20;
        public PwrSnsrTriggerSlopeEnum TriggerSlope { get; set; } = PwrSnsrTriggerSlopeEnum.TriggerSlopePositive;
        public float Holdoff { get; set; }
        public PwrSnsrHoldoffModeEnum HoldoffMode { get; set; }
        public float Marker1Position { get; set; } = 0;
        public float Marker2Position { get; set; } = 10e-6f;
        public VirtualPowerMeter.CursorType CCDFCursorType { get; set; }
        public bool ShowGaussianReference { get; set; }
        /// <summary>
        /// The initializer gives a new snapshot an empty list rather than null, so Clone's Select
        /// has a list to run on.
        /// </summary>
        public List<ChannelSettings> Channels { get; set; } = new List<ChannelSettings>();

        public PowerMeterSettings Clone()
        {
            var copy = (PowerMeterSettings)MemberwiseClone();
            // MemberwiseClone alone would leave both snapshots sharing one list, so channel edits
            // on the copy would change the original. Each ChannelSettings is therefore cloned into
            // a new list.
            copy.Channels = Channels.Select(c => c.Clone()).ToList();
            return copy;
        }

        /// <summary>
        /// Explicit, so callers that use the class directly get the typed Clone without a cast.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }

        public string ToXml()
        {
            var serializer = new XmlSerializer(typeof(PowerMeterSettings));
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, this);
                return writer.ToString();
            }
        }

        public static PowerMeterSettings FromXml(string xml)
        {
            var serializer = new XmlSerializer(typeof(PowerMeterSettings));
            using (var reader = new StringReader(xml))
            {
                // Malformed XML, or XML with a different root element, makes Deserialize throw
                // InvalidOperationException; the caller has to handle it.
                return (PowerMeterSettings)serializer.Deserialize(reader);
            }
        }
    }
}
