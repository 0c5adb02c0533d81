// Namespaces of plug-ins that the game imports but takes nothing from; a namespace needs one type
// to exist.
namespace DG.Tweening
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace ArabicSupport
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace MarchingBytes
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Stores
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Language
{
    internal static class NamespacePlaceholder
    {
    }
}
