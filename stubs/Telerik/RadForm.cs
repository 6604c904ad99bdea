// Stand-in for Telerik UI for WinForms (not to be had here): form bases (RadFormControlBase, RadForm).
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>Element standing for the form's frame (cosmetic).</summary>
    public class RadFormElement : VisualElement
    {
        public Padding BorderThickness { get; set; } = new Padding(1);
    }

    /// <summary>Base of RadForm and RadRibbonForm: a plain Form with the Telerik-only members.</summary>
    public partial class RadFormControlBase : Form, ISupportInitialize
    {
        private readonly RadControlCore m_core;

        public RadFormControlBase()
        {
            m_core = new RadControlCore(this);
            FormElement = new RadFormElement();
            m_core.RootElement.AddChild(FormElement);
        }

        public RootRadElement RootElement => m_core.RootElement;
        public RadFormElement FormElement { get; private set; }
        public string ThemeName { get; set; }
        public bool ShowItemToolTips { get; set; } = true;
        public bool AllowShowFocusCues { get; set; }

        /// <summary>True once the form has been loaded.</summary>
        public bool IsLoaded { get; private set; }

        public RadElement GetChildAt(int index)
        {
            return m_core.RootElement.GetChildAt(index);
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            IsLoaded = true;
            base.OnLoad(e);
        }

        /// <summary>
        /// Windows raises Shown from the message loop, Mono at once when the form turns visible: a form hosted in a
        /// dock window gets it from the message loop, after the code that docks it has wired its handlers.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            if (TopLevel || !IsHandleCreated)
            {
                base.OnShown(e);
                return;
            }
            BeginInvoke((MethodInvoker)(() =>
            {
                if (!IsDisposed)
                {
                    base.OnShown(e);
                }
            }));
        }
    }

    public partial class RadForm : RadFormControlBase
    {
    }
}
