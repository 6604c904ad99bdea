// Stand-in for SharpDX.Direct3D9 (not served; Direct3D does not exist here): the device, which cannot be created.
using System;
using SharpDX.Mathematics.Interop;

namespace SharpDX.Direct3D9
{
    public class Device : IDisposable
    {
        /// <summary>
        /// Always throws NotSupportedException, whereas SharpDX creates the Direct3D 9 device, so
        /// any code that builds a Device fails here.
        /// </summary>
        public Device(Direct3D direct3D, int adapter, DeviceType deviceType, IntPtr controlHandle, CreateFlags createFlags, params PresentParameters[] presentationParameters)
        {
            throw Direct3D.NotAvailable();
        }

        public RawViewport Viewport
        {
            get { throw Direct3D.NotAvailable(); }
        }

        public VertexFormat VertexFormat
        {
            set { throw Direct3D.NotAvailable(); }
        }

        /// <summary>
        /// Always true in this stub, while a SharpDX device reports false until it is disposed.
        /// </summary>
        public bool IsDisposed
        {
            get { return true; }
        }

        public void SetRenderState(RenderState state, int value)
        {
            throw Direct3D.NotAvailable();
        }

        public void SetRenderState(RenderState state, bool value)
        {
            throw Direct3D.NotAvailable();
        }

        public void SetRenderState(RenderState state, float value)
        {
            throw Direct3D.NotAvailable();
        }

        public void SetRenderState<T>(RenderState state, T value) where T : struct, IConvertible
        {
            throw Direct3D.NotAvailable();
        }

        public void Clear(ClearFlags clearFlags, RawColorBGRA color, float zdepth, int stencil)
        {
            throw Direct3D.NotAvailable();
        }

        public void BeginScene()
        {
            throw Direct3D.NotAvailable();
        }

        public void EndScene()
        {
            throw Direct3D.NotAvailable();
        }

        public void Present()
        {
            throw Direct3D.NotAvailable();
        }

        public void DrawUserPrimitives<T>(PrimitiveType primitiveType, int primitiveCount, T[] data) where T : struct
        {
            throw Direct3D.NotAvailable();
        }

        public void SetTexture(int stage, BaseTexture texture)
        {
            throw Direct3D.NotAvailable();
        }

        public void SetVertexShaderConstant(int startRegister, float[] data)
        {
            throw Direct3D.NotAvailable();
        }

        public Result TestCooperativeLevel()
        {
            throw Direct3D.NotAvailable();
        }

        public DisplayMode GetDisplayMode(int swapChain)
        {
            throw Direct3D.NotAvailable();
        }

        public Surface GetBackBuffer(int swapChain, int backBuffer)
        {
            throw Direct3D.NotAvailable();
        }

        public void Dispose()
        {
        }
    }
}
