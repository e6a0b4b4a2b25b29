using System;

namespace VELVIVEX.NEWAEM.Foundation
{
    /// <summary>
    /// What a source raises through ISource.OnEventFired. Its name equals the Name of the event
    /// descriptor it was fired for, which is how the manager finds the bindings to run.
    /// </summary>
    [Serializable]
    public class BaseGALRILOREvent : EventArgs
    {
        protected string Name_;

        public string Name
        {
            get { return Name_; }
        }

        public BaseGALRILOREvent(string name)
        {
            Name_ = name;
        }
    }
}
