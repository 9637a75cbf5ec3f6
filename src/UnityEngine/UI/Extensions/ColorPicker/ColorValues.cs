/*
 * Enumerates seven color components: RGBA channels plus hue, saturation, value.
 */
namespace UnityEngine.UI.Extensions.ColorPicker
{
    public enum ColorValues { R, G, B, A, Hue, Saturation, Value }
}
