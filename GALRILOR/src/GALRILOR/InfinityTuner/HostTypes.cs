using System;
using System.Runtime.InteropServices;

namespace GALRILOR.InfinityTuner
{
    /// <summary>
    /// What a call through ELApi.GetELBaseTarget asks the host to do.
    /// </summary>
    public enum ELRequest : int
    {
        Exists = 1,
        GetItem,
        SetItem,
        GetLive,
        Commit,
        Start,
        Stop,
        GetHidden,
        SetHidden,
        GetLocked,
        Lock,
        GetInput,
        SetInput,
        GetPins,
        ReadLogbook,
        ResetLogbook,
        ChangeUnit
    }

    /// <summary>
    /// The request: what to do, the item's ANSI name and an index (input index, or the slot size).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct tag_ELItemInstanceId
    {
        public ELRequest request;
        public IntPtr itemName;
        public int index;
    }

    /// <summary>
    /// The reply: pItem/size is the caller's buffer (an item slot or a record list; size is the
    /// capacity on the way in and the bytes written on the way out), value and flag carry a float
    /// or a flag both ways.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct GetELItemUnion
    {
        public IntPtr pItem;
        public int size;
        public float value;
        public int flag;
    }

    /// <summary>
    /// A host array inside an item: element type (1 = uint8), element size in bytes, the entry
    /// count as high byte (number) and low byte (numberofEntries), and the data pointer, which the
    /// host points into the same item slot on GetItem. plater is the data pointer's other name.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    public unsafe struct tag_GenericArray_DTS
    {
        [FieldOffset(0)] public byte generic_array_type;
        [FieldOffset(1)] public byte dataSize;
        [FieldOffset(2)] public byte number;
        [FieldOffset(3)] public byte numberofEntries;
        [FieldOffset(8)] public void* pData;
        [FieldOffset(8)] public void* plater;
    }

    /// <summary>
    /// Host window types the container only passes around by pointer; m_bSavable is the one field
    /// written.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ELWindowBase
    {
        [MarshalAs(UnmanagedType.U1)] public bool m_bSavable;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ELWindow
    {
        public ELWindowBase window;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ELLayoutWindowBase
    {
        public ELWindowBase window;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ELControlBase
    {
        public IntPtr handle;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ELTarget
    {
        public IntPtr handle;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct _EL_FUNCTION_TABLE
    {
        public IntPtr getELBaseTarget;
    }
}

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// The common head of every item slot (byte offsets as ELGenericItem reads them).
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 0x34)]
    public struct tag_ConfigurationItemHeader_modifiable_TS
    {
        [FieldOffset(0x00)] public float outputValue;
        [FieldOffset(0x04)] public float initialValue;
        [FieldOffset(0x08)] public float testOutputValue;
        [FieldOffset(0x0C)] public float clamp_lower;
        [FieldOffset(0x10)] public float clamp_upper;
        [FieldOffset(0x30)] public ushort flags;
    }

    /// <summary>
    /// The staged lambda fuel item: the header, then the fuel and injector fields.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct tag_ConfigurationLambdaStagedItem_modifiable_TS
    {
        [FieldOffset(0x00)] public tag_ConfigurationItemHeader_modifiable_TS header;
        [FieldOffset(0x34)] public float primaryStoichAf;
        [FieldOffset(0x38)] public float primaryDensity;
        [FieldOffset(0x3C)] public float secondaryStoichAf;
        [FieldOffset(0x40)] public float secondaryDensity;
        [FieldOffset(0x44)] public byte primaryInjectors;
        [FieldOffset(0x45)] public byte secondaryInjectors;
        [FieldOffset(0x48)] public tag_GenericArray_DTS primaryInjectorNumber;
        [FieldOffset(0x58)] public tag_GenericArray_DTS secondaryInjectorNumber;
    }

    /// <summary>
    /// One cam or crank sensor block of the trigger item.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    public struct tag_PositionSensor_TS
    {
        public byte harness_pin_number;
        public byte noise_cancellation;
        public byte number_of_teeth;
        public byte edge_trigger;
    }
}
