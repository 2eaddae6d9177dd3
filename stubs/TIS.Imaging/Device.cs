// Stand-in for the camera maker's imaging library (TIS.Imaging), which no registry serves.
// The cameras are not real: a small fixed set of simulated devices, with only what the program calls.
using System;
using System.Linq;

namespace TIS.Imaging
{
    public enum EventExecutionMode { Invoke, AsyncInvoke, MultiThreaded }

    public enum ICImagingControlColorformats { ICY800, ICY16, ICRGB24 }

    public class ICException : Exception
    {
        public ICException(string message) : base(message) { }
    }

    /// <summary>A simulated camera: a name, a serial number and the video formats it offers.</summary>
    public class Device
    {
        internal static readonly Device[] All =
        {
            new Device("SimCam Y800", "41710001", "Y800 (640x480)", "Y800 (1024x768)"),
            new Device("SimCam Y16", "41710002", "Y16 (640x480)", "Y800 (640x480)"),
            new Device("SimCam RGB", "41710003", "RGB24 (640x480)", "RGB24 (1280x720)", "Y800 (640x480)"),
        };

        internal static readonly float[] FrameRates = { 7.5f, 15f, 30f };

        internal readonly string Name;
        internal readonly string Serial;
        internal readonly string[] VideoFormats;

        Device(string name, string serial, params string[] videoFormats)
        {
            Name = name;
            Serial = serial;
            VideoFormats = videoFormats;
        }

        /// <summary>Device name and serial number, which identify the device in a device state.</summary>
        internal string UniqueName { get { return Name + " " + Serial; } }

        public bool GetSerialNumber(out string serial)
        {
            serial = Serial;
            return true;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class FrameType
    {
        /// <summary>Four characters, padded: "Y800", "Y16 ", "RGB24".</summary>
        public string FourCC { get; private set; }

        internal FrameType(string fourCC)
        {
            FourCC = fourCC.PadRight(4);
        }
    }

    /// <summary>A video format such as "Y800 (640x480)".</summary>
    public class VideoFormat
    {
        public int Width { get; private set; }
        public int Height { get; private set; }
        public FrameType FrameType { get; private set; }
        internal readonly string Name;

        internal VideoFormat(string name)
        {
            Name = name;
            var parts = name.Split(' ', '(', 'x', ')').Where(p => p != "").ToArray();
            FrameType = new FrameType(parts[0]);
            Width = int.Parse(parts[1]);
            Height = int.Parse(parts[2]);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
