/*
 * Edits the stored settings: the constructor copies each setting into its control, and OK writes
 * every control back and saves, so Cancel leaves settings unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ICExpress.Properties;

namespace ICExpress
{
    public partial class OptionsDlg : Form
    {
        public OptionsDlg(List<CameraControl> cameraControls)
        {
            InitializeComponent();
            // The names must be listed before SelectedIndex is set below, or that assignment
            // throws.
            comboBoxRunningMode.Items.AddRange(Enum.GetNames(typeof(RUNNINGMODES)));
            textBoxConfigFolder.Text = Settings.Default.ConfigFolder;
            textBoxPictureFolder.Text = Settings.Default.PictureFolder;
            // Stored numbers must lie in each control's range (cameras 1–16, columns 0–16, seconds
            // 1–3600, trigger 1–1000 Hz), or setting Value throws ArgumentOutOfRangeException.
            numericUpDownCameraCount.Value = Settings.Default.CameraCount;
            numericUpDownColumns.Value = Settings.Default.Columns;
            numericUpDownSecondsToCapture.Value = Settings.Default.SecondsToCapture;
            // RunningMode is an index into the RUNNINGMODES names, which Enum.GetNames orders by
            // value.
            comboBoxRunningMode.SelectedIndex = Settings.Default.RunningMode;
            numericUpDownSoftwareTriggerFrequency.Value = Settings.Default.SoftwareTriggerFrequency;
            checkBoxCameraSubDirs.Checked = Settings.Default.CameraSubDirs;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // Browsing starts at the typed folder; cancelling leaves the text unchanged.
            folderBrowserDialog1.SelectedPath = textBoxPictureFolder.Text;
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                textBoxPictureFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Runs before the form closes, as buttonOK's DialogResult is OK.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Settings.Default.ConfigFolder = textBoxConfigFolder.Text;
            Settings.Default.PictureFolder = textBoxPictureFolder.Text;
            Settings.Default.CameraCount = (int)numericUpDownCameraCount.Value;
            Settings.Default.Columns = (int)numericUpDownColumns.Value;
            Settings.Default.SecondsToCapture = (int)numericUpDownSecondsToCapture.Value;
            Settings.Default.RunningMode = comboBoxRunningMode.SelectedIndex;
            Settings.Default.SoftwareTriggerFrequency = (int)numericUpDownSoftwareTriggerFrequency.Value;
            Settings.Default.CameraSubDirs = checkBoxCameraSubDirs.Checked;
            // Persists the values beyond this run.
            Settings.Default.Save();
        }
    }
}
