// The anti-cheat kit's CodeStage.AntiCheat.Storage namespace: src imports it (CameraMenuRotation)
// but uses nothing from it. ObscuredPrefs must not be here, since that file also imports
// CodeStage.AntiCheat.ObscuredTypes and the name would be ambiguous. The placeholder type makes
// the namespace exist for `using`.
namespace CodeStage.AntiCheat.Storage
{
    internal static class StorageNamespace
    {
    }
}
