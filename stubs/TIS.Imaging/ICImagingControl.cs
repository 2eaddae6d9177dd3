// Stand-in for the camera maker's imaging library (TIS.Imaging), which no registry serves.
// The control shows and captures simulated cameras only; no real device is driven.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace TIS.Imaging
{
    /// <summary>
    /// Shows the live video of a simulated camera and captures its frames into a ring of image buffers.
    /// Frames are made on a worker thread, at DeviceFrameRate or, in trigger mode, one per software
    /// trigger; ImageAvailable is raised on that thread, whatever its execution mode says.
    /// </summary>
    public class ICImagingControl : UserControl, ISupportInitialize
    {
        public class ImageAvailableEventArgs : EventArgs
        {
            public readonly int bufferIndex;
            public readonly ImageBuffer ImageBuffer;

            internal ImageAvailableEventArgs(int index, ImageBuffer buffer)
            {
                bufferIndex = index;
                ImageBuffer = buffer;
            }
        }

        private readonly object _sync = new object();
        private readonly System.Windows.Forms.Timer _repaint = new System.Windows.Forms.Timer { Interval = 40 };
        private Thread _worker;
        private volatile bool _running;
        private SemaphoreSlim _triggers = new SemaphoreSlim(0);
        private ImageBuffer[] _buffers;
        private int _lastBuffer = -1;
        private ulong _frameNumber;
        private ImageBuffer _current, _shown, _snap;
        private Bitmap _display;
        private float _zoom = 1.0f;
        private VideoFormat _format;

        public event EventHandler<ImageAvailableEventArgs> ImageAvailable;

        public ICImagingControl()
        {
            VCDPropertyItems = new VCDPropertyItems(this);
            ImageRingBufferSize = 5;
            DoubleBuffered = true;
            _repaint.Tick += (sender, e) => ShowCurrentFrame();
            _repaint.Start();
        }

        public EventExecutionMode DeviceListChangedExecutionMode { get; set; }
        public EventExecutionMode DeviceLostExecutionMode { get; set; }
        public EventExecutionMode ImageAvailableExecutionMode { get; set; }
        public bool LiveDisplayDefault { get; set; } = true;
        public Point LiveDisplayPosition { get; set; }
        public int LiveDisplayWidth { get; set; }
        public int LiveDisplayHeight { get; set; }
        public bool ScrollbarsEnabled { get; set; }

        public float LiveDisplayZoomFactor
        {
            get { return _zoom; }
            set
            {
                _zoom = value;
                Invalidate();
            }
        }

        public Device Device { get; private set; }
        public Device DeviceCurrent { get { return Device; } }
        public bool DeviceValid { get { return Device != null; } }
        public string VideoFormat { get { return DeviceValid ? _format.Name : ""; } }
        public VideoFormat VideoFormatCurrent { get { return _format; } }
        public float DeviceFrameRate { get; set; }
        /// <summary>
        /// In this stub every open device offers a trigger, whereas the library reports one only
        /// for devices that support it.
        /// </summary>
        public bool DeviceTriggerAvailable { get { return DeviceValid; } }
        public bool DeviceTrigger { get; set; }
        public VCDPropertyItems VCDPropertyItems { get; private set; }
        public ICImagingControlColorformats MemoryCurrentGrabberColorformat { get; set; }
        public bool LiveVideoRunning { get { return _running; } }
        public bool LiveCaptureContinuous { get; set; }
        public ImageBuffer[] ImageBuffers { get { return _buffers; } }

        /// <summary>Setting it makes new, empty buffers.</summary>
        public int ImageRingBufferSize
        {
            get { return _buffers.Length; }
            set
            {
                lock (_sync)
                {
                    _buffers = Enumerable.Range(0, value).Select(i => new ImageBuffer(i)).ToArray();
                    _lastBuffer = -1;
                }
            }
        }

        public void BeginInit() { }

        public void EndInit() { }

        public void LoadDeviceStateFromFile(string file, bool openDevice)
        {
            string xml;
            try
            {
                xml = File.ReadAllText(file);
            }
            catch (Exception e)
            {
                throw new ICException(e.Message);
            }
            LoadDeviceState(xml, openDevice);
        }

        /// <summary>Opens the camera that the device state names, in its video format and frame rate.</summary>
        public void LoadDeviceState(string xml, bool openDevice)
        {
            XElement state;
            float fps;
            try
            {
                state = XDocument.Parse(xml).Root.Element("device");
                fps = float.Parse(state.Element("fps").Value, CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                throw new ICException("Invalid device state: " + e.Message);
            }
            var device = Device.All.FirstOrDefault(d => d.UniqueName == (string)state.Attribute("unique_name"));
            if (device == null)
            {
                throw new ICException("Device not found: " + (string)state.Attribute("unique_name"));
            }
            var format = (string)state.Element("videoformat");
            if (!device.VideoFormats.Contains(format) || fps <= 0)
            {
                throw new ICException("Video format or frame rate not supported: " + format + " " + fps);
            }
            Open(device, new VideoFormat(format), fps);
        }

        public void SaveDeviceStateToFile(string file)
        {
            var state = new XElement("device_state");
            if (DeviceValid)
            {
                state.Add(new XElement("device", new XAttribute("name", Device.Name), new XAttribute("unique_name", Device.UniqueName),
                    new XElement("videoformat", _format.Name), new XElement("fps", DeviceFrameRate.ToString(CultureInfo.InvariantCulture))));
            }
            state.Save(file);
        }

        private void Open(Device device, VideoFormat format, float fps)
        {
            LiveStop();
            Device = device;
            _format = format;
            DeviceFrameRate = fps;
        }

        /// <summary>A plain dialog to pick the camera, its video format and frame rate; OK opens that camera.</summary>
        public DialogResult ShowDeviceSettingsDialog()
        {
            var devices = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(10, 10, 300, 21) };
            var formats = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(10, 40, 300, 21) };
            var rates = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(10, 70, 300, 21) };
            devices.SelectedIndexChanged += (sender, e) =>
            {
                formats.Items.Clear();
                formats.Items.AddRange(((Device)devices.SelectedItem).VideoFormats);
                formats.SelectedIndex = 0;
            };
            devices.Items.AddRange(Device.All);
            rates.Items.AddRange(Device.FrameRates.Cast<object>().ToArray());
            devices.SelectedIndex = Math.Max(0, Array.IndexOf(Device.All, Device));
            rates.SelectedIndex = Math.Max(0, Array.IndexOf(Device.FrameRates, DeviceFrameRate));
            if (DeviceValid)
            {
                formats.SelectedItem = _format.Name;
            }
            using (var dialog = Dialog("Device", devices, formats, rates))
            {
                var result = dialog.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    Open((Device)devices.SelectedItem, new VideoFormat((string)formats.SelectedItem), (float)rates.SelectedItem);
                }
                return result;
            }
        }

        /// <summary>A plain dialog of the device's properties, of which the frame rate can be changed.</summary>
        public void ShowPropertyDialog()
        {
            var label = new Label { Text = "Frame rate (fps)", Bounds = new Rectangle(10, 12, 140, 21) };
            var rate = new NumericUpDown { Minimum = 1, Maximum = 120, DecimalPlaces = 1, Value = (decimal)DeviceFrameRate, Bounds = new Rectangle(160, 10, 150, 21) };
            using (var dialog = Dialog("Properties: " + Device, label, rate))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    DeviceFrameRate = (float)rate.Value;
                }
            }
        }

        private static Form Dialog(string text, params Control[] controls)
        {
            var dialog = new Form { Text = text, FormBorderStyle = FormBorderStyle.FixedDialog, ClientSize = new Size(320, 140) };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(154, 105, 75, 25) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(235, 105, 75, 25) };
            dialog.Controls.AddRange(controls);
            dialog.Controls.AddRange(new Control[] { ok, cancel });
            dialog.AcceptButton = ok;
            dialog.CancelButton = cancel;
            return dialog;
        }

        public void LiveStart()
        {
            if (!DeviceValid)
            {
                throw new ICException("No device is open.");
            }
            if (_running)
            {
                return;
            }
            _running = true;
            _triggers = new SemaphoreSlim(0);
            _worker = new Thread(MakeFrames) { IsBackground = true };
            _worker.Start();
        }

        public void LiveStop()
        {
            _running = false;
            if (_worker != null)
            {
                _worker.Join();
            }
            _worker = null;
        }

        internal void SoftwareTrigger()
        {
            if (DeviceTrigger)
            {
                _triggers.Release();
            }
        }

        private void MakeFrames()
        {
            while (_running)
            {
                if (DeviceTrigger)
                {
                    if (!_triggers.Wait(100))
                    {
                        continue;
                    }
                }
                else
                {
                    Thread.Sleep((int)(1000 / DeviceFrameRate));
                }
                if (_running)
                {
                    Deliver(MakeFrame());
                }
            }
        }

        private ImageBuffer MakeFrame()
        {
            int width = _format.Width, height = _format.Height;
            var color = MemoryCurrentGrabberColorformat;
            int bytesPerPixel = color == ICImagingControlColorformats.ICY800 ? 1 : color == ICImagingControlColorformats.ICY16 ? 2 : 3;
            ulong number = ++_frameNumber;
            // Diagonal stripes that move with the frame number: each row is the one above shifted by a pixel.
            var line = new byte[(width + height) * bytesPerPixel];
            for (int i = 0; i < line.Length; i++)
            {
                line[i] = (byte)((i / bytesPerPixel + 4 * (int)number) * (i % bytesPerPixel + 1));
            }
            var pixels = new byte[width * height * bytesPerPixel];
            for (int y = 0; y < height; y++)
            {
                Buffer.BlockCopy(line, y * bytesPerPixel, pixels, y * width * bytesPerPixel, width * bytesPerPixel);
            }
            return new ImageBuffer(-1) { Pixels = pixels, Width = width, Height = height, FrameNumber = number, FrameType = new FrameType(color.ToString().Substring(2)) };
        }

        /// <summary>
        /// Shows the frame and, while capturing, puts it into the next buffer that is not locked. A locked
        /// buffer is never overwritten: with all of them locked, the frame is dropped.
        /// </summary>
        private void Deliver(ImageBuffer frame)
        {
            ImageBuffer buffer = null;
            lock (_sync)
            {
                _current = frame;
                for (int n = 1; LiveCaptureContinuous && buffer == null && n <= _buffers.Length; n++)
                {
                    int i = (_lastBuffer + n) % _buffers.Length;
                    if (!_buffers[i].Locked)
                    {
                        buffer = _buffers[i];
                        buffer.Take(frame);
                        _lastBuffer = i;
                    }
                }
            }
            if (buffer != null)
            {
                ImageAvailable?.Invoke(this, new ImageAvailableEventArgs(buffer.Index, buffer));
            }
        }

        private void ShowCurrentFrame()
        {
            ImageBuffer frame;
            lock (_sync)
            {
                frame = _current;
            }
            if (frame == null || frame == _shown)
            {
                return;
            }
            _shown = frame;
            if (_display != null)
            {
                _display.Dispose();
            }
            _display = frame.ToBitmap();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_display != null)
            {
                float zoom = LiveDisplayDefault ? 1.0f : _zoom;
                e.Graphics.DrawImage(_display, LiveDisplayPosition.X, LiveDisplayPosition.Y, _display.Width * zoom, _display.Height * zoom);
            }
        }

        public void MemorySnapImage()
        {
            if (!DeviceValid)
            {
                throw new ICException("No device is open.");
            }
            lock (_sync)
            {
                _snap = _current ?? MakeFrame();
            }
        }

        /// <summary>Writes the snapped image: JPEG for a .jpg file, else BMP.</summary>
        public void MemorySaveImage(string file)
        {
            if (_snap == null)
            {
                throw new ICException("No image has been snapped.");
            }
            using (var bitmap = _snap.ToBitmap())
            {
                bitmap.Save(file, Path.GetExtension(file).ToLowerInvariant() == ".jpg" ? ImageFormat.Jpeg : ImageFormat.Bmp);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                LiveStop();
                _repaint.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
