// Stand-in for SharpDX.Direct3D9 (not served; Direct3D does not exist here): plain value types and result codes.
using SharpDX.Mathematics.Interop;

namespace SharpDX.Direct3D9
{
    public struct PresentParameters
    {
        public int BackBufferCount;
        public bool Windowed;
        public SwapEffect SwapEffect;
        public PresentInterval PresentationInterval;
        public PresentFlags PresentFlags;
    }

    public struct Capabilities
    {
        public DeviceType DeviceType;
    }

    public struct DisplayMode
    {
        public int RefreshRate;
    }

    public struct FontDescription
    {
        public int Height;
        public bool Italic;
        public FontCharacterSet CharacterSet;
        public string FaceName;
        public int MipLevels;
        public FontPrecision OutputPrecision;
        public FontPitchAndFamily PitchAndFamily;
        public FontQuality Quality;
        public FontWeight Weight;
    }

    /// <summary>
    /// The vertex the graph builds (a Managed DirectX name; SharpDX has no such type).
    /// </summary>
    public static class CustomVertex
    {
        public struct VertexPositionColor
        {
            public RawVector3 Position;
            public System.Drawing.Color Color;

            public VertexPositionColor(float x, float y, float z, int argb)
            {
                Position = new RawVector3(x, y, z);
                Color = System.Drawing.Color.FromArgb(argb);
            }
        }
    }

    public static class ResultCode
    {
        /// <summary>D3DERR_DEVICENOTRESET.</summary>
        public static readonly Result DeviceNotReset = new Result(unchecked((int)0x88760869));
    }
}
