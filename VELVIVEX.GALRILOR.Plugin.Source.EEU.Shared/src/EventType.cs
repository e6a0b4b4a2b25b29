/*
 * Lists the two EEU event kinds, whose names begin descriptor names.
 */
using System;

namespace VELVIVEX.GALRILOR.Plugin.Source.EEU.Shared
{
    [Serializable]
    public enum EventType
    {
        EEU,
        ERecord
    }
}
