// Stand-in for the camera maker's imaging library (TIS.Imaging), which no registry serves.
// Of the device properties only the software trigger button is simulated: every simulated camera has it.
namespace TIS.Imaging
{
    public static class VCDIDs
    {
        public const string VCDID_TriggerMode = "TriggerMode";
        public const string VCDElement_SoftwareTrigger = "SoftwareTrigger";
        public const string VCDInterface_Button = "Button";
    }

    public class VCDPropertyItems
    {
        private readonly ICImagingControl _owner;

        internal VCDPropertyItems(ICImagingControl owner)
        {
            _owner = owner;
        }

        /// <summary>The software trigger button of the open device, else null.</summary>
        public object FindInterface(string itemID, string elementID, string interfaceID)
        {
            if (_owner.DeviceValid && itemID == VCDIDs.VCDID_TriggerMode
                && elementID == VCDIDs.VCDElement_SoftwareTrigger && interfaceID == VCDIDs.VCDInterface_Button)
            {
                return new VCDButtonProperty(_owner);
            }
            return null;
        }
    }

    public class VCDButtonProperty
    {
        private readonly ICImagingControl _owner;

        internal VCDButtonProperty(ICImagingControl owner)
        {
            _owner = owner;
        }

        /// <summary>In trigger mode, the live video makes one frame per push.</summary>
        public void Push()
        {
            _owner.SoftwareTrigger();
        }
    }
}
