/*
 * Lens flare styles: ghosting, anamorphic streaks, or both combined.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum LensflareStyle34
    {
        Ghosting,
        Anamorphic,
        Combined,
    }
}
