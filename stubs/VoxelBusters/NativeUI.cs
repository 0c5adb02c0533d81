// Stand-in of the native UI binding: there is no popover to place on this device.
namespace VoxelBusters.NativePlugins
{
    public class NativeUI
    {
        public void SetPopoverPointAtLastTouchPosition()
        {
        }
    }
}
