using System.Drawing;
using SharpDX.Mathematics.Interop;

namespace CommonControls.Graphics
{
    /// <summary>
    /// The vertex the hardware graph builds: a position and a colour.
    /// </summary>
    public static class CustomVertex
    {
        public struct VertexPositionColor
        {
            public RawVector3 Position;
            public Color Color;

            public VertexPositionColor(float x, float y, float z, int argb)
            {
                Position = new RawVector3(x, y, z);
                Color = Color.FromArgb(argb);
            }
        }
    }
}
