using GALRILOR.Common;
using GALRILOR.Metric;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// Class to store and manage all engine history items
    /// </summary>
    public class Logbook
    {
        private bool _isInitialized;
        private IOptionsContainer _cal;

        /// <summary>
        /// Constructor
        /// </summary>
        public Logbook()
        {
            this.Items = new List<LogbookItem>();
        }

        /// <summary>
        /// Gets all engine history items, sorted by name, ascending
        /// </summary>
        public List<LogbookItem> Items { get; private set; }

        /// <summary>
        /// Initialize engine history items based on calibration
        /// </summary>
        /// <param name="cal"></param>
        /// <returns>Succss or fail, will fail when some items required by model doesn't have corresponding calibration option</returns>
        public bool InitializeWithCalibration(IOptionsContainer cal)
        {
            // Detaches each old item from its option's PropertyChanged before the list is dropped,
            // so re-initializing leaves no stale handlers behind.
            foreach (var item in Items)
            {
                item.Clear();
            }
            Items.Clear();

            BiDictionaryOneToOne<byte, string> mapping;
            // Without an "L_E" channel mapping the method fails with Items already emptied.
            if (!cal.ModelInfo.ChannelInputsDict.TryGetValue(
                "L_E", out mapping))
            {
                return false;
            }

            // Keys run from 1 to Count - 1; key 0 never becomes an item. Each item keeps its key
            // as Index.
            for (byte i = 1; i < mapping.Count; i++)
            {
                // An option matches when the first EL item name it uses equals the mapped name;
                // the first match wins.
                var option = cal.AllOptions.FirstOrDefault(
                    o => string.Equals(o.UsedELItemNames.FirstOrDefault(), mapping.GetByFirst(i)));
                // One unmatched name aborts initialization, leaving the items added so far in
                // Items.
                if (option == null)
                {
                    return false;
                }

                Items.Add(new LogbookItem(i, option));
            }

            // Sort all calibration options by name
            Items.Sort(
                (a, b) => 
                { 
                    // Sort order is for display only. Each item carries its own Index, so values
                    // still reach the right logbook element.
                    return a.Option.Name.CompareTo(b.Option.Name);
                });

            // ReadFromModel skips CheckInitialization, which lets it load values here before the
            // logbook is marked initialized.
            if (!ReadFromModel())
            {
                return false;
            }

            _isInitialized = true;
            // _cal is set only on success; ResetRecords reads default values from it.
            _cal = cal;
            return true;
        }

        private void CheckInitialization()
        {
            if (!_isInitialized)
            {
                throw new InvalidOperationException("Logbook has to be initialized before used.");
            }
        }

        /// <summary>
        /// Reset all engine history items
        /// </summary>
        /// <returns>Success, or fail</returns>
        public bool ResetRecords()
        {
            CheckInitialization();

            // An unsupported data type throws before ResetData runs, so nothing is written. Int32
            // defaults are widened to float.
            Dictionary<uint, float> data = new Dictionary<uint, float>();
            foreach (var item in Items)
            {
                if (item.Option.DataType == OptionDataType.Single)
                {
                    data.Add(item.Index, _cal.GetOption<float>(item.Option.Name).DefaultValue);
                }
                else if (item.Option.DataType == OptionDataType.Int32)
                {
                    data.Add(item.Index, _cal.GetOption<int>(item.Option.Name).DefaultValue);
                }
                else
                {
                    throw new NotSupportedException("Int, and Single are the only supported datatypes for Engine History.");
                }
            }

            ELLogbook.ResetData("L_E", data);

            return true;
        }

        /// <summary>
        /// Import engine history items from JSON string
        /// </summary>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        public bool ImportJSON(string jsonString)
        {
            CheckInitialization();

            var importItems = JsonConvert.DeserializeObject<List<LogBookItemSaveState>>(jsonString);
            // An empty list returns false and writes nothing to the model.
            if (importItems.Count == 0)
            {
                return false;
            }

            Dictionary<uint, float> data = new Dictionary<uint, float>();
            foreach (var item in importItems)
            {
                // Short names such as "OverRev Band 1" are mapped to the current option names
                // before lookup.
                var name = MigrateExportName(item.Name);
                // Unknown names are skipped. A name that appears twice makes Dictionary.Add throw
                // ArgumentException.
                var logbookItem = Items.FirstOrDefault(o => string.Equals(o.Option.Name, name));
                if (logbookItem != null)
                {
                    data.Add(logbookItem.Index, (float)item.Value);
                }
            }

            ELLogbook.ResetData("L_E", data);

            return true;
        }

        /// <summary>
        /// Unlisted names pass through unchanged.
        /// </summary>
        private string MigrateExportName(string oldName)
        {
            switch (oldName)
            {
                case "OverRev Band 1":
                    return "OverRev Band 1 (8100 RPM)";
                case "OverRev Band 2":
                    return "OverRev Band 2 (8200 RPM)";
                case "OverRev Band 3":
                    return "OverRev Band 3 (8400 RPM)";
                case "OverRev Band 4":
                    return "OverRev Band 4 (8800 RPM)";
                case "TPS Hi Time":
                    return "TPS Hi Time (above 70%)";
                default:
                    return oldName;
            }
        }

        /// <summary>
        /// Update engine history values in class with the ones from model
        /// </summary>
        public void ReadValueFromModel()
        {
            CheckInitialization();

            ReadFromModel();
        }

        private bool ReadFromModel()
        {
            // data is pre-filled with current values so ReadData receives every index. If ReadData
            // fails, item values stay as they were.
            Dictionary<uint, float> data = new Dictionary<uint, float>();
            foreach (var item in Items)
            {
                data.Add(item.Index, (float)item.Value);
            }

            if (!ELLogbook.ReadData("L_E", data))
            {
                return false;
            }

            foreach (var item in Items)
            {
                item.Value = data[item.Index];
            }

            return true;
        }

        /// <summary>
        /// Export all engine history items to JSON string
        /// </summary>
        /// <returns>JSON string</returns>
        public string ExportAsJSON()
        {
            CheckInitialization();

            // Saves the current option names, which ImportJSON matches directly.
            var saveStates = 
                Items.Select(item => new LogBookItemSaveState(item.Option.Name, item.Value)).ToList();
            return JsonConvert.SerializeObject(saveStates);
        }

        /// <summary>
        /// Export all engine history items as CSV
        /// </summary>
        /// <param name="engineNumber">Engine number</param>
        /// <param name="engineTime">Engine runtime</param>
        /// <param name="withHeader">Whether need include header in the export</param>
        /// <returns></returns>
        public string ExportAsCSV(string engineNumber, string engineTime, bool withHeader)
        {
            var csv = this.ExportAsCSVObject(engineNumber, engineTime);
            var sb = new StringBuilder();
            if (withHeader)
            {
                // Fields are joined with a comma and a space; AppendLine ends each row.
                sb.AppendLine(string.Join(", ", csv.Headers));
            }
            sb.AppendLine(string.Join(", ", csv.Columns));

            return sb.ToString();
        }

        /// <summary>
        /// Export all engine history items as LogbookCSV object
        /// </summary>
        /// <param name="engineNumber">Engine number</param>
        /// <param name="engineTime">Engine runtime</param>
        /// <returns></returns>
        public LogbookCSV ExportAsCSVObject(string engineNumber, string engineTime)
        {
            // The three fixed headers line up with the three leading columns. Item headers and
            // values follow in Items order, which keeps both rows aligned.
            var headers = new List<string>()
            {
                "Time",
                "Engine ID",
                "Engine Runtime"
            };
            Func<LogbookItem, string> selectName = item =>
            {
                // A known unit is appended in brackets, as "Name [unit]"; otherwise the bare name
                // is used.
                var unitSymbol = MetricSystem.GetUnitSymbol(item.Option.SourceUnitID);
                if (!string.IsNullOrEmpty(unitSymbol))
                {
                    return string.Format("{0} [{1}]", item.Option.Name, unitSymbol);
                }
                return item.Option.Name;
            };
            headers.AddRange(Items.Select(selectName).ToArray());

            var columns = new List<string>()
            {
                DateTime.Now.ToString("yyyy_MM_dd_HH-mm-ss"),
                engineNumber,
                engineTime
            };
            // Values are in the source unit with two decimals in the current culture, e.g. 3.14159
            // becomes "3.14".
            columns.AddRange(Items.Select(item => item.Value.ToString("F2")).ToArray());

            return new LogbookCSV(headers.ToArray(), columns.ToArray());
        }
    }
    /// <summary>
    /// Struct to contain all header and column strings for CSV file
    /// </summary>
    public struct LogbookCSV
    {
        public string[] Headers;
        public string[] Columns;

        public LogbookCSV(string[] headers, string[] columns)
        {
            this.Headers = headers;
            this.Columns = columns;
        }
    }
    /// <summary>
    /// Struct to be used for serializing engine history items for JSON string
    /// </summary>
    public struct LogBookItemSaveState
    {
        public string Name;
        public double Value;

        public LogBookItemSaveState(string name, double value)
        {
            this.Name = name;
            this.Value = value;
        }
    }
    /// <summary>
    /// Class to represent a single engine history item
    /// </summary>
    public class LogbookItem : PropertyChangedBase
    {
        /// <summary>
        /// Logbook index to represent which element in the logbook array this item maps to
        /// </summary>
        public uint Index;
        /// <summary>
        /// Calibration option to store value of this logbook item
        /// </summary>
        public ICalibrationOptionBase Option;
        /// <summary>
        /// Value of this logbook item
        /// </summary>
        public double Value;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="index">Logbook index for this item</param>
        /// <param name="option">Calibration option to store value for this item</param>
        public LogbookItem(uint index, ICalibrationOptionBase option)
        {
            this.Index = index;
            this.Option = option;
            // This subscription holds the item alive until Clear is called.
            this.Option.PropertyChanged += Option_PropertyChanged;
        }

        private void Option_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Display unit changes alter ValueInDisplayUnit without touching Value, so that
            // property is raised here.
            if (string.Equals(e.PropertyName, "DisplayUnitID"))
            {
                this.InvokePropertyChanged("ValueInDisplayUnit");
            }
        }

        /// <summary>
        /// Get value in the display unit specified for this logbook item
        /// </summary>
        public double ValueInDisplayUnit
        {
            get
            {
                double displayValue = Value;
                if (!MetricSystem.Convert(Value, Option.SourceUnitID, Option.DisplayUnitID, ref displayValue))
                {
                    // -1 marks a failed conversion.
                    return -1;
                }
                return displayValue;
            }
        }

        /// <summary>
        /// Clear event listeners so this item can be released
        /// </summary>
        public void Clear()
        {
            Option.PropertyChanged -= Option_PropertyChanged;
        }
    }
}
