/*
 * Enumerates graphics driver object kinds for plugin code.
 */
namespace VELVIVEX.GALRILOR.Plugin.GD.Shared
{
    public enum GraphicsDriverObjectType
    {
        /// <summary>
        /// Numbering from 1 leaves zero, the default value, unnamed.
        /// </summary>
        GammaRamp = 1,
        PowerPlay,
        Overdriver,
        OTM,
        DriverUnload,
    }
}
