/*
 * Copies the caption, labels and picture from Settings.Default once, in the constructor, so an
 * open box keeps showing the values read when it was created.
 */
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// Product, version, copyright, web address and image, all taken from Settings.
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            // Must run first, because the labels and picture box below are null until it creates
            // them.
            InitializeComponent();
            Settings settings = Settings.Default;
            Text = "About " + settings.ProductName;
            pictureBox1.Image = settings.AboutImage;
            pictureBox1.BackColor = settings.AboutImageBackGround;
            productLabel.Text = settings.ProductName;
            versionLabel.Text = "Version " + settings.Version;
            copyrightLabel.Text = settings.Copyright;
            urlLabel.Text = settings.AboutUrl;
        }
    }
}
