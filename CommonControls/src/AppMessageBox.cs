/*
 * Wraps Telerik's RadMessageBox in a single shared object whose Show overloads pass their
 * arguments straight to the matching RadMessageBox.Show call. Each overload takes a static mutex
 * first, so while one thread is waiting on an open dialog, Show calls from other threads block
 * until it closes. Callers reach the object only through Instance, which also pushes the
 * application's current theme name to RadMessageBox before returning, so a dialog shown afterwards
 * uses the theme in force at that moment.
 */
using System.Runtime.Remoting.Contexts;
using System.Drawing;
using Telerik.WinControls;
using System.Windows.Forms;
using System.Threading;
namespace CommonControls
{
    /// <summary>
    /// RadMessageBox wrapper
    /// </summary>
    [Synchronization()]
    internal class AppMessageBox
    {
        /// <summary>
        /// Created once when the type is initialised; the private constructor ensures no other
        /// instance can exist.
        /// </summary>
        private static AppMessageBox m_Instance = new AppMessageBox();
        /// <summary>
        /// Unnamed, so it serialises dialogs only inside this process. A Mutex is owned by the
        /// thread that acquires it and can be re-acquired by that same thread, so a nested Show on
        /// the owning thread does not block.
        /// </summary>
        private static Mutex m_Mutex = new Mutex();
        public static AppMessageBox Instance
        {
            get
            {
                // Runs on every access rather than once, so a theme change made at run time is
                // applied to the next box shown through this wrapper.
                RadMessageBox.SetThemeName(ThemeResolutionService.ApplicationThemeName);
                return m_Instance;
            }
        }
        /// <summary>
        /// Private so that all callers share the single instance exposed by Instance.
        /// </summary>
        private AppMessageBox()
        {
        }
        #region Show overloads
        public DialogResult Show(string text)
        {
            // Blocks until no other thread holds the mutex. Because RadMessageBox.Show is modal
            // and returns only when the user closes the dialog, the lock is held for the whole
            // time the box is on screen. The overloads below follow the same acquire, show,
            // release sequence.
            m_Mutex.WaitOne();
            DialogResult result = RadMessageBox.Show(text);
            // Released on the thread that acquired it, after the dialog has closed, which lets the
            // next waiting caller show its box.
            m_Mutex.ReleaseMutex();
            return result;
        }
        public DialogResult Show(IWin32Window parent, string text)
        {
            m_Mutex.WaitOne();
            DialogResult result = RadMessageBox.Show(parent, text);
            m_Mutex.ReleaseMutex();
            return result;
        }
        public DialogResult Show(string text, string caption)
        {
            m_Mutex.WaitOne();
            DialogResult result = RadMessageBox.Show(text, caption);
            m_Mutex.ReleaseMutex();
            return result;
        }
        public DialogResult Show(IWin32Window parent, string text, string caption)
        {
            m_Mutex.WaitOne();
            DialogResult result = RadMessageBox.Show(parent, text, caption);
            m_Mutex.ReleaseMutex();
            return result;
        }

        public DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            m_Mutex.WaitOne();
            DialogResult result = RadMessageBox.Show(text, caption, buttons);
            m_Mutex.ReleaseMutex();
            return result;
        }
        public DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons)
        {
            m_Mutex.WaitOne();
            DialogResult result = RadMessageBox.Show(parent, text, caption, buttons);
            m_Mutex.ReleaseMutex();
            return result;
        }

        public DialogResult Show(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon)
        {
            m_Mutex.WaitOne();
            DialogResult result = RadMessageBox.Show(text, caption, buttons, icon);
            m_Mutex.ReleaseMutex();
            return result;
        }
        public DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, Bitmap icon)
        {
            m_Mutex.WaitOne();
            DialogResult result = RadMessageBox.Show(parent, text, caption, buttons, icon);
            m_Mutex.ReleaseMutex();
            return result;
        }
        public DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon)
        {
            m_Mutex.WaitOne();
            DialogResult result = RadMessageBox.Show(parent, text, caption, buttons, icon);
            m_Mutex.ReleaseMutex();
            return result;            
        }

        public DialogResult Show(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon, MessageBoxDefaultButton defaultButton)
        {
            m_Mutex.WaitOne();
            DialogResult result = RadMessageBox.Show(text, caption, buttons, icon, defaultButton);
            m_Mutex.ReleaseMutex();
            return result;
        }
        public DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, Bitmap icon, MessageBoxDefaultButton defaultBtn)
        {
            m_Mutex.WaitOne();
            DialogResult result = RadMessageBox.Show(parent, text, caption, buttons, icon, defaultBtn);
            m_Mutex.ReleaseMutex();
            return result;
        }

        public DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon, MessageBoxDefaultButton defaultBtn)
        {
            m_Mutex.WaitOne();
            DialogResult result = RadMessageBox.Show(parent, text, caption, buttons, icon, defaultBtn);
            m_Mutex.ReleaseMutex();
            return result;            
        }
        #region Support Right to Left user interface
        /// <summary>
        /// Same as the overload above, plus the RightToLeft setting for right-to-left languages.
        /// </summary>
        public DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon, MessageBoxDefaultButton defaultBtn, RightToLeft rtl)
        {
            m_Mutex.WaitOne();
            DialogResult result = RadMessageBox.Show(parent, text, caption, buttons, icon, defaultBtn, rtl);
            m_Mutex.ReleaseMutex();
            return result;
        }
        #endregion

        #endregion
    }
}
