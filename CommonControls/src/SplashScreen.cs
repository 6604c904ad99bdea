using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// Shown by MainForm while it builds its window; MainForm_Load closes it.
    /// </summary>
    public partial class SplashScreen : Form
    {
        public SplashScreen()
        {
            InitializeComponent();
            Settings settings = Settings.Default;
            pictureBox1.Image = settings.Logo ?? settings.AboutImage;
            pictureBox1.BackColor = settings.AboutImageBackGround;
            productLabel.Text = settings.ProductName;
            versionLabel.Text = "Version " + settings.Version;
        }
    }
}
