/*
 * Draws a multi-channel pulse display with GDI+ into an off-screen bitmap. The layers are a dot
 * grid, crosshair, border, average/max/min traces, envelope bands, persistence dots, markers,
 * reference lines, a time-zoom region, a trigger icon and channel text. Geometry is first computed
 * in a normalized space where x and y run from -1 to 1 and the plot covers ±0.99, set by the
 * shared spans of 1.98. ConvertForLine then maps it to pixels with y pointing up. Each Render call
 * rebuilds the bitmap and the cached grid dots when the control's client size changes, draws the
 * layers in a fixed order and gives a copy to the control on its own thread. Channel state lives
 * in ChannelInfo objects keyed by name, which callers add and change between frames. Marker and
 * zoom pixel conversions read the copy of the last finished frame.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using CommonControls.Properties;
using PowerMeterManagement;
using Telerik.WinControls.UI;
using Color = System.Drawing.Color;
using Drawing2D = System.Drawing.Drawing2D;
using Bitmap = System.Drawing.Bitmap;
using Image = System.Drawing.Image;
using ImageAttributes = System.Drawing.Imaging.ImageAttributes;
using PixelFormat = System.Drawing.Imaging.PixelFormat;
using Rectangle = System.Drawing.Rectangle;
using Font = System.Drawing.Font;
using ControlPaint = System.Windows.Forms.ControlPaint;
using System.Drawing;
#endregion

namespace CommonControls.Graphics
{
    using Graphics = System.Drawing.Graphics;

    /// <summary>
    /// Holds the channel table, display settings and GDI+ objects for one control. Render marshals
    /// its final hand-off through Invoke when needed, so it can be called off the UI thread.
    /// </summary>
    internal class SoftwarePulseGraph : IPulseGraph
    {
        #region Members

        /// <summary>
        /// Icon copies in premultiplied 32-bit ARGB. The arrow pair is drawn when the trigger point
        /// lies outside the plot, the indicator pair when it lies inside. The opaque variant of
        /// each is used only while TriggerControlSelected is true.
        /// </summary>
        private Image m_arrow;

        private Image m_arrowOpaque;

        private Image m_trigIndicator;

        private Image m_trigIndOpaque;

        public bool CapturePersistanceTraces { get; set; }

        public bool SingleSweepCalled { get; set; }

        /// <summary>
        /// Keyed by ChannelInfo.Name. Lookups of a name that was never added throw
        /// KeyNotFoundException, and adding a name twice throws ArgumentException.
        /// </summary>
        protected Dictionary<string, PulseGraph.ChannelInfo> m_Channels =
            new Dictionary<string, PulseGraph.ChannelInfo>();

        /// <summary>
        /// Marker positions are stored as fractions of the plot width, 0 at the left edge and 1 at
        /// the right. The Marker1Position/Marker2Position properties convert them to pixels, so
        /// markers keep their place relative to the plot when the control is resized.
        /// </summary>
        private float m_Marker1Position = 0.1f;

        private float m_Marker2Position = 0.9f;

        /// <summary>
        /// Copy of the last finished frame. The pixel/fraction helpers read its size so conversions
        /// match what the control shows, not a frame that is still being drawn.
        /// </summary>
        private Bitmap bufferedImage = new Bitmap(400, 600);

        private Font m_ChInfoFont = new Font("Tahoma", 10, FontStyle.Regular);

        private Font m_markerfont = new Font("Tahoma", 10, FontStyle.Regular);

        /// <summary>
        /// Pixel position of the trigger icon, written during drawing and read by
        /// TrigPointerHitTest. -100 parks it far outside the image so no point inside the image
        /// tests as a hit. volatile makes a read on another thread see the latest write.
        /// </summary>
        private volatile int m_trigx = -100;

        private volatile int m_trigy = -100;

        /// <summary>
        /// Working frame that every Draw method paints into. Render replaces it whenever the
        /// control's client size changes.
        /// </summary>
        private Bitmap m_Image = new Bitmap(600, 400);

        public SoftwarePulseGraph(System.Windows.Forms.Control c)
        {
            // First frame sized from the control's outer size. It has no Graphics yet, so the
            // first Render always replaces it.
            Image = new Bitmap(c.Width, c.Height);

            var arrow = (Bitmap)Resources.ResourceManager.GetObject("Arrow");
            var arrowOpaque = (Bitmap)Resources.ResourceManager.GetObject("ArrowOpaque");
            var trigIndTrans = (Bitmap)Resources.ResourceManager.GetObject("TrigIndTrans");
            var trigIndicator = (Bitmap)Resources.ResourceManager.GetObject("TrigIndicator");

            // Each resource is redrawn into a fresh Format32bppPArgb bitmap, the same pixel format
            // Render uses for its render target.
            m_arrow = new Bitmap(arrow.Width, arrow.Height, PixelFormat.Format32bppPArgb);
            Graphics arrowGraphics = Graphics.FromImage(m_arrow);
            arrowGraphics.DrawImage(arrow, 0, 0);
            arrowGraphics.Dispose();

            m_arrowOpaque = new Bitmap(arrow.Width, arrow.Height, PixelFormat.Format32bppPArgb);
            Graphics arrowOpaqueGraphics = Graphics.FromImage(m_arrowOpaque);
            arrowOpaqueGraphics.DrawImage(arrowOpaque, 0, 0);
            arrowOpaqueGraphics.Dispose();

            m_trigIndicator = new Bitmap(trigIndTrans.Width, trigIndTrans.Height, PixelFormat.Format32bppPArgb);
            Graphics trigIndGraphics = Graphics.FromImage(m_trigIndicator);
            trigIndGraphics.DrawImage(trigIndTrans, 0, 0);
            trigIndGraphics.Dispose();

            m_trigIndOpaque = new Bitmap(trigIndicator.Width, trigIndicator.Height, PixelFormat.Format32bppPArgb);
            Graphics trigIndOpaqueGraphics = Graphics.FromImage(m_trigIndOpaque);
            trigIndOpaqueGraphics.DrawImage(trigIndicator, 0, 0);
            trigIndOpaqueGraphics.Dispose();

            // Seeds bufferedImage so marker and zoom-line conversions work before the first
            // Render.
            bufferedImage = (Bitmap)Image.Clone();
            Initialize();
            // Colours are reloaded whenever a setting whose name mentions colour changes; see
            // Default_PropertyChanged.
            Settings.Default.PropertyChanged += Default_PropertyChanged;
        }

        private void Default_PropertyChanged(object sender,
            System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Matches "color" in any letter case. Initialize reloads all colours, but it also
            // resets marker flags, division counts, trace width, trigger channel, trigger position
            // and trigger level to their defaults.
            if (e.PropertyName.ToLower().Contains("color"))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for a channel name that was never added, like the other
        /// per-channel accessors below.
        /// </summary>
        public bool GetRefLine1Active(string channel)
        {
            return m_Channels[channel].Refline1Active;
        }

        public void SetRefline1Active(string channel, bool active)
        {
            m_Channels[channel].Refline1Active = active;
        }

        /// <summary>
        /// Returns a new bitmap of the same size, owned by the caller. The ColorMatrix starts as
        /// identity and only Matrix33, the alpha-to-alpha term, is changed. Every pixel's alpha is
        /// therefore multiplied by opacity while its colour stays the same; 0.5 turns an opaque
        /// pixel roughly half transparent.
        /// </summary>
        public static Bitmap SetImageOpacity(Image image, float opacity)
        {
            var bmp = new Bitmap(image.Width, image.Height);
            using (Graphics gfx = Graphics.FromImage(bmp))
            {
                var matrix = new System.Drawing.Imaging.ColorMatrix();
                matrix.Matrix33 = opacity;
                var attributes = new ImageAttributes();
                attributes.SetColorMatrix(matrix, System.Drawing.Imaging.ColorMatrixFlag.Default,
                    System.Drawing.Imaging.ColorAdjustType.Bitmap);
                gfx.DrawImage(image, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, image.Width, image.Height,
                    GraphicsUnit.Pixel, attributes);
            }
            return bmp;
        }


        public bool GetRefLine2Active(string channel)
        {
            return m_Channels[channel].Refline2Active;
        }

        public void SetRefline2Active(string channel, bool active)
        {
            m_Channels[channel].Refline2Active = active;
        }

        private bool m_PersistenceOn;

        /// <summary>
        /// The setter pushes the value into every channel present at that moment; channels added
        /// later keep their own flag. Turning persistence off also empties every channel's
        /// persistence map.
        /// </summary>
        public bool PersistenceOn
        {
            get { return m_PersistenceOn; }
            set
            {
                foreach (PulseGraph.ChannelInfo i in m_Channels.Values)
                {
                    i.PersistenceOn = value;
                }
                m_PersistenceOn = value;
                if (!value)
                {
                    ClearPersistance();
                }
            }
        }

        /// <summary>
        /// Empties each channel's PersistMap in place, then writes the same list instance back
        /// through the property.
        /// </summary>
        public void ClearPersistance()
        {
            foreach (PulseGraph.ChannelInfo c in m_Channels.Values)
            {
                List<List<float>> list = c.PersistMap;
                list.Clear();
                c.PersistMap = list;
            }
        }

        /// <summary>
        /// Returns int.MinValue as a "no line" value when the level is NaN. Otherwise returns the
        /// pixel row of the level on the current frame, clamped to the plot by GetPositionAtPower.
        /// It uses the level, not any pixel override set through SetRefLine1Position.
        /// </summary>
        public int GetRefLine1Position(string channel)
        {
            PulseGraph.ChannelInfo info = m_Channels[channel];
            if (float.IsNaN(info.Refline1Level))
            {
                return int.MinValue;
            }
            Bitmap byteMap = m_Image;
            return GetPositionAtPower(info.Refline1Level, info.VerticalScale, info.VerticalCenter, byteMap.Height);
        }

        public int GetRefLine2Position(string channel)
        {
            PulseGraph.ChannelInfo info = m_Channels[channel];
            if (float.IsNaN(info.Refline2Level))
            {
                return int.MinValue;
            }
            Bitmap byteMap = m_Image;
            return GetPositionAtPower(info.Refline2Level, info.VerticalScale, info.VerticalCenter, byteMap.Height);
        }

        /// <summary>
        /// A non-null row takes precedence over Refline1Level when DrawReflines places the line.
        /// Null goes back to deriving the row from the level.
        /// </summary>
        public void SetRefLine1Position(string channel, int? pos)
        {
            m_Channels[channel].Refline1Position = pos;
        }

        public void SetRefLine2Position(string channel, int? pos)
        {
            m_Channels[channel].Refline2Position = pos;
        }

        /// <summary>
        /// Called from the constructor and on colour setting changes. TriggerLevelValid is left
        /// untouched, so the trigger icon stays hidden until a caller sets it true.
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
            Settings settings = Settings.Default;
            GridColor = settings.GridColor;
            BackColor = settings.BackColor;
            CrosshairColor = settings.CrosshairColor;
            BorderColor = settings.BorderColor;
            MarkerColor = settings.MarkerColor;
            ActiveMarkerColor = settings.ActiveMarkerColor;
            TraceWidth = 2;
            // When TriggerLevelValid is true, TrigChannel must name an added channel at draw time.
            // Otherwise the lookup in DrawTriggerIndicators throws and Render drops the frame.
            TrigChannel = "CH1";
            TriggerControlSelected = false;
            TriggerHorizontal = 0.5f;
            TriggerLevel = 0;
        }

        public Color ActiveMarkerColor { get; set; }

        public void AddChannel(PulseGraph.ChannelInfo channel)
        {
            m_Channels.Add(channel.Name, channel);
        }

        public Color BackColor { get; set; }

        public Color BorderColor { get; set; }

        /// <summary>
        /// Maps a pixel row to a fraction of the plot height, 0 at the top edge, measured on
        /// bufferedImage. For a 400-pixel frame: min = (400 - 396) × 0.5 = 2 and max = 398, so row
        /// 101 gives 101/396 - 2/396 = 0.25. The result is clamped below at 0 and above at 100.
        /// </summary>
        public float CalculateYPercent(int YCoordinate)
        {
            Bitmap img = bufferedImage;
            double min = (img.Height - (img.Height * m_ySpan * 0.5f)) * 0.5f;
            double max = img.Height - min;
            return (float)(Math.Min(Math.Max((YCoordinate / (max - min)) - (min / (max - min)), 0), 100));
        }

        /// <summary>
        /// Inverse of GetPositionAtPower. The fraction from CalculateYPercent is offset from the
        /// centre line at 0.5 and scaled by the full-height range of verticalScale × divisions.
        /// Continuing the 400-pixel example with scale 10 and centre 0: 0 - (0.25 - 0.5) × 10 × 8 =
        /// 20.
        /// </summary>
        public float GetPowerAtPosition(int position, float verticalScale, float verticalCenter)
        {
            float percent = CalculateYPercent(position);
            return verticalCenter - ((percent - 0.5f) * verticalScale * VerticalDivisionCount);
        }

        public int GetPositionAtPower(float power, float verticalScale, float verticalCenter, int height)
        {
            // One division covers verticalScale power units and m_ySpan / VerticalDivisionCount of
            // normalized height. Example: 1.98 / 8 / 10 = 0.02475, so power 20 with centre 0 gives
            // val = 0.495.
            float scale = m_ySpan / VerticalDivisionCount / verticalScale;
            float val = (scale * power) - (verticalCenter * scale);
            // Levels beyond the plot are clamped to ±0.99, so an off-screen level lands on the
            // plot border instead of outside the image.
            if (val > (m_ySpan * 0.5f))
            {
                val = (m_ySpan * 0.5f);
            }
            else if (val < -(m_ySpan * 0.5f))
            {
                val = -(m_ySpan * 0.5f);
            }

            // Same normalized-to-pixel mapping as ConvertForLine with y flipped, then truncated.
            // For the example, 400 - 1.495 × 0.5 × 400 = 101.
            return (int)(height - ((val + 1) * 0.5f * height));
        }

        public Color CrosshairColor { get; set; }

        /// <summary>
        /// Returns the stored instance itself; changes to it show up on the next Render.
        /// </summary>
        public PulseGraph.ChannelInfo GetChannel(string name)
        {
            return m_Channels[name];
        }

        public Color GridColor { get; set; }

        public int HorizontalDivisionCount { get; set; }

        public bool Marker1Active { get; set; }

        public bool Marker1Enabled { get; set; }

        /// <summary>
        /// get converts the stored fraction to pixels against bufferedImage. set stores a fraction
        /// through CalculateXPercent.
        /// </summary>
        public int Marker1Position
        {
            get { return CalculateXPosition(m_Marker1Position); }
            set { m_Marker1Position = CalculateXPercent(value); }
        }

        public int Marker2Position
        {
            get { return CalculateXPosition(m_Marker2Position); }
            set { m_Marker2Position = CalculateXPercent(value); }
        }

        public bool Marker2Active { get; set; }

        public bool Marker2Enabled { get; set; }

        /// <summary>
        /// Maps a width fraction to a pixel column inside the plot on bufferedImage. For width 600:
        /// min = (600 - 594) × 0.5 = 3 and max = 597. Marker 1's default 0.1 gives round(59.4) + 3
        /// = 62. Results are clamped to [min, max], so fractions outside 0..1 pin to the plot
        /// edges.
        /// </summary>
        private int CalculateXPosition(float graphPercent)
        {
            Bitmap img = bufferedImage;
            double min = (img.Width - (img.Width * m_xSpan * 0.5f)) * 0.5f;
            double max = img.Width - min;
            return (int)(Math.Min(Math.Max(Math.Round(graphPercent * (max - min)) + min, min), max));
        }

        /// <summary>
        /// Inverse of CalculateXPosition: column 62 on a 600-pixel frame gives 62/594 - 3/594 ≈
        /// 0.0993. The rounding in CalculateXPosition means a round trip can move by a fraction of
        /// a pixel. Columns left of the plot clamp to 0.
        /// </summary>
        private float CalculateXPercent(int XCoordinate)
        {
            Bitmap img = bufferedImage;
            double min = (img.Width - (img.Width * m_xSpan * 0.5f)) * 0.5f;
            double max = img.Width - min;
            return (float)(Math.Min(Math.Max((XCoordinate / (max - min)) - (min / (max - min)), 0), 100));
        }

        /// <summary>
        /// height holds the plot's top margin here. The result is that margin plus graphPercent ×
        /// (top - bottom), clamped into [top, bottom].
        /// </summary>
        private int CalculateYPosition(float graphPercent)
        {
            Bitmap img = bufferedImage;
            double height = (img.Height - ((m_ySpan * img.Height) / 2)) / 2;
            return (int)
                Math.Min(Math.Max((Math.Round(graphPercent * (height - (img.Height - height))) + height), height),
                    img.Height - height);
        }

        public Color MarkerColor { get; set; }

        public void RemoveChannels()
        {
            m_Channels.Clear();
        }

        public void RemoveChannel(string channelName)
        {
            m_Channels.Remove(channelName);
        }

        /// <summary>
        /// Graphics bound to Image. Render disposes and recreates the two together so they never
        /// refer to different bitmaps.
        /// </summary>
        private Graphics graphics { get; set; }

        public void Render(System.Windows.Forms.Control control)
        {
            // Recreates the target when it is missing or the client size differs. The
            // constructor's bitmap has no Graphics, so the first call always enters this branch.
            if (graphics == null || Image == null || control.ClientSize.Width != Image.Width ||
                control.ClientSize.Height != Image.Height)
            {
                if (graphics != null)
                {
                    graphics.Dispose();
                }
                if (Image != null)
                {
                    Image.Dispose();
                }
                Image = new Bitmap(control.ClientSize.Width, control.ClientSize.Height, PixelFormat.Format32bppPArgb);
                graphics = Graphics.FromImage(Image);

                graphics.SmoothingMode = Drawing2D.SmoothingMode.AntiAlias;
                graphics.CompositingQuality = Drawing2D.CompositingQuality.HighSpeed;
                graphics.PixelOffsetMode = Drawing2D.PixelOffsetMode.Half;
                graphics.InterpolationMode = Drawing2D.InterpolationMode.NearestNeighbor;
            }
            // Any exception while drawing or handing off is swallowed, for example an unknown
            // TrigChannel or a zero division count. The control then keeps showing its previous
            // background.
            try
            {
                // The dot grid depends only on size here. Changing division counts without a
                // resize keeps the old dot grid until the size next changes.
                if (m_LastPointBuffSize != Image.Size)
                {
                    MakePointBuffer();
                }
                // Later layers paint over earlier ones. Envelopes sit under the grid, traces over
                // the crosshair, and markers, reference lines, trigger icon, text and border over
                // all traces.
                graphics.Clear(BackColor);
                DrawEnvelope();
                DrawGridPoints();
                DrawCrossHairLines();
                DrawTraces();
                if (ShowSelectionBox)
                {
                    DrawSelectionBox();
                }

                DrawTimeZoomShading();
                DrawTimeZoomLines();
                DrawMarkers();
                DrawReflines();
                DrawTriggerIndicators();
                DrawChannelInfo();
                DrawBorderline();
                // bufferedImage is swapped before the hand-off so the coordinate helpers see the
                // new frame at once. The old copy is disposed only inside the delegate.
                Bitmap oldBuffered = bufferedImage;
                bufferedImage = (Bitmap)Image.Clone();

                // Runs on the control's thread. The control gets its own clone, so the next Render
                // can redraw Image while this frame is still shown. The previous background is
                // disposed only after it has been replaced.
                Action act = delegate
                {
                    Image oldBackground = control.BackgroundImage;
                    control.BackgroundImage = (Bitmap)Image.Clone();
                    if (oldBackground != null)
                    {
                        oldBackground.Dispose();
                    }
                    if (oldBuffered != null)
                    {
                        oldBuffered.Dispose();
                    }
                    control.Refresh();
                };
                // Invoke blocks the calling thread until the UI thread has run the delegate.
                if (control.InvokeRequired)
                {
                    control.Invoke(act);
                }
                else
                {
                    act.Invoke();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws both dotted lines for each channel, but only when reference lines are on and both
        /// levels are set.
        /// </summary>
        private void DrawReflines()
        {
            float lineWidth = 1.25f;
            var pen = new Pen(MarkerColor, lineWidth);
            foreach (PulseGraph.ChannelInfo info in m_Channels.Values.ToList())
            {
                if (info.ReflinesOn &&
                    !float.IsNaN(info.Refline1Level) &&
                    !float.IsNaN(info.Refline2Level))
                {
                    Bitmap img = Image;
                    pen.DashStyle = Drawing2D.DashStyle.Dot;
                    // Same left edge as DrawBorderline. The line starts half a pen width outside
                    // the plot.
                    float left = ((img.Width - ((m_xSpan * img.Width) / 2)) / 2) - (lineWidth * 0.5f);
                    float right = img.Width - left - (lineWidth * 0.5f);
                    // A pixel override from SetRefLine1Position wins; otherwise the row comes from
                    // the level.
                    float maxpos = info.Refline1Position ??
                                   GetPositionAtPower(info.Refline1Level, info.VerticalScale, info.VerticalCenter,
                                       img.Height);
                    float minpos = info.Refline2Position ??
                                   GetPositionAtPower(info.Refline2Level, info.VerticalScale, info.VerticalCenter,
                                       img.Height);
                    var maxpoints = new PointF[] { new PointF(left, maxpos), new PointF(right, maxpos) };
                    var minpoints = new PointF[] { new PointF(left, minpos), new PointF(right, minpos) };
                    // The active line gets a very light tint of MaxColor, an inactive one
                    // AvgColor, replacing the pen's initial MarkerColor.
                    pen.Color = info.Refline1Active ? ControlPaint.LightLight(info.MaxColor) : info.AvgColor;

                    graphics.DrawLine(pen, maxpoints[0], maxpoints[1]);
                    pen.Color = info.Refline2Active ? ControlPaint.LightLight(info.MaxColor) : info.AvgColor;
                    graphics.DrawLine(pen, minpoints[0], minpoints[1]);
                }
            }
            pen.Dispose();
        }

        /// <summary>
        /// Places the trigger icon at (TriggerHorizontal, TriggerLevel) on TrigChannel's scale and
        /// records its pixel position for hit testing. When the point lies outside the plot, it is
        /// clamped to the edge and drawn as a rotated arrow instead.
        /// </summary>
        protected void DrawTriggerIndicators()
        {
            if (string.IsNullOrEmpty(TrigChannel))
            {
                m_trigx = m_trigy = -100;
                return;
            }

            if (!TriggerLevelValid)
            {
                m_trigx = m_trigy = -100;
                return;
            }
            int rotationCase = 0;

            Bitmap bmp = Image;

            // Normalized y of the trigger level on the channel's scale. Scale 10, centre 0 and
            // level 20 give 1.98 / 8 / 10 × 20 = 0.495.
            float vFac =
                (m_ySpan / VerticalDivisionCount / m_Channels[TrigChannel].VerticalScale) *
                (TriggerLevel - m_Channels[TrigChannel].VerticalCenter);
            // TriggerHorizontal is a fraction of the plot width: 0 → -0.99, 0.5 → 0, 1 → 0.99.
            float hFac = (TriggerHorizontal * m_xSpan) - (m_xSpan * 0.5f);

            float _vFac = vFac;
            float _hFac = hFac;
            float xOffset = 0;
            float yOffset = 0;
            float angle = 0;

            // Each clamp counts one axis that lies off the plot, sets an arrow angle in radians
            // and nudges the icon 10 pixels back toward the plot. Right edge uses angle 0, left π,
            // above -π/2 and below +π/2.
            if (hFac > m_xSpan * 0.5f)
            {
                hFac = m_xSpan * 0.5f;
                rotationCase++;
                xOffset = -10;
            }
            if (hFac < -(m_xSpan * 0.5f))
            {
                hFac = -(m_xSpan * 0.5f);
                rotationCase++;
                angle = 3.14159f;
                xOffset = 10;
            }
            if (vFac > m_ySpan * 0.5f)
            {
                vFac = m_ySpan * 0.5f;
                rotationCase++;
                yOffset = 10;
                angle = -1.57079f;
            }
            if (vFac < -(m_ySpan * 0.5f))
            {
                vFac = -(m_ySpan * 0.5f);
                rotationCase++;
                yOffset = -10;
                angle = 1.57079f;
            }

            // Same pixel mapping as ConvertForLine, truncated to whole pixels.
            int left = (int)(((hFac + 1) * bmp.Width) * 0.5f);
            int top = (int)(bmp.Height - ((vFac + 1) * bmp.Height) * 0.5f);
            m_trigx = left;
            m_trigy = top;
            bool transparent;
            // While TriggerControlSelected is true the opaque icon is drawn; otherwise the
            // transparent one.
            if (TriggerControlSelected)
            {
                transparent = false;
            }
            else
            {
                transparent = true;
            }

            Image icon;
            if (rotationCase > 0)
            {
                // At a corner, both axes overshoot, so the arrow points along the overshoot. Its y
                // is negated because pixel y grows downward. Overshooting right by 0.2 and up by
                // 0.2 gives atan2(-0.2, 0.2) = -45°.
                if (rotationCase > 1)
                {
                    angle = (float)Math.Atan2(-(_vFac - vFac), (_hFac - hFac));
                }
                // Converts radians to degrees, which RotateImage's RotateTransform expects.
                angle *= 57.295776f;
                if (transparent)
                {
                    icon = m_arrow;
                }
                else
                {
                    icon = m_arrowOpaque;
                }
                Image bd = RotateImage(icon, (float)angle);
                // The rotated bitmap is twice the icon size with the icon centred. Subtracting one
                // full icon width and height centres it on (left + xOffset, top + yOffset).
                graphics.DrawImage(bd,
                                   new PointF(left - icon.Width + xOffset, top - icon.Height + yOffset));
                // The hit-test point follows the nudged arrow, not the clamped edge point.
                m_trigx = (int)(left + xOffset);
                m_trigy = (int)(top + yOffset);
            }
            else
            {
                if (transparent)
                {
                    icon = m_trigIndicator;
                }
                else
                {
                    icon = m_trigIndOpaque;
                }
                // Inside the plot the icon is centred on the trigger point, and m_trigx/m_trigy
                // keep that point.
                graphics.DrawImage(icon,
                                   new PointF(left - (icon.Width / 2), top - (icon.Height / 2)));
                return;
            }
        }

        /// <summary>
        /// Returns a new bitmap of twice the width and height, owned by the caller. It holds img
        /// centred and rotated by rotationAngle degrees about the centre; the doubled size leaves
        /// room for the corners at any angle.
        /// </summary>
        private Image RotateImage(Image img, float rotationAngle)
        {
            //create an empty Bitmap image
            var bmp = new Bitmap(img.Width * 2, img.Height * 2);

            //turn the Bitmap into a Graphics object
            Graphics gfx = Graphics.FromImage(bmp);

            //now we set the rotation point to the center of our image
            gfx.TranslateTransform(bmp.Width / 2, bmp.Height / 2);

            //now rotate the image
            gfx.RotateTransform(rotationAngle);

            // Moving the origin back after rotating means drawing at (w/2, h/2) places the image
            // in the middle of the doubled canvas.
            gfx.TranslateTransform(-(float)bmp.Width / 2, -(float)bmp.Height / 2);

            //set the InterpolationMode to HighQualityBicubic so to ensure a high
            //quality image once it is transformed to the specified size
            gfx.InterpolationMode = Drawing2D.InterpolationMode.HighQualityBicubic;

            //now draw our new image onto the graphics object
            gfx.DrawImage(img, new PointF(img.Width / 2, img.Height / 2));

            //dispose of our Graphics object
            gfx.Dispose();

            //return the image
            return bmp;
        }

        /// <summary>
        /// Stacks one text block per channel that is on, starting 6 pixels inside the plot's
        /// top-left corner. Ordinal sort puts names like "CH1" before "CH2".
        /// </summary>
        private void DrawChannelInfo()
        {
            Bitmap bmp = Image;
            float top = (bmp.Height - ((m_ySpan * bmp.Height) / 2)) / 2;
            float bottom = bmp.Height - top;
            float left = (bmp.Width - ((m_xSpan * bmp.Width) / 2)) / 2;
            List<PulseGraph.ChannelInfo> channels = m_Channels.Values.ToList();
            channels.Sort((x, y) => string.CompareOrdinal(x.Name, y.Name));
            var textRect = new Rectangle((int)left + 6, (int)top + 6, 500, 100);
            foreach (PulseGraph.ChannelInfo info in channels)
            {
                Color color = ControlPaint.LightLight(info.AvgColor);
                // A channel sum above 450, an average above 150, counts as a light background and
                // gets darker text.
                if ((BackColor.R + BackColor.B + BackColor.G) > 450)
                {
                    color = ControlPaint.Dark(info.AvgColor);
                }
                // Masking the top byte with 0x9F lowers alpha: an opaque colour ends at 159.
                color = Color.FromArgb((int)(color.ToArgb() & 0x9FFFFFFF));
                if (info.ChannelIsOn)
                {
                    string channelInfoString = info.Name + ": " + info.VScaleLabel + " " + info.BWLabel + "\r\n" +
                                               "VCent: " + info.VCentLabel;
                    if (info.TimeInfoIsDifferent)
                    {
                        channelInfoString += "\r\n( TB: " + info.TimebaseLabel + " Start:" + info.TimeStartLabel +
                                             " )";
                    }
                    SizeF txtSize = graphics.MeasureString(channelInfoString, m_ChInfoFont, textRect.Width);
                    // A block that would pass 6 pixels above the plot bottom is skipped without
                    // moving textRect. A later, shorter block can still fit.
                    if (textRect.Y + txtSize.Height <= bottom - 6.0f)
                    {
                        var brush = new SolidBrush(color);
                        graphics.DrawString(channelInfoString, m_ChInfoFont, brush, textRect);
                        brush.Dispose();
                        textRect.Y += (int)txtSize.Height + 4;
                    }
                }
            }
        }

        /// <summary>
        /// Corners are pixel coordinates. The closed five-point outline works for any corner order,
        /// since no side lengths are computed.
        /// </summary>
        protected void DrawSelectionBox()
        {
            float lineWidth = 1.25f;
            float left = SelectionCorner1.X;
            float right = SelectionCorner2.X;
            float top = SelectionCorner1.Y;
            float bottom = SelectionCorner2.Y;
            var points = new PointF[]
                             {
                                 new PointF(left, top), new PointF(left, bottom),
                                 new PointF(right, bottom), new PointF(right, top), new PointF(left, top)
                             };
            Color selectColor = Color.WhiteSmoke;
            if ((BackColor.R + BackColor.B + BackColor.G) > 450)
            {
                selectColor = Color.DarkGray;
            }
            var selectionPen = new Pen(selectColor, lineWidth);
            selectionPen.DashStyle = Drawing2D.DashStyle.Dash;
            graphics.DrawLines(selectionPen, points);
            selectionPen.Dispose();
        }

        /// <summary>
        /// Draws two full-height vertical lines at the zoom positions in a colour derived from
        /// BackColor for contrast.
        /// </summary>
        private void DrawTimeZoomLines()
        {
            if (!ShowTimeZoom)
                return;

            Bitmap bmp = Image;
            float top = (bmp.Height - ((m_ySpan * bmp.Height) / 2)) / 2;
            float bottom = bmp.Height - top;
            float lineWidth = 1.1f;
            var zoomPoints1 = new[]
                                  {
                                      new PointF(TimeZoomPos1, top), new PointF(TimeZoomPos1, bottom)
                                  };
            var zoomPoints2 = new[]
                                  {
                                      new PointF(TimeZoomPos2, top), new PointF(TimeZoomPos2, bottom)
                                  };
            int r = BackColor.R;
            int b = BackColor.B;
            int g = BackColor.G;
            // A dark background, all channels below 128, gets brightened channels: black becomes
            // (224, 224, 96). Modulo 256 wraps sums above 255, e.g. 127 + 224 gives 95.
            if ((r < 128) && (g < 128) && (b < 128))
            {
                b += 96;
                r += 224;
                g += 224;
                b = b % 256;
                r = r % 256;
                g = g % 256;
            }
            else
            {
                // Any other background is darkened and floored at 0: white becomes (159, 159, 31).
                b -= 224;
                r -= 96;
                g -= 96;
                b = Math.Max(b, 0);
                r = Math.Max(r, 0);
                g = Math.Max(g, 0);
            }
            var pen = new Pen(Color.FromArgb(r, g, b), lineWidth);
            graphics.DrawLines(pen, zoomPoints1);
            graphics.DrawLines(pen, zoomPoints2);
            pen.Dispose();
        }

        /// <summary>
        /// Fills the region between the two zoom lines with a half-transparent tint; black yields
        /// (96, 96, 64) at alpha 125.
        /// </summary>
        private void DrawTimeZoomShading()
        {
            if (!ShowTimeZoom)
                return;

            Bitmap bmp = Image;

            float top = (bmp.Height - ((m_ySpan * bmp.Height) / 2)) / 2;
            float bottom = bmp.Height - top;
            int r = BackColor.R;
            int b = BackColor.B;
            int g = BackColor.G;
            if ((r < 128) && (g < 128) && (b < 128))
            {
                b += 64;
                r += 96;
                g += 96;
                b = b % 256;
                r = r % 256;
                g = g % 256;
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
            Color brushColor = Color.FromArgb(125, r, g, b);
            var brush = new SolidBrush(brushColor);
            // Either position may be the larger one; the rectangle always starts at the smaller
            // one.
            if (TimeZoomPos1 < TimeZoomPos2)
            {
                graphics.FillRectangle(brush, TimeZoomPos1, top, TimeZoomPos2 - TimeZoomPos1, bottom - top);
            }
            else
            {
                graphics.FillRectangle(brush, TimeZoomPos2, top, TimeZoomPos1 - TimeZoomPos2, bottom - top);
            }
        }

        /// <summary>
        /// Pixel positions of the grid dots, rebuilt by MakePointBuffer and read by DrawGridPoints
        /// every frame.
        /// </summary>
        private PointF[] m_points { get; set; }

        /// <summary>
        /// Starts empty, so the first Render always builds the dot grid.
        /// </summary>
        private Size m_LastPointBuffSize { get; set; }

        /// <summary>
        /// Builds dotted lines on every interior division except the middle one, which
        /// DrawCrossHairLines covers, with roughly one dot per four pixels. For 600×400 with 8×10
        /// divisions: divHeight = 100 / 8 = 12 and divWidth = 150 / 10 = 15. That gives 150 dots
        /// per row over 6 rows and 96 dots per column over 8 columns. Division counts must be
        /// non-zero.
        /// </summary>
        protected void MakePointBuffer()
        {
            int divHeight = 8;
            int divWidth = 10;
            if (Image != null)
            {
                divHeight = (Image.Height / 4) / VerticalDivisionCount;
                divWidth = (Image.Width / 4) / HorizontalDivisionCount;
            }
            m_LastPointBuffSize = Image.Size;
            int vertPoints = divHeight * VerticalDivisionCount;
            int horizPoints = divWidth * HorizontalDivisionCount;
            var pointsA = new List<PointF>();
            for (int vertDiv = 1; vertDiv < VerticalDivisionCount; vertDiv++)
            {
                // Integer halving: with 8 divisions row 4 is skipped, the one at normalized y = 0.
                if (vertDiv == VerticalDivisionCount / 2)
                    continue;
                for (int xpoint = 0; xpoint < horizPoints; xpoint++)
                {
                    pointsA.Add(new PointF((m_xSpan * ((float)xpoint / (float)horizPoints)) - (m_xSpan * 0.5f),
                                           (m_ySpan * ((float)vertDiv / (float)VerticalDivisionCount)) - (m_ySpan * 0.5f)));
                }
            }
            for (int horizDiv = 1; horizDiv < HorizontalDivisionCount; horizDiv++)
            {
                if (horizDiv == HorizontalDivisionCount / 2)
                    continue;
                for (int ypoint = 0; ypoint < vertPoints; ypoint++)
                {
                    pointsA.Add(new PointF((m_xSpan * ((float)horizDiv / (float)HorizontalDivisionCount)) - (m_xSpan * 0.5f),
                                           (m_ySpan * ((float)ypoint / (float)vertPoints)) - (m_ySpan * 0.5f)));
                }
            }
            // Distinct drops the dots where rows and columns meet, before they are converted to
            // pixels.
            m_points = ConvertForLine(pointsA.Distinct().ToArray(), Image);
        }

        /// <summary>
        /// Paints each cached dot as a 1.2-pixel square; Render builds the cache before this runs.
        /// </summary>
        protected void DrawGridPoints()
        {
            var sb = new SolidBrush(GridColor);
            foreach (PointF p in m_points)
            {
                graphics.FillRectangle(sb, p.X, p.Y, 1.2f, 1.2f);
            }
            sb.Dispose();
        }

        protected void DrawEnvelope()
        {
            var chans = m_Channels.Values.ToList();
            // Ascending ZOrder, so channels with a higher ZOrder are painted last and end up on
            // top.
            chans.Sort((x, y) => (x.ZOrder > y.ZOrder) ? 1 : ((x.ZOrder < y.ZOrder) ? -1 : 0));
            foreach (PulseGraph.ChannelInfo channelInfo in chans)
            {
                if (channelInfo.ChannelIsOn && channelInfo.IsEnvelopeOn)
                {
                    PulseGraph.TraceData data = channelInfo.TraceData;
                    // No min/max samples yet (no sweep so far, or the envelope was just turned
                    // on): there is no band to fill, and FillPolygon throws on an empty polygon.
                    if (data.MinSeries == null || data.MaxSeries == null || data.MinSeries.Length == 0 || data.MaxSeries.Length == 0)
                    {
                        continue;
                    }
                    var minValues = new PointF[data.MinSeries.Length];
                    var maxValues = new PointF[data.MaxSeries.Length];
                    CreateTracePoints(this, data.MinSeries, channelInfo.VerticalScale, channelInfo.VerticalCenter,
                        ref minValues);
                    CreateTracePoints(this, data.MaxSeries, channelInfo.VerticalScale, channelInfo.VerticalCenter,
                        ref maxValues);

                    // Joins the two series into one closed outline: max points left to right, then
                    // min points right to left. Max [a, b, c] and min [x, y, z] become [a, b, c,
                    // z, y, x].
                    PointF[] values = new PointF[minValues.Length + maxValues.Length];
                    int maxindex = 0;
                    Color maxC;
                    Color minC;

                    int mincut = -1;
                    for (int i = 0; i < values.Length; i++)
                    {
                        if (i < maxValues.Length)
                        {
                            values[i] = maxValues[maxindex];
                            maxindex++;
                        }
                        else
                        {
                            if (mincut == -1)
                            {
                                mincut = i;
                                maxindex = minValues.Length - 1;
                            }
                            values[i] = minValues[maxindex];
                            maxindex--;
                        }
                    }
                    // Both band colours are dimmed to 80% and half transparent at alpha 127, so
                    // traces and grid remain visible through the band.
                    maxC = Color.FromArgb(127,
                        (int)(channelInfo.MaxColor.R * 0.8),
                        (int)(channelInfo.MaxColor.G * 0.8),
                        (int)(channelInfo.MaxColor.B * 0.8));
                    minC = Color.FromArgb(127,
                        (int)(channelInfo.MinColor.R * 0.8),
                        (int)(channelInfo.MinColor.G * 0.8),
                        (int)(channelInfo.MinColor.B * 0.8));
                    // A 90° gradient over the whole image runs top to bottom, from the max colour
                    // to the min colour.
                    var brush = new Drawing2D.LinearGradientBrush(new Rectangle(0, 0, Image.Width, Image.Height), maxC,
                                                                  minC, 90);
                    graphics.FillPolygon(brush, ConvertForLine(values, Image));
                    brush.Dispose();
                }
            }
        }

        /// <summary>
        /// PersistMap holds columns of stored values. Column i sits at x = i × span / (count - 1) -
        /// 0.99, and each value in it becomes a dot on the channel's vertical scale, clamped to the
        /// plot. With 101 columns the step is 0.0198.
        /// </summary>
        protected void DrawPersistedTraces(PulseGraph.ChannelInfo chan)
        {
            var vp = new List<PointF>();
            float columnStep = m_xSpan / (chan.PersistMap.Count - 1);
            float yScale = m_ySpan / VerticalDivisionCount / chan.VerticalScale;
            List<List<float>>.Enumerator pmapenum = chan.PersistMap.GetEnumerator();
            int number = 0;
            while (pmapenum.MoveNext())
            {
                List<float> col;
                col = pmapenum.Current;
                float value;
                if (chan.ChannelIsOn)
                {
                    // Iterates a copy of the column.
                    IEnumerator<float> colenum = col.ToArray().AsEnumerable().GetEnumerator();
                    while (colenum.MoveNext())
                    {
                        value = colenum.Current;
                        var x = (float)(number * columnStep - (m_xSpan * 0.5f));
                        float y = yScale * (value - chan.VerticalCenter);
                        if ((y) > (m_ySpan * 0.5f))
                        {
                            y = (m_ySpan * 0.5f);
                        }
                        else if ((y) < -(m_ySpan * 0.5f))
                        {
                            y = -(m_ySpan * 0.5f);
                        }
                        vp.Add(new PointF(x, y));
                    }
                    // The column index advances only while the channel is on.
                    ++number;
                }
            }

            PointF[] vp2 = ConvertForLine(vp.ToArray(), Image);
            Color color2 = chan.AvgColor;
            // Same light-background test as the channel text: a darker colour on a light
            // background.
            if ((BackColor.R + BackColor.B + BackColor.G) > 450)
            {
                color2 = ControlPaint.Dark(chan.AvgColor);
            }
            var brush = new SolidBrush(color2);

            foreach (PointF p in vp2)
            {
                graphics.FillRectangle(brush, p.X, p.Y, 1.2f, 1.2f);
            }
            brush.Dispose();
        }

        /// <summary>
        /// Draws the channel's average series into the bitmap the caller supplies, not into the
        /// frame. The colour has 1.5× luminosity and its top byte masked with 0x3F, so an opaque
        /// colour becomes alpha 63. With SourceOver, repeated calls on the same bitmap stack up.
        /// AvgSeries must hold at least one value.
        /// </summary>
        internal static void DrawPersistTrace(IPulseGraph graph, Bitmap bmp, PointF[][] disjointedTrace,
                                              PulseGraph.ChannelInfo chanInfo)
        {
            PulseGraph.TraceData data = chanInfo.TraceData;
            var values = new PointF[data.AvgSeries.Length];
            CreateTracePoints(graph, data.AvgSeries, chanInfo.VerticalScale, chanInfo.VerticalCenter, ref values);
            PointF[][] disjointedTrace2 = CreateDisjointedTrace(ConvertForLine(values, bmp), bmp);
            using (Graphics gfx = Graphics.FromImage(bmp))
            {
                gfx.CompositingMode = Drawing2D.CompositingMode.SourceOver;

                var persistColor = new HSLColor(chanInfo.AvgColor);
                persistColor.Luminosity = persistColor.Luminosity * 1.5;
                var persistBrush =
                    new SolidBrush(Color.FromArgb((((Color)persistColor).ToArgb() & 0x3FFFFFFF)));
                var pen = new Pen(persistBrush, graph.TraceWidth);
                for (int i = 0; i < disjointedTrace2.Length; i++)
                {
                    if (disjointedTrace2[i].Length >= 2)
                    {
                        // Tension 0 makes DrawCurve draw straight segments between points.
                        gfx.DrawCurve(pen, disjointedTrace2[i], 0f);
                    }
                }
                pen.Dispose();
                persistBrush.Dispose();
            }
        }

        /// <summary>
        /// For each channel that is on, in ZOrder: persistence dots first, then the average as
        /// straight-segment curves, then max and min as polylines. Trace colours have their top
        /// byte masked with 0xBF, so opaque becomes 191. Pieces with fewer than two points are
        /// skipped because DrawCurve and DrawLines need at least two.
        /// </summary>
        protected void DrawTraces()
        {
            var chans = m_Channels.Values.ToList();
            chans.Sort((x, y) => (x.ZOrder > y.ZOrder) ? 1 : ((x.ZOrder < y.ZOrder) ? -1 : 0));
            foreach (PulseGraph.ChannelInfo channelInfo in chans)
            {
                if (channelInfo.ChannelIsOn)
                {
                    Color color;
                    int colorArg;
                    Color color2;
                    int colorArg2;
                    Color color3;
                    int colorArg3;
                    if (channelInfo.PersistenceOn)
                    {
                        DrawPersistedTraces(channelInfo);
                    }
                    PulseGraph.TraceData data = channelInfo.TraceData;
                    if (channelInfo.ShowAvg && data.AvgSeries.Length != 0)
                    {
                        var values = new PointF[data.AvgSeries.Length];
                        CreateTracePoints(this, data.AvgSeries, channelInfo.VerticalScale, channelInfo.VerticalCenter,
                                          ref values);
                        color = channelInfo.AvgColor;
                        colorArg = color.ToArgb();
                        PointF[][] disjointedTrace = CreateDisjointedTrace(ConvertForLine(values, Image), Image);
                        var normPen =
                            new Pen(Color.FromArgb((int)(colorArg & 0xBFFFFFFF)), TraceWidth);
                        for (int i = 0; i < disjointedTrace.Length; i++)
                        {
                            if (disjointedTrace[i].Length >= 2)
                            {
                                graphics.DrawCurve(normPen, disjointedTrace[i], 0f);
                            }
                        }
                        normPen.Dispose();
                    }
                    if (channelInfo.ShowMax && data.MaxSeries != null && data.MaxSeries.Length != 0)
                    {
                        var values = new PointF[data.MaxSeries.Length];
                        CreateTracePoints(this, data.MaxSeries, channelInfo.VerticalScale, channelInfo.VerticalCenter,
                                          ref values);
                        color2 = channelInfo.MaxColor;
                        colorArg2 = color2.ToArgb();
                        PointF[][] disjointedTrace2 = CreateDisjointedTrace(ConvertForLine(values, Image), Image);
                        var maxPen =
                            new Pen(Color.FromArgb((int)(colorArg2 & 0xBFFFFFFF)),
                                    TraceWidth);
                        for (int i = 0; i < disjointedTrace2.Length; i++)
                        {
                            if (disjointedTrace2[i].Length >= 2)
                            {
                                graphics.DrawLines(maxPen, disjointedTrace2[i]);
                            }
                        }
                        maxPen.Dispose();
                    }
                    if (channelInfo.ShowMin && data.MinSeries != null && data.MinSeries.Length != 0)
                    {
                        var values = new PointF[data.MinSeries.Length];
                        CreateTracePoints(this, data.MinSeries, channelInfo.VerticalScale, channelInfo.VerticalCenter,
                                          ref values);
                        color3 = channelInfo.MinColor;
                        colorArg3 = color3.ToArgb();
                        PointF[][] disjointedTrace3 = CreateDisjointedTrace(ConvertForLine(values, Image), Image);
                        var minPen =
                            new Pen(Color.FromArgb((int)(colorArg3 & 0xBFFFFFFF)),
                                    TraceWidth);
                        for (int i = 0; i < disjointedTrace3.Length; i++)
                        {
                            if (disjointedTrace3[i].Length >= 2)
                            {
                                graphics.DrawLines(minPen, disjointedTrace3[i]);
                            }
                        }
                        minPen.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Draws the centre lines of the plot at 0.6 × TraceWidth, 1.2 pixels with the default
        /// width of 2.
        /// </summary>
        protected void DrawCrossHairLines()
        {
            Bitmap bmp = Image;
            float lineWidth = TraceWidth;
            float left = (bmp.Width - ((m_xSpan * bmp.Width) / 2)) / 2;
            float right = bmp.Width - left;
            float top = (bmp.Height - ((m_ySpan * bmp.Height) / 2)) / 2;
            float bottom = bmp.Height - top;
            var pen = new Pen(CrosshairColor, 0.6f * lineWidth);
            var points1 = new[] { new PointF((right + left) * 0.5f, top), new PointF((right + left) * 0.5f, bottom) };
            var points2 = new[] { new PointF(right, (bottom + top) * 0.5f), new PointF(left, (bottom + top) * 0.5f) };
            graphics.DrawLine(pen, points1[0], points1[1]);
            graphics.DrawLine(pen, points2[0], points2[1]);
            pen.Dispose();
        }

        protected void DrawBorderline()
        {
            Bitmap bmp = Image;
            // The border is 1.5 × TraceWidth, 3 pixels by default.
            float lineWidth = 1.5f * TraceWidth;
            // left moves out by half the pen width; right then works out to Width minus the
            // unshifted left.
            float left = ((bmp.Width - ((m_xSpan * bmp.Width) / 2)) / 2) - (lineWidth * 0.5f);
            float right = bmp.Width - left - (lineWidth * 0.5f);
            float top = (bmp.Height - ((m_ySpan * bmp.Height) / 2)) / 2;
            float bottom = bmp.Height - top;

            var pen = new Pen(BorderColor, lineWidth);
            graphics.DrawRectangle(pen, left, top, right - left, bottom - top);
            pen.Dispose();
        }

        /// <summary>
        /// Each enabled marker gets a dashed full-height line and a number label 5 pixels to its
        /// right. ActiveMarkerColor marks the active one.
        /// </summary>
        private void DrawMarkers()
        {
            if (!Marker1Enabled && !Marker2Enabled)
                return;
            Bitmap bmp = Image;
            float top = (bmp.Height - ((m_ySpan * bmp.Height) / 2)) / 2;
            float bottom = bmp.Height - top;
            float lineWidth = 1.5f;
            var pen = new Pen(MarkerColor, lineWidth);
            pen.DashStyle = Drawing2D.DashStyle.Dash;
            var marker1Points = new[]
                                    {
                                        new PointF(Marker1Position, top), new PointF(Marker1Position, bottom)
                                    };
            var marker2Points = new[]
                                    {
                                        new PointF(Marker2Position, top), new PointF(Marker2Position, bottom)
                                    };
            if (Marker1Enabled)
            {
                pen.Color = Marker1Active ? ActiveMarkerColor : MarkerColor;
                graphics.DrawLine(pen, marker1Points[0], marker1Points[1]);
                // The label's y is 15% of the plot height, measured from the image top.
                graphics.DrawString("1", m_markerfont, pen.Brush, new Point(Marker1Position + 5,
                                                                            (int)((bottom - top) * 0.15f)));
            }
            if (Marker2Enabled)
            {
                var factor = 0.15f;
                // When the markers are less than 10 pixels apart, label "2" drops to 20% so the
                // two labels do not overlap.
                if (Math.Abs(Marker1Position - Marker2Position) < 10)
                {
                    factor = 0.2f;
                }
                pen.Color = Marker2Active ? ActiveMarkerColor : MarkerColor;
                graphics.DrawLine(pen, marker2Points[0], marker2Points[1]);
                graphics.DrawString("2", m_markerfont, pen.Brush, new Point(Marker2Position + 5,
                                                                            (int)((bottom - top) * factor)));
            }
            pen.Dispose();
        }

        /// <summary>
        /// Splits pixel points into pieces to draw separately, breaking at NaN or infinite y.
        /// Points clamped onto the plot edges are not joined along the border. A clamped run keeps
        /// the lines that enter and leave it, and a direct jump between the top and bottom edges
        /// becomes its own piece. bottomtrim marks a run on the top edge and toptrim a run on the
        /// bottom edge. source must hold at least one point.
        /// </summary>
        private static PointF[][] CreateDisjointedTrace(PointF[] source, Image image)
        {
            List<PointF> list = new List<PointF>();
            List<PointF[]> traces = new List<PointF[]>();
            // Pixel row of the plot's top edge: (400 - 396) / 2 = 2 for a 400-pixel frame. Its
            // mirror, Height - highlimit, is the bottom edge.
            float highlimit = (image.Height - (m_ySpan / 2 * image.Height)) / 2;
            bool toptrim = false;
            bool bottomtrim = false;
            PointF lastpoint = source[0];
            foreach (PointF pf in source)
            {
                // A gap ends the current piece; pieces of one point are dropped.
                if (float.IsNaN(pf.Y) || float.IsInfinity(pf.Y))
                {
                    if (list.Count > 1)
                    {
                        traces.Add(list.ToArray());
                    }
                    list.Clear();
                    lastpoint = pf;
                    continue;
                }
                // Jump from the bottom edge straight to the top edge: the vertical line joins the
                // open piece, which is then closed.
                if (pf.Y <= highlimit & toptrim)
                {
                    toptrim = false;
                    bottomtrim = true;
                    list.Add(lastpoint);
                    list.Add(pf);
                    traces.Add(list.ToArray());
                    list.Clear();
                    lastpoint = pf;
                    continue;
                }
                if (pf.Y >= image.Height - highlimit & bottomtrim)
                {
                    toptrim = true;
                    bottomtrim = false;
                    list.Add(lastpoint);
                    list.Add(pf);
                    traces.Add(list.ToArray());
                    list.Clear();
                    lastpoint = pf;
                    continue;
                }
                // A further point on the same edge restarts the piece at that point, so
                // edge-to-edge segments along the border are never drawn.
                if ((bottomtrim && pf.Y <= highlimit) || (toptrim && pf.Y >= image.Height - highlimit))
                {
                    if (list.Count > 1)
                    {
                        traces.Add(list.ToArray());
                    }
                    list.Clear();
                    list.Add(pf);
                    lastpoint = pf;
                    continue;
                }
                if (pf.Y <= highlimit)
                {
                    bottomtrim = true;
                    list.Add(pf);
                }
                else
                {
                    if (pf.Y >= image.Height - highlimit)
                    {
                        toptrim = true;
                        list.Add(pf);
                    }
                    else
                    {
                        // Leaving an edge run: the last edge point is added first so the line
                        // starts on the border.
                        if (toptrim)
                        {
                            toptrim = false;
                            list.Add(lastpoint);
                        }
                        if (bottomtrim)
                        {
                            bottomtrim = false;
                            list.Add(lastpoint);


                        }
                        list.Add(pf);
                    }
                }
                lastpoint = pf;
            }
            // The final piece is added even if empty or a single point; callers skip pieces with
            // fewer than two points.
            traces.Add(list.ToArray());
            return traces.ToArray();
        }

        public Point SelectionCorner1 { get; set; }

        public Point SelectionCorner2 { get; set; }

        public bool ShowSelectionBox { get; set; }

        public bool ShowTimeZoom { get; set; }

        /// <summary>
        /// Same fraction-of-plot-width storage as the markers, so zoom lines stay in place across
        /// resizes.
        /// </summary>
        public int TimeZoomPos1
        {
            get { return CalculateXPosition(m_TimeZoomPos1); }
            set { m_TimeZoomPos1 = CalculateXPercent(value); }
        }

        private float m_TimeZoomPos1;

        public int TimeZoomPos2
        {
            get { return CalculateXPosition(m_TimeZoomPos2); }
            set { m_TimeZoomPos2 = CalculateXPercent(value); }
        }

        private float m_TimeZoomPos2;

        public float TraceWidth { get; set; }

        public string TrigChannel { get; set; }

        public bool TriggerControlSelected { get; set; }

        public float TriggerHorizontal { get; set; }

        public float TriggerLevel { get; set; }

        public bool TriggerLevelValid { get; set; }

        public PwrSnsrTriggerStatusEnum TriggerStatus { get; set; }

        /// <summary>
        /// Hit when the point lies within 9 pixels of the recorded trigger icon position on both
        /// axes.
        /// </summary>
        public bool TrigPointerHitTest(int x, int y)
        {
            return ((Math.Abs(m_trigx - x) < 10) && (Math.Abs(m_trigy - y) < 10));
        }

        public int VerticalDivisionCount { get; set; }

        /// <summary>
        /// Half the span, 0.99: the normalized coordinate of the plot's right edge. YScaleFactor
        /// below gives the top edge.
        /// </summary>
        public float XScaleFactor
        {
            get { return m_xSpan * 0.5f; }
        }

        public float YScaleFactor
        {
            get { return m_ySpan * 0.5f; }
        }

        /// <summary>
        /// Fills points with normalized coordinates for values, spaced evenly from -0.99 to 0.99
        /// and scaled about verticalCenter. The array is resized when its length does not match.
        /// With 100 values the step is 1.98 / 99 = 0.02.
        /// </summary>
        private static void CreateTracePoints(IPulseGraph graph, float[] values, float verticalScale,
                                              float verticalCenter,
                                              ref PointF[] points)
        {
            if (points == null)
            {
                points = new PointF[values.Length];
            }
            if (points.Length != values.Length)
            {
                Array.Resize(ref points, values.Length);
            }
            float horizontalFactor = m_xSpan / (values.Length - 1);
            float verticalFactor = m_ySpan / (graph.VerticalDivisionCount) / verticalScale;
            float gapFixer = 0;
            for (int i = 0; i < values.Length; i++)
            {
                gapFixer = 0;
                if (i > 1)
                {
                    // A lone valid sample between two NaNs would form a one-point piece and be
                    // skipped. The NaN after it takes the sample's value, written back into the
                    // caller's values array, and is pulled 0.75 of a step left. The sample then
                    // draws as a short flat line a quarter step wide.
                    if (float.IsNaN(values[i]) && float.IsNaN(values[i - 2]) && !float.IsNaN(values[i - 1]))
                    {
                        values[i] = values[i - 1];
                        gapFixer = -(horizontalFactor * 0.75f);
                    }
                }
                float xpos = ((i) * horizontalFactor) - (m_xSpan * 0.5f) +gapFixer;
                float ypos = (verticalFactor) * ((values[i]) - verticalCenter);
                // Out-of-range values are clamped to the plot edges. NaN fails both comparisons
                // and stays NaN for CreateDisjointedTrace.
                if (ypos > m_ySpan * 0.5f)
                {
                    ypos = (m_ySpan * 0.5f);
                }
                else if (ypos < -(m_ySpan * 0.5f))
                {
                    ypos = -(m_ySpan * 0.5f);
                }
                points[i].X = xpos;
                points[i].Y = ypos;

            }
        }

        /// <summary>
        /// Normalized to pixels with y flipped. On a 600×400 image, x = -0.99 maps to column 3 and
        /// y = 0.99 maps to row 2.
        /// </summary>
        private static PointF[] ConvertForLine(PointF[] source, Image image)
        {
            var dest = new PointF[source.Length];
            float xpos = 0;
            float ypos = 0;
            for (int i = 0; i < source.Length; i++)
            {
                xpos = ((source[i].X + 1) * image.Width) * 0.5f;
                ypos = image.Height - ((source[i].Y + 1) * image.Height) * 0.5f;
                dest[i] = new PointF(xpos, ypos);
            }
            return dest;
        }

        private Bitmap Image
        {
            get { return m_Image; }
            set { m_Image = value; }
        }

        /// <summary>
        /// Shared by every instance and by the static helpers. A span of 1.98 puts the plot from
        /// 0.5% to 99.5% of the image on each axis.
        /// </summary>
        protected static float m_ySpan = 1.98f;
        protected static float m_xSpan = 1.98f;

        #endregion
    }
}
