/*
 * Drives a multi-camera capture window. One CameraControl is shown per configured camera in a flow
 * panel. F2 or the menu item prepares all cameras after a memory check, and F3 or the same item
 * saves their images. While capturing, timerCapture polls the cameras every 100 ms and saves on
 * its own once a camera reports it has captured everything. In software-trigger mode,
 * timerSoftwareTrigger fires each camera at the configured frequency. Two flags, _optionschanged
 * and _startedonce, decide how strict the memory check is. timerMemory refreshes the memory figure
 * in the status bar every second.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ICExpress.Properties;
using System.IO;
using Microsoft.VisualBasic.Devices;

namespace ICExpress
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// One entry per camera, kept in the same order as the flow panel's children; the first
        /// entry sets the progress maximum while capturing.
        /// </summary>
        List<CameraControl> _cameraControls;
        /// <summary>
        /// Starts true and is set true again after the Options dialog returns OK; only SaveImages
        /// clears it, so it is false only after a finished capture with no option change since.
        /// </summary>
        private bool _optionschanged = true;
        /// <summary>
        /// True between a successful prepare and SaveImages; PrepareCapture uses it to choose
        /// between preparing and saving.
        /// </summary>
        private bool _CapturePrepared = false;
        /// <summary>
        /// Cleared when the Options dialog returns OK and set again by a successful prepare;
        /// IsEnoughMemoryAvailable and timerMemory_Tick read it to decide whether memory the
        /// cameras already hold counts as available.
        /// </summary>
        private bool _startedonce = true;

        #region Init
        public Form1()
        {
            // Created before InitializeComponent, so a SizeChanged on the panel during setup
            // reaches ResizeCameraCtrls with an empty list rather than null.
            _cameraControls = new List<CameraControl>();

            InitializeComponent();
            if (!Util.ConfigFolderExists())
            {
                Util.CreateConfigFolder();
            }
            // toolstriplabel for prepared Status
            toolStripStatusLabelPrepared.Text = "Not ready";
            toolStripStatusLabelPrepared.ForeColor = Color.White;
            toolStripStatusLabelPrepared.BackColor = Color.DarkRed;
        
            prepareCaptureToolStripMenuItem.ShowShortcutKeys = true;
            this.HelpRequested += new HelpEventHandler(Main_HelpRequested);
            // Interval is 1000 ms from the designer, so the memory label updates once a second
            // from startup on.
            timerMemory.Enabled = true;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F2 and F3 both go to PrepareCapture, which prepares when idle and saves when capture
            // is already prepared. The key is handled here, so the menu item's shortcut, which
            // PrepareCapture switches between F2 and F3, does not run it a second time.
            switch (keyData)
            {
                case Keys.F2:
                case Keys.F3:
                    PrepareCapture();
                    return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }   
            
        /// <summary>
        /// Only makes sure the configuration folder exists, trying to create it once, and reports
        /// an error if it is still missing afterwards.
        /// </summary>
        private void saveSettings()
        {
            if (!Util.ConfigFolderExists())
            {
                Util.CreateConfigFolder();
            }
            if (!Util.ConfigFolderExists())
            {
                MessageBox.Show("Failed to create configuration folder!", "Save configuration",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Counts the cameras whose Prefix equals the given one and reports unique only when that
        /// count is zero; a camera that already carries the prefix makes it non-unique.
        /// </summary>
        public bool IsPrefixUnique(String prefix, string control)
        {
            int cnt = 0;
            foreach (var c in _cameraControls)
            {
                if (c.Prefix == prefix) cnt++;
            }
            if (cnt > 0) return false;
            return true;
        }

        #endregion Init

        private void Form1_Load(object sender, EventArgs e)
        {
            // 100 ms between progress polls; the timer stays off until a prepare succeeds.
            timerCapture.Enabled = false;
            timerCapture.Interval = 100;
            for (int i = 0; i < Settings.Default.CameraCount;i++ )
            {
                // Cameras are numbered from 1, so setting CameraCount to 3 creates cameras 1, 2
                // and 3.
                _cameraControls.Add(new CameraControl(i + 1,0,0));
            }
            foreach (var c in _cameraControls)
            {
                flowLayoutPanel1.Controls.Add(c);
                // Each saved image raises ImageSaved, which advances the progress bar while
                // SaveImages runs.
                c.ImageSaved += new EventHandler(UpdateSaveImageProgressbar);
            }
            UpdateStatusBar();
            if (!Directory.Exists(Settings.Default.PictureFolder))
            {
                // A missing folder only warns here; PrepareCapture checks again and refuses to
                // start.
                MessageBox.Show("The image directory \"" + Settings.Default.PictureFolder + "\" does not exist.\nPlease choose a valid one in the Options", 
                  Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ResizeCameraCtrls();
        }

        private void UpdateStatusBar()
        {
            if (Settings.Default.PictureFolder == "")
            {
                toolStripStatusLabelPictureFolder.Text = "Please select a picture folder!";
            }
            else
            {
                toolStripStatusLabelPictureFolder.Text = "Save to : " + Settings.Default.PictureFolder;
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            saveSettings();
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            foreach (var c in _cameraControls)
            {
                // Cameras are initialised only once the form is visible, after Load has added them
                // to the panel.
                c.Init();
            }
        }

        /// <summary>
        /// Sums each camera's need for the current settings and what it already holds, converts
        /// both to whole MB by integer division, and counts the held memory as available. Example:
        /// 900 MB free and 200 MB held gives 1100 MB available. After a finished capture with no
        /// option change, it fails only below 10 MB available. Otherwise it fails when the need
        /// exceeds the available memory and also resets the status label to Not ready.
        /// </summary>
        private bool IsEnoughMemoryAvailable()
        {            
            ulong mem_needed = 0;
            ulong mem_allocated = 0;
            ulong mem_avail;

            foreach (var c in _cameraControls)
            {
                mem_needed += c.getMemoryUsage(Settings.Default.SecondsToCapture, Settings.Default.RunningMode, Settings.Default.SoftwareTriggerFrequency);
                mem_allocated += c.getMemoryAllocated();
            }
            mem_needed = mem_needed / 1024 / 1024;
            mem_allocated = mem_allocated / 1024 / 1024;
            var computerInfo = new ComputerInfo();
            mem_avail = computerInfo.AvailablePhysicalMemory / 1024/1024;
            Console.WriteLine("Free Memory:{0}   Needed {1} Allocated {2}", mem_avail, mem_needed, mem_allocated);
            mem_avail += mem_allocated;
           
            if (!_optionschanged && _startedonce)
            {
                toolStripStatusMemory.Text = string.Format("Need {0} MB, Avail {1} MB", mem_needed, mem_avail);
                if (mem_avail < 10)
                {
                    MessageBox.Show(string.Format("Not enough memory.\nUse\n - smaller video format\n - lower frame rate\n - lower trigger frequency\nAvailable: {0} MB\nNeeded : {1} MB", mem_avail, mem_needed), "Start Capture",
                                                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return (false);
                }
                return (true);
            }
            toolStripStatusMemory.Text = string.Format("Need {0} MB, Avail {1} MB", mem_needed, mem_avail);
            if (mem_needed > mem_avail)
            {
                MessageBox.Show(string.Format("Not enough memory.\nUse\n - smaller video format\n - lower frame rate\n - lower trigger frequency\nAvailable: {0} MB\nNeeded : {1} MB", mem_avail, mem_needed), "Start Capture",
                                                                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                toolStripStatusLabelPrepared.Text = "Not ready";
                toolStripStatusLabelPrepared.ForeColor = Color.White;
                toolStripStatusLabelPrepared.BackColor = Color.DarkRed;
                return (false);
            }
            return (true);
        }

        private void prepareCaptureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrepareCapture();
        }

        private void PrepareCapture()
        {
            if (!Directory.Exists(Settings.Default.PictureFolder))
            {
                MessageBox.Show("The image directory \"" + Settings.Default.PictureFolder + "\" does not exist.\nPlease choose a valid one in the Options\nCapture session aborted.", 
                 Application.ProductName , MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            toolStripStatusLabelPrepared.ForeColor = Color.White;
            if (!_CapturePrepared)
            {
                // check memeory available
                if (!IsEnoughMemoryAvailable())
                {
                    return;
                }
                bool ok = true;
                foreach (var c in _cameraControls)
                {
                    // Once one camera fails to prepare, ok stays false and the cameras after it
                    // are not asked.
                    if (ok)
                        ok = c.prepareCapture(Settings.Default.SecondsToCapture,Settings.Default.RunningMode,Settings.Default.SoftwareTriggerFrequency);
                }
                if (ok)
                {
                    _startedonce = true;
                    // change Prepare button function
                    prepareCaptureToolStripMenuItem.Text = "&Save images:F3";
                    // The menu item now shows F3 and its text switches to saving; the next
                    // PrepareCapture call goes to SaveImages because _CapturePrepared is true.
                    prepareCaptureToolStripMenuItem.ShortcutKeys = Keys.F3;
                    // Status: 
                    toolStripStatusLabelPrepared.Text = "Capturing";
                    toolStripStatusLabelPrepared.ForeColor = Color.White;
                    toolStripStatusLabelPrepared.BackColor = Color.DarkGreen;
                    //Status: Capturing
                    _CapturePrepared = true;
                    timerCapture.Enabled = true;
                    toolStripCaptureProgress.Value = 0;
                    // Progress is measured against the first camera's ImagesToCapture, so this
                    // needs at least one camera.
                    toolStripCaptureProgress.Maximum = _cameraControls.ElementAt(0).ImagesToCapture;
                    if (Settings.Default.RunningMode == (int)RUNNINGMODES.SOFTWARETRIGGER)
                    {
                        // Milliseconds per trigger as whole-number division, e.g. 10 Hz gives 100
                        // ms and 3 Hz gives 333 ms.
                        timerSoftwareTrigger.Interval = 1000 / Settings.Default.SoftwareTriggerFrequency;
                        var fsb = new ICExpress.StartButton();
                        // The dialog is modal, so software triggering starts only after it closes,
                        // while timerCapture is already polling progress.
                        fsb.ShowDialog();
                        timerSoftwareTrigger.Enabled = true;
                    }
                }
                else
                {
                    // change Prepare button function
                    prepareCaptureToolStripMenuItem.Text = "&Prepare Capture:F2";
                    prepareCaptureToolStripMenuItem.ShortcutKeys = Keys.F2;
                    // Status: 
                    toolStripStatusLabelPrepared.Text = "Not ready";
                    toolStripStatusLabelPrepared.ForeColor = Color.White;
                    toolStripStatusLabelPrepared.BackColor = Color.DarkRed;
                    // A failed prepare leaves _CapturePrepared false, so the next F2 tries a fresh
                    // prepare.
                    timerCapture.Enabled = false;
                }
            }
            else
            {
                SaveImages();
            }
        }

        /// <summary>
        /// Sets the progress maximum to the total captured images across all cameras, so the
        /// ImageSaved events from finishCapture fill it once. It then resets the menu item, status
        /// label, timers and flags to the idle state. Clearing _optionschanged makes the next
        /// memory check use the low 10 MB threshold.
        /// </summary>
        void SaveImages()
        {
            toolStripStatusLabelPrepared.Text = "Saving images";
            toolStripStatusLabelPrepared.ForeColor = Color.Black;
            toolStripStatusLabelPrepared.BackColor = Color.Yellow;
            toolStripCaptureProgress.Value = 0;
            toolStripCaptureProgress.Maximum = 0;
            foreach (var c in _cameraControls)
            {
                toolStripCaptureProgress.Maximum += c.CapturedImages;
            }
            foreach (var c in _cameraControls)
            {
                c.finishCapture(Settings.Default.PictureFolder);
            }
            toolStripCaptureProgress.Value = 0;
            // change Prepare button function
            prepareCaptureToolStripMenuItem.Text = "&Prepare Capture:F2";
            prepareCaptureToolStripMenuItem.ShortcutKeys = Keys.F2;
            // Status: Not Ready
            toolStripStatusLabelPrepared.Text = "Not ready";
            toolStripStatusLabelPrepared.ForeColor = Color.White;
            toolStripStatusLabelPrepared.BackColor = Color.DarkRed;

            _CapturePrepared = false;
            timerCapture.Enabled = false;
            timerSoftwareTrigger.Enabled = false;
            _optionschanged = false;
        }

        public void UpdateSaveImageProgressbar(Object s, EventArgs e)
        {
            // The guard keeps Value at or below Maximum, because the progress bar throws when
            // Value is set above Maximum.
            if (toolStripCaptureProgress.Value < toolStripCaptureProgress.Maximum)
                toolStripCaptureProgress.Value++;
        }

        private void timerCapture_Tick(object sender, EventArgs e)
        {
            // capall becomes true as soon as any one camera reports CapturedAll and stays true for
            // the rest of the loop.
            bool capall = false;
            int captured = 0;
            foreach (var c in _cameraControls)
            {
                // Progress follows the camera with the most captured images.
                if (c.CapturedImages > captured) captured = c.CapturedImages;
                if (!capall) capall = c.CapturedAll;
            }
            // Skips the update when a camera's count exceeds the first camera's target, since a
            // Value above Maximum would throw.
            if (toolStripCaptureProgress.Maximum >= captured)
                toolStripCaptureProgress.Value = captured;
            if (capall)
            {
                // Both timers stop before saving so no further ticks or triggers run while images
                // are written.
                timerSoftwareTrigger.Enabled = false;
                timerCapture.Enabled = false;
                SaveImages();
            }
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var fsetup = new ICExpress.OptionsDlg(_cameraControls);
            if (fsetup.ShowDialog(this) == DialogResult.OK)
            {
                // camera count changed options changed deal with the number of camera's
                if (Settings.Default.CameraCount > _cameraControls.Count)
                {
                    // New cameras continue the numbering, e.g. going from 2 to 4 adds cameras 3
                    // and 4. They are initialised at once because the form's Shown event has
                    // already fired.
                    for (int i = _cameraControls.Count; i < Settings.Default.CameraCount; i++)
                    {
                        var cc = new CameraControl((i + 1), 0, 0);
                        _cameraControls.Add(cc);
                        cc.Init();
                        flowLayoutPanel1.Controls.Add(cc);
                        cc.ImageSaved += new EventHandler(UpdateSaveImageProgressbar);
                    }
                }
                if (Settings.Default.CameraCount < _cameraControls.Count)
                {
                    // Removes cameras from the end, e.g. going from 4 to 2 removes camera 4 and
                    // then camera 3, taking each out of the panel before disposing it.
                    while (Settings.Default.CameraCount < _cameraControls.Count)
                    {
                        var cc = _cameraControls[_cameraControls.Count - 1];
                        flowLayoutPanel1.Controls.Remove(cc);
                        _cameraControls.RemoveAt(_cameraControls.Count - 1);
                        cc.Dispose();
                    }
                }
                ResizeCameraCtrls();
                _optionschanged = true;
                // After an option change, the next memory check compares the full need with the
                // available memory, and timerMemory stops counting held memory until a prepare
                // succeeds.
                _startedonce = false;
            }
            UpdateStatusBar();
        }

        /// <summary>
        /// Sizes every camera control the same, from the panel's client area and the column count;
        /// each tile leaves a 20 pixel margin.
        /// </summary>
        private void ResizeCameraCtrls()
        {
            if (_cameraControls == null) return;
            {
				// Three columns unless the Columns setting is positive.
				int columns = 3;
                if (Settings.Default.Columns>0)
				{
					columns=Settings.Default.Columns;
				}
                int cnt = _cameraControls.Count / columns;
                int width = ((flowLayoutPanel1.ClientSize.Width) / columns)-20;
                // The 4:3 height is kept only when there are fewer cameras than columns. Example:
                // a 1384 pixel wide panel with 3 columns and 2 cameras gives 441 x 330.
                int height = (int)(width * 0.75);
                if (cnt > 0)
                {
                    // The panel height is shared between all rows, a partial last one included.
                    // Example: a 1384x843 panel with 3 columns and 6 cameras gives 441 x 401
                    // pixels per camera, and with 4 cameras also 2 rows of 401.
                    height = flowLayoutPanel1.ClientSize.Height / ((_cameraControls.Count + columns - 1) / columns) - 20;
                }               

                foreach (var c in _cameraControls)
                {
                    c.Width = width;
                    c.Height = height;
                }
            }
        }

        private void timerSoftwareTrigger_Tick(object sender, EventArgs e)
        {
            foreach (var c in _cameraControls)
            {
                // Each tick triggers every camera in turn, keeping them in step at the software
                // trigger frequency.
                c.DoSoftwareTrigger();
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var fa = new ICExpress.AboutDlg();
            fa.ShowDialog(this);
        }

        // deal with help request
        void Main_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            showHelpFile(hlpevent);
            // Marks the request handled so it is not passed on after the help file is shown.
            hlpevent.Handled = true;
        }

        // relatve help files insert into directory don't forget to rename file from help compiler 
        private void showHelpFile(HelpEventArgs e)
        {
            {
                // Set help file to name of the exe.
                String assemblyName = System.Windows.Forms.Application.ProductName;
                // Looks for a .chm named after the product in the folder the program started from.
                string fileString = Path.Combine(Application.StartupPath, assemblyName + ".chm");

                // Check, that the path string points to an existing file.
                if (File.Exists(fileString))
                {
                    Help.ShowHelp(this, fileString);
                    return;
                }
                else
                {
                    MessageBox.Show("Helpfile " + Application.ProductName + ".CHM not found!", Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Error);
                }
            }
        }

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The menu entry opens the same help file as an F1 help request.
            HelpEventArgs hea = new HelpEventArgs(new Point(0,0));
            showHelpFile(hea);
        }

        /// <summary>
        /// Shows the same need and available memory as IsEnoughMemoryAvailable, in MB, without any
        /// dialog. Memory the cameras hold is added to the available figure only while _startedonce
        /// is set.
        /// </summary>
        private void timerMemory_Tick(object sender, EventArgs e)
        {
            ulong mem_needed = 0;
            ulong mem_allocated = 0;

            foreach (var c in _cameraControls)
            {
                mem_needed += c.getMemoryUsage(Settings.Default.SecondsToCapture, Settings.Default.RunningMode, Settings.Default.SoftwareTriggerFrequency);
                if (_startedonce) mem_allocated += c.getMemoryAllocated();
            }
            mem_needed = mem_needed / 1024 / 1024;
            mem_allocated = mem_allocated / 1024 / 1024;
            var computerInfo = new ComputerInfo();
            ulong mem_avail = computerInfo.AvailablePhysicalMemory / 1024 / 1024;
            Console.WriteLine("Free Memory:{0}   Needed {1} Allocated {2}", mem_avail, mem_needed, mem_allocated);
            toolStripStatusMemory.Text = string.Format("Need {0} MB, Avail {1} MB", mem_needed, mem_avail+ mem_allocated);
        }

        private void flowLayoutPanel1_SizeChanged(object sender, EventArgs e)
        {
            // Camera tiles follow the panel whenever the window is resized.
            ResizeCameraCtrls();
        }
    }
}
