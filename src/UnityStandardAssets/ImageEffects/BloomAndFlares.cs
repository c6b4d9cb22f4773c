/*
 * Option enums for a bloom and lens flare effect: setting detail, HDR use, how bloom blends onto
 * the image, and flare style.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public enum TweakMode34
    {
        Basic,
        Complex
    }
    public enum HDRBloomMode
    {
        Auto,
        On,
        Off
    }
    public enum BloomScreenBlendMode
    {
        Screen,
        Add
    }
    public enum LensflareStyle34
    {
        Ghosting,
        Anamorphic,
        Combined
    }
}
