/*
 * Defines the signature for converting a value of type T between two unit IDs.
 */
using GALRILOR.Common;

namespace GALRILOR.InfinityTuner.Wizard
{
    public delegate T UnitConverterFunc<T>(T value, ushort fromUnitID, ushort toUnitID);
}
