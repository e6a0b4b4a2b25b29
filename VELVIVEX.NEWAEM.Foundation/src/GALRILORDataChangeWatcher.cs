using System;
using System.Runtime.Remoting.Messaging;

namespace VELVIVEX.NEWAEM.Foundation
{
    /// <summary>
    /// STRICT: any call after another client changed the data finds the caller out of date.
    /// LAX: reads of changed data are let through; only a change made on top of it is refused.
    /// </summary>
    public enum SynchronizationPolicy
    {
        LAX,
        STRICT
    }

    /// <summary>
    /// A client keeps one in its CallContext; being ILogicalThreadAffinative, it travels with each
    /// remoting call to the server and comes back with what the server wrote into it. It remembers
    /// the version of the server's data the client has seen; once out of date it stays so.
    /// </summary>
    [Serializable]
    public class GALRILORDataChangeWatcher : ILogicalThreadAffinative
    {
        public static readonly string DATA_CHANGE_WATCHER_KEY = "GALRILORDataChangeWatcher";

        private SynchronizationPolicy Policy_;
        private long DataVersion_ = -1;
        private bool IsSynchronized_ = true;

        public bool IsSynchronized
        {
            get { return IsSynchronized_; }
        }

        public GALRILORDataChangeWatcher(SynchronizationPolicy policy)
        {
            Policy_ = policy;
        }

        /// <summary>
        /// The server calls this on every request with its current data version. The first call
        /// records the version; a later one with another version means another client changed the
        /// data. Returns false when the request must not change the data.
        /// </summary>
        public bool Check(long dataVersion, bool changesData)
        {
            if (DataVersion_ < 0)
                DataVersion_ = dataVersion;
            else if (DataVersion_ != dataVersion && (changesData || Policy_ == SynchronizationPolicy.STRICT))
                IsSynchronized_ = false;
            return IsSynchronized_;
        }

        /// <summary>
        /// The server calls this after applying the caller's own change.
        /// </summary>
        public void Changed(long dataVersion)
        {
            DataVersion_ = dataVersion;
        }
    }
}
