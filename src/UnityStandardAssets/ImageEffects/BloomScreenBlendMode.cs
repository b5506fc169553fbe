/*
 * Ways to blend bloom with the image: screen or additive.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum BloomScreenBlendMode
    {
        Screen = 0,
        Add = 1,
    }
}
