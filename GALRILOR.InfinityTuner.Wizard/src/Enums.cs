/*
 * Declares the enumerations the wizard code uses to tag unit systems, script run state, table
 * axes, how a 1D table is used, rotary injector stages, option data types and table setup kinds.
 */
using System;

namespace GALRILOR.InfinityTuner.Wizard
{
    public enum UnitSystems
    {
        /// <summary>
        /// NotSet is the first member, so an uninitialized UnitSystems field (value 0) reads as
        /// NotSet.
        /// </summary>
        NotSet,
        US,
        SI
    }

    public enum ScriptStatus
    {
        Running,
        Finished,
    }

    public enum AxisSelection
    {
        Axis_1D, Axis_2D_x, Axis_2D_y
    }

    public enum UsageOf1DTable
    {
        TableValue, // Data
        TableBreakpoints, // Breakpoints
        TableBreakpointsX, // X breakpoints
        TableBreakpointsY, // Y breakpoints
    }

    public enum RotaryInjectorTypes : byte
    {
        Primary, Secondary, ThirdStage
    }

    public enum OptionDataType
    {
        Boolean,
        Int32,
        Single,
        Range,
        Enum,
        ByteAsEnum,
        StringAsEnum,
        Byte,
        SingleArray1D,
        SingleArray2D,
        Unkown,
    }

    public enum TableTypeForInputOutput
    {
        string_1d_table_setup,
        non_table_sensor_setup,
        string_2d_table_setup,
        string_noop,
    }
}
