/*
 * Lists each device's unique name from a configuration file; Selected returns the user's choice,
 * and OK closes the dialog only when an item is selected.
 */
using System;
using System.Windows.Forms;

namespace ICCFImport
{
    public partial class SelectDeviceDlg : Form
    {
        public string Selected
        {
            get
            {
                // Null when nothing is selected, which buttonOK_Click checks.
                return (string)listBoxDevices.SelectedItem;
            }
        }

        public SelectDeviceDlg(string fileName)
        {
            InitializeComponent();
            listBoxDevices.Items.AddRange(ICCFImport.DeviceNames(fileName));
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // OK counts only with a device selected.
            if (Selected != null)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
