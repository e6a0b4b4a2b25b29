/*
 * Derives the names and zero-based index used for one output from its event type and number.
 */
using System;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class OutputOption
    {
        public OutputOption(string eventType, int index, string pin)
        {
            EventType = eventType;
            Index = index;
            // Lowsides are numbered from 0 and other types from 1, so both become zero-based: Coil
            // 1 gives 0 and Lowside 0 gives 0.
            EAL_Index = (eventType == "Lowside") ? (Byte)index : (Byte)(index - 1);
            FunctionName = eventType + " "+index.ToString();
            PinName = pin;
            // The three LS names exist only for lowsides, for example LS2 Duty, LS2 Enable and LS2
            // Freq; other types get empty strings.
            LSDutyName = (eventType == "Lowside") ? "LS" + index + " Duty" : string.Empty;
            LSDutyEnableName = (eventType == "Lowside") ? "LS" + index + " Enable" : string.Empty;
            LSFreqName = (eventType == "Lowside") ? "LS" + index + " Freq" : string.Empty;
            EAL_Trigger = (eventType == "Lowside") ? "LS_Trigger" : "EAL_Trigger";
        }

        public String EventType { get; private set; }
        public String FunctionName { get; private set; }
        public String PinName { get; private set; }
        public String LSDutyName { get; private set; }
        public String LSDutyEnableName { get; private set; }
        public String LSFreqName { get; private set; }
        public String EAL_Trigger { get; private set; }
        public Byte EAL_Index { get; private set; }
        public int Index { get; private set; }
    }
}
