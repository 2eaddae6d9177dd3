/*
 * Shows the application's product name and version in a small fixed OK-only dialog.
 */
using System.Windows.Forms;

namespace ICExpress
{
    public partial class AboutDlg : Form
    {
        public AboutDlg()
        {
            InitializeComponent();
            labelProduct.Text = Application.ProductName + " " + Application.ProductVersion;
        }
    }
}
