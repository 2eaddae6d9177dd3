/*
 * A Windows Forms control that shows one camera's live video in a titled group box and records a
 * timed capture into the imaging control's ring buffer. The control keeps its name prefix in a
 * per-ID JSON settings file and the device state in a file in the config folder. Init must run
 * after the constructor: it loads both files, starts live video and builds the right-click menu. A
 * capture runs as prepareCapture, then the ImageAvailable handler filling _ImageTimes and the
 * counters from worker threads, then finishCapture, which stops recording, restores free run and
 * writes the buffers oldest first. getMemoryUsage and getMemoryAllocated let a caller check memory
 * before and after the ring is sized.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using TIS.Imaging;
using System.IO;
using System.Threading;

namespace ICExpress
{
    /// <summary>
    /// LiveStreamcontrol displays the videti of a device as lifestream and captures the stream to memory if necesarry
    /// </summary>
    public partial class CameraControl : UserControl
    {
        /// <summary>
        /// Full path of the device state file, set in Init; it is rewritten after the device dialog
        /// returns OK, after the property dialog and after a successful ICCF import.
        /// </summary>
        private string _deviceFile;
        /// <summary>
        /// Settings loaded in Init; only the "prefix" key is used here. It is null until Init runs,
        /// so Prefix must not be read before that.
        /// </summary>
        private Dictionary<string, string> _settings;
        private string _settingsFile = "";

        private MenuItem _menulive;
        private MenuItem _menuProperties;

        /// <summary>
        /// Ring buffer index of the first frame of the current capture; -1 means no frame has
        /// arrived yet, and SaveRingBuffer then writes nothing.
        /// </summary>
        private int _firstImage = -1;
        /// <summary>
        /// Frames counted since prepareCapture reset it; CapturedAll compares it with the ring
        /// size.
        /// </summary>
        private int _imageCount = 0;
        /// <summary>
        /// ID given to the constructor; it forms the default prefix "Cam {ID}" and both file names.
        /// </summary>
        private int _ControlID;
        /// <summary>
        /// Software trigger button of the current device, looked up again after each live start; it
        /// is null when the device has no such button.
        /// </summary>
        private VCDButtonProperty _SoftwareTrigger;

        /// <summary>
        /// Time each ring slot was filled, keyed by buffer index and used in saved file names; the
        /// ImageAvailable handler also locks on this map.
        /// </summary>
        private Dictionary<int, DateTime> _ImageTimes = new Dictionary<int, DateTime>();

        public string Prefix
        {
            get
            {
                // A missing key is filled with the default and saved at once, so the file gains
                // the key on first read.
                if (!_settings.ContainsKey("prefix"))
                {
                    _settings.Add("prefix", string.Format("Cam {0}", _ControlID));
                    Util.SavePrefixConfig(_settings, _settingsFile);
                }

                return _settings["prefix"];
            }
            set
            {
                if (!_settings.ContainsKey("prefix"))
                {
                    _settings.Add("prefix", value);
                }
                else
                {
                    _settings["prefix"] = value;
                }

                // An empty prefix is never kept: for ID 3 it becomes "Cam 3" before saving.
                if (_settings["prefix"] == "")
                {
                    _settings["prefix"] = string.Format("Cam {0}", _ControlID);
                }

                Util.SavePrefixConfig(_settings, _settingsFile);
                SetTitle();
            }
        }

        /// <summary>
        /// Raised only after the prefix dialog returns OK and the new prefix has been saved.
        /// </summary>
        public event EventHandler PrefixUpdated;

        /// <summary>
        /// Raised once for each image file that SaveSingleImageBuffer writes.
        /// </summary>
        public event EventHandler ImageSaved;

        /// <summary>
        /// The ring holds one slot more than the planned frames, so 30 fps for 10 s sizes it to 301
        /// and this turns true on the 301st frame.
        /// </summary>
        public bool CapturedAll
        {
            get
            {
                return (_imageCount >= this.icImagingControl1.ImageRingBufferSize );
            }
        }

        public int CapturedImages
        {
            get
            {
                return _imageCount;
            }
        }

        public int ImagesToCapture
        {
            get
            {
                return this.icImagingControl1.ImageRingBufferSize;
            }
        }



        /// <summary>
        /// Zero width or height keeps the designer size of 450 x 415; device and settings are not
        /// loaded here but in Init.
        /// </summary>
        public CameraControl(int ID, int width = 0, int height = 0 )
        {
            this._ControlID = ID;
            
            this.InitializeComponent();
            
            this.icImagingControl1.ImageAvailableExecutionMode = TIS.Imaging.EventExecutionMode.MultiThreaded ;

            this.icImagingControl1.MouseWheel += new MouseEventHandler( IC_MouseWheel );
            this.icImagingControl1.ScrollbarsEnabled = true;
            this.icImagingControl1.LiveDisplayZoomFactor = 1.0f;
            if( width != 0 )
                this.Width = width;
            if( height != 0 )
                this.Height = height;
        }

        private void IC_MouseWheel(object sender, MouseEventArgs e)
        {
            Console.WriteLine("Mouseweehl {0}", e.Delta);
            // Each wheel event steps the zoom by 0.1, whatever the size of the delta; a zoom of 0.1
            // or less is not lowered further, so it stays above zero.
            if( e.Delta > 0 )
            {
                icImagingControl1.LiveDisplayZoomFactor += 0.1f;
            } else if( icImagingControl1.LiveDisplayZoomFactor > 0.1f )
            {
                icImagingControl1.LiveDisplayZoomFactor -= 0.1f;
            }
           
        }

        /// <summary>
        /// Builds a caption such as "Cam 1 : &lt;device&gt; [&lt;serial&gt;]
        /// &lt;format&gt;@&lt;rate&gt; fps", or a hint to pick a device when none is valid.
        /// </summary>
        private void SetTitle()
        {
            string caption = this.Prefix;
            string serial = "";

            if (icImagingControl1.DeviceValid)
            {
                caption += " : ";
                caption += icImagingControl1.Device.ToString();
                caption += " [";
                icImagingControl1.DeviceCurrent.GetSerialNumber(out serial);
                caption += serial;
                caption += "] ";
                caption += icImagingControl1.VideoFormat;
                caption += "@";
                caption += icImagingControl1.DeviceFrameRate.ToString() + " fps";
            }
            else
            {
                caption = this.Prefix + " : No device selected. Right click to select one.";
            }

            this.groupBox1.Text = caption;
        }

        /// <summary>
        /// Order matters: settings load before Prefix is read, device state loads before the sink
        /// format, menus and display size, which all depend on a valid device.
        /// </summary>
        public void Init()
        {

            this.icImagingControl1.LiveCaptureContinuous = false;
            // For ID 2 the device file is "cameracontrol2" inside the config folder.
            this._deviceFile = Path.Combine( System.Environment.ExpandEnvironmentVariables(Properties.Settings.Default.ConfigFolder), string.Format("cameracontrol{0}", this._ControlID)  );

            // Only the file name: Util.LoadPrefixConfig and SavePrefixConfig put it in the config
            // folder.
            this._settingsFile = string.Format("cameracontrol{0}.json", this._ControlID);

            // Prefix reads this dictionary, so it must be loaded first.
            this._settings = Util.LoadPrefixConfig(this._settingsFile);
            if (this.Prefix == "")
            {
                this.Prefix = string.Format("Cam {0}", this._ControlID);
            } 

            // Any failure while loading the state or starting live video is swallowed; the control
            // then has no valid device, and the title and disabled menus show that.
            try
            {
                icImagingControl1.LoadDeviceStateFromFile(_deviceFile, true);
                this._SoftwareTrigger = (TIS.Imaging.VCDButtonProperty)icImagingControl1.VCDPropertyItems.FindInterface(TIS.Imaging.VCDIDs.VCDID_TriggerMode, TIS.Imaging.VCDIDs.VCDElement_SoftwareTrigger, TIS.Imaging.VCDIDs.VCDInterface_Button);
                this.SetSinkPixelFormat();
                this.icImagingControl1.LiveStart();
                

            }
            catch
            {}
            
            this.SetTitle();



            // Each call to Init builds a new context menu.
            icImagingControl1.ContextMenu  = new ContextMenu();
            var devicemenu = new MenuItem("Device");
            devicemenu.Click += new EventHandler(this.btnDevice_Click);
            icImagingControl1.ContextMenu.MenuItems.Add(devicemenu);

            var menuLoadIccfFile = new MenuItem("Load IC Capture Configuration File");
            menuLoadIccfFile.Click += new EventHandler(LoadICCF_Click);
            icImagingControl1.ContextMenu.MenuItems.Add(menuLoadIccfFile);

            this._menuProperties = new MenuItem("Properties");
            this._menuProperties.Click += (sender, eargs) =>
            {
                icImagingControl1.ShowPropertyDialog();
                this.icImagingControl1.SaveDeviceStateToFile(_deviceFile);
            };
            icImagingControl1.ContextMenu.MenuItems.Add(_menuProperties);


            this._menulive = new MenuItem("Live");
            this._menulive.Click += (new EventHandler(this.btnLive_Click));
            icImagingControl1.ContextMenu.MenuItems.Add(_menulive);

            var menuPrefix = new MenuItem("Set Prefix");
            menuPrefix.Click += new EventHandler(MenuPrefix_Click);
            icImagingControl1.ContextMenu.MenuItems.Add(menuPrefix);


            var menuhelp = new MenuItem("Help");
            menuhelp.Click += new EventHandler(this.menuHelp_Click);
            icImagingControl1.ContextMenu.MenuItems.Add(menuhelp);


            // Live and Properties are usable only with a valid device; the device, ICCF, prefix
            // and help items always are.
            _menulive.Enabled = icImagingControl1.DeviceValid;            
            this._menuProperties.Enabled = icImagingControl1.DeviceValid;

            this.SetLiveDisplaySize();

           
        }

        /// <summary>
        /// Scales the live image to fill the control along its longer side. Portrait or square
        /// formats fit the height: 480x640 in a control 396 px high gives an aspect of 0.75, a
        /// width of 297 and a zoom of 396/640 = 0.62.
        /// </summary>
        private void SetLiveDisplaySize()
        {
            double aspect = 1.0;
            if (this.icImagingControl1.DeviceValid)
            {
                aspect = (double)this.icImagingControl1.VideoFormatCurrent.Width / this.icImagingControl1.VideoFormatCurrent.Height;
                this.icImagingControl1.LiveDisplayDefault = false;
                // A landscape format fits the control width. For example, 1280x720 in a control
                // 444 px wide gives an aspect of 1.78, a zoom of 444/1280 = 0.35 and a display
                // height of 444/1.78 = 249.
                if (aspect > 1.0)
                {
                    this.icImagingControl1.LiveDisplayWidth = this.icImagingControl1.Width;
                    this.icImagingControl1.LiveDisplayHeight = (int)(this.icImagingControl1.Width / aspect);
                    this.icImagingControl1.LiveDisplayZoomFactor = this.icImagingControl1.Width / (float) this.icImagingControl1.VideoFormatCurrent.Width;
                }
                else
                {
                    this.icImagingControl1.LiveDisplayWidth = (int)(this.icImagingControl1.Height * aspect);
                    this.icImagingControl1.LiveDisplayHeight = this.icImagingControl1.Height;
                    this.icImagingControl1.LiveDisplayZoomFactor = this.icImagingControl1.Height / (float)this.icImagingControl1.VideoFormatCurrent.Height;
                }
            }
          
        }
        /// <summary>
        /// Picks the memory sink format from the video format: Y800 gives 8-bit gray, Y16 gives
        /// 16-bit gray and any other format gives RGB24. The choice sets the bytes per pixel in the
        /// memory estimates and the file type used when saving.
        /// </summary>
        private void SetSinkPixelFormat()
        {
            if (this.icImagingControl1.VideoFormatCurrent.FrameType.FourCC == "Y800" )
            {
                this.icImagingControl1.MemoryCurrentGrabberColorformat = TIS.Imaging.ICImagingControlColorformats.ICY800;
                return;
            } else if (icImagingControl1.VideoFormatCurrent.FrameType.FourCC.Trim() == "Y16")
            {
                icImagingControl1.MemoryCurrentGrabberColorformat = TIS.Imaging.ICImagingControlColorformats.ICY16;
                return;
            }
            else
            {
                this.icImagingControl1.MemoryCurrentGrabberColorformat = TIS.Imaging.ICImagingControlColorformats.ICRGB24;
            }
        }


        /// <summary>
        /// While the dialog is open the stored prefix holds a placeholder; cancel puts back the old
        /// value, and OK stores the choice through the Prefix setter, which saves and updates the
        /// title.
        /// </summary>
        private void MenuPrefix_Click(object sender, EventArgs e)
        {
            SelectPrefix spdlg = new SelectPrefix(this.Prefix, this.Name);
            var backupPrefix = this._settings["prefix"];

            // Prevent automatic assignment to Camera
            this._settings["prefix"] = "random";
            if (spdlg.ShowDialog(this.ParentForm) == System.Windows.Forms.DialogResult.OK)
            {
                this.Prefix = spdlg.SelectedPrefix;
                this.PrefixUpdated?.Invoke(this, EventArgs.Empty);


            }
            else 
            {                
                this._settings["prefix"] = backupPrefix;
            }
        }

        private void menuHelp_Click(object sender, EventArgs e)
        {
            this.showHelpFile();
        }


        /// <summary>
        /// Live video stops before the dialog opens; the state file is written only on OK, but live
        /// video restarts whenever a valid device remains afterwards.
        /// </summary>
        private void btnDevice_Click(object sender, EventArgs e)
        {
            this.icImagingControl1.LiveStop();
            if (icImagingControl1.ShowDeviceSettingsDialog() == DialogResult.OK)
            {
                this.icImagingControl1.SaveDeviceStateToFile(this._deviceFile);
            }


            _menulive.Enabled = icImagingControl1.DeviceValid;
            _menuProperties.Enabled = icImagingControl1.DeviceValid;

            if( icImagingControl1.DeviceValid )
            {
                SetSinkPixelFormat();
                this.SetLiveDisplaySize();
                this.icImagingControl1.LiveStart();
                this._SoftwareTrigger = (TIS.Imaging.VCDButtonProperty)icImagingControl1.VCDPropertyItems.FindInterface(TIS.Imaging.VCDIDs.VCDID_TriggerMode, TIS.Imaging.VCDIDs.VCDElement_SoftwareTrigger, TIS.Imaging.VCDIDs.VCDInterface_Button);
            }
            this.SetTitle();
        }

        /// <summary>
        /// Imports device settings from an IC Capture file for the device picked in the second
        /// dialog; an import error is reported and the previous device, if still valid, is
        /// restarted.
        /// </summary>
        private void LoadICCF_Click(object sender, EventArgs e)
        {
            this.icImagingControl1.LiveStop();
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ICCFImport.SelectDeviceDlg sdlg = new ICCFImport.SelectDeviceDlg(openFileDialog1.FileName);
                if (sdlg.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        icImagingControl1.LoadDeviceState(ICCFImport.ICCFImport.Import(openFileDialog1.FileName, sdlg.Selected), true);
                    }
                    catch (ICException icex)
                    {
                        MessageBox.Show("Import of ICCF file failed:\n" + icex.Message, "Import IC Capture File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }

            this._menulive.Enabled = this.icImagingControl1.DeviceValid;

            this._menuProperties.Enabled = icImagingControl1.DeviceValid;

            if (icImagingControl1.DeviceValid)
            {
                this.SetSinkPixelFormat();
                try
                {
                    this.icImagingControl1.LiveStart();
                    this._SoftwareTrigger = (TIS.Imaging.VCDButtonProperty)icImagingControl1.VCDPropertyItems.FindInterface(TIS.Imaging.VCDIDs.VCDID_TriggerMode, TIS.Imaging.VCDIDs.VCDElement_SoftwareTrigger, TIS.Imaging.VCDIDs.VCDInterface_Button);
                    // The state is saved only once live video has started without error.
                    this.icImagingControl1.SaveDeviceStateToFile(_deviceFile);
                }
                catch (ICException icex)
                {
                    MessageBox.Show("The live video could not be started:\n" + icex.Message, "Import IC Capture File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }

            this.SetTitle();

        }

        /// <summary>
        /// Toggles live video; a start also looks up the software trigger button again.
        /// </summary>
        private void btnLive_Click(object sender, EventArgs e)
        {
            if (this.icImagingControl1.LiveVideoRunning)
            {
                icImagingControl1.LiveStop();
               
             }
            else
            {
                this.icImagingControl1.LiveStart();
                this._SoftwareTrigger = (TIS.Imaging.VCDButtonProperty)icImagingControl1.VCDPropertyItems.FindInterface(TIS.Imaging.VCDIDs.VCDID_TriggerMode, TIS.Imaging.VCDIDs.VCDElement_SoftwareTrigger, TIS.Imaging.VCDIDs.VCDInterface_Button);
            }
        }

        /// <summary>
        /// Saves a snap image. Cam prefix and datetime are used for image name
        /// </summary>
        public void Snap(string path)
        {
            if (icImagingControl1.DeviceValid)
            {
                this.icImagingControl1.MemorySnapImage();
                // The sortable date format has no '/' in any culture, and its colons are replaced
                // because Windows does not allow them in file names.
                string outputFile = string.Format("{0}_{1}.jpg", this.Prefix, DateTime.Now.ToString("s").Replace(':', '-'));
                this.icImagingControl1.MemorySaveImage(System.IO.Path.Combine(path, outputFile));
            }
        }

        /// <summary>
        /// Static and taking an object so that it matches ParameterizedThreadStart; the argument is
        /// the trigger button.
        /// </summary>
        private static void SoftwareTriggerThread(object SoftwareTrigger)
        {
            ((TIS.Imaging.VCDButtonProperty)SoftwareTrigger).Push();
        }
        /// <summary>
        /// Pushes the button on a new thread, so the caller does not wait for the push to finish.
        /// </summary>
        public void DoSoftwareTrigger()
        {
            if (this.icImagingControl1.DeviceValid)
            {
                Thread triggerThread = new Thread(new ParameterizedThreadStart(CameraControl.SoftwareTriggerThread));
                triggerThread.Start(this._SoftwareTrigger);
            }

        }

        /// <summary>
        /// Estimates the bytes a planned capture needs from the frame count times the frame size.
        /// </summary>
        public ulong getMemoryUsage(int SecondsToCapture, int RunningMode, int SoftwaretriggerFrequency)
        {
            ulong result = 0;
            if (this.icImagingControl1.DeviceValid)
            {
                if (RunningMode != (int)RUNNINGMODES.SOFTWARETRIGGER)
                {
                    // Software trigger sizes by the trigger frequency; every other mode uses the
                    // device frame rate. The extra ring slot added in prepareCapture is not
                    // counted here. For example, 30 fps for 10 s at 640x480 RGB24 gives 300 ×
                    // 921600 = 276,480,000 bytes.
                    result = (ulong)(this.icImagingControl1.DeviceFrameRate * SecondsToCapture);
                }
                else
                {
                    result = (ulong)(SoftwaretriggerFrequency * SecondsToCapture);
                }
                // Bytes per pixel match the sink formats set by SetSinkPixelFormat: 1 for Y800, 2
                // for Y16, 3 otherwise.
                int bpp = 3;
                if (this.icImagingControl1.MemoryCurrentGrabberColorformat == ICImagingControlColorformats.ICY800)
                {
                    bpp = 1;
                }
                else if (this.icImagingControl1.MemoryCurrentGrabberColorformat == ICImagingControlColorformats.ICY16)
                {
                    bpp = 2;
                }
                ulong ImageSize = (ulong)(this.icImagingControl1.VideoFormatCurrent.Width * this.icImagingControl1.VideoFormatCurrent.Height * bpp);
                result *= ImageSize;
            }
            return result;
        }
        /// <summary>
        /// Uses the ring size already set, so after prepareCapture it counts the extra slot: 301 x
        /// 921600 = 277,401,600 bytes for 640x480 RGB24.
        /// </summary>
        public ulong getMemoryAllocated()
        {
            ulong result = 0;
            if (this.icImagingControl1.DeviceValid)
            {
                int bpp = 3;
                if (this.icImagingControl1.MemoryCurrentGrabberColorformat == ICImagingControlColorformats.ICY800)
                {
                    bpp = 1;
                }
                else if (this.icImagingControl1.MemoryCurrentGrabberColorformat == ICImagingControlColorformats.ICY16)
                {
                    bpp = 2;
                }
                result = (ulong)(this.icImagingControl1.VideoFormatCurrent.Width * this.icImagingControl1.VideoFormatCurrent.Height * bpp) * (ulong)this.icImagingControl1.ImageRingBufferSize;
            }
            return result;
        }

        /// <summary>
        /// Sets up a capture and starts recording. The steps are: clear the time map, stop live
        /// video, switch on trigger mode if asked, size the ring, switch on continuous capture,
        /// reset the counters and start. Each failure shows a message and returns false; without a
        /// valid device nothing is done and it returns true.
        /// </summary>
        public bool prepareCapture(int SecondsToCapture, int RunningMode, int SoftwaretriggerFrequency)
        {
            this._ImageTimes.Clear();

            if (this.icImagingControl1.DeviceValid)
            {
                this.icImagingControl1.LiveStop();
                // External and software trigger both switch the device into trigger mode when the
                // device supports it. Free run stays free.
                if (RunningMode == (int)RUNNINGMODES.EXTERNALTRIGGER || RunningMode == (int)RUNNINGMODES.SOFTWARETRIGGER)
                {
                    if (this.icImagingControl1.DeviceTriggerAvailable)
                    {
                        this.icImagingControl1.DeviceTrigger = true;
                    }
                }
                try
                {
                    if (RunningMode == (int)RUNNINGMODES.SOFTWARETRIGGER)
                    {
                        _SoftwareTrigger = (TIS.Imaging.VCDButtonProperty)this.icImagingControl1.VCDPropertyItems.FindInterface(TIS.Imaging.VCDIDs.VCDID_TriggerMode, TIS.Imaging.VCDIDs.VCDElement_SoftwareTrigger, TIS.Imaging.VCDIDs.VCDInterface_Button);
                        if (_SoftwareTrigger == null)
                        {
                            MessageBox.Show("No software trigger available at " + this.Prefix, "Start Capture", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                        // One slot more than the planned frames: 5 Hz for 10 s gives 51.
                        this.icImagingControl1.ImageRingBufferSize = SoftwaretriggerFrequency * SecondsToCapture + 1;
                    }
                    else
                    {
                        // The frame rate is truncated after the multiplication: 29.97 fps for 10 s
                        // gives 299 + 1 = 300.
                        this.icImagingControl1.ImageRingBufferSize = (int)(this.icImagingControl1.DeviceFrameRate * SecondsToCapture) + 1;
                    }
                }
                catch (ICException icex)
                {
                    MessageBox.Show("Error setting buffer size:" + icex.Message, "Prepare Capture", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // With continuous capture on, each frame goes into the ring and raises
                // ImageAvailable.
                this.icImagingControl1.LiveCaptureContinuous = true;
                try
                {
                    // The counters are reset before the start, so the first frame of the stream is
                    // counted and saved first.
                    this._firstImage = -1;
                    this._imageCount = 0;
                    this.icImagingControl1.LiveStart();

                }
                catch (ICException icex)
                {
                    MessageBox.Show("Error starting camera live stream:" + icex.Message, "Prepare Capture", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Ends recording: live video stops, trigger mode and continuous capture are switched off
        /// and live preview restarts before the ring is written to path.
        /// </summary>
        public void finishCapture( string path )
        {
            if (this.icImagingControl1.DeviceValid)
            {
                this.icImagingControl1.LiveStop();
                if (this.icImagingControl1.DeviceTriggerAvailable)
                {
                    this.icImagingControl1.DeviceTrigger = false;
                }
                this.icImagingControl1.LiveCaptureContinuous = false;
                
                try
                {
                    this.icImagingControl1.LiveStart();
                }
                catch (ICException icex)
                {
                    MessageBox.Show("Error starting camera live stream:" + icex.Message, "Prepare Capture", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                SaveRingBuffer(path);
            }



        }

        /// <summary>
        /// Writes one ring slot only if the ImageAvailable handler locked it, then unlocks it. The
        /// frame number stays 0 when no sample info can be read. The name joins the capture time,
        /// prefix, running counter and frame number.
        /// </summary>
        private void SaveSingleImageBuffer(ImageBuffer img, string path, int imgcount)
        {
            if (img.Locked)
            {
                ulong imgFrameNumber = 0;
                try
                {
                    MediaSampleInfo info = new MediaSampleInfo();
                    if (MediaSampleInfo.TryQuery(img, out info))
                    {
                        imgFrameNumber = info.DeviceFrameNumber;
                    }
                }
                catch { } // this is a security catch to a very rare condition where the media sample info is invalid 

                var outputFile = string.Format("{1:yyy-MM-dd HH-mm-ss.fff}_{0}_{2}_{3}.", this.Prefix, this._ImageTimes[img.Index], imgcount, imgFrameNumber );
                // Y16 frames are saved as TIFF, which keeps 16 bits per pixel; all other formats
                // are saved as BMP.
                if (img.FrameType.FourCC.Trim() == "Y16")
                {
                    
                    outputFile += @"tiff";
                    img.SaveAsTiff(Path.Combine(path, outputFile));
                } else
                {
                    outputFile += @"bmp";
                    img.SaveAsBitmap(Path.Combine(path, outputFile));
                }
                img.Unlock();

                ImageSaved?.Invoke(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Writes the ring in capture order. The ring wraps, so it saves from the first captured
        /// slot to the end and then from 0 up to that slot: with a ring of 5 and a first index of 3
        /// the order is 3, 4, 0, 1, 2 with counters 1 to 5.
        /// </summary>
        private void SaveRingBuffer(string path)
        {
            int counter = 0;

            // With the CameraSubDirs setting on, each camera writes into a folder named after its
            // prefix, created if needed.
            if (Properties.Settings.Default.CameraSubDirs)
            {
                path = Path.Combine(path, this.Prefix);

                if (!Directory.Exists(path))
                {
                   Directory.CreateDirectory(path);
                }
            }
                
            
            if (this._firstImage > -1)
            {
                for (int i = this._firstImage; i < this.icImagingControl1.ImageRingBufferSize;i++)
                {
                    counter++;
                    SaveSingleImageBuffer(this.icImagingControl1.ImageBuffers[i], path, counter);
                }

                for (int i = 0; i < this._firstImage; i++)
                {
                    counter++;
                    SaveSingleImageBuffer(this.icImagingControl1.ImageBuffers[i], path, counter);
                }

            }

        }
        /// <summary>
        /// Runs for each frame during continuous capture. It records the slot's time, notes the
        /// first slot and counts the frame, then locks the buffer so that SaveSingleImageBuffer
        /// later finds it filled.
        /// </summary>
        private void icImagingControl1_ImageAvailable(object sender, ICImagingControl.ImageAvailableEventArgs e)
        {
            // Handlers of several frames may run at once in MultiThreaded mode, so the map and the
            // counters are changed under a lock.
            lock (this._ImageTimes)
            {
                this._ImageTimes.Add(e.bufferIndex, DateTime.Now);
                if (this._firstImage == -1)
                {
                    this._firstImage = e.bufferIndex;
                }
                this._imageCount += 1;
            }

            // The lock on the buffer is what SaveSingleImageBuffer checks before writing a slot.
            e.ImageBuffer.Lock();

            if (this._imageCount >= this.icImagingControl1.ImageRingBufferSize)
            {
                Console.WriteLine("Captured {0} images", this._imageCount);
            }
        }

        /// <summary>
        /// The help file must lie next to the executable and carry the product name; the
        /// ManageDevices topic is opened.
        /// </summary>
        private void showHelpFile()
        {
            var HelpFile = Path.Combine(Application.StartupPath, Application.ProductName + ".chm");

            if (!File.Exists(HelpFile))
            {
                MessageBox.Show("Helpfile " + Application.ProductName + ".CHM not found!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Help.ShowHelp(this, HelpFile, HelpNavigator.Topic, "ManageDevices.htm");

        }
    }
}
