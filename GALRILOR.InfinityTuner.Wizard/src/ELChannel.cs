/*
 * Builds a JSON snapshot of the current model's channels, sorted into three arrays: constant NoOp
 * outputs, 1D tables and 2D tables. CreateELChannelsFromCurrentModel gets the model info, reads
 * each channel's data and routes it through AddNoOp, Add1DTable or Add2DTable, which each build
 * one object and append it through Add. AddGroupKey can then tag the NoOp entries already present.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Diagnostics;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class ELChannel
    {
        /// <summary>
        /// Holds the three arrays NoOps, 1DTables and 2DTables from construction on; Add relies on
        /// them being there.
        /// </summary>
        public JObject Channels;

        public ELChannel()
        {
            Channels = new JObject(new JProperty("NoOps", new JArray()));
            Channels.Add(new JProperty("1DTables", new JArray()));
            Channels.Add(new JProperty("2DTables", new JArray()));
        }

        /// <summary>
        /// Tags only NoOp entries present at the time of the call, so NoOps added later carry no
        /// Group, and any existing Group value is overwritten.
        /// </summary>
        public void AddGroupKey(string group)
        {
            if (Channels == null) return;
            foreach (var channel in Channels["NoOps"])
            {
                channel["Group"] = group;
            }
        }

        /// <summary>
        /// field must name one of the three arrays; for any other name the lookup yields null and
        /// ja.Add throws NullReferenceException.
        /// </summary>
        public void Add(JObject jo, string field)
        {
            JArray ja = (JArray)Channels[field];
            ja.Add(jo);
        }
        public void AddNoOp(string name, float outputValue)
        {
            var jo = new JObject(
                    new JProperty("name", name),
                    new JProperty("outputValue", outputValue)
                    );

            Add(jo, "NoOps");
        }
        public void Add1DTable(string name, float[] value_1D, string axis_name, float[] axis_points)
        {
            var jo = new JObject(
                    new JProperty("name", name),
                    new JProperty("value_1D", value_1D),
                    new JProperty("axis_name", axis_name),
                    new JProperty("axis_points", axis_points)
                    );

            Add(jo, "1DTables");
        }
        /// <summary>
        /// Each row of value_2D becomes its own nested array, so the table keeps its jagged shape
        /// in JSON.
        /// </summary>
        public void Add2DTable(string name, float[][] value_2D, string axis0_name, float[] axis0_points, string axis1_name, float[] axis1_points)
        {
            var jo = new JObject(
                    new JProperty("name", name),
                    new JProperty("value_2D", new JArray(from i in value_2D select new JArray(i))),
                    new JProperty("axis0_name", axis0_name),
                    new JProperty("axis0_points", axis0_points),
                    new JProperty("axis1_name", axis1_name),
                    new JProperty("axis1_points", axis1_points)
                    );

            Add(jo, "2DTables");
        }

        /// <summary>
        /// Returns null when the model info cannot be read, leaving failureReason as
        /// GetModelInfoFromModel set it. Channels are checked as NoOp, then 1D, then 2D; one that
        /// is none of these, or whose data read fails, is left out of the result.
        /// </summary>
        public static ELChannel CreateELChannelsFromCurrentModel(out string failureReason)
        {
            failureReason = String.Empty;
            var modelInfo = WizardManager.GetInstance().GetModelInfoFromModel(out failureReason);
            if (modelInfo == null)
                return null;

            var rtnVal = new ELChannel();

            foreach(var kv in modelInfo.ChannelDefs)
            {
                var name = kv.Key;
                var @channelDef = kv.Value;
                if (channelDef.IsNoOp)
                {
                    var outputValue = 0.0f;
                    var outputValueIsInitial = false;
                    if (ELGenericItem.GetBothOutputAndInitialValue(name, true, true, modelInfo.NoOpReplacementDict, ref outputValue, ref outputValueIsInitial))
                    {
                        // In debug builds, checks that the value handed back is the output value
                        // rather than the initial one.
                        Debug.Assert(!outputValueIsInitial, "should output value output value since initialValueInstead = true", "NoOp {0} has initial value output value, not the output value", name);
                        rtnVal.AddNoOp(name, outputValue);
                    }
                    continue;
                }
                if (channelDef.Is1DTable)
                {
                    float[] table;
                    float[] axisPoints;
                    byte inputIndex;
                    if (ELGenericItem.Get1DTable(name, out table, out axisPoints, out inputIndex))
                    {
                        // inputIndex selects which of the channel's declared inputs names the
                        // table's axis.
                        rtnVal.Add1DTable(name, table, channelDef.Inputs[inputIndex], axisPoints);
                    }
                    continue;
                }
                if (channelDef.Is2DTable)
                {
                    float[][] table;
                    float[] axis0Points;
                    float[] axis1Points;
                    byte input0Index;
                    byte input1Index;
                    if (ELGenericItem.Get2DTable(name, out table, out axis0Points, out input0Index, out axis1Points, out input1Index))
                    {
                        // Each axis gets its own input index, so the two axis names can come from
                        // any two of the channel's inputs.
                        rtnVal.Add2DTable(name, table, channelDef.Inputs[input0Index], axis0Points, channelDef.Inputs[input1Index], axis1Points);
                    }
                    continue;
                }
            }

            return rtnVal;
        }
    }

}
