/*
 * Declares a delegate type for parameterless functions returning an _EL_FUNCTION_TABLE pointer.
 */
using GALRILOR.Common;

namespace GALRILOR.InfinityTuner
{
    /// <summary>
    /// The unsafe modifier is required because the return type is a raw pointer.
    /// </summary>
    public unsafe delegate _EL_FUNCTION_TABLE* GetELAPIFunctionTableDelegate();
}
