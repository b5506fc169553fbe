/*
 * Two settings levels for an image effect: basic or complex.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum TweakMode34
    {
        Basic = 0,
        Complex = 1,
    }
}
