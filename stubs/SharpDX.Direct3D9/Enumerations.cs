// Stand-in for SharpDX.Direct3D9 (not served; Direct3D does not exist here): the enumerations, with the values the code names.
using System;

namespace SharpDX.Direct3D9
{
    public enum RenderState
    {
        ZEnable = 7,
        FillMode = 8,
        ShadeMode = 9,
        SourceBlend = 19,
        DestinationBlend = 20,
        CullMode = 22,
        AlphaFunc = 25,
        DitherEnable = 26,
        AlphaBlendEnable = 27,
        AlphaTestEnable = 15,
        Lighting = 137,
        VertexBlend = 151,
        PointSize = 154,
        PointScaleEnable = 157,
        MultisampleAntialias = 161,
        PatchEdgeStyle = 163,
        BlendOperation = 171,
        AntialiasedLineEnable = 176,
    }

    public enum FillMode
    {
        Point = 1,
        Solid = 3,
    }

    public enum ZBufferType
    {
        DontUseZBuffer = 0,
        UseZBuffer = 1,
    }

    public enum Cull
    {
        None = 1,
    }

    public enum ShadeMode
    {
        Gouraud = 2,
    }

    public enum VertexBlend
    {
        Disable = 0,
    }

    public enum Blend
    {
        SourceColor = 3,
        SourceAlpha = 5,
        InverseSourceAlpha = 6,
        DestinationColor = 9,
    }

    public enum BlendOperation
    {
        Add = 1,
    }

    [Flags]
    public enum VertexFormat
    {
        Position = 0x002,
        Diffuse = 0x040,
    }

    [Flags]
    public enum ClearFlags
    {
        Target = 1,
    }

    public enum PrimitiveType
    {
        PointList = 1,
        TriangleStrip = 5,
    }

    public enum Format
    {
        Unknown = 0,
        A8B8G8R8 = 32,
        A32B32G32R32F = 116,
    }

    [Flags]
    public enum Usage
    {
        None = 0,
        RenderTarget = 1,
    }

    public enum Pool
    {
        Default = 0,
    }

    [Flags]
    public enum Filter
    {
        None = 1,
        Default = -1,
    }

    [Flags]
    public enum SpriteFlags
    {
        DoNotModifyRenderState = 16,
    }

    [Flags]
    public enum FontDrawFlags
    {
        Left = 0,
    }

    public enum FontCharacterSet : byte
    {
        Ansi = 0,
    }

    public enum FontPrecision : byte
    {
        TrueType = 4,
    }

    public enum FontPitchAndFamily : byte
    {
        Default = 0,
    }

    public enum FontQuality : byte
    {
        ClearType = 5,
    }

    public enum FontWeight
    {
        Normal = 400,
    }

    [Flags]
    public enum CreateFlags
    {
        SoftwareVertexProcessing = 0x20,
        HardwareVertexProcessing = 0x40,
        Multithreaded = 0x4,
        DisableDriverManagement = 0x100,
    }

    public enum DeviceType
    {
        Hardware = 1,
        Reference = 2,
        Software = 3,
    }

    public enum SwapEffect
    {
        Discard = 1,
    }

    public enum PresentInterval
    {
        Default = 0,
        One = 1,
    }

    [Flags]
    public enum PresentFlags
    {
        None = 0,
    }

    public enum ImageFileFormat
    {
        Bmp = 0,
    }
}
