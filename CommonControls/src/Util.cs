using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SharpDX;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CommonControls
{
    public static class Util
    {
        private const int WM_SETREDRAW = 11;

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, Int32 wMsg, bool wParam, Int32 lParam);

        /// <summary>
        /// Every call should be followed by ResumeDrawing, or the control stays unpainted. Reading
        /// Handle creates the window handle if it does not exist yet.
        /// </summary>
        public static void SuspendDrawing(Control parent) {
            SendMessage(parent.Handle, Util.WM_SETREDRAW, false, 0);
        }

        public static void ResumeDrawing(Control parent, bool refresh = true) {
            // Redraw is re-enabled but the window is not repainted by that alone, so the
            // invalidate and update calls force the refresh.
            SendMessage(parent.Handle, Util.WM_SETREDRAW, true, 0);

            if(refresh) {
                parent.Invalidate(true);
                parent.Update();
            }
        }

        public static IEnumerable<T> GetControlsOfType<T>(Control root) where T : Control {
            var t = root as T;
            if(t != null)
                yield return t;

            // Only ContainerControl children are walked, so controls inside plain containers such
            // as Panel or GroupBox are not found.
            var container = root as ContainerControl;
            if (container != null)
                foreach (Control c in container.Controls)
                    foreach (var i in Util.GetControlsOfType<T>(c))
                        yield return i;
        }
        //Convert SystemColor to SharpDX.color
        public static SharpDX.Color GetSharpDXColor(System.Drawing.Color color)
        {
            SharpDX.Color col;
            col.A = color.A;
            col.R = color.R;
            col.G = color.G;
            col.B = color.B;
            return col;
        }
        //Rotate an image by given angle
        public static Bitmap RotateImage(Bitmap img, float rotationAngle)
        {
            //create an empty Bitmap image
            Bitmap bmp = new Bitmap(img.Width * 2, img.Height * 2);
       
            //turn the Bitmap into a Graphics object
            System.Drawing.Graphics gfx = System.Drawing.Graphics.FromImage(bmp);
            
            //now we set the rotation point to the center of our image
            gfx.TranslateTransform((float)bmp.Width / 2, (float)bmp.Height / 2);
       
            //now rotate the image
            gfx.RotateTransform(rotationAngle);
       
            // Moving back after the rotation makes the turn happen about the centre of the doubled
            // canvas.
            gfx.TranslateTransform(-(float)bmp.Width / 2, -(float)bmp.Height / 2);
            
            //set the InterpolationMode to HighQualityBicubic so to ensure a high
            //quality image once it is transformed to the specified size
            gfx.InterpolationMode = InterpolationMode.HighQualityBicubic;
       
            //now draw our new image onto the graphics object
            gfx.DrawImage(img, new PointF(img.Width / 2, img.Height / 2));
            // The returned bitmap belongs to the caller, who must dispose it. The canvas is twice
            // the source size, leaving room for the rotated image's corners.
            gfx.Dispose();

            //return the image
            return bmp;
        }
    }
}
