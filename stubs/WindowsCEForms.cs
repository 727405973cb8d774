// Stand-in for Microsoft.WindowsCE.Forms (the Pocket PC's soft keyboard and hardware keys).
// There is no such device here: the members that MFTracker calls only keep their values.
namespace Microsoft.WindowsCE.Forms
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public enum HardwareKeys
    {
        None = 0
    }

    public class HardwareButton : Component
    {
        private Control _associatedControl;
        private HardwareKeys _hardwareKey = HardwareKeys.None;

        public Control AssociatedControl {
            get { return _associatedControl; }
            set { _associatedControl = value; }
        }
        public HardwareKeys HardwareKey {
            get { return _hardwareKey; }
            set { _hardwareKey = value; }
        }
    }

    public class InputPanel : Component
    {
        private bool _enabled = false;

        public InputPanel(IContainer container)
        {
            container.Add(this);
        }

        public bool Enabled {
            get { return _enabled; }
            set { _enabled = value; }
        }
    }
}
