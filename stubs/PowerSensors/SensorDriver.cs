// Stand-in for the USB power sensors and their driver (devices not to be had here): the driver's
// entry points. Sensors "attached" to this machine are the resource names listed in the
// environment variable POWERSENSORS_ATTACHED, or in the file that it names (read afresh at each
// FindResources, so editing it plugs and unplugs sensors); none by default. Any name ending in
// "::SIM" opens a simulated sensor as well.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace PowerSensors
{
    public static class SensorDriver
    {
        static readonly Dictionary<string, SimulatedSensor> s_sensors = new Dictionary<string, SimulatedSensor>(StringComparer.OrdinalIgnoreCase);
        static readonly object s_lock = new object();

        public static string[] FindResources()
        {
            string list = Environment.GetEnvironmentVariable("POWERSENSORS_ATTACHED") ?? "";
            if (list.Length > 0 && File.Exists(list))
            {
                list = File.ReadAllText(list);
            }
            string[] names = list.Split(new[] { ';', ',', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
            lock (s_lock)
            {
                foreach (SimulatedSensor sensor in s_sensors.Values)
                {
                    sensor.Attached = IsSimulated(sensor.Resource) || names.Contains(sensor.Resource, StringComparer.OrdinalIgnoreCase);
                }
            }
            return names;
        }

        public static bool IsSimulated(string resource)
        {
            return resource.Trim().EndsWith("::SIM", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The sensor behind one resource name (one object per name, whatever its case).</summary>
        public static SimulatedSensor Open(string resource)
        {
            resource = (resource ?? "").Trim();
            lock (s_lock)
            {
                if (!IsSimulated(resource) && !FindResources().Contains(resource, StringComparer.OrdinalIgnoreCase))
                {
                    throw new IOException("Power sensor not found: " + resource);
                }
                SimulatedSensor sensor;
                if (s_sensors.TryGetValue(resource, out sensor))
                {
                    return sensor;
                }
                sensor = new SimulatedSensor(resource);
                s_sensors.Add(resource, sensor);
                return sensor;
            }
        }

        /// <summary>
        /// A small SCPI-like console on the sensor's state: *IDN?, *RST, SYST:ERR?, FETC:POW?,
        /// TBAS[?], TRIG:LEV[?], FREQ[?], AVER[?]. Unknown commands answer an error string.
        /// </summary>
        public static string Query(string resource, string command)
        {
            SimulatedSensor s = Open(resource);
            string cmd = (command ?? "").Trim();
            string head = cmd.Split(' ')[0].ToUpperInvariant();
            string arg = cmd.Length > head.Length ? cmd.Substring(head.Length).Trim() : null;
            var inv = CultureInfo.InvariantCulture;
            lock (s)
            {
                switch (head)
                {
                    case "*IDN?":
                        return string.Format(inv, "Simulated,{0},{1},{2}", s.Model, s.Serial, s.Firmware);
                    case "*RST":
                        s.Reset();
                        return "";
                    case "SYST:ERR?":
                        string err = s.LastError ?? "0,\"No error\"";
                        s.LastError = null;
                        return err;
                    case "FETC:POW?":
                        SensorTrace t = s.Sweep(s.NextTrigger());
                        double avg = t.Avg.Average(v => (double)v);
                        return (10 * Math.Log10(avg * 1000)).ToString("0.000", inv);
                    case "TBAS?":
                        return s.Timebase.ToString("R", inv);
                    case "TRIG:LEV?":
                        return s.TriggerLevel.ToString("R", inv);
                    case "FREQ?":
                        return s.Frequency.ToString("R", inv);
                    case "AVER?":
                        return s.Averaging.ToString(inv);
                }
                double value;
                if (arg != null && double.TryParse(arg, NumberStyles.Float, inv, out value))
                {
                    switch (head)
                    {
                        case "TBAS":
                            s.Timebase = value;
                            s.ClearTrace();
                            return "";
                        case "TRIG:LEV":
                            s.TriggerLevel = value;
                            return "";
                        case "FREQ":
                            s.Frequency = value;
                            return "";
                        case "AVER":
                            s.Averaging = Math.Max(1, (int)value);
                            return "";
                    }
                }
                s.LastError = "-113,\"Undefined header\"";
                return "ERROR: -113,\"Undefined header\" (" + cmd + ")";
            }
        }

        /// <summary>Loads a firmware image into the sensor; afterwards it reports 'version'.</summary>
        public static void UpdateFirmware(string resource, string imagePath, int version)
        {
            if (!File.Exists(imagePath))
            {
                throw new FileNotFoundException("Firmware image not found.", imagePath);
            }
            byte[] image = File.ReadAllBytes(imagePath);
            if (image.Length == 0)
            {
                throw new InvalidDataException("Firmware image is empty: " + imagePath);
            }
            SimulatedSensor s = Open(resource);
            s.Firmware = version;
            s.ClearTrace();
        }
    }
}
