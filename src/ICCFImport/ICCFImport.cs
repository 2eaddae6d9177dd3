using System.Linq;
using System.Xml.Linq;

namespace ICCFImport
{
    /// <summary>
    /// Reads the devices of an IC Capture configuration file: an XML file whose devices element has a
    /// device child for each camera, with a name attribute and the elements unique (device name and
    /// serial number), videoformat and fps. Other elements are ignored.
    /// </summary>
    public static class ICCFImport
    {
        public static string[] DeviceNames(string fileName)
        {
            return Devices(fileName).Select(d => (string)d.Element("unique")).ToArray();
        }

        /// <summary>
        /// The device state XML of the device whose unique name is given, for LoadDeviceState; an
        /// empty string where the file has no such device.
        /// </summary>
        public static string Import(string fileName, string unique)
        {
            var device = Devices(fileName).FirstOrDefault(d => (string)d.Element("unique") == unique);
            if (device == null)
            {
                return "";
            }
            return new XElement("device_state",
                new XElement("device", new XAttribute("name", (string)device.Attribute("name")), new XAttribute("unique_name", unique),
                    new XElement("videoformat", (string)device.Element("videoformat")),
                    new XElement("fps", (string)device.Element("fps")))).ToString();
        }

        private static XElement[] Devices(string fileName)
        {
            return XDocument.Load(fileName).Descendants("devices").Elements("device").ToArray();
        }
    }
}
