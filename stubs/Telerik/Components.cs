// Stand-in for Telerik UI for WinForms (not to be had here): the tooltip component and the context menu manager.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>Tooltip shown on request at the mouse or at a screen point, over the active window.</summary>
    public class RadToolTip : ToolTip
    {
        /// <summary>Shows text just below the mouse pointer for duration milliseconds.</summary>
        public void Show(string text, int duration)
        {
            Point p = Cursor.Position;
            Show(text, new Point(p.X, p.Y + 20), duration);
        }

        /// <summary>Shows text at a screen point for duration milliseconds.</summary>
        public void Show(string text, Point screenLocation, int duration)
        {
            Form window = Form.ActiveForm ?? (Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null);
            if (window == null)
            {
                return;
            }
            Show(text, window, window.PointToClient(screenLocation), duration);
        }
    }

    /// <summary>
    /// Gives controls a context menu; the code only creates it, and the controls' own ContextMenuStrip does the work.
    /// </summary>
    public class RadContextMenuManager : Component
    {
    }
}
