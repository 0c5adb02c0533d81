// Stand-in of the native plug-in bindings for sharing: a device stand-in with no share screen, so
// showing a share view prints what would be shared and reports the share finished.
namespace VoxelBusters.NativePlugins
{
    public static class NPBinding
    {
        private static readonly NativeUI ui = new NativeUI();
        private static readonly Sharing sharing = new Sharing();

        public static NativeUI UI
        {
            get { return ui; }
        }

        public static Sharing Sharing
        {
            get { return sharing; }
        }
    }
}
