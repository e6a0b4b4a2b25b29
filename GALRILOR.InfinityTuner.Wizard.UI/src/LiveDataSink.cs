/*
 * Keeps the most recent float value for each registered live-data channel name in one shared
 * instance. Callers register channel names, each starting at 0. FetchLiveData then polls every
 * registered channel through ELGenericItem, and GetLiveData reads the cached value without
 * polling. Values therefore only change when FetchLiveData runs.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public class LiveDataSink
    {
        #region Singleton Pattern

        private static LiveDataSink _instance;

        public static LiveDataSink GetInstance()
        {
            if (_instance == null)
            {
                _instance = new LiveDataSink();
            }
            return _instance;
        }

        #endregion

        #region Constructors

        private object _lockObj;

        private LiveDataSink()
        {
            _lockObj = new object();
            // A concurrent dictionary with an expected concurrency level of 2 and an initial
            // capacity of 10 entries.
            _dataSink = new ConcurrentDictionary<string, float>(2, 10);
        }

        #endregion

        #region Private Members

        private ConcurrentDictionary<string, float> _dataSink;

        #endregion

        #region Public Methods

        public void AddWatchChannel(string channel)
        {
            this.AddWatchChannels(new string[] { channel });
        }

        public void AddWatchChannels(IEnumerable<string> channels)
        {
            foreach (string c in channels)
            {
                // Registering a channel that already exists keeps its current value instead of
                // resetting it to 0.
                _dataSink.TryAdd(c, 0f);
            }
        }

        public void RemoveWatchChannel(string channel)
        {
            this.RemoveWatchChannels(new string[] { channel });
        }

        public void RemoveWatchChannels(IEnumerable<string> channels)
        {
            float dummy = 0f;
            foreach (string c in channels)
            {
                // Names that aren't registered are ignored.
                _dataSink.TryRemove(c, out dummy);
            }
        }

        public void RemoveAllWatchChannels(string name)
        {
            _dataSink.Clear();
        }

        public void FetchLiveData()
        {
            float val;
            // Iterates over a snapshot of the keys, so channels added during a fetch are polled on
            // the next call.
            foreach (string k in _dataSink.Keys)
            {
                val = 0f;
                // When a read fails, the previously cached value is kept.
                if (ELGenericItem.GetOutputValueLive(k, ref val))
                {
                    _dataSink[k] = val;
                }
            }
        }

        /// <summary>
        /// Get the live data. The value will be kept in the dictionary.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns>false if name is not in the dictionary, value will be 0; otherwise, true.</returns>
        public bool GetLiveData(string name, ref float value)
        {
            return _dataSink.TryGetValue(name, out value);
        }
        #endregion
    }
}
