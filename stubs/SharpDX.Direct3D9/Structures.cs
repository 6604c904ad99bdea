// Stand-in for SharpDX.Direct3D9 (not served; Direct3D does not exist here): plain value types and result codes.

namespace SharpDX.Direct3D9
{
    /// <summary>
    /// Only five fields; SharpDX's struct also carries the back-buffer size, format and device
    /// window.
    /// </summary>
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

    public static class ResultCode
    {
        /// <summary>D3DERR_DEVICENOTRESET.</summary>
        public static readonly Result DeviceNotReset = new Result(unchecked((int)0x88760869));
    }
}
