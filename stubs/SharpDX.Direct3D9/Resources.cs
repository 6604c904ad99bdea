// Stand-in for SharpDX.Direct3D9 (not served; Direct3D does not exist here): device resources, none of which can be created without a device.
using System;
using System.IO;
using SharpDX.Mathematics.Interop;

namespace SharpDX.Direct3D9
{
    public class BaseTexture : IDisposable
    {
        /// <summary>
        /// Empty here; in SharpDX, Dispose releases the native texture.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class Texture : BaseTexture
    {
        /// <summary>
        /// Always throws NotSupportedException, unlike SharpDX, which allocates the texture on the
        /// device; FromStream and the Sprite, Line, Font and RenderToSurface constructors throw the
        /// same way.
        /// </summary>
        public Texture(Device device, int width, int height, int levelCount, Usage usage, Format format, Pool pool)
        {
            throw Direct3D.NotAvailable();
        }

        public Surface GetSurfaceLevel(int level)
        {
            throw Direct3D.NotAvailable();
        }

        public static Texture FromStream(Device device, Stream stream, int width, int height, int levelCount, Usage usage, Format format, Pool pool, Filter filter, Filter mipFilter, int colorKey)
        {
            throw Direct3D.NotAvailable();
        }
    }

    public class Surface : IDisposable
    {
        private Surface()
        {
        }

        public static DataStream ToStream(Surface surface, ImageFileFormat format)
        {
            throw Direct3D.NotAvailable();
        }

        public void Dispose()
        {
        }
    }

    public class RenderToSurface : IDisposable
    {
        public RenderToSurface(Device device, int width, int height, Format format, bool depthStencil, Format depthStencilFormat)
        {
            throw Direct3D.NotAvailable();
        }

        public void BeginScene(Surface renderSurface, RawViewport viewport)
        {
            throw Direct3D.NotAvailable();
        }

        public void EndScene(Filter mipFilter)
        {
            throw Direct3D.NotAvailable();
        }

        public void Dispose()
        {
        }
    }

    public class Sprite : IDisposable
    {
        public Sprite(Device device)
        {
            throw Direct3D.NotAvailable();
        }

        public void Begin(SpriteFlags flags)
        {
            throw Direct3D.NotAvailable();
        }

        public void End()
        {
            throw Direct3D.NotAvailable();
        }

        public void Draw(Texture texture, RawColorBGRA color, RawRectangle? sourceRect, RawVector3? center, RawVector3? position)
        {
            throw Direct3D.NotAvailable();
        }

        public void Dispose()
        {
        }
    }

    public class Line : IDisposable
    {
        public Line(Device device)
        {
            throw Direct3D.NotAvailable();
        }

        /// <summary>
        /// Plain stored values in this stub; in SharpDX these properties pass through to the native
        /// line object.
        /// </summary>
        public bool Antialias { get; set; }

        public float Width { get; set; }

        public int Pattern { get; set; }

        public float PatternScale { get; set; }

        public void Draw(RawVector2[] vertices, RawColorBGRA color)
        {
            throw Direct3D.NotAvailable();
        }

        public void Dispose()
        {
        }
    }

    public class Font : IDisposable
    {
        public Font(Device device, FontDescription fontDescription)
        {
            throw Direct3D.NotAvailable();
        }

        public int DrawText(Sprite sprite, string text, RawRectangle rect, FontDrawFlags drawFlags, RawColorBGRA color)
        {
            throw Direct3D.NotAvailable();
        }

        public int DrawText(Sprite sprite, string text, int x, int y, RawColorBGRA color)
        {
            throw Direct3D.NotAvailable();
        }

        public RawRectangle MeasureText(Sprite sprite, string text, FontDrawFlags drawFlags)
        {
            throw Direct3D.NotAvailable();
        }

        public void Dispose()
        {
        }
    }
}
