// Namespaces of the native plug-in that the game imports but takes nothing from; a namespace
// needs one type to exist.
namespace VoxelBusters.NativePlugins.Internal
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace VoxelBusters.NativePlugins.DemoApp
{
    internal static class NamespacePlaceholder
    {
    }
}
