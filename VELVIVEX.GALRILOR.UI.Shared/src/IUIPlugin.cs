/*
 * Defines the plugins the UI hosts. Each plugin supplies a WinForms panel that receives the event
 * manager, reports changes of selection, shows bindings and places items on a ToolStrip. Sink
 * plugins and source plugins add display names for their own descriptors.
 */
using System.Windows.Forms;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.GALRILOR.UI.Shared
{
    #region "IUIPlugin"
    public interface IUIPlugin
    {
        string Name
        {
            get;
        }

        IUIPluginPanel GetPluginPanel();
    }

    public interface IUIPluginPanel
    {
        /// <summary>
        /// Write-only: the host hands the manager in, and the interface offers no way to read it
        /// back.
        /// </summary>
        IUIEventManager EventManager
        {
            set;
        }

        void BindingStatusChanged(AbstractDescriptor descriptor, bool isBound);
        void NotDisplayed();

        void ShowBindings(AbstractDescriptor descriptor, bool showAll);
        event OnPluginPanelSelectionChanged SelectionChanged;

        /// <summary>
        /// The caller passes the ToolStrip in which the panel places its items.
        /// </summary>
        void ShowItems(ToolStrip toolStrip);
    }
    #endregion

    #region "IUISinkPlugin"
    public interface IUISinkPlugin : IUIPlugin
    {
        string GetDisplayableName();
        string GetDisplayableName(ActionDescriptor actionDescriptor);
    }
    #endregion

    #region "IUISourcePlugin"
    public interface IUISourcePlugin : IUIPlugin
    {
        string GetDisplayableName(SourceDescriptor sourceDescriptor);
        string GetDisplayableName(EventDescriptor eventDescriptor);
    }
    #endregion
}
