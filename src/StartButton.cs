using System.Windows.Forms;

namespace ICExpress
{
    /// <summary>
    /// Shown modal once a software-triggered capture is prepared; its button closes it, and the
    /// trigger timer starts then.
    /// </summary>
    public partial class StartButton : Form
    {
        public StartButton()
        {
            InitializeComponent();
        }
    }
}
