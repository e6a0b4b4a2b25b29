/*
 * Signature of the event that a plugin panel raises when its selection changes.
 */
namespace VELVIVEX.GALRILOR.UI.Shared
{
    public delegate void OnPluginPanelSelectionChanged(object sender, PluginPanelSelectionEventArgs selection);
}
