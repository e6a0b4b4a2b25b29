// Stand-in for the dashboard's UI plug-ins (none is in the tree): one plain UI plug-in per source of
// the event-manager server and one for its log sink, each named as the server names its source or
// sink and each showing a ListPluginPanel.
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.GALRILOR.UI.Shared;

namespace EventHost
{
    public class SourceUIPlugin : IUISourcePlugin
    {
        readonly string Name_;

        public SourceUIPlugin(string name)
        {
            Name_ = name;
        }

        public string Name
        {
            get { return Name_; }
        }

        public IUIPluginPanel GetPluginPanel()
        {
            return new ListPluginPanel(this);
        }

        public string GetDisplayableName(SourceDescriptor sourceDescriptor)
        {
            return sourceDescriptor.Name;
        }

        /// <summary>
        /// The event's name; an event without one (the audio source's) stands for every device.
        /// </summary>
        public string GetDisplayableName(EventDescriptor eventDescriptor)
        {
            return eventDescriptor.Name.Length > 0 ? eventDescriptor.Name : "(any device)";
        }
    }

    // The dialog creates plug-ins without arguments, so each source has its own type.
    public class EEUUIPlugin : SourceUIPlugin { public EEUUIPlugin() : base("EEU source") { } }
    public class GDUIPlugin : SourceUIPlugin { public GDUIPlugin() : base("GD source") { } }
    public class AudioUIPlugin : SourceUIPlugin { public AudioUIPlugin() : base("Audio source") { } }
    public class REGUIPlugin : SourceUIPlugin { public REGUIPlugin() : base("REG source") { } }

    public class LogUIPlugin : IUISinkPlugin
    {
        public string Name
        {
            get { return "Log"; }
        }

        public IUIPluginPanel GetPluginPanel()
        {
            return new ListPluginPanel(this);
        }

        public string GetDisplayableName()
        {
            return Name;
        }

        public string GetDisplayableName(ActionDescriptor actionDescriptor)
        {
            return actionDescriptor.Name;
        }
    }
}
