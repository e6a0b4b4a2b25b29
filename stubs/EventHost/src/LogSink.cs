// Stand-in for a sink plug-in (none is in the tree): sink "Log" with one action, "Write", that logs
// the action with the fired event's name and data.
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.GALRILOR.Server.Shared;

namespace EventHost
{
    public class LogSink : ISink
    {
        readonly SinkDescriptor Descriptor_ = new SinkDescriptor("Log");
        readonly TextWriter Log_;

        public LogSink(TextWriter log)
        {
            Log_ = log;
        }

        public SinkDescriptor Descriptor
        {
            get { return Descriptor_; }
        }

        public List<ActionDescriptor> GetActions()
        {
            return new List<ActionDescriptor> { new ActionDescriptor(Descriptor_.Name, "Write") };
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }

        /// <summary>
        /// One line: the action, the event's name and its public fields and properties, e.g.
        /// "Log.Write \"EEU:5\" EventType=EEU EventID=5 ExtraID=3".
        /// </summary>
        public void PerformAction(ActionDescriptor actionDescriptor, BaseGALRILOREvent firedEvent)
        {
            string line = actionDescriptor + " \"" + firedEvent.Name + "\"";
            foreach (MemberInfo member in firedEvent.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                if (member is FieldInfo)
                    line += " " + member.Name + "=" + ((FieldInfo)member).GetValue(firedEvent);
                else if (member is PropertyInfo && member.Name != "Name")
                    line += " " + member.Name + "=" + ((PropertyInfo)member).GetValue(firedEvent, null);
            }
            Log_.WriteLine(line);
        }
    }
}
