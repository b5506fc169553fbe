/*
 * Whether bloom uses HDR: chosen automatically, forced on, or off.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum HDRBloomMode
    {
        Auto,
        On,
        Off,
    }
}
