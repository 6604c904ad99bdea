/*
 * Converts a System.Drawing.Color into hue, saturation and luminosity fractions and back, so a
 * caller can change saturation or luminosity and then pass the object wherever a Color is expected
 * through the implicit conversion. Hue has no setter and keeps the value read from the colour.
 */
using System;
using Color = System.Drawing.Color;

namespace CommonControls.Graphics
{
    /// <summary>
    /// A colour as hue, saturation and luminosity, each from 0 to 1 (values set outside are
    /// clamped), converting back to System.Drawing.Color with the original alpha.
    /// </summary>
    public class HSLColor
    {
        private double m_Hue;
        private double m_Saturation;
        private double m_Luminosity;
        private int m_Alpha;

        public HSLColor(Color color)
        {
            m_Alpha = color.A;
            // GetHue returns degrees, so dividing by 360 gives a fraction, e.g. 120 degrees
            // becomes 1/3.
            m_Hue = color.GetHue() / 360.0;
            m_Saturation = color.GetSaturation();
            m_Luminosity = color.GetBrightness();
        }

        public double Saturation
        {
            get { return m_Saturation; }
            set { m_Saturation = Clamp(value); }
        }

        public double Luminosity
        {
            get { return m_Luminosity; }
            set { m_Luminosity = Clamp(value); }
        }

        public static implicit operator Color(HSLColor hsl)
        {
            double r = hsl.m_Luminosity;
            double g = hsl.m_Luminosity;
            double b = hsl.m_Luminosity;
            // With zero saturation the colour is a grey, and each channel equals the luminosity.
            if (hsl.m_Saturation > 0)
            {
                double q = hsl.m_Luminosity < 0.5
                    ? hsl.m_Luminosity * (1 + hsl.m_Saturation)
                    : hsl.m_Luminosity + hsl.m_Saturation - hsl.m_Luminosity * hsl.m_Saturation;
                double p = 2 * hsl.m_Luminosity - q;
                // Red and blue sample the hue one third of a turn either side; HueToRgb wraps them
                // back into 0 to 1.
                r = HueToRgb(p, q, hsl.m_Hue + 1.0 / 3);
                g = HueToRgb(p, q, hsl.m_Hue);
                b = HueToRgb(p, q, hsl.m_Hue - 1.0 / 3);
            }
            return Color.FromArgb(hsl.m_Alpha, ToByte(r), ToByte(g), ToByte(b));
        }

        private static double HueToRgb(double p, double q, double t)
        {
            if (t < 0)
                t += 1;
            if (t > 1)
                t -= 1;
            // Example of pure red (hue 0, L 0.5, S 1, so q 1 and p 0): red t=1/3 gives q, green
            // t=0 gives p, and blue t=-1/3 wraps to 2/3 and gives p, i.e. 255, 0, 0.
            if (t < 1.0 / 6)
                return p + (q - p) * 6 * t;
            if (t < 0.5)
                return q;
            if (t < 2.0 / 3)
                return p + (q - p) * (2.0 / 3 - t) * 6;
            return p;
        }

        private static int ToByte(double value)
        {
            // Math.Round rounds halves to even, so 0.5 gives 127.5, which becomes 128.
            return (int)Math.Round(Clamp(value) * 255);
        }

        private static double Clamp(double value)
        {
            return Math.Max(0, Math.Min(1, value));
        }
    }
}
