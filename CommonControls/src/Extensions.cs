using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PdfSharp.Drawing;

namespace CommonControls
{
    public static class Extensions
    {
        /// <summary>
        /// Runs action on the control's UI thread and waits for it: directly when already there,
        /// otherwise through Invoke.
        /// </summary>
        public static void InvokeIfRequired(this Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Text of the value's [Description] attribute, or the value's name when it has none.
        /// </summary>
        public static string GetEnumDescription(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            if (field != null)
            {
                var attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes.Length > 0)
                {
                    return attributes[0].Description;
                }
            }
            return value.ToString();
        }

        public static void SuspendDrawing(this Control control)
        {
            Util.SuspendDrawing(control);
        }

        public static void ResumeDrawing(this Control control, bool refresh)
        {
            Util.ResumeDrawing(control, refresh);
        }

        /// <summary>
        /// Control.DrawToBitmap with the visible child controls drawn over it at their places, as on
        /// Windows; Mono's DrawToBitmap draws the control alone.
        /// </summary>
        public static void DrawToBitmapWithChildren(this Control control, Bitmap bitmap, Rectangle targetBounds)
        {
            control.DrawToBitmap(bitmap, targetBounds);
            for (int i = control.Controls.Count - 1; i >= 0; i--)
            {
                Control child = control.Controls[i];
                if (child.Visible)
                {
                    child.DrawToBitmapWithChildren(bitmap, new Rectangle(targetBounds.X + child.Left, targetBounds.Y + child.Top, child.Width, child.Height));
                }
            }
        }

        /// <summary>
        /// Draws a captured bitmap on a PDF page; PDFsharp takes it as a PNG image.
        /// </summary>
        public static void DrawImage(this XGraphics graphics, Image image, double x, double y, double width, double height)
        {
            var stream = new MemoryStream();
            image.Save(stream, ImageFormat.Png);
            stream.Position = 0;
            graphics.DrawImage(XImage.FromStream(stream), x, y, width, height);
        }
    }
}
