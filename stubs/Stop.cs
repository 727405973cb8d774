// Stand-in for the device's phone and power management ("prevent the phone app to come up
// and disable device lock"). There is no phone or device lock here: check() does nothing.
namespace mfltracker
{
    class Stop
    {
        public void check()
        {
        }
    }
}
