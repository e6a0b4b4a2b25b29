/*
 * Gives a conversion script a bridge between an old calibration and the new one being built.
 * Channel fields are read from and written to the connected model through ELGenericItem, engine
 * options are copied as text between two IOptionsContainer objects, and the stored Model_ID string
 * sections are copied with ELModelID. Old channel values are not read live:
 * ReadAndSaveOldChannelFieldData must capture them first, and getOld and copy then serve them from
 * a cache. Rejected calls and failed reads or writes add lines to an error log, and successful
 * writes add lines to an execution log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using GALRILOR.Common;
using Newtonsoft.Json.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// Holds the state of one conversion run: the hook type, the old calibration and its Model_ID
    /// bytes, the two logs, the cached old channel values and the channel map. NewCalibration,
    /// NewModelInfo and EngineHistory start null and are filled in through their public setters.
    /// </summary>
    public class Conversion : IJSConversionAPI 
    {
        /// <summary>
        /// Cache of old channel values, keyed by MakeChannelFieldKey.
        /// ReadAndSaveOldChannelFieldData is the only writer and GetOldChannelFieldData the only
        /// reader. Entries are never removed, not even by ClearLogs, so a value captured once stays
        /// for the life of this object.
        /// </summary>
        private readonly Dictionary<string, object> _oldChannelFieldDataDict = new Dictionary<string, object>();

        /// <summary>
        /// Fixed at construction and read only by IsImportCalibration and IsUpgradeCalibration.
        /// </summary>
        private ConversionHookType _type;
        /// <summary>
        /// Collects the execution log. Both SetToConnectedModel, through the log passed from
        /// setNew, and setNewOption write here, and ExecutionLog returns the text.
        /// </summary>
        private StringBuilder _logBuilder = new StringBuilder();
        /// <summary>
        /// Collects one line for every rejected or failed call, plus anything passed to logError.
        /// HasErrorLog turns true as soon as it holds any character.
        /// </summary>
        private StringBuilder _errorLogBuilder = new StringBuilder();
        /// <summary>
        /// Filled by the channelMap setter. ChannelMap hands out this same dictionary instance, so
        /// changes made through that property also change this map.
        /// </summary>
        private Dictionary<string, string[]> _channelMap = new Dictionary<string, string[]>();
        /// <summary>
        /// Keeps the old calibration and both Model_ID byte arrays as given; arrays are references,
        /// so these are not copies. NewCalibration must be assigned before getNewOption,
        /// setNewOption, copyOption or copyAllMatchingOptions dereference it.
        /// </summary>
        public Conversion(ConversionHookType type,IOptionsContainer oldCalibration, byte[] oldModelIDString2, byte[] oldModelIDString3)
        {
            this._type = type;
            this.log = false; // by JS global var
            this.copyHistory = false; // by JS global var
            this.notes = string.Empty; //by JS global var
            this.OldCalibration = oldCalibration;
            this.OldModelIDString2 = oldModelIDString2;
            this.OldModelIDString3 = oldModelIDString3;
            this.NewCalibration = null;
            this.NewModelInfo = null;
            this.EngineHistory = null;
            // Starts empty. The setter is private, so other code changes the contents of this one
            // set rather than replacing it.
            this.LockedChannelNamesForUpgrade = new HashSet<string>();
        }

        public bool IsImportCalibration
        {
            get { return this._type == ConversionHookType.ImportCalibration; }
        }

        public bool IsUpgradeCalibration
        {
            get { return this._type == ConversionHookType.UpgradeCalibration; }
        }

        /// <summary>
        /// Mirrors log. The constructor starts log as false, so no execution log is requested
        /// unless log is set to true.
        /// </summary>
        public bool ShouldOutputExecutionLog
        {
            get { return this.log; }
        }

        /// <summary>
        /// Built from _logBuilder on every read, so it holds every line appended since construction
        /// or since the last ClearLogs.
        /// </summary>
        public string ExecutionLog
        {
            get { return this._logBuilder.ToString(); }
        }

        /// <summary>
        /// True after any append, including logError with an empty string, because AppendLine still
        /// adds a line break.
        /// </summary>
        public bool HasErrorLog
        {
            get { return this._errorLogBuilder.Length != 0; }
        }

        public string ErrorLog
        {
            get { return this._errorLogBuilder.ToString(); }
        }

        public IOptionsContainer OldCalibration { get; private set; }

        /// <summary>
        /// Reads through OldCalibration on each access, so a null OldCalibration makes this getter
        /// throw NullReferenceException.
        /// </summary>
        public ModelInfo OldModelInfo
        {
            get { return OldCalibration.ModelInfo; }
        }

        /// <summary>
        /// Raw bytes given at construction. copyString2 passes them unchanged to
        /// ELModelID.StoreDataInString2.
        /// </summary>
        public byte[] OldModelIDString2 { get; private set; }

        /// <summary>
        /// Raw bytes given at construction. copyString3 passes them unchanged to
        /// ELModelID.StoreDataInString3.
        /// </summary>
        public byte[] OldModelIDString3 { get; private set; }

        /// <summary>
        /// Publicly settable, unlike OldCalibration. The option methods read it at call time, so
        /// they use whichever container is assigned when the script calls them.
        /// </summary>
        public IOptionsContainer NewCalibration { get; set; }

        public ModelInfo NewModelInfo { get; set; }

        public string EngineHistory { get; set; }

        /// <summary>
        /// Exposed for other code to fill in; nothing in this class adds to or reads the set after
        /// the constructor creates it.
        /// </summary>
        public HashSet<string> LockedChannelNamesForUpgrade { get; private set; }

        public Dictionary<string, string[]> ChannelMap
        {
            get { return this._channelMap; }
        }
        /// <summary>
        /// Get sets the bool that tells us if the conversion step is logged.
        /// </summary>
        public bool log { get; set; }

        /// <summary>
        /// Gets sets the bool that states if the new calibration to be created needs all of the conversion history of the original calibration
        /// </summary>
        public bool copyHistory { get; set; }

        /// <summary>
        /// Gets/sets the notes that users can write for a conversion hook.
        /// This is used to give more info within the wizard (and log.txt) on what the scripter's conversion hook is doing.
        /// Specifically this can be used to tell the user that a script hasn't been fully written, but will just be a 1:1 copy, or if the script is transfering a number old channels into one new channel.
        /// </summary>
        public string notes { get; set; }

        /// <summary>
        /// Expects a JSON object whose keys are old channel names and whose values are arrays of
        /// new channel names, e.g. {"Old1":["NewA","NewB"]}, as the emulator and the after-hook's
        /// relocking read it. The map is cleared first, so each
        /// assignment replaces the previous map instead of merging into it.
        /// </summary>
        public string channelMap { set 
        {
            // Because the map is cleared first, assigning "{}" leaves an empty map.
            _channelMap.Clear();
            
            // JObject.Parse throws on text that is not a JSON object, such as a JSON array. The
            // map has already been cleared by then, so a failed assignment leaves it empty.
            JObject channelMap = JObject.Parse(value);
            string[] oldNames;
            foreach (KeyValuePair<string, JToken> channel in channelMap)
            {
                // Each element of the property's value is turned to text with JToken.ToString. For
                // {"Old1":["NewA","NewB"]} this gives the array NewA, NewB, stored under the key
                // Old1.
                oldNames = channel.Value.Select(c => c.ToString()).ToArray();
                _channelMap.Add(channel.Key, oldNames);
            }
        } 
        }

        ///Sets a value to the new calibration.
        ///param name="channelName">channelName from library.ini</param>
        ///param name="field">field name from library.ini</param>
        ///param name="val"></param>
        ///returns"Boolean</returns>
        public bool setNew(string channelName, string field, object val)
        {
            // The checks run in a fixed order and stop at the first failure: names, then value,
            // then channel existence, then the write itself. Each failure adds exactly one line to
            // the error log and returns false.
            if (string.IsNullOrEmpty(channelName) || string.IsNullOrEmpty(field))
            {
                this._errorLogBuilder.AppendLine(string.Format("ERROR setNew:\t{0}\t{1}\tchannel name and field cannot be null", channelName, field));
                return false;
            }

            // copy passes getOld's result straight in, so an old value that was never captured
            // ends here with "Value cannot be null".
            if (val == null)
            {
                this._errorLogBuilder.AppendLine(string.Format("ERROR setNew:\t{0}\t{1}\tValue cannot be null", channelName, field));
                return false;
            }

            // The channel must exist on the connected model, so unknown names never reach
            // SetToConnectedModel.
            if (!ELGenericItem.ItemExists(channelName))
            {
                this._errorLogBuilder.AppendLine(string.Format("ERROR setNew:\t{0}\t{1}\t Channel NOT found", channelName, field));
                return false;
            }

            // The field name selects the case inside SetToConnectedModel. A field name it does not
            // know counts as success there, so setNew returns true without writing anything.
            // Exceptions from Convert.ToByte, Convert.ToSingle or the bool unboxing are not caught
            // and leave setNew as exceptions.
            if (!SetToConnectedModel(channelName, field, val, this._logBuilder))
            {
                this._errorLogBuilder.AppendLine(string.Format("ERROR setNew:\t{0}\t{1}\t set Failed", channelName, field));
                return false;
            }

            return true;
        }


        ///Returns the value of the new calibration.
        ///param name="channelName">channelName from library.ini</param>
        ///param name="field">field name from library.ini</param>
        ///returns"value</returns>
        public object getNew(string channelName, string field)
        {
            // Empty names are rejected before the channel lookup, and the model is not read on
            // this path.
            if (string.IsNullOrEmpty(channelName) || string.IsNullOrEmpty(field))
            {
                this._errorLogBuilder.AppendLine(string.Format("ERROR getNew:\t{0}\t{1}\tchannel name and field cannot be null", channelName, field));
                return false;
            }

            // Unlike getOld, this reads the live connected model, so the answer depends on what
            // the model holds at the moment of the call.
            if (!ELGenericItem.ItemExists(channelName))
            {
                this._errorLogBuilder.AppendLine(string.Format("ERROR getNew:\t{0}\t{1}\tChannel NOT found", channelName, field));
                return null;
            }

            // The result type depends on the field. outputValue gives a float, the other scalar
            // fields give a double, hidden gives a bool, and the table and timing fields give a JS
            // array. Unknown fields and failed reads give null.
            object value = GetFromConnectedModel(channelName, field, this._logBuilder);

            // The null is logged but still returned, so the script receives null and must test for
            // it itself.
            if (value == null)
            {
                this._errorLogBuilder.AppendLine(string.Format("ERROR getNew:\t{0}\t{1}\tget Failed, Object Set to NULL", channelName, field));
            }

            return value;
        }

        ///Returns the value of the old calibration.
        ///param name="channelName">channelName from library.ini</param>
        ///param name="field">field name from library.ini</param>
        ///returns"value</returns>
        public object getOld(string channelName, string field)
        {
            // No channel-existence check is made here; only the cache lookup decides. A channel
            // that was never captured and a channel that does not exist both yield null.
            if (string.IsNullOrEmpty(channelName) || string.IsNullOrEmpty(field))
            {
                this._errorLogBuilder.AppendLine(string.Format("ERROR getOld:\t{0}\t{1}\tchannel name and field cannot be null", channelName, field));
                return false;
            }

            // Reads only the cache filled by ReadAndSaveOldChannelFieldData and never touches the
            // connected model.
            object value = GetOldChannelFieldData(channelName, field);

            if (value == null)
            {
                this._errorLogBuilder.AppendLine(string.Format("ERROR getOld:\t{0}\t{1}\tget Failed, Object Set to NULL", channelName, field));
            }

            return value;
        }

        ///Copies the value from the old calibration to new calibration.
        ///param name="channelName">channelName from library.ini</param>
        ///param name="field">field name from library.ini</param>
        ///returns"Boolean</returns>
        public bool copy(string channelName, string field)
        {
            // The names are checked here as well, so the error line names copy. getOld and setNew
            // still run their own checks afterwards.
            if (string.IsNullOrEmpty(channelName) || string.IsNullOrEmpty(field))
            {
                this._errorLogBuilder.AppendLine(string.Format("ERROR copy:\t{0}\t{1}\tchannel name and field cannot be null", channelName, field));
                return false;
            }

            // getOld runs first. If nothing was captured for this channel and field, it returns
            // null, and setNew then logs "Value cannot be null" and returns false. Example: if
            // clamp_lower of a channel was captured as 12, the cached 12.0 is converted to 12f. If
            // the model already holds 12, the write is skipped and true is returned.
            return setNew(channelName, field, getOld(channelName, field));
        }


        ///Copies the engine setting value from the old calibration to new calibration
        ///param name="optionName">optionName from engine.ini</param>
        public bool copyOption(string optionName)
        {

            if (string.IsNullOrEmpty(optionName))
            {
                this._errorLogBuilder.AppendLine(string.Format("ERROR copyOption:\t{0}\toption name cannot be null", optionName));
                return false;
            }

            // "Engine Displacement (L)" is mapped to "Engine Displacement" before any lookup. Each
            // option method that takes a name does this, so both spellings reach the same option.
            if (string.Equals(optionName, "Engine Displacement (L)"))
            {
                optionName = "Engine Displacement";
            }

            // Only the old calibration is checked for the option. The new calibration is reached
            // through setNewOption without a matching ContainsOption check.
            if (!this.OldCalibration.ContainsOption(optionName))
            {
                this._errorLogBuilder.AppendLine(string.Format("ERROR copyOption:\t{0}\t\tOption NOT found", optionName));
                return false;
            }
            // Updates the wizard's status text before copying. setNewOption sets the same text
            // again.
            WizardManager.GetInstance().SetStatusFormText("Importing wizard settings.", true);
            // The option travels as its ValueString, through getOldOption and then setNewOption.
            // setNewOption returns false only for an empty name, which was already rejected above.
            if (!setNewOption(optionName, getOldOption(optionName)))
            {
                return false;
            }

            // Number of Injectors gets a second step after the text copy: CopyFrom is called on
            // the new InjectorCount with the old one as source.
            if (String.Equals(optionName, "Number of Injectors"))
            {
                var oldInjectorCountOption = OldCalibration.GetOptionAs<InjectorCount>(optionName);
                var newInjectorCountOption = NewCalibration.GetOptionAs<InjectorCount>(optionName);
                newInjectorCountOption.CopyFrom(oldInjectorCountOption);
            }

            // For Firing Order, Degrees is copied only when FiringOrder.IsFiringOrderCustom
            // reports the old value as custom. Any other firing order is carried by the
            // ValueString copy alone.
            if (String.Equals(optionName, "Firing Order"))
            {
                var oldFiringOrderOption = OldCalibration.GetOptionAs<FiringOrder>(optionName);
                if (FiringOrder.IsFiringOrderCustom(oldFiringOrderOption.Value))
                {
                    var newFiringOrderOption = NewCalibration.GetOptionAs<FiringOrder>(optionName);
                    newFiringOrderOption.Degrees = oldFiringOrderOption.Degrees;
                }
            }

            return true;
        }


        ///Copies all matching engine settings from the old calibration to new calibration
        public bool copyAllMatchingOptions()
        {
            // Copies only options whose names exist in both calibrations, in the old calibration's
            // order. Names found only in the old one are skipped without an error line.
            WizardManager.GetInstance().SetStatusFormText("Importing wizard settings.", true);
            foreach (string optionName in this.OldCalibration.AllOptions.Select(o => o.Name).Where(n => this.NewCalibration.ContainsOption(n)))
            {
                // A false ends the loop, and options written before it stay written. This loop
                // copies ValueString only, without the InjectorCount and Firing Order steps that
                // copyOption adds.
                if (!setNewOption(optionName, getOldOption(optionName)))
                {
                    return false;
                }
            }

            return true;
        }


        ///Returns the engine setting from the old calibration
        ///param name="optionName">optionName from engine.ini</param>
        ///returns"value</returns>
        public string getOldOption(string optionName)
        {
            // An empty name gives an empty string, which a script cannot tell apart from an option
            // whose text is empty. Only the error log records the difference.
            if (string.IsNullOrEmpty(optionName))
            {
                this._errorLogBuilder.AppendLine(string.Format("ERROR getOldOption:\t{0}\toption name cannot be null", optionName));
                return "";
            }

            if (string.Equals(optionName, "Engine Displacement (L)"))
            {
                optionName = "Engine Displacement";
            }

            // Returns the option's ValueString, so numeric settings reach the script as text.
            // Unlike copyOption, no ContainsOption check comes first.
            return this.OldCalibration.GetOption(optionName).ValueString;
        }

        ///Returns the engine setting from the new calibration
        ///param name="optionName">optionName from engine.ini</param>
        ///returns"value</returns>
        public string getNewOption(string optionName)
        {
            // Same name checks and alias mapping as getOldOption, but applied to the new
            // calibration.
            if (string.IsNullOrEmpty(optionName))
            {
                this._errorLogBuilder.AppendLine(string.Format("ERROR getNewOption:\t{0}\toption name cannot be null", optionName));
                return "";
            }

            if (string.Equals(optionName, "Engine Displacement (L)"))
            {
                optionName = "Engine Displacement";
            }

            // Reads NewCalibration, so this call needs NewCalibration to have been assigned first.
            return NewCalibration.GetOption(optionName).ValueString;
        }

        public bool setNewOption(string optionName, string val)
        {
            // This is the only check that can make the method return false. Once it passes, the
            // method returns true unless a call below throws.
            if (string.IsNullOrEmpty(optionName))
            {
                this._errorLogBuilder.AppendLine(string.Format("ERROR setNewOption:\t{0}\toption name cannot be null", optionName));
                return false;
            }

            if (string.Equals(optionName, "Engine Displacement (L)"))
            {
                optionName = "Engine Displacement";
            }

            // Sets the same status text as copyOption and copyAllMatchingOptions, so a direct call
            // from the script also shows import progress.
            WizardManager.GetInstance().SetStatusFormText("Importing wizard settings.", true);
            // The text is passed to the option's ValueString setter exactly as given, and that
            // setter decides how the text is interpreted.
            NewCalibration.GetOption(optionName).ValueString = val;
            // Logged after the write as tab-separated parts, for example "Set Option:", then
            // "Engine Displacement", then "To:", then "5.7".
            _logBuilder.AppendLine("Set Option:\t" + optionName + "\tTo:\t" + val);
            
            return true;
        }

        ///Logs an error message to the users log.txt file.
        ///param name="msg">the message to be logged.</param>
        public void logError(string msg)
        {
            // The message is appended as is with a line break, so any call here makes HasErrorLog
            // true, just as a failed call does.
            this._errorLogBuilder.AppendLine(msg);
        }

        ///Creates a 1D array of floats.
        ///param name="length">The length of the array to be created.</param>
        ///returns"array</returns>
        public object new1DArray(int length)
        {
            // A length of 0 or less is logged and replaced by 1, so new1DArray(0) still returns a
            // one-element array holding 0.
            if (length <= 0)
            {
                this._errorLogBuilder.AppendLine(string.Format("ERROR new1DArray:\t{0}\t\tArray size must be greater then 0", length));
                length = 1;
            }

            // A new float array is all zeros, so the script gets a zero-filled array to fill in
            // before passing it to setNew.
            return JSInterop.ConvertSingleArrayToJSArray(new float[length]);
        }

        ///Creates a 2D array of floats.
        ///param name="numOfColumns">The number of columns in the array to be created.</param>
        ///param name="numOfRows">The number of rows in the array to be created.</param>
        ///returns"arrray</returns>
        public object new2DArray(int numOfColumns, int numOfRows)
        {
            // If either dimension is 0 or less, both become 1. For example, new2DArray(4, 0)
            // returns one row holding a single zero, not four columns.
            if (numOfColumns <= 0 || numOfRows <= 0)
            {
                this._errorLogBuilder.AppendLine(string.Format("ERROR new2DArray:\t{0}\t{1}\tArray dimensions must be greater then 0", numOfColumns, numOfRows));
                numOfColumns = 1;
                numOfRows = 1;
            }

            // Rows are the outer index and columns the inner one, so new2DArray(3, 2) builds two
            // rows of three floats each.
            float[][] arr = new float[numOfRows][];
            for (int i = 0; i < numOfRows; i++)
            {
                arr[i] = new float[numOfColumns];
            }

            return JSInterop.ConvertSingle2DArrayToJSArray(arr);
        }

        ///Copies the string2 section used in calibration.
        ///returns"Boolean</returns>
        public bool copyString2()
        {
            // result starts as true but is always replaced, either by StoreDataInString2's own
            // answer or by false when that call throws.
            bool result = true;
            try
            {
                // The bytes captured at construction are stored under the Model_ID item, and the
                // call's bool is handed back to the script unchanged.
                result = ELModelID.StoreDataInString2("Model_ID", this.OldModelIDString2);
            }
            catch (Exception)
            {
                // The exception's own message is not kept; only this fixed line reaches the error
                // log.
                this._errorLogBuilder.AppendLine("ERROR copyString2:\tCould not copy the String data");
                result = false;
            }

            return result;
        }

        ///Copies the string3 section used in calibration.
        ///returns"Boolean</returns>
        public bool copyString3()
        {
            bool result = true;
            try
            {
                // Same pattern as copyString2, using the string3 section and OldModelIDString3.
                result = ELModelID.StoreDataInString3("Model_ID", this.OldModelIDString3);
            }
            catch (Exception)
            {
                this._errorLogBuilder.AppendLine("ERROR copyString3:\tCould not copy the String data");
                result = false;
            }

            return result;
        }

        #region "Helper Methods"

        /// <summary>
        /// Empties both logs only. The old-value cache, the channel map and the script flags keep
        /// their contents.
        /// </summary>
        public void ClearLogs()
        {
            this._logBuilder.Clear();
            this._errorLogBuilder.Clear();
        }

        /// <summary>
        /// Captures a value through getNew, that is, from whatever the connected model holds when
        /// this runs. It must therefore run before the model changes if getOld is to return the old
        /// value.
        /// </summary>
        public void ReadAndSaveOldChannelFieldData(string name, string field)
        {
            string key = MakeChannelFieldKey(name, field);
            // The first capture for a key wins, and later calls with the same channel and field do
            // nothing. A failed read is stored as null, after getNew has added its own error line.
            if (!this._oldChannelFieldDataDict.ContainsKey(key))
            {
                this._oldChannelFieldDataDict.Add(key, getNew(name, field));
            }
        }

        /// <summary>
        /// A missing key and a stored null both give null, so callers cannot tell a failed capture
        /// from no capture at all.
        /// </summary>
        private object GetOldChannelFieldData(string channelName, string field)
        {
            object value;
            if (!this._oldChannelFieldDataDict.TryGetValue(MakeChannelFieldKey(channelName, field), out value))
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// Plain concatenation with no separator, so ("Idle", "clamp_lower") gives
        /// "Idleclamp_lower".
        /// </summary>
        private static string MakeChannelFieldKey(string channelName, string field)
        {
            return channelName + field;
        }

        /// <summary>
        /// Maps each field name to one ELGenericItem read by type: GetSingleValue for float fields,
        /// GetByteValue for byte fields, GetArray for arrays, and dedicated calls for outputValue
        /// and hidden. Any failed read returns null, and so does an unknown field name.
        /// </summary>
        internal static object GetFromConnectedModel(string channelName, string channelField, StringBuilder setLog)
        {            
            switch (channelField)
            {
                // outputValue is read together with its initial value through
                // GetBothOutputAndInitialValue. It is returned boxed as a float, unlike the other
                // scalars, which are widened to double.
                case "outputValue":
                    float fromValue = 0;
                    bool InitExists=false;

                    if (!ELGenericItem.GetBothOutputAndInitialValue(channelName, true, true, ref fromValue, ref InitExists))
                    {
                        return null;
                    }
                    
                    return fromValue;
                    
                case "clamp_lower":
                    float fromClampL = 0;
                    if (!ELGenericItem.GetSingleValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.clamp_lower), ref fromClampL))
                    {
                        return null;
                    }
                    // Widening float to double keeps the exact binary value, so a stored 0.1f
                    // reaches the script as about 0.100000001490116 rather than 0.1.
                    return Convert.ToDouble( fromClampL);
                
                case "clamp_upper":
                    float fromClampU = 0;
                    if (!ELGenericItem.GetSingleValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.clamp_upper), ref fromClampU))
                    {
                        return null;
                    }
                    return Convert.ToDouble(fromClampU);
                
                case "axis_points":
                    float[] axisP = null;
                    if (!ELGenericItem.GetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.axis_points), ref axisP))
                    {
                        return null;
                    }
                    // Arrays are turned into JS arrays by JSInterop so the script can index them.
                    // value_2D uses the 2D converter and spark_knock_sense_indexes uses the byte
                    // converter.
                    return JSInterop.ConvertSingleArrayToJSArray(axisP);
                case "axis0_points":
                    float[] axis0P = null;
                    if (!ELGenericItem.GetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.axis0_points), ref axis0P))
                    {
                        return null;
                    }
                    return JSInterop.ConvertSingleArrayToJSArray(axis0P);
                case "axis1_points":
                    float[] axis1P = null;
                    if (!ELGenericItem.GetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.axis1_points), ref axis1P))
                    {
                        return null;
                    }
                    return JSInterop.ConvertSingleArrayToJSArray(axis1P);
                case "axis_selector":
                    byte axisS = 0;
                    if (!ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.axis_selector), ref axisS))
                    {
                        return null;
                    }
                    // Byte fields are also returned as double, so a selector of 2 reaches the
                    // script as 2.0, the same number type as the float fields.
                    return Convert.ToDouble(axisS);
                case "axis0_selector":
                    byte axis0S = 0;
                    if (!ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.axis0_selector), ref axis0S))
                    {
                        return null;
                    }
                    return Convert.ToDouble(axis0S);
                case "axis1_selector":
                    byte axis1S = 0;
                    if (!ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.axis1_selector), ref axis1S))
                    {
                        return null;
                    }
                    return Convert.ToDouble(axis1S);
                case "cell_adjust_1D":
                    byte cellAdj1D = 0;
                    if (!ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.cell_adjust_1D), ref cellAdj1D))
                    {
                        return null;
                    }
                    return Convert.ToDouble(cellAdj1D);
                case "cell_adjust_2D":
                    byte cellAdj2D = 0;
                    if (!ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.cell_adjust_2D), ref cellAdj2D))
                    {
                        return null;
                    }
                    return Convert.ToDouble(cellAdj2D);
                case "value_1D":
                    float[] value1D = null;
                    if (!ELGenericItem.GetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.value_1D), ref value1D))
                    {
                        return null;
                    }
                    return JSInterop.ConvertSingleArrayToJSArray(value1D);
                case "value_2D":
                   
                    float[][] value2D = null;
                    // The 2D read fills an array of rows. ConvertSingle2DArrayToJSArray passes it
                    // on in that shape, matching what new2DArray builds.
                    if (!ELGenericItem.GetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.value_2D), ref value2D))
                    {
                        return null;
                    }
                    return JSInterop.ConvertSingle2DArrayToJSArray(value2D);
                case "spark_base_timings":
                    float[] sbt = null;
                    if (!ELGenericItem.GetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.spark_base_timings), ref sbt))
                    {
                        return null;
                    }
                    return JSInterop.ConvertSingleArrayToJSArray(sbt);
                case "injector_base_timings":
                    float[] ibt = null;
                    if (!ELGenericItem.GetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.injector_base_timings), ref ibt))
                    {
                        return null;
                    }
                    return JSInterop.ConvertSingleArrayToJSArray(ibt);
                case "spark_knock_sense_indexes":
                    byte[] skin = null;
                    if (!ELGenericItem.GetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.spark_knock_sense_indexes), ref skin))
                    {
                        return null;
                    }
                    // Indexes are bytes, so the byte converter is used here instead of the float
                    // one.
                    return JSInterop.ConvertByteArrayToJSArray(skin);
                case "spark_knock_sense_timings":
                    float[] skst = null;
                    if (!ELGenericItem.GetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.spark_knock_sense_timings), ref skst))
                    {
                        return null;
                    }
                    return JSInterop.ConvertSingleArrayToJSArray(skst);
                case "spark_knock_sense_widths":
                    float[] skwd = null;
                    if (!ELGenericItem.GetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.spark_knock_sense_widths), ref skwd))
                    {
                        return null;
                    }
                    return JSInterop.ConvertSingleArrayToJSArray(skwd);
                case "displacement":
                    float fromDis = 0;
                    if (!ELGenericItem.GetSingleValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.displacement), ref fromDis))
                    {
                        return null;
                    }
                    return Convert.ToDouble(fromDis);
                case "num_coils":
                    byte numC = 0;
                    if (!ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.num_coils), ref numC))
                    {
                        return null;
                    }
                    return Convert.ToDouble(numC);
                case "num_sparks":
                    byte numSp = 0;
                    if (!ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.num_sparks), ref numSp))
                    {
                        return null;
                    }
                    return Convert.ToDouble(numSp);
                case "num_injectors":
                    byte numI = 0;
                    if (!ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.num_injectors), ref numI))
                    {
                        return null;
                    }
                    return Convert.ToDouble(numI);
                case "coil_type":
                    byte ctype = 0;
                    if (!ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.coil_type), ref ctype))
                    {
                        return null;
                    }
                    return Convert.ToDouble(ctype);
                case "num_cylinders":
                    byte NumFuelCyl = 0;
                    if (!ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.num_cylinders), ref NumFuelCyl))
                    {
                        return null;
                    }
                    return Convert.ToDouble(NumFuelCyl);
                case "cycles":
                    byte cycles = 0;
                    if (!ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.cycles), ref cycles))
                    {
                        return null;
                    }
                    return Convert.ToDouble(cycles);
                case "timing_type":
                    byte tType = 0;
                    if (!ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.timing_type), ref tType))
                    {
                        return null;
                    }
                    return Convert.ToDouble(tType);
                case "input_min":
                    float input_min = 0;
                    if (!ELGenericItem.GetSingleValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.input_min), ref input_min))
                    {
                        return null;
                    }
                    return Convert.ToDouble(input_min);
                case "input_max":
                    float input_max = 0;
                    if (!ELGenericItem.GetSingleValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.input_max), ref input_max))
                    {
                        return null;
                    }
                    return Convert.ToDouble(input_max);
               case "clamping_override":
                    float clamping_override = 0;
                    if (!ELGenericItem.GetSingleValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.clamping_override), ref clamping_override))
                    {
                        return null;
                    }
                    return Convert.ToDouble(clamping_override);
               case "clamping_override_enable":
                    byte clamping_override_enable = 0;
                    if (!ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.clamping_override_enable), ref clamping_override_enable))
                    {
                        return null;
                    }
                    return Convert.ToDouble(clamping_override_enable);
               case "hidden":
                    bool hidden = false;
                    // hidden is returned as a bool, unlike every other field here, which is
                    // numeric or an array.
                    if (!ELGenericItem.IsHidden(channelName, ref hidden))
                    {
                        return null;
                    }
                    return hidden;
                // Any other field name, including a misspelled one, yields null, which getNew
                // reports as a failed get.
                default:
                    return null;
            }
        }
        
        
        /// <summary>
        /// Every case follows the same pattern. It updates the status text, converts val, reads the
        /// current value and writes only when the two differ. So an unchanged value costs a read
        /// but no write. The method returns false only when the write itself reports failure. Any
        /// other field name returns true.
        /// </summary>
        private static bool SetToConnectedModel(string channelName, string channelField, object val, StringBuilder setLog)
        {  
            //don't append every val change
            //  here, as it messes with
            //  tables being sent.
            setLog.Append("Set:\t" + channelName + ":" + channelField + "\tTo:\t");

            // One local per case, except fromValue and fromByte, which several cases share to hold
            // val after conversion to float or byte.
            float fromValue;
            byte fromByte;
            float fromClampL;
            float fromClampU;
            float fromInit;
            bool InitExists;
            float[] fromAxisP;
            byte fromAxisS;
            float[] fromAxis0P;
            byte fromAxis0S;
            float[] fromAxis1P;
            byte fromAxis1S;
            byte fromAdj1D;
            float[] fromValue1D;
            byte fromAdj2D;
            float[] fromSBT;
            float[] fromIBT;
            byte[] fromSKSI;
            float[] fromSKST;
            float[] fromSKSW;
            float fromDis;
            byte fromNumC;
            byte fromNumS;
            byte fromNumI;
            byte fromCType;
            byte fromNumCyl;
            byte fromCycles;
            byte fromTType;
            float fromInputMin;
            float fromInputMax;
            float fromClampingOverride;
            byte fromClampingOverrideEnable;
            bool fromHidden;

            switch (channelField)
            {
                // outputValue is compared against the initial value from
                // GetBothOutputAndInitialValue. When they differ, SetBothTestOutputAndInitialValue
                // sets the test output and the initial value together.
                case "outputValue":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    // Convert.ToSingle narrows a double to the nearest float, so 0.1 becomes about
                    // 0.100000001. The comparison with the stored float below is exact, with no
                    // tolerance.
                    fromValue = Convert.ToSingle(val);
                    // Scalar cases append their value and a line break, which finishes the line
                    // started above. Table cases instead pass setLog to the JSInterop converter.
                    setLog.Append(fromValue.ToString() + Environment.NewLine);
                    fromInit = 0;
                    InitExists = false;
                    ELGenericItem.GetBothOutputAndInitialValue(channelName, true, true,  ref  fromInit,ref InitExists);
                    if (fromInit != fromValue)
                    {
                        if (!ELGenericItem.SetBothTestOutputAndInitialValue(channelName, fromValue))
                        {
                            return false;
                        }
                    }
                    break;
                case "clamp_lower":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromValue = Convert.ToSingle(val);
                    setLog.Append(fromValue.ToString() + Environment.NewLine);
                    fromClampL = 0;
                    // The current value is read only to decide whether to write. fromClampL starts
                    // at 0 before the read.
                    ELGenericItem.GetSingleValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.clamp_lower), ref fromClampL);
                    if (fromClampL != fromValue)
                    {
                        if (!ELGenericItem.SetSingleValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.clamp_lower), fromValue))
                        {
                            return false;
                        }
                    }
                    break;
                case "clamp_upper":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromValue = Convert.ToSingle(val);
                    setLog.Append(fromValue.ToString() + Environment.NewLine);
                    fromClampU = 0;
                    ELGenericItem.GetSingleValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.clamp_upper), ref fromClampU);
                    if (fromClampU != fromValue)
                    {
                        if (!ELGenericItem.SetSingleValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.clamp_upper), fromValue))
                        {
                            return false;
                        }
                    }
                    break;
                // Array cases convert val twice: once with setLog for the comparison and once with
                // null for the write. IsContentEqual is given a tolerance of 0.0001f, unlike the
                // exact comparisons of the scalar cases.
                case "axis_points":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " table data.", true);
                    fromAxisP = null;
                    ELGenericItem.GetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.axis_points), ref fromAxisP);
                    if (!Utility.IsContentEqual(fromAxisP, JSInterop.ConvertJSArrayToSingleArray(val, setLog), 0.0001f))
                    {
                        if (!ELGenericItem.SetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.axis_points), JSInterop.ConvertJSArrayToSingleArray(val, null)))
                        {
                            return false;
                        }
                    }
                    break;
                case "axis0_points":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " table data.", true);
                    fromAxis0P = null;
                    ELGenericItem.GetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.axis0_points), ref fromAxis0P);
                    if (!Utility.IsContentEqual(fromAxis0P, JSInterop.ConvertJSArrayToSingleArray(val, setLog), 0.0001f))
                    {
                        if (!ELGenericItem.SetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.axis0_points), JSInterop.ConvertJSArrayToSingleArray(val, null)))
                        {
                            return false;
                        }
                    }
                    break;
                case "axis1_points":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " table data.", true);
                    fromAxis1P = null;
                    ELGenericItem.GetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.axis1_points), ref fromAxis1P);
                    if (!Utility.IsContentEqual(fromAxis1P, JSInterop.ConvertJSArrayToSingleArray(val, setLog), 0.0001f))
                    {
                        if (!ELGenericItem.SetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.axis1_points), JSInterop.ConvertJSArrayToSingleArray(val, null)))
                        {
                            return false;
                        }
                    }
                    break;
                // Convert.ToByte rounds a fractional number to the nearest integer, with halves
                // going to the even one, so 2.5 becomes 2 and 2.6 becomes 3. Values below 0 or
                // above 255 throw OverflowException, which setNew does not catch.
                case "axis_selector":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " table data.", true);
                    fromByte = Convert.ToByte(val);
                    setLog.Append(fromByte.ToString() + Environment.NewLine);
                    fromAxisS = 0;
                    ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.axis_selector), ref fromAxisS);
                    if (fromAxisS != fromByte)
                    {
                        if (!ELGenericItem.SetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.axis_selector), fromByte))
                        {
                            return false;
                        }
                    }
                    break;
                case "axis0_selector":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " table data.", true);
                    fromByte = Convert.ToByte(val);
                    setLog.Append(fromByte.ToString() + Environment.NewLine);
                    fromAxis0S = 0;
                    ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.axis0_selector), ref fromAxis0S);
                    if (fromAxis0S != fromByte)
                    {
                        if (!ELGenericItem.SetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.axis0_selector), fromByte))
                        {
                            return false;
                        }
                    }
                    break;
                case "axis1_selector":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " table data.", true);
                    fromByte = Convert.ToByte(val);
                    setLog.Append(fromByte.ToString() + Environment.NewLine);
                    fromAxis1S = 0;
                    ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.axis1_selector), ref fromAxis1S);
                    if (fromAxis1S != fromByte)
                    {
                        if (!ELGenericItem.SetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.axis1_selector), fromByte))
                        {
                            return false;
                        }
                    }
                    break;
                // Same byte path as the selectors above, but its status text says "data" instead
                // of "table data".
                case "cell_adjust_1D":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromByte = Convert.ToByte(val);
                    setLog.Append(fromByte.ToString() + Environment.NewLine);
                    fromAdj1D = 0;
                    ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.cell_adjust_1D), ref fromAdj1D);
                    if (fromAdj1D != fromByte)
                    {
                        if (!ELGenericItem.SetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.cell_adjust_1D), fromByte))
                        {
                            return false;
                        }
                    }
                    break;
                case "cell_adjust_2D":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromByte = Convert.ToByte(val);
                    setLog.Append(fromByte.ToString() + Environment.NewLine);
                    fromAdj2D = 0;
                    ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.cell_adjust_2D), ref fromAdj2D);
                    if (fromAdj2D != fromByte)
                    {
                        if (!ELGenericItem.SetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.cell_adjust_2D), fromByte))
                        {
                            return false;
                        }
                    }
                    break;
                case "value_1D":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " table data.", true);
                    fromValue1D = null;
                    ELGenericItem.GetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.value_1D), ref fromValue1D);
                    if (!Utility.IsContentEqual(fromValue1D, JSInterop.ConvertJSArrayToSingleArray(val, setLog), 0.0001f))
                    {
                        if (!ELGenericItem.SetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.value_1D), JSInterop.ConvertJSArrayToSingleArray(val, null)))
                        {
                            return false;
                        }
                    }
                    break;
                // val goes through the 2D converters on both sides, matching the row-of-columns
                // shape that new2DArray and getNew for value_2D produce.
                case "value_2D":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " table data.", true);
                    float[][] myFrom2DArray = null;
                    ELGenericItem.GetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.value_2D), ref myFrom2DArray);
                    if (!Utility.IsContentEqual(myFrom2DArray, JSInterop.ConvertJSArrayToSingle2DArray(val, setLog), 0.0001f))
                    {
                        if (!ELGenericItem.SetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.value_2D), JSInterop.ConvertJSArrayToSingle2DArray(val, null)))
                        {
                            return false;
                        }
                    }
                    break;
                case "spark_base_timings":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromSBT = null;
                    ELGenericItem.GetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.spark_base_timings), ref fromSBT);

                    if (!Utility.IsContentEqual(fromSBT, JSInterop.ConvertJSArrayToSingleArray(val, setLog), 0.0001f))
                    {
                        if (!ELGenericItem.SetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.spark_base_timings), JSInterop.ConvertJSArrayToSingleArray(val, null)))
                        {
                            return false;
                        }
                    }
                    break;
                case "injector_base_timings":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromIBT = null;
                    ELGenericItem.GetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.injector_base_timings), ref fromIBT);
                    if (!Utility.IsContentEqual(fromIBT, JSInterop.ConvertJSArrayToSingleArray(val, setLog), 0.0001f))
                    {
                        if (!ELGenericItem.SetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.injector_base_timings), JSInterop.ConvertJSArrayToSingleArray(val, null)))
                        {
                            return false;
                        }
                    }
                    break;
                // Indexes are bytes, so IsContentEqual is called here without a tolerance and the
                // values must match exactly.
                case "spark_knock_sense_indexes":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromSKSI = null;
                    ELGenericItem.GetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.spark_knock_sense_indexes), ref fromSKSI);
                    if (!Utility.IsContentEqual(fromSKSI, JSInterop.ConvertJSArrayToByteArray(val, setLog)))
                    {
                        if (!ELGenericItem.SetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.spark_knock_sense_indexes), JSInterop.ConvertJSArrayToByteArray(val, null)))
                        {
                            return false;
                        }
                    }
                    break;
                case "spark_knock_sense_timings":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromSKST = null;
                    ELGenericItem.GetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.spark_knock_sense_timings), ref fromSKST);
                    if (!Utility.IsContentEqual(fromSKST, JSInterop.ConvertJSArrayToSingleArray(val, setLog),0.0001f))
                    {
                        if (!ELGenericItem.SetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.spark_knock_sense_timings), JSInterop.ConvertJSArrayToSingleArray(val, null)))
                        {
                            return false;
                        }
                    }
                    break;
                case "spark_knock_sense_widths":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromSKSW = null;
                    ELGenericItem.GetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.spark_knock_sense_widths), ref fromSKSW);
                    if (!Utility.IsContentEqual(fromSKSW, JSInterop.ConvertJSArrayToSingleArray(val, setLog),0.0001f))
                    {
                        if (!ELGenericItem.SetArray(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.spark_knock_sense_widths), JSInterop.ConvertJSArrayToSingleArray(val, null)))
                        {
                            return false;
                        }
                    }
                    break;
                // Same float path as clamp_lower: exact comparison, and a write only on
                // difference.
                case "displacement":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromValue = Convert.ToSingle(val);
                    setLog.Append(fromValue.ToString() + Environment.NewLine);
                    fromDis = 0;
                    ELGenericItem.GetSingleValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.displacement), ref fromDis);
                    if (fromDis != fromValue)
                    {
                        if (!ELGenericItem.SetSingleValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.displacement), fromValue))
                        {
                            return false;
                        }
                    }
                    break;
                case "num_coils":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromByte = Convert.ToByte(val);
                    setLog.Append(fromByte.ToString() + Environment.NewLine);
                    fromNumC = 0;
                    ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.num_coils), ref fromNumC);
                    if (fromNumC != fromByte)
                    {
                        if (!ELGenericItem.SetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.num_coils), fromByte))
                        {
                            return false;
                        }
                    }
                    break;
                case "num_sparks":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromByte = Convert.ToByte(val);
                    setLog.Append(fromByte.ToString() + Environment.NewLine);
                    fromNumS = 0;
                    ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.num_sparks), ref fromNumS);
                    if (fromNumS != fromByte)
                    {
                        if (!ELGenericItem.SetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.num_sparks), fromByte))
                        {
                            return false;
                        }
                    }
                    break;
                case "num_injectors":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromByte = Convert.ToByte(val);
                    setLog.Append(fromByte.ToString() + Environment.NewLine);
                    fromNumI = 0;
                    ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.num_injectors), ref fromNumI);
                    if (fromNumI != fromByte)
                    {
                        if (!ELGenericItem.SetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.num_injectors), fromByte))
                        {
                            return false;
                        }
                    }
                    break;
                case "coil_type":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromByte = Convert.ToByte(val);
                    setLog.Append(fromByte.ToString() + Environment.NewLine);
                    fromCType = 0;
                    ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.coil_type), ref fromCType);
                    if (fromCType != fromByte)
                    {
                        if (!ELGenericItem.SetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.coil_type), fromByte))
                        {
                            return false;
                        }
                    }
                    break;
                case "num_cylinders":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromByte = Convert.ToByte(val);
                    setLog.Append(fromByte.ToString() + Environment.NewLine);
                    fromNumCyl = 0;
                    ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.num_cylinders), ref fromNumCyl);
                    if (fromNumCyl != fromByte)
                    {
                        if (!ELGenericItem.SetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.num_cylinders), fromByte))
                        {
                            return false;
                        }
                    }
                    break;
                case "cycles":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromByte = Convert.ToByte(val);
                    setLog.Append(fromByte.ToString() + Environment.NewLine);
                    fromCycles = 0;
                    ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.cycles), ref fromCycles);
                    if (fromCycles != fromByte)
                    {
                        if (!ELGenericItem.SetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.cycles), fromByte))
                        {
                            return false;
                        }
                    }
                    break;
                case "timing_type":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromByte = Convert.ToByte(val);
                    setLog.Append(fromByte.ToString() + Environment.NewLine);
                    fromTType = 0;
                    ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.timing_type), ref fromTType);
                    if (fromTType != fromByte)
                    {
                        if (!ELGenericItem.SetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.timing_type), fromByte))
                        {
                            return false;
                        }
                    }
                    break;
               case "input_min":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromValue = Convert.ToSingle(val);
                    setLog.Append(fromValue.ToString() + Environment.NewLine);
                    fromInputMin = 0;
                    ELGenericItem.GetSingleValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.input_min), ref fromInputMin);
                    if (fromInputMin != fromValue)
                    {
                        if (!ELGenericItem.SetSingleValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.input_min), fromValue))
                        {
                            return false;
                        }
                    }
                    break;
                case "input_max":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromValue = Convert.ToSingle(val);
                    setLog.Append(fromValue.ToString() + Environment.NewLine);
                    fromInputMax = 0;
                    ELGenericItem.GetSingleValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.input_max), ref fromInputMax);
                    if (fromInputMax != fromValue)
                    {
                        if (!ELGenericItem.SetSingleValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.input_max), fromValue))
                        {
                            return false;
                        }
                    }
                    break;
                case "clamping_override":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromValue = Convert.ToSingle(val);
                    setLog.Append(fromValue.ToString() + Environment.NewLine);
                    fromClampingOverride = 0;
                    ELGenericItem.GetSingleValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.clamping_override), ref fromClampingOverride);
                    if (fromClampingOverride != fromValue)
                    {
                        if (!ELGenericItem.SetSingleValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.clamping_override), fromValue))
                        {
                            return false;
                        }
                    }
                    break;
                case "clamping_override_enable":
                    WizardManager.GetInstance().SetStatusFormText("Importing " + channelName + " data.", true);
                    fromByte = Convert.ToByte(val);
                    setLog.Append(fromByte.ToString() + Environment.NewLine);
                    fromClampingOverrideEnable = 0;
                    ELGenericItem.GetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.clamping_override_enable), ref fromClampingOverrideEnable);
                    if (fromClampingOverrideEnable != fromByte)
                    {
                        if (!ELGenericItem.SetByteValue(new Tuple<String, ELStructFieldNames>(channelName, ELStructFieldNames.clamping_override_enable), fromByte))
                        {
                            return false;
                        }
                    }
                    break;
                // hidden updates no status text and unboxes val with (bool)val, so only a boxed
                // bool works. A number such as 1 throws InvalidCastException.
                case "hidden":
                    setLog.Append(val.ToString() + Environment.NewLine);
                    fromHidden = false;
                    ELGenericItem.IsHidden(channelName, ref fromHidden);
                    // The write happens only when the flag differs from the current hidden state
                    // read just above.
                    if (fromHidden != (bool)val)
                    {
                        if (!ELGenericItem.SetHidden(channelName, (bool)val))
                        {
                            return false;
                        }
                    }
                    break;
                // An unknown field returns true without any read or write, and the "Set:" text
                // appended above stays in the log with no value after it.
                default:
                    return true;
            }


            // Reached after a case's break, both when the value already matched and when the write
            // succeeded.
            return true;
        }

        #endregion

    }
}
