/*
 * Renders a multi-channel power-versus-time graph with Direct3D 9 through SharpDX. It draws each
 * channel's average, min and max traces, filled min/max envelopes, a dotted grid, crosshair,
 * markers, reference lines, a time-zoom band, a selection box, channel labels and a trigger
 * indicator. Plot geometry is built in normalized device coordinates spanning ±0.99 (m_xSpan,
 * m_ySpan) and converted to pixels for Line and Sprite drawing. Render must be called each frame:
 * when Device is assigned or a rebuild is flagged through Dirty, it first recreates fonts, lines,
 * sprites, textures and the persistence render target on the control's thread. Persistence carries
 * across frames: DrawTraces stores each captured average trace in m_PersistedTraceData, and after
 * Present DrawPersistPoints drains it into an off-screen texture that DrawPersistence blends into
 * the next frame.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonControls.Properties;
using Microsoft.Win32;
using PowerMeterManagement;
using SharpDX;
using SharpDX.Direct3D9;
using SharpDX.Mathematics;
using SharpDX.Mathematics.Interop;
using Color = System.Drawing.Color;
using Font = SharpDX.Direct3D9.Font;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace CommonControls.Graphics
{
    /// <summary>
    /// Owns the channels, keyed by name, and the Direct3D resources used to draw them;
    /// m_PersistLock guards the persistence flags and the captured-trace dictionary that callers
    /// and Render share.
    /// </summary>
    public class PulseGraph : IPulseGraph
    {
        #region Constructor
        /// <summary>
        /// Initialize runs before Device is assigned, and the Device setter only sets Dirty, so no
        /// device work happens until the first Render.
        /// </summary>
        public PulseGraph(Device device)
        {
            this.m_arrow = (Bitmap)Resources.ResourceManager.GetObject("Arrow");
            this.m_arrowOpaque = (Bitmap)Resources.ResourceManager.GetObject("ArrowOpaque");
            this.m_trigIndicator = (Bitmap)Resources.ResourceManager.GetObject("TrigIndTrans");
            this.m_trigIndOpaque = (Bitmap)Resources.ResourceManager.GetObject("TrigIndicator");
            Initialize();                    
            Device = device;
            
            Settings.Default.PropertyChanged += Default_PropertyChanged;
            
        }

        /// <summary>
        /// Any setting whose name contains "color" (case-insensitive) reruns Initialize, which
        /// reloads all six colors but also resets the markers, division counts, TraceWidth,
        /// TrigChannel and trigger values to their defaults. Grid dot colors are baked into
        /// m_points and change only at the next Dirty rebuild.
        /// </summary>
        void Default_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.ToLower().Contains("color"))
            {
                Initialize();
            }
        }
        #endregion

        #region Class Fields
        readonly object PersistanceLock = new object();

        /// <summary>
        /// Acts as a one-shot capture: DrawTraces records while it is set, and DrawPersistPoints
        /// sets it back to false once captured data exists, so a single sweep is stored once.
        /// </summary>
        public bool SingleSweepCalled { get; set; }
        private bool m_CapturePersistanceTraces = false;
        /// <summary>
        /// While true, DrawTraces records each frame's average trace for persistence-enabled
        /// channels and DrawPersistPoints drains them into the persistence texture; reads and
        /// writes go through m_PersistLock like the other persistence state.
        /// </summary>
        public bool CapturePersistanceTraces
        {
            get
            {
                lock (m_PersistLock) {

                    return m_CapturePersistanceTraces;
                }
            }
            set
            {
                lock (m_PersistLock)
                {
                    m_CapturePersistanceTraces = value;
                }
            }
        }
        /// <summary>
        /// Plot span in normalized device coordinates: 1.98 covers −0.99 to +0.99, leaving 0.5% of
        /// the viewport as margin on each side. With a 1000-pixel-wide viewport the plot runs from
        /// x = 5 to x = 995.
        /// </summary>
        protected float m_ySpan = 1.98f;
        protected float m_xSpan = 1.98f;

        /// <summary>
        /// Keyed by ChannelInfo.Name; the indexer-based accessors throw KeyNotFoundException for an
        /// unknown name, and AddChannel throws on a duplicate name.
        /// </summary>
        protected Dictionary<string, ChannelInfo> m_Channels = new Dictionary<string, ChannelInfo>();
        /// <summary>
        /// Marker and time-zoom positions are kept as fractions of plot width (0 = left edge, 1 =
        /// right edge), so they stay in place when the viewport size changes; the public properties
        /// convert to and from pixels.
        /// </summary>
        private float m_Marker1Position = 0.1f;
        private float m_Marker2Position = 0.9f;
        private float m_TimeZoomPos1;
        private float m_TimeZoomPos2;

        private DateTime m_LastPersistDraw = DateTime.Now;
        private readonly object m_PersistLock = new object();
        /// <summary>
        /// Set by ClearPersistance and consumed inside the next persistence render-to-surface
        /// scene, which clears the texture and any pending captured traces and then resets it.
        /// </summary>
        private volatile bool m_ShouldClearPersitance;
        private bool m_PersistenceOn;        

        /// <summary>
        /// Grid dot vertices built by MakePointBuffer during a Dirty rebuild and drawn every frame
        /// by DrawGridPoints.
        /// </summary>
        private CustomVertex.VertexPositionColor[] m_points;

        /// <summary>
        /// Resource bitmaps loaded in the constructor; the Dirty rebuild loads its own copies into
        /// m_ArrowImage, m_ArrowOpaqueImage and the trigger textures.
        /// </summary>
        private Bitmap m_arrow;
        private Bitmap m_arrowOpaque;
        private Bitmap m_trigIndicator;
        private Bitmap m_trigIndOpaque;

        private Font m_markerfont;
        private Font m_ChInfoFont;

        /// <summary>
        /// m_Line draws traces, crosshair and borders, and m_SelectionLine draws the dashed
        /// overlays (selection box, markers, reflines, zoom lines); both are shared, so each draw
        /// step sets the Width, Pattern and Antialias it needs before drawing.
        /// </summary>
        private Line m_Line;
        private Line m_SelectionLine;

        private Sprite m_ArrowSprite = null;
        private Sprite m_TrigSprite = null;

        private Texture m_TrigTexture = null;
        private Texture m_TrigTextureOpaque = null;
        /// <summary>
        /// Centers of the trigger textures, passed to Sprite.Draw so the image is centered on the
        /// trigger position.
        /// </summary>
        private RawVector3 m_TrigCenter;
        private RawVector3 m_TrigCenterOpaque;

        /// <summary>
        /// Z = −1 marks that no arrow texture has been built yet and forces the first build in
        /// DrawTriggerIndicators.
        /// </summary>
        private RawVector3 m_arrowCent = new RawVector3(0f, 0, -1f);
        private RawVector3 m_oldArrowCent = new RawVector3(-1, -1, -1);

        volatile protected Device m_Device;

        /// <summary>
        /// Off-screen persistence target: DrawPersistPoints renders captured traces into
        /// m_PersistSurface, level 0 of m_PersistTexture (32-bit float per RGBA channel), through
        /// m_PersistRenderToSurface, and DrawPersistence draws the texture onto each frame.
        /// </summary>
        private RenderToSurface m_PersistRenderToSurface = null;
        private Texture m_PersistTexture = null;
        private Surface m_PersistSurface = null;

        /// <summary>
        /// Last drawn trigger indicator position in pixels, used by TrigPointerHitTest. The value
        /// −100 parks it off-screen when no indicator is drawn, so no point inside the viewport is
        /// within hit range.
        /// </summary>
        private volatile int m_trigx = -100;
        private volatile int m_trigy = -100;

        /// <summary>
        /// Angle in degrees of the cached rotated arrow texture; NaN never compares equal, so
        /// resetting it to NaN forces a rebuild.
        /// </summary>
        private float m_OldTrigAngle = float.NaN;

        private Texture m_arrowtexture = null;
        private bool m_OldAlphaBlend;

        private Bitmap m_PersistBmp = null;

        /// <summary>
        /// Captured average traces per channel name; each entry holds one frame's pixel-space
        /// segments from CreateDisjointedTrace. DrawTraces adds to it under m_PersistLock, and the
        /// persistence draw methods drain and clear it.
        /// </summary>
        private volatile Dictionary<string, List<RawVector2[][]>> m_PersistedTraceData = new Dictionary<string, List<RawVector2[][]>>();

        /// <summary>
        /// Reused by ConvertForLine, so its contents are overwritten on every call.
        /// </summary>
        private RawVector2[] m_LineVertices;

        private Bitmap m_ArrowOpaqueImage = null;
        private Bitmap m_ArrowImage = null;

        /// <summary>
        /// Source of the horizontal jitter that DrawPersistPoints applies to each capture pass.
        /// </summary>
        private Random m_Rand = new Random();
        private static Random rand = new Random();
        
        #endregion

        #region Properties

        /// <summary>
        /// Pixel x of marker 1 within the plot. The setter stores the value as a fraction of plot
        /// width through CalculateXPercent, and the getter converts it back with clamping. Both
        /// read the viewport, so Device must be set.
        /// </summary>
        public int Marker1Position
        {
            get
            {
                return CalculateXPosition(m_Marker1Position);
            }
            set
            {
                m_Marker1Position = CalculateXPercent(value);
            }
        }
        public int Marker2Position
        {
            get
            {
                return CalculateXPosition(m_Marker2Position);
            }
            set
            {
                m_Marker2Position = CalculateXPercent(value);
            }
        }
        public bool Marker1Active { get; set; }
        public bool Marker2Active { get; set; }
        public bool Marker1Enabled { get; set; }
        public bool Marker2Enabled { get; set; }

        /// <summary>
        /// Setting it copies the flag to every current channel under m_PersistLock; turning it off
        /// also requests that the persistence texture and pending captures be cleared on the next
        /// persistence pass. Channels added later keep their own ChannelInfo.PersistenceOn value.
        /// </summary>
        public bool PersistenceOn
        {
            get
            {
                lock (m_PersistLock)
                {
                    return m_PersistenceOn;
                }

            }
            set
            {
                lock (m_PersistLock)
                {
                    foreach (var chan in m_Channels.Values)
                    {
                        chan.PersistenceOn = value;
                    }
                    m_PersistenceOn = value;

                    if (!value)
                    {
                        ClearPersistance();
                    }
                }

            }
        }
        /// <summary>
        /// Only raises a flag. The clearing happens in DrawPersistPoints inside the
        /// render-to-surface scene, because Device.Clear acts on whichever target is current, and
        /// there that is the persistence surface.
        /// </summary>
        public void ClearPersistance()
        {
            lock (m_PersistLock)
            {
                m_ShouldClearPersitance = true;
            }
        }

        public bool GetRefLine1Active(string channel)
        {
            return m_Channels[channel].Refline1Active;
        }

        public void SetRefline1Active(string channel, bool active)
        {
            m_Channels[channel].Refline1Active = active;
        }

        public bool GetRefLine2Active(string channel)
        {
            return m_Channels[channel].Refline2Active;
        }

        public void SetRefline2Active(string channel, bool active)
        {
            m_Channels[channel].Refline2Active = active;
        }


        public void SetRefLine1Position(string channel, int? pos)
        {
            m_Channels[channel].Refline1Position = pos;
        }

        public void SetRefLine2Position(string channel, int? pos)
        {
            m_Channels[channel].Refline2Position = pos;
        }

        /// <summary>
        /// Returns int.MinValue when the channel has no level (NaN); otherwise returns the pixel
        /// row from GetPositionAtPower using the channel's scale and center, clamped to the plot.
        /// </summary>
        public int GetRefLine1Position(string channel)
        {

            var chan = m_Channels[channel];

            if (float.IsNaN(chan.Refline1Level))
            {
                return int.MinValue;
            }
            var viewport = this.Device.Viewport;
            return GetPositionAtPower(chan.Refline1Level, chan.VerticalScale, chan.VerticalCenter, viewport.Height);
        }

        public int GetRefLine2Position(string channel)
        {
            var chan = m_Channels[channel];

            if (float.IsNaN(chan.Refline2Level))
            {
                return int.MinValue;
            }
            var viewport = this.Device.Viewport;

            return GetPositionAtPower(chan.Refline2Level, chan.VerticalScale, chan.VerticalCenter, viewport.Height);
        }
        public bool TriggerLevelValid { get; set; }
        public string TrigChannel { get; set; }
        public bool TriggerControlSelected { get; set; }
        public float TriggerHorizontal { get; set; }

        public float TriggerLevel { get; set; }

        public PwrSnsrTriggerStatusEnum TriggerStatus { get; set; }

        public Color GridColor { get; set; }
        public Color BackColor { get; set; }
        public Color CrosshairColor { get; set; }
        public Color BorderColor { get; set; }
        public Color MarkerColor { get; set; }
        public Color ActiveMarkerColor { get; set; }

        /// <summary>
        /// Half the span, 0.99 by default: the plot's extent from its center to an edge in device
        /// coordinates.
        /// </summary>
        public float XScaleFactor { get { return m_xSpan * 0.5f; } }

        public float YScaleFactor { get { return m_ySpan * 0.5f; } }
        #endregion

        #region Methods


        public ChannelInfo GetChannel(string name)
        {
            return m_Channels[name];
        }

        /// <summary>
        /// Turns off the per-sample persistence map for every channel added here, so
        /// ChannelInfo.TraceData assignments skip that accumulation for graph channels. A duplicate
        /// name throws.
        /// </summary>
        public void AddChannel(ChannelInfo channel)
        {
            channel.UsePersistanceMap = false;
            m_Channels.Add(channel.Name, channel);
        }

        public void RemoveChannels()
        {
            m_Channels.Clear();
        }

        public void RemoveChannel(string channelName)
        {
            m_Channels.Remove(channelName);
        }

        /// <summary>
        /// Assigning a device sets Dirty, so the next Render rebuilds all device resources against
        /// it.
        /// </summary>
        public Device Device
        {
            get
            {
                return m_Device;
            }
            set
            {
                m_Device = value;
                Dirty = true;
            }
        }

        /// <summary>
        /// Flags a full resource rebuild for the next Render.
        /// </summary>
        void m_Device_DeviceReset(object sender, EventArgs e)
        {
            Dirty = true;
        }

        /// <summary>
        /// Flags a rebuild and sets Cancel, telling the sender to skip its default resize handling.
        /// </summary>
        void m_Device_DeviceResizing(object sender, CancelEventArgs e)
        {
            Dirty = true;
            e.Cancel = true;
        }
        bool Dirty { get; set; }
        public float TraceWidth { get; set; }
        
        public int VerticalDivisionCount { get; set; }
        public int HorizontalDivisionCount { get; set; }
        
        public bool ShowTimeZoom { get; set; }

        public int TimeZoomPos1
        {
            get
            {
                return CalculateXPosition(m_TimeZoomPos1);
            }
            set
            {
                m_TimeZoomPos1 = CalculateXPercent(value);
            }
        }
        public int TimeZoomPos2
        {
            get
            {
                return CalculateXPosition(m_TimeZoomPos2);
            }
            set
            {
                m_TimeZoomPos2 = CalculateXPercent(value);
            }
        }

        public bool ShowSelectionBox { get; set; }
        public Point SelectionCorner1 { get; set; }
        public Point SelectionCorner2 { get; set; }

        /// <summary>
        /// Maps a fraction of plot width to a pixel x clamped to [xStart, xEnd]. With a 1000-pixel
        /// viewport, xStart = (1000 − 990)·0.5 = 5 and xEnd = 995, so 0.1 gives round(0.1·990) + 5
        /// = 104.
        /// </summary>
        private int CalculateXPosition(float graphPercent)
        {
            var viewport = this.Device.Viewport;
            double xStart = (viewport.Width - (m_xSpan * viewport.Width * 0.5f)) * 0.5f;

            var xEnd = viewport.Width - xStart;
            return (int)(Math.Min(Math.Max(Math.Round(graphPercent * (xEnd - xStart)) + xStart, xStart), xEnd));
        }

        /// <summary>
        /// Inverse of CalculateXPosition: (x − xStart)/(xEnd − xStart), clamped at 0 below and 100
        /// above. In the same example, 104 gives (104 − 5)/990 = 0.1, and a pixel left of the plot
        /// gives 0.
        /// </summary>
        float CalculateXPercent(int XCoordinate) 
        {
            var viewport = this.Device.Viewport;
            double xStart = (viewport.Width - (m_xSpan * viewport.Width * 0.5f)) * 0.5f;

            var xEnd = viewport.Width - xStart;
            return (float)(Math.Min(Math.Max((XCoordinate / (xEnd - xStart) - (xStart / (xEnd - xStart))), 0), 100));
        }

        /// <summary>
        /// Vertical counterpart of CalculateXPosition, with the span taken as yStart − yEnd and the
        /// result clamped to [yStart, yEnd].
        /// </summary>
        private int CalculateYPosition(float graphPercent)
        {
            var viewport = this.Device.Viewport;
            double yStart = (viewport.Height - (m_ySpan * viewport.Height * 0.5f)) * 0.5f;

            var yEnd = viewport.Height - yStart;
            return (int)(Math.Min(Math.Max(Math.Round(graphPercent * (yStart - yEnd)) + yStart, yStart), yEnd));
        }

        /// <summary>
        /// Fraction of plot height measured from the top. With a 500-pixel viewport, yStart = 2.5
        /// and yEnd = 497.5, so y = 250 gives (250 − 2.5)/495 = 0.5. GetPowerAtPosition builds on
        /// this.
        /// </summary>
        public float CalculateYPercent(int YCoordinate)
        {
            var viewport = this.Device.Viewport;
            double yStart = (viewport.Height - (m_ySpan * viewport.Height * 0.5f)) * 0.5f;

            var yEnd = viewport.Height - yStart;
            return (float)(Math.Min(Math.Max((YCoordinate / (yEnd - yStart) - (yStart / (yEnd - yStart))), 0), 100));
        }

        /// <summary>
        /// Sets the defaults: 8 vertical and 10 horizontal divisions, both markers enabled but not
        /// active, colors from Settings, TraceWidth 2, and the trigger on "CH1" at level 0 and
        /// halfway across. It reruns whenever a color setting changes, so values a caller set for
        /// any of these are reset then.
        /// </summary>
        protected void Initialize()
        {
            Marker1Active = false;
            Marker2Active = false;
            VerticalDivisionCount = 8;            
            HorizontalDivisionCount = 10;
            Marker1Enabled = true;
            Marker2Enabled = true;
            Marker1Active = false;
            Marker2Active = false;
            var propSet = Settings.Default;
            GridColor = propSet.GridColor;
            BackColor = propSet.BackColor;
            CrosshairColor = propSet.CrosshairColor;
            BorderColor = propSet.BorderColor;
            MarkerColor = propSet.MarkerColor;
            ActiveMarkerColor = propSet.ActiveMarkerColor;            
            TraceWidth = 2;
            TrigChannel = "CH1";

            TriggerControlSelected = false;
            TriggerHorizontal = 0.5f;
            TriggerLevel = 0.0f;
        }

        /// <summary>
        /// Disposes and swallows any exception, so one failing resource does not stop the rest of
        /// the Dirty rebuild.
        /// </summary>
        private void DisposeIfPossible(IDisposable obj)
        {
            if (obj != null)
            {
                try
                {
                    obj.Dispose();
                }
                catch { }
            }
        }

        /// <summary>
        /// Lazily creates a viewport-sized premultiplied-ARGB bitmap cleared to transparent. The
        /// Dirty rebuild disposes it and sets it to null, so it is recreated at the new size.
        /// </summary>
        private Bitmap PersistenceBmp
        {
            get
            {
                if (m_PersistBmp == null)
                {
                    m_PersistBmp = new Bitmap(Device.Viewport.Width, Device.Viewport.Height, PixelFormat.Format32bppPArgb);
                    using (var gfx = System.Drawing.Graphics.FromImage(m_PersistBmp))
                    {
                        gfx.Clear(Color.Transparent);
                    }
                }
                return m_PersistBmp;
            }
        }

        /// <summary>
        /// Draws one frame. The draw order sets the layering: each step paints over the earlier
        /// ones, and DrawBorderline comes last so it masks anything that spilled into the margins.
        /// Exceptions during drawing are swallowed, but EndScene and Present still run, and the
        /// persistence texture is updated afterwards for use in the next frame.
        /// </summary>
        public void Render(Control control)
        {
            if (Dirty)
            {

                // Invoke runs the rebuild on the control's thread and blocks until it finishes.
                // Every device resource is disposed and recreated; if any step throws, the
                // exception is swallowed and Dirty stays true, so the next Render tries again.
                control.Invoke(new Action(() =>
                {
                   try
                    {
                        // Forces DrawTriggerIndicators to rebuild its rotated arrow texture on the
                        // new device.
                        m_OldTrigAngle = float.NaN;
                        DisposeIfPossible(m_markerfont);
                        DisposeIfPossible(m_ChInfoFont);
                        DisposeIfPossible(m_Line);
                        DisposeIfPossible(m_SelectionLine);
                        DisposeIfPossible(m_ArrowSprite);
                        DisposeIfPossible(m_TrigSprite);
                        DisposeIfPossible(m_TrigTexture);
                        DisposeIfPossible(m_TrigTextureOpaque);
                        DisposeIfPossible(m_PersistBmp);
                        DisposeIfPossible(m_PersistRenderToSurface);
                        DisposeIfPossible(m_PersistTexture);
                        DisposeIfPossible(m_PersistSurface);

                        // Setting it to null lets PersistenceBmp recreate the bitmap at the
                        // current viewport size.
                        m_PersistBmp = null;

                        // Font height is 4% of the control height but at least 20 pixels: a
                        // 400-pixel control gives 16, raised to 20, and a 1000-pixel control gives
                        // 40.
                        FontDescription desc = new FontDescription
                        {
                            Height = Math.Max(20, (int)(0.04 * control.Height)),
                            Italic = false,
                            CharacterSet = FontCharacterSet.Ansi,
                            FaceName = "Tahoma",
                            MipLevels = 0,
                            OutputPrecision = FontPrecision.TrueType,
                            PitchAndFamily = FontPitchAndFamily.Default,
                            Quality = FontQuality.ClearType,
                            Weight = FontWeight.Normal

                        };

                        m_markerfont = new Font(Device, desc);                        
                        m_ChInfoFont = new Font(Device, desc);

                        // The persistence target and texture match the viewport size and use a
                        // float RGBA format; the level-0 surface taken next is what BeginScene
                        // renders into.
                        m_PersistRenderToSurface = new RenderToSurface(Device, Device.Viewport.Width, Device.Viewport.Height, Format.A32B32G32R32F,false,Format.Unknown);
                        m_PersistTexture = new Texture(Device, Device.Viewport.Width, Device.Viewport.Height, 1, Usage.RenderTarget, Format.A32B32G32R32F, Pool.Default);

                        m_PersistSurface = m_PersistTexture.GetSurfaceLevel(0);   
                        
                        // Rebuilds the grid dots for the new viewport size and the current
                        // GridColor.
                        MakePointBuffer();
                                        
                        m_Device.SetRenderState(RenderState.VertexBlend, 0);
                        m_Device.SetRenderState<FillMode>(RenderState.FillMode, FillMode.Solid);
                        m_Device.SetRenderState<ZBufferType>(RenderState.ZEnable, ZBufferType.DontUseZBuffer);
                        m_Device.SetRenderState(RenderState.Lighting, false);
                        m_Device.SetRenderState<Cull>(RenderState.CullMode, Cull.None);
                        m_Device.SetRenderState(RenderState.AntialiasedLineEnable, true);
                        m_Device.SetRenderState(RenderState.DitherEnable, true);

                        Device.SetRenderState(RenderState.PatchEdgeStyle, 1);
                        Device.SetRenderState<ShadeMode>(RenderState.ShadeMode, ShadeMode.Gouraud);
                        Device.SetRenderState<VertexBlend>(RenderState.VertexBlend, VertexBlend.Disable);

                        Device.SetRenderState(RenderState.AlphaBlendEnable, true);
                        Device.SetRenderState<Blend>(RenderState.SourceBlend, Blend.SourceColor);
                        Device.SetRenderState<Blend>(RenderState.DestinationBlend, Blend.DestinationColor);
                        Device.SetRenderState(RenderState.MultisampleAntialias, true);

                        // Passes the negated reciprocal viewport width and the reciprocal height
                        // to vertex shader constant register 0.
                        float[] wvp = {        
                            -1.0f / Device.Viewport.Width,       1.0f / Device.Viewport.Height,         0, 0
                        };
                        m_Device.SetVertexShaderConstant(0, wvp);

                        m_Line = new SharpDX.Direct3D9.Line(Device);
                        m_Line.Antialias = true;
                        m_Line.Width = TraceWidth;

                        m_SelectionLine = new SharpDX.Direct3D9.Line(Device);
                        m_SelectionLine.Antialias = true;

                        m_ArrowSprite = new Sprite(Device);
                        m_ArrowImage = (Bitmap)Resources.ResourceManager.GetObject("Arrow");
                        m_ArrowOpaqueImage = (Bitmap)Resources.ResourceManager.GetObject("ArrowOpaque");

                        m_TrigSprite = new Sprite(Device);
                        var temp = (Bitmap)Resources.ResourceManager.GetObject("TrigIndTrans");
                        m_TrigTexture = GetTexture(temp);
                        m_TrigCenter = new RawVector3(temp.Width / 2, temp.Height / 2, 0);
                        var temp2 = (Bitmap)Resources.ResourceManager.GetObject("TrigIndicator");
                        m_TrigTextureOpaque = GetTexture(temp2);
                        m_TrigCenterOpaque = new RawVector3(temp2.Width / 2, temp2.Height / 2, 0);

                        // Cleared only after every resource has been created.
                        Dirty = false;
                    }
                    catch (Exception)
                    {

                    }
                }));
            }
            try
            {
                Device.SetRenderState<ZBufferType>(RenderState.ZEnable, ZBufferType.UseZBuffer);

                Device.Clear(ClearFlags.Target, new RawColorBGRA(BackColor.B, BackColor.G, BackColor.R, BackColor.A), 0, 0);                
                
                Device.SetRenderState<ZBufferType>(RenderState.ZEnable, ZBufferType.UseZBuffer);
                Device.SetRenderState<FillMode>(RenderState.FillMode, FillMode.Solid);

                EnableAlphaBlend();

                Device.BeginScene();
               
                // The envelope goes first so that the grid, traces and overlays are drawn over the
                // filled band; the persistence texture sits just above it.
                DrawEnvelope();
                DrawPersistence();
                DrawGridPoints();
                DrawCrossHairLines();              
                DrawTraces();
                 
                if (ShowSelectionBox)
                {
                    DrawSelectionBox();
                }
                DrawChannelInfo();
                DrawTimeZoomShading();
                DrawTimeZoomLines();
                DrawMarkers();
                DrawReflines();
                DrawTriggerIndicators();
                DrawBorderline();         
            }
            catch
            {
            }
            Device.EndScene();
            Device.Present();
            try
            {                
                // Runs after Present and outside the main scene because it opens its own scene on
                // the persistence surface; what it adds shows up in the next frame through
                // DrawPersistence.
                this.DrawPersistPoints();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws the whole persistence texture over the current frame at z = 1, with the sprite
        /// color's alpha at 239 of 255, so stored traces show at about 94% opacity; the texture
        /// itself is not faded. DoNotModifyRenderState keeps the blend states set by
        /// EnableAlphaBlend.
        /// </summary>
        private void DrawPersistence()
        {
            if (PersistenceOn)
            {
                EnableAlphaBlend(true);
                using (Sprite sprite = new Sprite(Device))
                {

                    sprite.Begin(SpriteFlags.DoNotModifyRenderState);
                    sprite.Draw(m_PersistTexture, new RawColorBGRA(255, 255, 255, 239), null, null, new RawVector3(0, 0, 1));
                    sprite.End();
                    
                }
            }
        }

        /// <summary>
        /// Encodes the bitmap as PNG in memory and loads it as an A8B8G8R8 texture of the same size
        /// in the default pool. Each returned texture belongs to the caller to dispose, and those
        /// held in fields are recreated on rebuild.
        /// </summary>
        private Texture GetTexture(Bitmap bmp)
        {
            using (var ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Png);
                var size = bmp.Size;
                ms.Position = 0;
                return Texture.FromStream(this.Device, ms, size.Width, size.Height, 0, Usage.None, SharpDX.Direct3D9.Format.A8B8G8R8, Pool.Default, SharpDX.Direct3D9.Filter.Default, SharpDX.Direct3D9.Filter.Default, 0);
            }
        }

        /// <summary>
        /// Returns the same bitmap when it is already 32bpp ARGB; otherwise returns a new converted
        /// clone, which the caller then owns.
        /// </summary>
        private static Bitmap ConverBmpTo32bppArgb(Bitmap bmp)
        {
            if (bmp.PixelFormat != PixelFormat.Format32bppArgb)
            {
                bmp = bmp.Clone(new Rectangle(0, 0, bmp.Width, bmp.Height), PixelFormat.Format32bppArgb);
            }
            return bmp;

        }

        /// <summary>
        /// True when (x, y) is within 9 pixels of the last drawn indicator position on both axes.
        /// With the indicator at (400, 120), (409, 111) hits and (410, 120) does not.
        /// </summary>
        public bool TrigPointerHitTest(int x, int y)
        {
            return ((Math.Abs(m_trigx - x) < 10) && (Math.Abs(m_trigy - y) < 10));
        }
            

        /// <summary>
        /// Places the trigger marker using TriggerHorizontal (a fraction of plot width) and
        /// TriggerLevel on the trigger channel's vertical scale. Inside the plot it draws the
        /// trigger sprite. Outside the plot it clamps the position to the edge, moves 10 pixels
        /// inward and draws an arrow rotated by edge. When TriggerLevelValid is true, TrigChannel
        /// must name an existing channel.
        /// </summary>
        protected void DrawTriggerIndicators()
        {


            if (String.IsNullOrEmpty(TrigChannel))
            {
                m_trigx = -100;
                m_trigy = -100;
                return;
            }
            if (!TriggerLevelValid)
            {
                m_trigx = -100;
                m_trigy = -100;
                return;
            }

            var viewport = this.Device.Viewport;
            int outOfRange = 0;

            // Device-coordinate height per power unit. With span 1.98, 8 divisions and 20 per
            // division, each unit is 0.012375, so a level 40 above center sits at 0.495, halfway
            // up the upper half.
            var pixPerVDiv = m_ySpan / VerticalDivisionCount / m_Channels[TrigChannel].VerticalScale;
            var trigHeight = pixPerVDiv * (TriggerLevel - m_Channels[TrigChannel].VerticalCenter);

            // Fraction to device x: 0.5 maps to 0, 0 maps to −0.99 and 1 maps to +0.99.
            float trigLeftInPixels = TriggerHorizontal * (m_xSpan) - m_xSpan * 0.5f;

            // Unclamped position, kept to compute the arrow direction when both axes overflow.
            float oldtrighorz = trigHeight;
            float oldtrigleft = trigLeftInPixels;
            float x = 0.0f, y = 0.0f;

            float angle = 0f;
            // Each overflowing side clamps to the plot edge, adds to outOfRange, shifts the
            // drawing 10 pixels back inside, and picks the angle in radians: 0 for the right edge,
            // π for the left, −π/2 for the top and π/2 for the bottom.
            if (trigLeftInPixels > m_xSpan * 0.5f)
            {
                trigLeftInPixels = m_xSpan * 0.5f;
                outOfRange++;
                x = -10;
            }
            if (trigLeftInPixels < -(m_xSpan * 0.5f))
            {
                trigLeftInPixels = -(m_xSpan * 0.5f);
                outOfRange++;
                angle = 3.14159f;
                x = 10;
            }
            if (trigHeight > m_ySpan * 0.5f)
            {
                trigHeight = m_ySpan * 0.5f;
                outOfRange++;
                y = 10;
                angle = -1.57079f;
            }
            if (trigHeight < -(m_ySpan * 0.5f))
            {
                trigHeight = -(m_ySpan * 0.5f);
                outOfRange++;
                y = -10;
                angle = 1.57079f;
            }

            // Device coordinates to pixels, with y flipped: in an 800 × 500 viewport, (0, 0.495)
            // becomes left 400 and top 500 − 1.495·250 = 126.
            var left = (int)((trigLeftInPixels + 1) * viewport.Width / 2);
            var top = (int)((viewport.Height - (trigHeight + 1) * viewport.Height / 2));


            m_trigx = left;
            m_trigy = top;

            bool aesthetictransition;
            
               // When the trigger control is not selected, the translucent images are drawn with
               // alpha blending; when it is selected, blending is off and the opaque images are
               // used.
               if (!TriggerControlSelected)
                {
                    aesthetictransition = true;                
                    EnableAlphaBlend();
                }
                else
                {
                    aesthetictransition = false;
                    Device.SetRenderState(RenderState.AlphaBlendEnable, false);
                }
            

            if (outOfRange > 0)
            {
                // When both axes overflowed, the angle comes from the clamp displacement instead.
                // For a trigger beyond the top-right corner by equal amounts, atan2 of a negative
                // and a positive value gives −45°, between the right (0°) and top (−90°) angles.
                if (outOfRange > 1)
                {
                    angle = (float)Math.Atan2(-(oldtrighorz - trigHeight), (oldtrigleft - trigLeftInPixels));
                }
                // Converted from radians to degrees before the image is rotated.
                angle *= 180f / (float)Math.PI;

                // The rotated texture is cached and rebuilt only when the angle, the blending mode
                // or the center changes, or when no texture exists yet.
                if ((m_OldTrigAngle != angle) || m_arrowtexture == null || m_arrowCent.Z == -1 || (!m_oldArrowCent.Equals(m_arrowCent))  || (m_OldAlphaBlend != aesthetictransition))
                {
                    DisposeIfPossible(m_arrowtexture);
                    m_OldAlphaBlend = aesthetictransition;

                    if (aesthetictransition)
                    {
                        using (var rotimage = Util.RotateImage(m_ArrowImage, angle))
                        {
                            m_arrowtexture = GetTexture(rotimage);
                            m_arrowCent = new RawVector3(rotimage.Width / 2, rotimage.Height / 2, 0);
                        }
                    }
                    else
                    {
                        using (var rotimage = Util.RotateImage(m_ArrowOpaqueImage, angle))
                        {
                            m_arrowtexture = GetTexture(rotimage);
                            m_arrowCent = new RawVector3(rotimage.Width / 2, rotimage.Height / 2, 0);
                        }
                    }
                    m_OldTrigAngle = angle;
                    m_oldArrowCent = m_arrowCent;
                }

               
                m_ArrowSprite.Begin(SpriteFlags.DoNotModifyRenderState);

                m_ArrowSprite.Draw(m_arrowtexture, new RawColorBGRA(255, 255, 255, 255), null,
                    m_arrowCent, new RawVector3(left + x, top + y, 0));

                m_ArrowSprite.End();
                // The stored hit-test position includes the 10-pixel inward shift, so it matches
                // where the arrow is drawn.
                m_trigx = left + (int)x;
                m_trigy = top + (int)y;
            }
            else
            {
                Texture texture;
                RawVector3 center;
                if (aesthetictransition)
                {
                    texture = m_TrigTexture;
                    center = m_TrigCenter;
                }
                else
                {
                    texture = m_TrigTextureOpaque;
                    center = m_TrigCenterOpaque;
                }
                m_TrigSprite.Begin(SpriteFlags.DoNotModifyRenderState);

                m_TrigSprite.Draw(texture, new RawColorBGRA(255, 255, 255, 255), null,
                 center, new RawVector3(left + x, top + y, 0));

                m_TrigSprite.End();
                m_trigx = left + (int)x;
                m_trigy = top + (int)y;
            }
            // Leaves alpha blending off for the draw steps that follow.
            Device.SetRenderState(RenderState.AlphaBlendEnable, false);
        }

        /// <summary>
        /// Draws a dashed outline between the two corner points, closing the loop by repeating the
        /// first corner as the fifth vertex; each bit of Pattern turns a run of line pixels on or
        /// off. A background whose R+G+B exceeds 450 counts as light and switches the box from
        /// WhiteSmoke to DarkGray: white (765) qualifies, while gray 128,128,128 (384) does not.
        /// </summary>
        protected void DrawSelectionBox()
        {
            m_SelectionLine.Width = 1.25f;
            var c1x = SelectionCorner1.X;
            var c2x = SelectionCorner2.X;
            var c1y = SelectionCorner1.Y;
            var c2y = SelectionCorner2.Y;


            m_SelectionLine.Antialias = false;            
            m_SelectionLine.Pattern = 0x0f0f0f0f;
            m_SelectionLine.PatternScale = 0.5f;
            RawVector2[] selBox = new RawVector2[] { new RawVector2(c1x, c1y), new RawVector2(c1x, c2y), new RawVector2(c2x, c2y), new RawVector2(c2x, c1y), new RawVector2(c1x, c1y) };
            var selColor = Color.WhiteSmoke;
            if (BackColor.R + BackColor.B + BackColor.G > 450)
            {
                selColor = Color.DarkGray;
            }
            m_SelectionLine.Draw(selBox, ConvertSystemColor(selColor));
        }

        /// <summary>
        /// Fills the band between each channel's min and max series. Channels go in ascending
        /// ZOrder, so higher values paint on top. The band is a triangle strip that alternates min
        /// and max vertices, and a NaN in either series ends the current strip so gaps stay
        /// unfilled.
        /// </summary>
        protected void DrawEnvelope()
        {
            
            EnableAlphaBlend();
            var sortedChannels = m_Channels.Values.ToList();

            sortedChannels.Sort((x, y) =>
                                {
                                    if (x.ZOrder > y.ZOrder)
                                    {
                                        return 1;
                                    }
                                    if (x.ZOrder < y.ZOrder)
                                    {
                                        return -1;
                                    }
                                    return 0;
                                }
                );

            foreach (var chan in sortedChannels)
            {
                if (chan.ChannelIsOn && chan.IsEnvelopeOn)
                {
                    var buff = chan.TraceData;
                    if (buff.MinSeries != null && buff.MaxSeries != null)
                    {                      
                        var fillStrips = new List<List<CustomVertex.VertexPositionColor>>();
                        CustomVertex.VertexPositionColor[] minPoints = new CustomVertex.VertexPositionColor[buff.MinSeries.Length];
                        CustomVertex.VertexPositionColor[] maxPoints = new CustomVertex.VertexPositionColor[buff.MaxSeries.Length];
                        CustomVertex.VertexPositionColor[] j;

                        // Both series use the same scale and center as the traces; NaN samples
                        // keep NaN heights, which the loop below uses to split strips.
                        CreateTraceVectors(buff.MinSeries, chan.MinColor, chan.VerticalScale, chan.VerticalCenter, ref minPoints, out j);
                        CreateTraceVectors(buff.MaxSeries, chan.MaxColor, chan.VerticalScale, chan.VerticalCenter, ref maxPoints, out j);

                        // Edge colors are derived from the average color. The max edge averages
                        // its saturation with the background's and takes 80% of its luminosity;
                        // the min edge takes 70% luminosity. Both get alpha 207.
                        HSLColor maxEdgeColor = new HSLColor(chan.AvgColor);
                        HSLColor backgroundColor = new HSLColor(BackColor);

                        maxEdgeColor.Saturation = (maxEdgeColor.Saturation + backgroundColor.Saturation) / 2.0 % 360;
                        maxEdgeColor.Luminosity = maxEdgeColor.Luminosity * 0.8f;

                        HSLColor minEdgeColor = new HSLColor(chan.AvgColor);
                        minEdgeColor.Luminosity *= 0.7f;

                        var maxcol = (Color)maxEdgeColor;
                        var mincol = (Color)minEdgeColor;

                        maxcol = Color.FromArgb(207, maxcol.R, maxcol.G, maxcol.B);
                        mincol = Color.FromArgb(207, mincol.R, mincol.G, mincol.B);

                        fillStrips.Add(new List<CustomVertex.VertexPositionColor>());  
                                                                                    
                        // maxPoints is indexed with the min index, so MaxSeries must be at least
                        // as long as MinSeries. Example: samples 0–4 with a NaN at index 2 give
                        // the strips [min0, max0, min1, max1] and [min3, max3, min4, max4].
                        for (int i = 0; i < minPoints.Length; i++)
                        {
                            if (float.IsNaN(minPoints[i].Position.Y) || float.IsNaN(maxPoints[i].Position.Y)) {
                                if (fillStrips.Last().Count() > 0) {
                                    fillStrips.Add(new List<CustomVertex.VertexPositionColor>());  
                                }
                                continue;
                            }

                            minPoints[i].Color = mincol;
                            maxPoints[i].Color = maxcol;                           
                            fillStrips.Last().Add(minPoints[i]);
                            fillStrips.Last().Add(maxPoints[i]);                                                       
                        }

                        Device.SetRenderState<FillMode>(RenderState.FillMode, FillMode.Solid);
                        EnableAlphaBlend();
                        
                        Device.VertexFormat = (VertexFormat.Position | VertexFormat.Diffuse);

                        foreach (var line in fillStrips)
                        {
                            // A strip of n vertices holds n − 2 triangles. A strip from a single
                            // sample has only two vertices, forms no triangle and is skipped.
                            if (line.Count > 2)
                            {
                                Device.DrawUserPrimitives(SharpDX.Direct3D9.PrimitiveType.TriangleStrip, line.Count - 2, line.ToArray());
                            }
                        }

                        // Edge lines are darker again, at 75% of the fill luminosity.
                        maxEdgeColor.Luminosity = maxEdgeColor.Luminosity * 0.75d;
                        minEdgeColor.Luminosity = minEdgeColor.Luminosity * 0.75d;
                        maxcol = (Color)maxEdgeColor;
                        mincol = (Color)minEdgeColor;

                            maxcol = Color.FromArgb(207, maxcol.R, maxcol.G, maxcol.B);
                            mincol = Color.FromArgb(207, mincol.R, mincol.G, mincol.B);

                            // The max edge is outlined only when ShowMax is off; when ShowMax is
                            // on, DrawTraces draws the max series itself in MaxColor. The min edge
                            // below follows the same rule.
                            if (!(chan.ShowMax))
                            {
                                if (buff.MaxSeries.Length > 0)
                                {
                                    var tracVertices = ConvertForLine(maxPoints);
                                    var tracesToDraw = CreateDisjointedTrace(tracVertices);

                                    m_Line.Width = TraceWidth;
                                    for (int i = 0; i < tracesToDraw.Length; i++)
                                    {
                                        if (tracesToDraw[i].Length >= 2)
                                        {
                                            EnableAlphaBlend(true);
                                            m_Line.Draw(tracesToDraw[i], ConvertSystemColor(maxcol));

                                        }
                                    }
                                }
                            }
                            if (!(chan.ShowMin))
                            {
                                if (buff.MinSeries.Length > 0)
                                {
                                    var tracVertices = ConvertForLine(minPoints);
                                    var tracesToDraw = CreateDisjointedTrace(tracVertices);

                                    m_Line.Width = TraceWidth;
                                    for (int i = 0; i < tracesToDraw.Length; i++)
                                    {
                                        if (tracesToDraw[i].Length >= 2)
                                        {
                                            EnableAlphaBlend(true);
                                            m_Line.Draw(tracesToDraw[i], ConvertSystemColor(mincol));

                                        }
                                    }
                                }
                            }
                            EnableAlphaBlend();
                    }
                }
            }
        }
        
        /// <summary>
        /// Plots every value stored in the channel's PersistMap as a point. Column i maps to x =
        /// i·XInc − 0.99 with XInc = 1.98/(columns − 1), and each value's height is clamped to the
        /// plot. On a light background the color is darkened. Nothing is drawn when no points
        /// result, and fill mode is restored to Solid afterwards.
        /// </summary>
        protected void DrawPersistedTraces(ChannelInfo chan)
        {
            Device.SetRenderState<FillMode>(RenderState.FillMode, FillMode.Point);

            Device.VertexFormat = (VertexFormat.Position | VertexFormat.Diffuse);
            List<CustomVertex.VertexPositionColor> persistPoints = new List<CustomVertex.VertexPositionColor>();
            int MaxTrace = chan.PersistMap.Count;
            var XInc = m_xSpan / (MaxTrace - 1);
            var pixPerVDiv = m_ySpan / VerticalDivisionCount / chan.VerticalScale;

            var color = chan.AvgColor;
            if (BackColor.R + BackColor.B + BackColor.G > 450)
            {
                color = ControlPaint.Dark(chan.AvgColor);
            }
            int argbClr = color.ToArgb();

            var curMap = chan.PersistMap;

            for (int i = 0; i < curMap.Count; ++i)
            {
                 var buff = curMap[i];

                    if (chan.ChannelIsOn)
                    {
                        for (int j = 0; j < buff.Count; ++j)
                        {
                            var val = buff[j];
                            var horizPos = i * XInc - m_xSpan * 0.5f;

                            var height = ((pixPerVDiv * (val - chan.VerticalCenter)));

                            if (height > m_ySpan * 0.5f)
                            {
                                height = m_ySpan * 0.5f;
                            }
                            else if (height < -(m_ySpan * 0.5f))
                            {
                                height = -(m_ySpan * 0.5f);
                            }                            
                            
                            persistPoints.Add(new CustomVertex.VertexPositionColor(horizPos, height, 1.0f, argbClr));
                        }
                    }
            }

            if (persistPoints.Count == 0)
            {
                return;
            }

            EnableAlphaBlend(true);
            Device.SetRenderState<FillMode>(RenderState.FillMode, FillMode.Point);
            Device.DrawUserPrimitives(SharpDX.Direct3D9.PrimitiveType.PointList, persistPoints.Count, persistPoints.ToArray());
            Device.SetRenderState(RenderState.PointScaleEnable, false);
            Device.SetRenderState<FillMode>(RenderState.FillMode, FillMode.Solid);            
            Device.VertexFormat = (VertexFormat.Position | VertexFormat.Diffuse);
            Device.SetRenderState(RenderState.PointScaleEnable, false);
        }

        /// <summary>
        /// Software path for persistence. For each channel that is on, has persistence enabled and
        /// has captured traces, it copies and clears that channel's list, converts every segment to
        /// PointF and passes it to SoftwarePulseGraph.DrawPersistTrace along with PersistenceBmp.
        /// </summary>
        private void DrawPersistTracesToBmp()
        {
            foreach (var chan in m_Channels.Values)
            {
                List<RawVector2[][]> tmpTrace;
                if (chan.ChannelIsOn && chan.PersistenceOn && m_PersistedTraceData.TryGetValue(chan.Name,out tmpTrace))
                {
                    List<RawVector2[][]> persistTrace;
                    lock (m_PersistLock)
                    {
                        // Copying under the lock lets DrawTraces keep adding while the copy is
                        // drawn outside the lock.
                        persistTrace = new List<RawVector2[][]>(tmpTrace);
                        tmpTrace.Clear();
                    }

                    for (int j = 0; j < persistTrace.Count; j++)
                    {
                        var v = persistTrace[j];
                        PointF[][] points = new PointF[v.Length][];
                        for (int i = 0; i < v.Length; i++)
                        {
                            points[i] = new PointF[v[i].Length];
                            for (int k = 0; k < v[i].Length; k++)
                            {
                                points[i][k] = new PointF(v[i][k].X, v[i][k].Y);
                            }
                        }

                        SoftwarePulseGraph.DrawPersistTrace(this, PersistenceBmp, points , chan);
                    }
                }
            }
        }

        /// <summary>
        /// Line-based counterpart of DrawPersistPoints. Inside a scene on the persistence surface
        /// it applies any pending clear; then, while capturing, it draws each channel's captured
        /// segments as lines at 1.5× luminosity and empties the captures. The finally block
        /// restores antialiasing and always closes the scene.
        /// </summary>
        private void DrawPersistLines()
        {
            try
            {
                m_PersistRenderToSurface.BeginScene(m_PersistSurface, Device.Viewport);

                if (m_ShouldClearPersitance)
                {
                    Device.Clear(ClearFlags.Target, new RawColorBGRA(0, 0, 0, 0), 1, 0);
                    m_PersistedTraceData.Clear();	
                    
                    m_ShouldClearPersitance = false;
                }

                if (this.CapturePersistanceTraces || SingleSweepCalled)
                {
                    Device.SetRenderState(RenderState.AlphaTestEnable, true);
                    EnableAlphaBlend(true);

                    Device.SetRenderState<Blend>(RenderState.SourceBlend, Blend.SourceAlpha);
                    Device.SetRenderState<Blend>(RenderState.DestinationBlend, Blend.SourceAlpha);                    

                    var sortedChannels = this.m_Channels.Values.ToList();

                    m_Line.Antialias = false;
                    m_Line.Width = TraceWidth;

                    if (SingleSweepCalled)
                    {
                        // Stays true only while nothing has been captured; once a sweep's data is
                        // present, this pass draws it and turns single-sweep capture off.
                        SingleSweepCalled = m_PersistedTraceData.Count == 0;
                    }


                    foreach (var chan in sortedChannels)
                    {
                        HSLColor persistColor = new HSLColor(chan.AvgColor);
                        persistColor.Luminosity *= 1.5;

                        // Masking with 0xcfffffff clears two bits of the alpha byte, so 255
                        // becomes 207, about 81% opacity.
                        int persistCol = (int)((((Color)persistColor).ToArgb()) & 0xcfffffff);

                        List<RawVector2[][]> tmpTrace;
                        {
                            if (m_PersistedTraceData.TryGetValue(chan.Name, out tmpTrace))
                            {
                                foreach (var disjoint in tmpTrace)
                                {
                                    for (var i = 0; i < disjoint.Length; i++)
                                    {
                                        if (disjoint[i].Length >= 2)
                                        {
                                            EnableAlphaBlend(true);

                                            m_Line.Draw(disjoint[i], ConvertSystemColor(Color.FromArgb(persistCol)));
                                        }
                                    }                                    
                                }
                                tmpTrace.Clear();
                            }

                        }
                    }
                    m_PersistedTraceData.Clear();
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                m_Line.Antialias = true;
                m_PersistRenderToSurface.EndScene(SharpDX.Direct3D9.Filter.None);
            }

        }

        /// <summary>
        /// Renders the traces captured since the last call into the persistence texture as points.
        /// While capturing or for a single sweep, each captured pixel segment is converted back to
        /// device coordinates and its vertices are drawn; the captured lists are then emptied. The
        /// finally block closes the scene and restores Solid fill and point scaling off, even when
        /// drawing throws.
        /// </summary>
        private void DrawPersistPoints()
        {
            try
            {               
                // Opens a scene on the persistence surface, so the clear below acts on that
                // surface and not on the back buffer.
                m_PersistRenderToSurface.BeginScene(m_PersistSurface, Device.Viewport);

                if (m_ShouldClearPersitance)
                {
                    // Clears to transparent (alpha 0) and drops captures not yet drawn, so no
                    // trace from before the request reaches the texture.
                    Device.Clear(ClearFlags.Target, new RawColorBGRA(255, 255, 255, 0), 1, 0);
                    m_PersistedTraceData.Clear();

                    m_ShouldClearPersitance = false;
                }

                if (this.CapturePersistanceTraces || SingleSweepCalled)
                {
                    EnableAlphaBlend(true);

                    Device.SetRenderState<FillMode>(RenderState.FillMode, FillMode.Point);


                    Device.VertexFormat = (VertexFormat.Position | VertexFormat.Diffuse);

                    var sortedChannels = this.m_Channels.Values.ToList();


                    if (SingleSweepCalled)
                    {
                        SingleSweepCalled = m_PersistedTraceData.Count == 0;
                    }

                    // One random horizontal offset of up to ±0.002 device units per pass, about ±1
                    // pixel at 1000 pixels wide, shared by all points of that pass.
                    var randomXOffset = RandomUtil.NextFloat(m_Rand, -1f, 1f) * .002f;
                    const float randomYOffset = 0.0f;



                    foreach (var chan in sortedChannels)
                    {
                        var color = chan.AvgColor;
                        if (BackColor.R + BackColor.B + BackColor.G > 450)
                        {
                            color = ControlPaint.Dark(chan.AvgColor);
                        }
                        // Luminosity ×1.5 and saturation ×0.75, then alpha 207 through the mask,
                        // so stored traces appear as a lighter, paler version of the channel
                        // color.
                        HSLColor persistColor = new HSLColor(color);
                        persistColor.Luminosity *= 1.5;
                        persistColor.Saturation *= 0.75;

                       int persistCol = (int)((((Color)persistColor).ToArgb()) & 0xcfffffff);

                       List<RawVector2[][]> tmpTrace;
                        {
                            if (m_PersistedTraceData.TryGetValue(chan.Name, out tmpTrace))
                            {
                                foreach (var disjoint in tmpTrace)
                                {
                                    for (var i = 0; i < disjoint.Length; i++)
                                    {
                                        if (disjoint[i].Length >= 2)
                                        {
                                            var points = new List<CustomVertex.VertexPositionColor>();

                                            foreach (var point in disjoint[i])
                                            {
                                                // Captured segments are in pixels (from
                                                // ConvertForLine), so they are mapped back to device
                                                // coordinates for DrawUserPrimitives.
                                                var viewpoint = ConvertPixelPointToViewportPoint(point.X, point.Y);

                                                points.Add(new CustomVertex.VertexPositionColor(viewpoint.X + randomXOffset, viewpoint.Y + randomYOffset, 1.0f, persistCol));
                                            }
                                            // Unbinds any texture left by sprite drawing so the
                                            // points use only their vertex color.
                                            Device.SetTexture(0, null);

                                            EnableAlphaBlend(true);


                                            Device.SetRenderState<FillMode>(RenderState.FillMode, FillMode.Point);
                                                
                                            Device.DrawUserPrimitives(SharpDX.Direct3D9.PrimitiveType.PointList, points.Count, points.ToArray());
                                            
                                        }
                                    }                                 
                                    

                                }
                                tmpTrace.Clear();
                            }

                        }
                    }
                    m_PersistedTraceData.Clear();
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                m_PersistRenderToSurface.EndScene(SharpDX.Direct3D9.Filter.None);
                Device.SetRenderState<FillMode>(RenderState.FillMode, FillMode.Solid);
                Device.VertexFormat = (VertexFormat.Position | VertexFormat.Diffuse);
                Device.SetRenderState(RenderState.PointScaleEnable, false);

            }

        }

    
        /// <summary>
        /// Draws each channel's average, max and min lines in ascending ZOrder. The average is
        /// built even when only persistence is on, because captured persistence traces come from
        /// it, but it is drawn only when ShowAvg is set. Line colors have their alpha masked by
        /// 0xbf, so 255 becomes 191.
        /// </summary>
        protected void DrawTraces()
        {
            EnableAlphaBlend(true);
            var sortedChannels = m_Channels.Values.ToList();

            sortedChannels.Sort((x, y) =>
                {
                    if (x.ZOrder > y.ZOrder)
                    {
                        return 1;
                    }
                    if (x.ZOrder < y.ZOrder)
                    {
                        return -1;
                    } return 0;
                }
                );
            m_Line.Antialias = true;
            foreach (var chan in sortedChannels)
            {
                Device.SetRenderState<FillMode>(RenderState.FillMode, FillMode.Solid);

                Device.VertexFormat = (VertexFormat.Position | VertexFormat.Diffuse);
                if (chan.ChannelIsOn)
                {
                    var buff = chan.TraceData;
                    if (chan.PersistenceOn || chan.ShowAvg)
                    {
                        if (buff.AvgSeries.Length > 0)
                        {
                            CustomVertex.VertexPositionColor[] tracePoints = new CustomVertex.VertexPositionColor[0];
                            CustomVertex.VertexPositionColor[] tracePoints2 = new CustomVertex.VertexPositionColor[buff.AvgSeries.Length];
                            // tracePoints receives isolated single samples, which
                            // CreateTraceVectors stretches into short segments; they are also
                            // drawn as points below.
                            CreateTraceVectors(buff.AvgSeries, chan.AvgColor, chan.VerticalScale, chan.VerticalCenter, ref tracePoints2, out tracePoints);
                            var tracVertices = ConvertForLine(tracePoints2);
                            var tracesToDraw = CreateDisjointedTrace(tracVertices);
                            
                            if (chan.PersistenceOn)
                            {
                                // Stores this frame's segments for DrawPersistPoints. Keeping the
                                // arrays works because CreateDisjointedTrace returns new arrays,
                                // while the ConvertForLine buffer it read from is overwritten on
                                // the next call.
                                if (CapturePersistanceTraces || SingleSweepCalled)
                                {
                                    lock (m_PersistLock)
                                    {
                                        List<RawVector2[][]> tempList;
                                        if (m_PersistedTraceData.TryGetValue(chan.Name, out tempList))
                                        {
                                            tempList.Add(tracesToDraw);
                                        }
                                        else
                                        {
                                            List<RawVector2[][]> tracevects = new List<RawVector2[][]>();

                                            tracevects.Add(tracesToDraw);

                                            m_PersistedTraceData.Add(chan.Name, tracevects);
                                        }
                                    }
                                }                                
                            }

                            if (chan.ShowAvg)
                            {
                                m_Line.Width = TraceWidth;

                                var argbColor = (int)(chan.AvgColor.ToArgb() & 0xbfffffff);
                                for (int i = 0; i < tracesToDraw.Length; i++)
                                {
                                    if (tracesToDraw[i].Length >= 2)
                                    {
                                    
                                        EnableAlphaBlend(true);
                                    
                                        m_Line.Draw(tracesToDraw[i], ConvertSystemColor(Color.FromArgb(argbColor)));
                                    }
                                }

                                if (tracePoints.Length > 0)
                                {
                                    Device.SetRenderState<FillMode>(RenderState.FillMode, FillMode.Point);
                                    m_Device.SetRenderState(RenderState.PointScaleEnable, true);
                                    // Draws the isolated samples as scaled points, then turns
                                    // point scaling off and sets fill mode back to Solid for the
                                    // lines that follow.
                                    Device.SetRenderState(RenderState.PointSize, 0.0035f);

                                    Device.DrawUserPrimitives(SharpDX.Direct3D9.PrimitiveType.PointList, tracePoints.Length, tracePoints);

                                    m_Device.SetRenderState(RenderState.PointScaleEnable, false);
                                    Device.SetRenderState<FillMode>(RenderState.FillMode, FillMode.Solid);

                                    Device.VertexFormat = (VertexFormat.Position | VertexFormat.Diffuse);

                                }
                            }
                        }
                    }
                    if (chan.ShowMax && buff.MaxSeries != null && buff.MaxSeries.Length > 0)
                    {

                        var argbColor = (int)(chan.MaxColor.ToArgb() & 0xbfffffff);

                        CustomVertex.VertexPositionColor[] dummy = new CustomVertex.VertexPositionColor[0];
                        CustomVertex.VertexPositionColor[] tracePoints = new CustomVertex.VertexPositionColor[buff.MaxSeries.Length];
                        // The vertex color passed here does not reach the line: ConvertForLine
                        // keeps only positions, and m_Line uses argbColor.
                        CreateTraceVectors(buff.MaxSeries, chan.AvgColor, chan.VerticalScale, chan.VerticalCenter, ref tracePoints, out dummy);

                        var tracVertices = ConvertForLine(tracePoints);
                        var tracesToDraw = CreateDisjointedTrace(tracVertices);

                        m_Line.Width = TraceWidth;
                        for (int i = 0; i < tracesToDraw.Length; i++)
                        {
                            if (tracesToDraw[i].Length >= 2)
                            {
                                EnableAlphaBlend(true);
                                m_Line.Draw(tracesToDraw[i], ConvertSystemColor(argbColor));

                            }
                        }
                    }
                    if (chan.ShowMin && buff.MaxSeries != null && buff.MinSeries.Length > 0)
                    {
                        var argbColor = (int)(chan.MinColor.ToArgb() & 0xbfffffff);

                        CustomVertex.VertexPositionColor[] dummy = new CustomVertex.VertexPositionColor[0];
                        CustomVertex.VertexPositionColor[] tracePoints = new CustomVertex.VertexPositionColor[buff.MinSeries.Length];
                        CreateTraceVectors(buff.MinSeries, chan.AvgColor, chan.VerticalScale, chan.VerticalCenter, ref tracePoints, out dummy);

                        var tracVertices = ConvertForLine(tracePoints);
                        var tracesToDraw = CreateDisjointedTrace(tracVertices);

                        m_Line.Width = TraceWidth;
                        for (int i = 0; i < tracesToDraw.Length; i++)
                        {
                            if (tracesToDraw[i].Length >= 2)
                            {
                                EnableAlphaBlend(true);
                                m_Line.Draw(tracesToDraw[i], ConvertSystemColor(argbColor));

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Will not draw points that are out of range
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        private RawVector2[][] CreateDisjointedTrace(RawVector2[] source)
        {
            // Splits a pixel-space polyline into drawable pieces; source must be non-empty because
            // source[0] is read. A NaN or infinite y ends the current piece. On the clamped top or
            // bottom row, the piece leading to the first point there is kept, the run along the
            // edge is dropped, and drawing resumes from the last point on that edge. A jump
            // straight from one edge to the other becomes its own two-point piece.
            var viewport = Device.Viewport;
            var trace = new List<RawVector2>();
            var returnVal = new List<RawVector2[]>();
            // vertOffset equals the plot's top margin in pixels, (H − 0.99·H)/2, which is 2.5 for
            // a 500-pixel viewport; clamped heights land exactly on these rows.
            var vertOffset = (viewport.Height - m_ySpan / 2.0f * viewport.Height) * 0.5f;
            // isBelow is set while points sit on the top row (y ≤ vertOffset), and isAbove while
            // they sit on the bottom row.
            var isAbove = false;
            var isBelow = false;
            var oldpoint = source[0];
            foreach (var point in source)
            {
                if (float.IsNaN(point.Y) || float.IsInfinity(point.Y))
                {
                    if (trace.Count > 1)
                    {                        
                        returnVal.Add(trace.ToArray());
                    }
                    trace.Clear();
                }
                else if (point.Y <= vertOffset && isAbove)
                {
                    // From the bottom row straight to the top row: the connecting segment is
                    // emitted on its own and a new piece starts.
                    isAbove = false;
                    isBelow = true;
                    trace.Add(oldpoint);
                    trace.Add(point);
                    returnVal.Add(trace.ToArray());
                    trace.Clear();
                }
                else if (point.Y >= viewport.Height - vertOffset && isBelow)
                {
                    isAbove = true;
                    isBelow = false;
                    trace.Add(oldpoint);
                    trace.Add(point);
                    returnVal.Add(trace.ToArray());
                    trace.Clear();
                }
                else if ((isBelow && point.Y <= vertOffset) ||
                   (isAbove && point.Y >= viewport.Height - vertOffset))
                {

                    // Another point on the same edge: what came before is flushed and only this
                    // point is kept, so the flat run along the edge is never drawn.
                    if (trace.Count > 1)
                    {
                        returnVal.Add(trace.ToArray());
                    }
                    trace.Clear();
                    trace.Add(point);

                } 
                else if (point.Y <= vertOffset)
                {
                    isBelow = true;
                    trace.Add(point);
                }
                else if (point.Y >= viewport.Height - vertOffset)
                {
                    isAbove = true;
                    trace.Add(point);
                }
                else
                {
                    // Leaving an edge back into the plot: the last edge point is added so the line
                    // reconnects from the edge.
                    if (isAbove)
                    {
                        isAbove = false;
                        trace.Add(oldpoint);
                    }
                    if (isBelow)
                    {
                        isBelow = false;
                        trace.Add(oldpoint);
                    }
                    trace.Add(point);
                }
                oldpoint = point;
            }
            // The final piece is added even with fewer than two points; callers draw only pieces
            // of length two or more.
            returnVal.Add(trace.ToArray());
            return returnVal.ToArray(); 
        }

        /// <summary>
        /// Converts a pixel row to a power value by subtracting (fraction from top − 0.5) × scale ×
        /// divisions from the center. With scale 20, center 0 and 8 divisions, the top row gives 80
        /// and the middle gives 0. In a 500-pixel viewport, row 126 gives 0 − (0.2495 − 0.5)·160 ≈
        /// 40.
        /// </summary>
        public float GetPowerAtPosition(int position, float verticalScale, float verticalCenter)
        {
            float x = CalculateYPercent(position);
            return verticalCenter - ((x - 0.5f) * verticalScale * VerticalDivisionCount);
        }

        /// <summary>
        /// Inverse of GetPowerAtPosition, clamped to the plot: with scale 20, center 0 and height
        /// 500, power 40 gives value 0.495 and row 500 − 1.495·250 = 126.25, truncated to 126.
        /// Powers outside the range pin to the top or bottom row.
        /// </summary>
        public int GetPositionAtPower(float power, float verticalScale, float verticalCenter, int height)
        {
            var pixPerVDiv = m_ySpan / VerticalDivisionCount / verticalScale;
            var value = pixPerVDiv * power - verticalCenter * pixPerVDiv;
            if (value > m_ySpan * 0.5f)
            {
                value = m_ySpan * 0.5f;
            }
            else if (value < -(m_ySpan * 0.5f))
            {
                value = -(m_ySpan * 0.5f);
            }
            var returnValue = height - ((value + 1) * 0.5f * height);
            return (int)returnValue;
            
        }

        /// <summary>
        /// Turns samples into device-coordinate vertices: sample j sits at x = j·1.98/(n − 1) −
        /// 0.99, so five samples land at −0.99, −0.495, 0, 0.495 and 0.99. Height is (value −
        /// center) times the per-unit scale, clamped to ±0.99, and returnValues is reused when it
        /// already has the right length. NaN heights pass through unchanged, because both clamp
        /// comparisons are false, and they mark gaps for later steps.
        /// </summary>
        private void CreateTraceVectors(float[] values, Color color,
                                        float verticalScale, float verticalCenter,
                                        ref CustomVertex.VertexPositionColor[] returnValues,
                                        out CustomVertex.VertexPositionColor[] points)
        {
            List<CustomVertex.VertexPositionColor> temppoints = new List<CustomVertex.VertexPositionColor>();
            if (returnValues == null)
            {
                returnValues = new CustomVertex.VertexPositionColor[values.Length];
            }
            if (returnValues.Length != values.Length)
            {
                Array.Resize(ref returnValues, values.Length);
            }


            var xIncrement = m_xSpan / (values.Length - 1);

            var pixPerVDiv = m_ySpan / VerticalDivisionCount / verticalScale;
            float offset = 0;
            bool isRounded = false;
            for (int j = 0; j < values.Length; j++)
            {
                isRounded = false;
                offset = 0;
                // A lone sample (NaN two back, a real value one back, NaN now) would produce no
                // line. From j = 2 on, the NaN is replaced with the previous value and shifted
                // left by 0.75 of a step, so the lone sample becomes a segment a quarter step
                // long; it is also returned in points to be drawn as a dot. This writes into the
                // caller's array, so the series keeps the copied value.
                if (j > 1 && float.IsNaN(values[j]))
                {    
                    if (float.IsNaN(values[j - 2]) && !float.IsNaN(values[j - 1])){
                        values[j] = values[j - 1];
                        offset = - (xIncrement * 0.75f);
                        isRounded = true;    
                    }                               
                }

                var horizPos = j * xIncrement - m_xSpan * 0.5f + offset;

                var height = pixPerVDiv * (values[j] - verticalCenter);


                if (height > m_ySpan * 0.5f)
                {
                    height = m_ySpan * 0.5f;
                }
                else if (height < -(m_ySpan * 0.5f))
                {
                    height = -(m_ySpan * 0.5f);
                }

                returnValues[j].Position.X = horizPos;
                returnValues[j].Position.Y = height;
                returnValues[j].Position.Z = 0;
                returnValues[j].Color = color;

                if (isRounded) {
                    temppoints.Add(new CustomVertex.VertexPositionColor(horizPos, height, 1f, color.ToArgb()));
                }
            }
            points = temppoints.ToArray();
        }

        /// <summary>
        /// Pixel to device coordinates, the inverse of ConvertForLine. With both spans at 1.98 this
        /// reduces to x′ = 2x/W − 1 and y′ = 1 − 2y/H, so (500, 250) in a 1000 × 500 viewport
        /// becomes (0, 0).
        /// </summary>
        private RawVector2 ConvertPixelPointToViewportPoint(float x, float y)
        {
            RawVector2 retval;
            var yspan = Device.Viewport.Height * (m_xSpan / 2.0f);
            var xspan = Device.Viewport.Width * (m_ySpan / 2.0f);
            var valuex = x / xspan;
            var valuey = y / yspan;
            
            retval.X = (valuex) * m_xSpan - 1;
            retval.Y = - ((valuey) * m_ySpan - 1);
            return retval;
        }

        /// <summary>
        /// Device coordinates to pixels for m_Line: x = (x′ + 1)·W/2 and y = H − (y′ + 1)·H/2.
        /// Returns the shared m_LineVertices buffer, resized to the source length, so the result
        /// must be used or copied before the next call; NaN heights carry over as NaN rows.
        /// </summary>
        private RawVector2[] ConvertForLine(CustomVertex.VertexPositionColor[] source)
        {
            if (m_LineVertices == null)
            {
                m_LineVertices = new RawVector2[source.Length];
            }
            if (m_LineVertices.Length != source.Length)
            {
                Array.Resize(ref m_LineVertices, source.Length);
            }

            float left = 0.0f;
            float top = 0.0f;
            var viewport = Device.Viewport;

            for (int i = 0; i < source.Length; i++)
            {
                left = (source[i].Position.X + 1) * viewport.Width * 0.5f;
                top = (viewport.Height - (source[i].Position.Y + 1) * viewport.Height * 0.5f);

                m_LineVertices[i] = new RawVector2(left, top);
            }
            return m_LineVertices;
        }

        /// <summary>
        /// Builds the dotted grid in device coordinates: a row of dots for each interior horizontal
        /// division line and a column for each vertical one, skipping the middle lines that
        /// DrawCrossHairLines covers. Dot counts follow the viewport: with a 1000-pixel width,
        /// (1000/4)/10 = 25 per division and 250 per line, about one dot every 4 pixels. Distinct
        /// drops duplicate vertices where rows and columns meet.
        /// </summary>
        protected void MakePointBuffer()
        {
            // Fallback density when no device is set yet.
            int divheight = 8, divwidth = 10;
            if (this.Device != null)
            {
                divheight = (Device.Viewport.Height / 4) / VerticalDivisionCount;
                divwidth = (Device.Viewport.Width / 4) / HorizontalDivisionCount;
            }
            var HDivUsed = (divheight * VerticalDivisionCount);
            var WDivUsed = (divwidth * HorizontalDivisionCount);
            var tempPoints = new List<CustomVertex.VertexPositionColor>();

            var color = GridColor.ToArgb();
            // With 8 divisions, i runs from 1 to 7 and skips 4, giving 6 dotted rows.
            for (var i = 1; i < VerticalDivisionCount; i++)
            {
                if (i == VerticalDivisionCount/2)
                {
                    continue;
                }
                for (var j = 0; j < WDivUsed; j++)
                {
                    tempPoints.Add(new CustomVertex.VertexPositionColor(
                        m_xSpan * ((float)j / (float)(WDivUsed)) - m_xSpan * 0.5f,
                        m_ySpan * ((float)i / (float)(VerticalDivisionCount)) - m_ySpan * 0.5f,
                        0f, color));

                }
            }
            for (var i = 1; i < HorizontalDivisionCount; i++)
            {
                if (i == HorizontalDivisionCount/2)
                {
                    continue;
                }
                for (var j = 0; j < HDivUsed; j++)
                {
                    tempPoints.Add(new CustomVertex.VertexPositionColor(
                        m_xSpan * ((float)i / (float)(HorizontalDivisionCount)) - m_xSpan * 0.5f,
                        m_ySpan * ((float)j / (float)(HDivUsed)) - m_ySpan * 0.5f,
                        0f, color));
                }
            }
            Device.SetRenderState<FillMode>(RenderState.FillMode, FillMode.Point);
            m_points = tempPoints.Distinct().ToArray();
            
            return;
        }
        
        /// <summary>
        /// Writes one text block for each channel that is on, sorted by ordinal name and stacked
        /// from 6 pixels inside the plot's top-left corner, with 4 pixels between blocks. A block
        /// that would reach within 6 pixels of the plot bottom is skipped, but later, shorter
        /// blocks may still fit.
        /// </summary>
        private void DrawChannelInfo()
        {
            var viewport = Device.Viewport;
            var yStart = (viewport.Height - (m_ySpan * viewport.Height * 0.5f)) * 0.5f;
            var yEnd = viewport.Height - yStart;
            var xStart = (viewport.Width - (m_xSpan * viewport.Width * 0.5f)) * 0.5f;

            var sortedChannels = m_Channels.Values.ToList();
            sortedChannels.Sort((x, y) => string.CompareOrdinal(x.Name, y.Name));

            EnableAlphaBlend();
            var rr = new SharpDX.Rectangle((int)xStart + 6, (int)yStart + 6, 500, 100);
            foreach (var chan in sortedChannels)
            {

                // Text color is a much lighter version of the average color, or a darker one on a
                // light background, with alpha reduced to 207.
                Color chInfoColor = chan.AvgColor;
                chInfoColor = ControlPaint.LightLight(chan.AvgColor);
                if (BackColor.R + BackColor.B + BackColor.G > 450)
                {
                    chInfoColor = ControlPaint.Dark(chan.AvgColor);
                }
                chInfoColor = Color.FromArgb((int)(chInfoColor.ToArgb() & 0xcfffffff));

                
                if (chan.ChannelIsOn)
                {
                    var channelString = chan.Name + ": " + chan.VScaleLabel + " " + chan.BWLabel +
                                        "\r\nVCent: " + chan.VCentLabel;
                    if (chan.TimeInfoIsDifferent)
                    {
                        channelString += "\r\n( TB: " + chan.TimebaseLabel + " Start:" + chan.TimeStartLabel + " )";
                    }
                    // The measured rectangle's Bottom serves as the block height when rr.Y
                    // advances.
                    var textheight = m_ChInfoFont.MeasureText(null, channelString, FontDrawFlags.Left);
                    if (rr.Y + textheight.Bottom > yEnd - 6)
                    {
                        continue;
                    }

                    m_ChInfoFont.DrawText(null, channelString, rr, FontDrawFlags.Left, ConvertSystemColor(chInfoColor));
                    rr.Y += textheight.Bottom + 4;                    
                }
            }

        }
        
        /// <summary>
        /// RawColorBGRA takes its components in blue, green, red, alpha order.
        /// </summary>
        private static RawColorBGRA ConvertSystemColor(Color c)
        {
            return new RawColorBGRA(c.B, c.G, c.R, c.A);
        }

        /// <summary>
        /// Overload for a packed ARGB integer, such as the masked colors built with 0xbfffffff.
        /// </summary>
        private static RawColorBGRA ConvertSystemColor(int val)
        {
            var newVal = Color.FromArgb(val);
            return new RawColorBGRA(newVal.B, newVal.G, newVal.R, newVal.A);
        }
        /// <summary>
        /// Draws enabled markers as dashed vertical lines across the plot, labeled "1" and "2"; the
        /// active marker uses ActiveMarkerColor. Line width is the viewport width divided by 500,
        /// clamped to 2–4 pixels (1500 pixels gives 3), and each line shifts right by half that
        /// width.
        /// </summary>
        private void DrawMarkers()
        {
            if (!Marker1Enabled && !Marker2Enabled)
            {
                return;
            }
            m_Device.SetRenderState(RenderState.AlphaBlendEnable, false);
            var viewport = Device.Viewport;
            var yStart = (viewport.Height - (m_ySpan * viewport.Height * 0.5f)) * 0.5f;
            var yEnd = viewport.Height - yStart;

            m_SelectionLine.Width = Math.Min(4.0f, Math.Max(2.0f, (viewport.Width / 500f)));
            m_SelectionLine.Antialias = false;
            m_SelectionLine.Pattern = unchecked((int)0xcccccccc);
            m_SelectionLine.PatternScale = 1;

            float adj = m_SelectionLine.Width * 0.5f;

            RawVector2[] m1 = new RawVector2[] { new RawVector2(Marker1Position + adj, yStart), new RawVector2(Marker1Position + adj, yEnd) };
            RawVector2[] m2 = new RawVector2[] { new RawVector2(Marker2Position + adj, yStart), new RawVector2(Marker2Position + adj, yEnd) };

            if (Marker1Enabled)
            {
                var col = ConvertSystemColor(Marker1Active ? ActiveMarkerColor : MarkerColor);

                m_SelectionLine.Draw(m1, col);
                m_markerfont.DrawText(null, "1", Marker1Position + 5, (int) ((yEnd - yStart) * 0.15f), col);

                
            }

            if (Marker2Enabled)
            {
                // When the markers are within 10 pixels of each other, label 2 moves down from 15%
                // to 20% of plot height so the labels do not overlap.
                var markerYOffset = 0.15f;
                if (Math.Abs(Marker1Position - Marker2Position) < 10)
                    markerYOffset = 0.2f;

                var col = ConvertSystemColor(Marker2Active ? ActiveMarkerColor : MarkerColor);

                m_SelectionLine.Draw(m2, col);

                m_markerfont.DrawText(null, "2",
                                      Marker2Position + 5,
                                      (int) ((yEnd - yStart) * markerYOffset), col);
            }
        }
        
        /// <summary>
        /// For channels with reflines on and both levels set, draws two dashed horizontal lines
        /// across the plot. A pixel row set through SetRefLine1Position or SetRefLine2Position
        /// takes precedence over the row computed from the level. An active line is drawn in a
        /// lightened MaxColor, otherwise in AvgColor. A channel with either level NaN gets neither
        /// line.
        /// </summary>
        private void DrawReflines()
        {
            EnableAlphaBlend();
            foreach (var chan in m_Channels.Values.ToList())
            {
                if (chan.ReflinesOn)
                {
                    if (float.IsNaN(chan.Refline1Level) || float.IsNaN(chan.Refline2Level))
                    {
                        continue;
                    }
                    var viewport = this.Device.Viewport;

                    float xstart = (viewport.Width - (m_xSpan * viewport.Width * 0.5f)) * 0.5f - (m_Line.Width * 0.5f);
                    float xend = viewport.Width - xstart - (m_Line.Width * 0.5f);

                    m_SelectionLine.Width = 1.0f;

                    var heightOfLevel1 = chan.Refline1Position ??
                                             GetPositionAtPower(chan.Refline1Level, chan.VerticalScale, chan.VerticalCenter,
                                                                viewport.Height);
                    var heightOfLevel2 = chan.Refline2Position ??
                                       GetPositionAtPower(chan.Refline2Level, chan.VerticalScale, chan.VerticalCenter,
                                                          viewport.Height);
                    if (chan.Refline1Position != null)
                    {
                        Console.WriteLine(chan.Refline1Position);
                    }

                    
                    m_SelectionLine.Antialias = false;


                    m_SelectionLine.Pattern = unchecked((int)0xaaaaaaaa);
                    m_SelectionLine.PatternScale = 2.5f;

                    RawVector2[] level1 = new RawVector2[] { new RawVector2(xstart, heightOfLevel1), new RawVector2(xend, heightOfLevel1) };
                    RawVector2[] level2 = new RawVector2[] { new RawVector2(xstart, heightOfLevel2), new RawVector2(xend, heightOfLevel2) };


                    
                    m_SelectionLine.Draw(level1, chan.Refline1Active ? ConvertSystemColor(ControlPaint.Light(chan.MaxColor)) : ConvertSystemColor(chan.AvgColor));
                    m_SelectionLine.Draw(level2, chan.Refline2Active ? ConvertSystemColor(ControlPaint.Light(chan.MaxColor)) : ConvertSystemColor(chan.AvgColor));
                }
            }


        }

        /// <summary>
        /// Draws solid vertical lines at both zoom positions (Pattern −1 sets every bit). On a dark
        /// background (all components under 128), 224 is added to red and green and 96 to blue,
        /// modulo 256, so black gives (224, 224, 96). Otherwise 96 is taken from red and green and
        /// 224 from blue, floored at 0, so white gives (159, 159, 31).
        /// </summary>
        private void DrawTimeZoomLines()
        {
            if (!ShowTimeZoom)
            {
                return;
            }

            var viewport = this.Device.Viewport;
            var yStart = (viewport.Height - (m_ySpan * viewport.Height * 0.5f)) * 0.5f;

            var yEnd = viewport.Height - yStart;

            m_SelectionLine.Width = 1.1f;

            m_SelectionLine.Pattern = -1;
            m_SelectionLine.PatternScale = 1;

            RawVector2[] zoomLine1 = new RawVector2[] { new RawVector2(TimeZoomPos1, yStart), new RawVector2(TimeZoomPos1, yEnd) };
            RawVector2[] zoomLine2 = new RawVector2[] { new RawVector2(TimeZoomPos2, yStart), new RawVector2(TimeZoomPos2, yEnd) };

            int r = BackColor.R;
            int b = BackColor.B;
            int g = BackColor.G;
            if (r < 128 && g < 128 && b < 128)
            {
                b += 96;
                r += 224;
                g += 224;
                b %= 256;
                r %= 256;
                g %= 256;
            }
            else
            {
                b -= 224;
                r -= 96;
                g -= 96;

                b = Math.Max(b, 0);
                r = Math.Max(r, 0);
                g = Math.Max(g, 0);
            }
            Color col = Color.FromArgb(r, g, b);

            m_SelectionLine.Draw(zoomLine1, ConvertSystemColor(col));
            m_SelectionLine.Draw(zoomLine2, ConvertSystemColor(col));
        }
        
        /// <summary>
        /// Shades the band between the zoom positions with a half-transparent quad (alpha 128)
        /// spanning the plot height (±YScaleFactor). The color shifts from the background by
        /// +96/+96/+64 on dark backgrounds and −64/−64/−96 on light ones: black gives (96, 96, 64)
        /// and white gives (191, 191, 159).
        /// </summary>
        private void DrawTimeZoomShading()
        {
            if (!ShowTimeZoom)
            {
                return;
            }

            var viewport = Device.Viewport;
            var yStart = (viewport.Height - (m_ySpan * viewport.Height * 0.5f)) * 0.5f;
            int r = BackColor.R;
            int b = BackColor.B;
            int g = BackColor.G;
            if (r < 128 && g < 128 && b < 128)
            {
                b += 64;

                r += 96;
                g += 96;
                b %= 256;
                r %= 256;
                g %= 256;
            }
            else
            {
                b -= 96;
                r -= 64;
                g -= 64;

                b = Math.Max(b, 0);
                r = Math.Max(r, 0);
                g = Math.Max(g, 0);
            }
            Color col = Color.FromArgb(128, r, g, b);
            // Pixel x to device x: 2x/W − 1, so x = 250 in a 1000-pixel viewport gives −0.5.
            float lin1x = ((2f * TimeZoomPos1) / viewport.Width) - 1;
            float lin2x = ((2f * TimeZoomPos2) / viewport.Width) - 1;
            // Four vertices drawn as a triangle strip form the two triangles that cover the
            // rectangle.
            CustomVertex.VertexPositionColor[] TriStripList = new CustomVertex.VertexPositionColor[]
            {
                new CustomVertex.VertexPositionColor(lin1x,  YScaleFactor, 0, col.ToArgb()),
                new CustomVertex.VertexPositionColor(lin1x, -YScaleFactor, 0, col.ToArgb()),
                new CustomVertex.VertexPositionColor(lin2x,  YScaleFactor, 0, col.ToArgb()),
                new CustomVertex.VertexPositionColor(lin2x, -YScaleFactor, 0, col.ToArgb())
            };

            EnableAlphaBlend();

            Device.SetRenderState<FillMode>(RenderState.FillMode, FillMode.Solid);

            Device.VertexFormat = (VertexFormat.Position | VertexFormat.Diffuse);

            Device.DrawUserPrimitives(SharpDX.Direct3D9.PrimitiveType.TriangleStrip, 2, TriStripList);
        }
        
        /// <summary>
        /// Turns on standard alpha blending, result = source·alpha + destination·(1 − alpha). Draw
        /// steps call it again before drawing because other steps switch blending off or change the
        /// blend factors, as DrawMarkers, DrawTriggerIndicators and DrawBorderline do.
        /// </summary>
        protected void EnableAlphaBlend(bool isTexture = false)
        {
            Device.SetRenderState(RenderState.AlphaBlendEnable, true);

            if (BackColor.R + BackColor.B + BackColor.G < 450)
            {
                Device.SetRenderState<BlendOperation>(RenderState.BlendOperation, BlendOperation.Add);
                Device.SetRenderState<BlendOperation>(RenderState.AlphaFunc, BlendOperation.Add);
                Device.SetRenderState<Blend>(RenderState.SourceBlend, Blend.SourceAlpha);
                Device.SetRenderState<Blend>(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
                
            }
            else
            {
                Device.SetRenderState<BlendOperation>(RenderState.BlendOperation, BlendOperation.Add);

                Device.SetRenderState<BlendOperation>(RenderState.AlphaFunc, BlendOperation.Add);
               
                Device.SetRenderState<Blend>(RenderState.SourceBlend, Blend.SourceAlpha);
                Device.SetRenderState<Blend>(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
            }
        }



        /// <summary>
        /// Draws the grid dots prepared by MakePointBuffer; m_points is set only during the Dirty
        /// rebuild.
        /// </summary>
        protected void DrawGridPoints()
        {
            Device.SetRenderState(RenderState.AlphaBlendEnable, true);

            Device.VertexFormat = (VertexFormat.Position | VertexFormat.Diffuse);

            Device.SetRenderState<FillMode>(RenderState.FillMode, FillMode.Point);
            Device.DrawUserPrimitives(SharpDX.Direct3D9.PrimitiveType.PointList, m_points.Length, m_points);

            Device.SetRenderState(RenderState.PointScaleEnable, false);
        }
        
        /// <summary>
        /// Drawn last: it repaints the side margins and a band along the viewport edge in
        /// BackColor, hiding trace overflow, then draws the plot border in BorderColor.
        /// </summary>
        protected void DrawBorderline()
        {
            var viewport = Device.Viewport;
            
                     
            Device.SetRenderState(RenderState.AlphaBlendEnable, false);
            
            m_Line.Width = TraceWidth * 1.5f;
            // sp extends each border side past its corner by 0.75 × TraceWidth, half the border
            // width, so the thick sides overlap at the corners.
            var sp = TraceWidth * 0.75f;
            var halfPixelX = (viewport.Width - (m_xSpan * viewport.Width * 0.5f)) * 0.5f - (m_Line.Width * 0.5f);
            var xEnd = viewport.Width - halfPixelX - (m_Line.Width * 0.5f);

            var yStart = (viewport.Height - (m_ySpan * viewport.Height * 0.5f)) * 0.5f;

            var yEnd = viewport.Height - yStart;


            RawVector2[] edgeLine = new [] { new RawVector2(halfPixelX, yStart), new RawVector2(halfPixelX, yEnd + sp), new RawVector2(halfPixelX, yEnd), new RawVector2(xEnd + sp, yEnd), new RawVector2(xEnd, yEnd), new RawVector2(xEnd, yStart - sp), new RawVector2(xEnd, yStart), new RawVector2(halfPixelX - sp, yStart) };
            RawVector2[] clearLeft = new [] { new RawVector2(0, 0), new RawVector2(0, viewport.Height) };
            RawVector2[] clearRight = new [] { new RawVector2(viewport.Width, viewport.Height), new RawVector2(viewport.Width, 0) };
            RawVector2[] rectLine = new RawVector2[] { new RawVector2(0, 0), new RawVector2(0, viewport.Height), new RawVector2(0, viewport.Height), new RawVector2(viewport.Width, viewport.Height), new RawVector2(viewport.Width, viewport.Height), new RawVector2(viewport.Width, 0), new RawVector2(viewport.Width, 0), new RawVector2(0, 0) };
            // Width of the side strips: (1 − 0.99)·W, or 10 pixels at W = 1000. Each strip is
            // centered on a viewport edge, so half of it, 5 pixels, covers exactly the margin
            // xStart.
            float clearWidth = (1 - m_xSpan / 2)*viewport.Width;
            
            m_Line.Width = clearWidth;
            m_Line.Draw(clearLeft, ConvertSystemColor(BackColor));
            m_Line.Draw(clearRight, ConvertSystemColor(BackColor));
            // A 3 × TraceWidth outline centered on the viewport edge covers a band of 1.5 ×
            // TraceWidth inside each edge, 3 pixels at the default width.
            m_Line.Width = 3 * TraceWidth;
            m_Line.Draw(rectLine, ConvertSystemColor(BackColor));
            m_Line.Width = 1.5f * TraceWidth;
            m_Line.Draw(edgeLine, ConvertSystemColor(BorderColor));
        }
        
        /// <summary>
        /// Draws the plot's center vertical and horizontal lines in CrosshairColor at 0.6 ×
        /// TraceWidth; MakePointBuffer leaves out the middle dotted lines that these cover.
        /// </summary>
        protected void DrawCrossHairLines()
        {
            var viewport = Device.Viewport;
            m_Line.Width = TraceWidth * 0.7f;

            var xStart = (viewport.Width - (m_xSpan * viewport.Width * 0.5f)) * 0.5f;

            var xEnd = viewport.Width - xStart;

            var yStart = (viewport.Height - (m_ySpan * viewport.Height * 0.5f)) * 0.5f;

            var yEnd = viewport.Height - yStart;

            RawVector2[] v = new RawVector2[] { new RawVector2((xEnd + xStart) * 0.5f , yStart), new RawVector2((xEnd + xStart) * 0.5f, yEnd) };
            RawVector2[] h = new RawVector2[] { new RawVector2(xEnd, (yEnd + yStart) * 0.5f), new RawVector2(xStart, (yEnd + yStart) * 0.5f) };
            m_Line.Width = 0.6f * TraceWidth;
            m_Line.Draw(v, ConvertSystemColor(CrosshairColor));
            m_Line.Draw(h, ConvertSystemColor(CrosshairColor));
        }
        #endregion

        /// <summary>
        /// Per-channel display state: colors, visibility flags, vertical scale (units per division)
        /// and center, reference lines, text labels, double-buffered trace data and an optional
        /// persistence map of the values seen at each sample index.
        /// </summary>
        [System.Runtime.Remoting.Contexts.Synchronization]
        public class ChannelInfo : ICloneable
        {
            /// <summary>
            /// Two slots: the TraceData setter shifts slot 1 into slot 0 and stores the new value
            /// in slot 1, and the getter reads slot 0.
            /// </summary>
            private readonly TraceData[] m_TraceBuffers = new TraceData[]{new TraceData(){AvgSeries = new float[0],MinSeries = new float[0], MaxSeries = new float[0]},new TraceData(){AvgSeries = new float[0],MinSeries = new float[0], MaxSeries = new float[0]}};

            public bool TimeInfoIsDifferent;

            public Color AvgColor;

            public Color MaxColor;

            public Color MinColor;

            public string Name;

            public volatile bool IsEnvelopeOn;

            public volatile bool ShowMax;

            public volatile bool ShowMin;

            public volatile bool ShowAvg;

            public int ZOrder;

            public volatile bool ChannelIsOn;

            public float VerticalScale;

            public float VerticalCenter;

            public int? Refline1Position;

            public int? Refline2Position;
            
            public float TimeBase;

            public float Vernier;

            public float TrigDelay;

            public float StartTime;

            public volatile float Refline1Level;

            public volatile float Refline2Level;

            public volatile bool ReflinesOn;

            public volatile bool Refline1Active;

            public volatile bool Refline2Active;

            public volatile bool PersistenceOn;

            public volatile bool UsePersistanceMap = true;
            private volatile List<List<float>> PersistenceMap = new List<List<float>>(); 

            private readonly object persistLock = new object();
            /// <summary>
            /// Readers see the value from the previous assignment: after assigning A and then B,
            /// the getter returns A. When both PersistenceOn and UsePersistanceMap are on, each
            /// finite average sample i of the new value is merged into PersistMap column i.
            /// </summary>
            public TraceData TraceData {
                get { return m_TraceBuffers[0]; }
                set
                {
                    m_TraceBuffers[0] = m_TraceBuffers[1];
                    m_TraceBuffers[1] = value;
                    if (PersistenceOn && UsePersistanceMap)
                    {
                        var temp = PersistMap;
                        for (int i = 0; i < value.AvgSeries.Length; ++i)
                        {
                            var curVal = value.AvgSeries[i];
                            // Non-finite samples are skipped; a gap of them gets empty columns.
                            if (float.IsNaN(curVal) || float.IsInfinity(curVal))
                            {
                                continue;
                            }
                            
                            // Grows the map so column i exists; columns for skipped indices stay
                            // empty.
                            while (temp.Count <= i)
                            {
                                temp.Add(new List<float>());
                            }
                            var curTrace = temp[i];
                            

                            // Each column stays sorted. The nearest stored value is found by
                            // binary search, and the new value is inserted beside it only if it
                            // differs by more than 2% of VerticalScale. With scale 20 the
                            // threshold is 0.4: in column [1.0, 5.0], 5.3 is dropped as within 0.3
                            // of 5.0, while 5.6 goes after 5.0, giving [1.0, 5.0, 5.6].
                            if (curTrace.Count > 0)
                            {                                
                                float nearestVal = 0;
                                int k = curTrace.BinarySearch(curVal);
                                // BinarySearch returns the complement of the insertion point when
                                // the value is absent; an insertion point past the end is pulled
                                // back to the last index.
                                if (k < 0)
                                {
                                    k = ~k;
                                    if (k == curTrace.Count)
                                    {
                                        k--;
                                    }
                                }

                                // Compares the neighbors at k and k − 1, keeps the closer one and
                                // moves k to it; at k = 0 only the first element is a candidate.
                                if (k > 0)
                                {
                                    float val = curTrace[k];
                                    float val2 = curTrace[k - 1];
                                    if (Math.Abs(curVal - val) < Math.Abs(curVal - val2))
                                    {
                                        nearestVal = val;
                                    }
                                    else
                                    {
                                        k--;
                                        nearestVal = (float)val2;
                                    }
                                }
                                else
                                {
                                    nearestVal = curTrace[0];
                                }
                                

                                var difference = VerticalScale * 0.02f;
                                // When the nearest value is above the new one, inserting at k
                                // keeps the order; when it is below, the new value goes at k + 1.
                                if (nearestVal - curVal > difference)
                                {
                                    curTrace.Insert(k, curVal);
                                }
                                else if (nearestVal - curVal < -difference)
                                {
                                    curTrace.Insert(k + 1, curVal);
                                }
                            }
                            else
                            {                                
                                curTrace.Add((curVal));
                                                              
                            }
                        }
                        PersistMap = temp;
                    }
                }
            }

            /// <summary>
            /// Column list read by DrawPersistedTraces; the setter replaces the whole list.
            /// </summary>
            public List<List<float>> PersistMap
            {
                get
                {
                    return PersistenceMap;
                }
                set
                {
                    PersistenceMap = value;
                }

            }

            /// <summary>
            /// Labels shown by DrawChannelInfo; TimebaseLabel and TimeStartLabel appear only when
            /// TimeInfoIsDifferent is set.
            /// </summary>
            public string VScaleLabel = "";
            public string VCentLabel = "";
            public string BWLabel = "";
            public string TimebaseLabel = "";
            public string TimeStartLabel = "";



            /// <summary>
            /// Initializes this channel with the given name 
            /// </summary>
            /// <param name="name">the given name for this channel</param>
            public ChannelInfo(String name)
            {
                // Goes through the setter while PersistenceOn is still false, so no map work runs.
                // Show flags, envelope and persistence then come from Settings; the vertical scale
                // defaults to 20 per division and TimeBase to 1/10000.
                TraceData = new TraceData(){AvgSeries = new float[0], MaxSeries = new float[0], MinSeries = new float[0]}; 

                AvgColor = Color.Yellow;
                MaxColor = Color.Red;
                MinColor = Color.White;
                Name = name;
                IsEnvelopeOn = true;
                
                var props = Settings.Default;
                ShowAvg = props.ShowAvg;
                ShowMax = props.ShowMax;
                ShowMin = props.ShowMin;
                IsEnvelopeOn = props.Envelope;
                PersistenceOn = props.PersistenceOn;
                ZOrder = 0;
                ChannelIsOn = true;
                VerticalScale = 20;
                VerticalCenter = 0;
                TimeBase = 1.0f / 10000.0f;
                Vernier = 0.5f;
                TrigDelay = 0;
                TimeInfoIsDifferent = false;
                StartTime = 0;
            }

            /// <summary>
            /// Typed wrapper over Clone.
            /// </summary>
            public ChannelInfo Copy()
            {
                return (ChannelInfo)(Clone());
            }

            #region ICloneable Members

            /// <summary>
            /// Builds a fresh channel with the same name and copies its colors, visibility,
            /// ordering, scale, timing values and three labels. Everything else keeps the
            /// constructor's values: PersistenceOn is re-read from Settings, trace data and the
            /// persistence map start empty, and reflines, TimeInfoIsDifferent, StartTime and the
            /// timebase and start labels are not carried over.
            /// </summary>
            public object Clone()
            {
                ChannelInfo clone = new ChannelInfo(Name);
                clone.AvgColor = AvgColor;
                clone.MaxColor = MaxColor;
                clone.MinColor = MinColor;
                clone.IsEnvelopeOn = IsEnvelopeOn;
                clone.ShowMax = ShowMax;
                clone.ShowMin = ShowMin;
                clone.ShowAvg = ShowAvg;
                clone.ZOrder = ZOrder;
                clone.ChannelIsOn = ChannelIsOn;
                clone.VerticalScale = VerticalScale;
                clone.VerticalCenter = VerticalCenter;
                clone.TimeBase = TimeBase;
                clone.Vernier = Vernier;
                clone.TrigDelay = TrigDelay;
                clone.VScaleLabel = VScaleLabel;
                clone.VCentLabel = VCentLabel;
                clone.BWLabel = BWLabel;
                return clone;
            }

            #endregion
        }

        

        /// <summary>
        /// One acquisition's average, max and min series. Because it is a struct, assigning it
        /// copies the three array references, not the arrays, and the volatile modifier applies to
        /// those references.
        /// </summary>
        public struct TraceData
        {
            public volatile float[] AvgSeries;
            public volatile float[] MaxSeries;
            public volatile float[] MinSeries;            
        }

    }
}
