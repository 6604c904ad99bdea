// Stand-in for Telerik UI for WinForms (not to be had here): RadMessageBox, a modal message box (one reusable
// RadMessageBoxForm) that returns the button the user pressed.
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Telerik.WinControls
{
    public enum RadMessageIcon
    {
        None = 0,
        Info = 1,
        Question = 2,
        Exclamation = 3,
        Error = 4,
    }

    /// <summary>Shows RadMessageBox.Instance modally and returns the DialogResult of the button pressed.</summary>
    public static class RadMessageBox
    {
        private static RadMessageBoxForm m_instance;

        /// <summary>The one message box form; Shown and FormClosed are raised on every Show.</summary>
        public static RadMessageBoxForm Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed)
                {
                    m_instance = new RadMessageBoxForm();
                }
                return m_instance;
            }
        }

        /// <summary>Themes are not drawn by the stand-in.</summary>
        public static void SetThemeName(string themeName)
        {
        }

        public static DialogResult Show(string text)
        {
            return Show(null, text, string.Empty, MessageBoxButtons.OK, RadMessageIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window parent, string text)
        {
            return Show(parent, text, string.Empty, MessageBoxButtons.OK, RadMessageIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(null, text, caption, MessageBoxButtons.OK, RadMessageIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window parent, string text, string caption)
        {
            return Show(parent, text, caption, MessageBoxButtons.OK, RadMessageIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(null, text, caption, buttons, RadMessageIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons)
        {
            return Show(parent, text, caption, buttons, RadMessageIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon)
        {
            return Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon)
        {
            return Show(parent, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, Bitmap icon)
        {
            return Show(parent, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return Show(null, text, caption, buttons, icon, defaultButton);
        }

        public static DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return ShowCore(parent, text, caption, buttons, IconImage(icon), defaultButton, RightToLeft.No);
        }

        public static DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, Bitmap icon, MessageBoxDefaultButton defaultButton)
        {
            return ShowCore(parent, text, caption, buttons, icon, defaultButton, RightToLeft.No);
        }

        public static DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon, MessageBoxDefaultButton defaultButton, RightToLeft rtl)
        {
            return ShowCore(parent, text, caption, buttons, IconImage(icon), defaultButton, rtl);
        }

        private static DialogResult ShowCore(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, Image icon,
            MessageBoxDefaultButton defaultButton, RightToLeft rtl)
        {
            // Message boxes are shown on the thread of the application's windows, whichever thread asks.
            Control ui = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (ui != null && ui.InvokeRequired)
            {
                return (DialogResult)ui.Invoke(new Func<DialogResult>(
                    () => ShowCore(parent, text, caption, buttons, icon, defaultButton, rtl)));
            }
            RadMessageBoxForm form = Instance;
            if (form.Visible)
            {
                // A box asked for while another is open gets a window of its own.
                using (RadMessageBoxForm extra = new RadMessageBoxForm())
                {
                    return extra.ShowMessage(parent, text, caption, buttons, icon, defaultButton, rtl);
                }
            }
            return form.ShowMessage(parent, text, caption, buttons, icon, defaultButton, rtl);
        }

        private static Image IconImage(RadMessageIcon icon)
        {
            switch (icon)
            {
                case RadMessageIcon.Info:
                    return SystemIcons.Information.ToBitmap();
                case RadMessageIcon.Question:
                    return SystemIcons.Question.ToBitmap();
                case RadMessageIcon.Exclamation:
                    return SystemIcons.Exclamation.ToBitmap();
                case RadMessageIcon.Error:
                    return SystemIcons.Error.ToBitmap();
                default:
                    return null;
            }
        }
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>The message box window: icon, text and the buttons of a MessageBoxButtons choice.</summary>
    public class RadMessageBoxForm : Form
    {
        private readonly PictureBox m_icon;
        private readonly Label m_text;
        private readonly FlowLayoutPanel m_buttons;
        private bool m_shownPending;

        public RadMessageBoxForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;

            m_icon = new PictureBox();
            m_icon.SizeMode = PictureBoxSizeMode.CenterImage;
            m_icon.Location = new Point(12, 14);
            m_icon.Size = new Size(40, 40);

            m_text = new Label();
            m_text.AutoSize = true;
            m_text.Location = new Point(60, 16);

            m_buttons = new FlowLayoutPanel();
            m_buttons.FlowDirection = FlowDirection.RightToLeft;
            m_buttons.Dock = DockStyle.Bottom;
            m_buttons.Height = 40;
            m_buttons.Padding = new Padding(6);

            Controls.Add(m_icon);
            Controls.Add(m_text);
            Controls.Add(m_buttons);
        }

        internal DialogResult ShowMessage(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, Image icon,
            MessageBoxDefaultButton defaultButton, RightToLeft rtl)
        {
            Text = caption ?? string.Empty;
            RightToLeft = rtl;
            m_text.MaximumSize = new Size(Math.Max(300, Screen.PrimaryScreen.WorkingArea.Width / 2), 0);
            m_text.Text = text ?? string.Empty;
            m_icon.Image = icon;
            m_icon.Visible = icon != null;
            m_text.Left = icon != null ? 60 : 14;

            m_buttons.Controls.Clear();
            DialogResult[] results = ButtonResults(buttons);
            Button[] created = new Button[results.Length];
            // Right-to-left flow: add the last button first so they read left to right.
            for (int i = results.Length - 1; i >= 0; i--)
            {
                Button button = new Button();
                // Button captions are the DialogResult names, such as Yes, No or Abort, not the
                // localized texts Telerik takes from its message box localization provider.
                button.Text = results[i].ToString();
                button.DialogResult = results[i];
                button.Size = new Size(80, 26);
                m_buttons.Controls.Add(button);
                created[i] = button;
            }
            int defaultIndex = defaultButton == MessageBoxDefaultButton.Button3 ? 2 : defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0;
            Button defaultOne = created[Math.Min(defaultIndex, created.Length - 1)];
            AcceptButton = defaultOne;
            CancelButton = Array.Find(created, b => b.DialogResult == DialogResult.Cancel)
                ?? Array.Find(created, b => b.DialogResult == DialogResult.No)
                ?? (created.Length == 1 ? created[0] : null);
            ActiveControl = defaultOne;

            Size textSize = m_text.GetPreferredSize(Size.Empty);
            int width = Math.Max(m_text.Left + textSize.Width + 20, results.Length * 86 + 24);
            int height = Math.Max(textSize.Height, icon != null ? 40 : 0) + 30 + m_buttons.Height;
            ClientSize = new Size(Math.Max(width, 220), height);
            StartPosition = parent != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;

            m_shownPending = true;
            return parent != null ? ShowDialog(parent) : ShowDialog();
        }

        protected override void OnShown(EventArgs e)
        {
            // Raised from OnVisibleChanged for every showing, not only the first.
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && m_shownPending)
            {
                m_shownPending = false;
                BeginInvoke((MethodInvoker)(() => base.OnShown(EventArgs.Empty)));
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing with the window's close box answers like Cancel (or the only button).
            if (DialogResult == DialogResult.None)
            {
                DialogResult = CancelButton != null ? ((Button)CancelButton).DialogResult : DialogResult.Cancel;
            }
            base.OnFormClosing(e);
        }

        private static DialogResult[] ButtonResults(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore:
                    return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel:
                    return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo:
                    return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel:
                    return new[] { DialogResult.Retry, DialogResult.Cancel };
                default:
                    return new[] { DialogResult.OK };
            }
        }
    }
}
