/*
 * Event codes that DPPEEvent reads from a message's wParam by casting.
 */
namespace VELVIVEX.GALRILOR.Plugin.DPPE.Shared
{
    public enum DPPEEventType : int
    {
        /// <summary>
        /// Hex: 0x8013
        /// </summary>
        PBT_POWERSETTINGCHANGE = 32787,
        PBT_APMPOWERSTATUSCHANGE = 10
    }
}
