/*
 * Gives every unit a persistent ushort ID and converts amounts between units. The static
 * constructor indexes all units from AQQuantityCollection by full name and by display name with
 * symbol. InitWithUnitsXML must run before any ID-based call, because it loads the ID-to-full-name
 * table from units.xml next to the assembly (or starts an empty one) and appends IDs for units the
 * file lacks. An ID resolves as ID → full name → IUnit through these tables. Conversions pass
 * through each unit's standard-unit converters. All state is static and shared by every caller.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Cureos.Measures;
using GALRILOR.Metric.Quantities;

namespace GALRILOR.Metric
{
	public partial class MetricSystem
	{
		/// <summary>
		/// Next ID to hand to a unit missing from the table. After reading a file with IDs 1..5 it
		/// is 6.
		/// </summary>
		static ushort _lastID;
		/// <summary>
		/// ID to unit full name table, loaded from or saved to XML. It stays null until
		/// InitWithUnitsXML or ReadFromXML assigns it, and IsUnitIDOutOfRange then throws on it.
		/// </summary>
		static SerializableDictionary _idToUnitDict;
		static Dictionary<string, IUnit> _unitFullNameToUnit = new Dictionary<string, IUnit>();
		static Dictionary<string, IUnit> _unitDisplayNameWithSymbolToUnit = new Dictionary<string, IUnit>();
		static UnitSelectionForm _unitSelectionForm;
		static readonly string XML_FILE_NAME = "units.xml";
		/// <summary>
		/// Memo for GetUnitIDFromUnitFullNameFast. It is concurrent so lookups on several threads
		/// can add entries.
		/// </summary>
		static ConcurrentDictionary<string, ushort> _cachedUnitFullNameToUnitIDDict = new ConcurrentDictionary<string, ushort>();

		/// <summary>
		/// Fills both name indexes, walking quantities sorted by display name and, within each,
		/// units sorted by display name.
		/// </summary>
		static MetricSystem  ()
		{
			foreach (var quantityAdapter in GetQuantityAdaptersSortedByQuantityDisplayName())
			{
				foreach (var unit in GetUnitsSortedByUnitDisplayName(quantityAdapter))
				{
					// Add throws on a repeated key, so two units sharing a full name or a display
					// name with symbol make type initialization fail.
					_unitFullNameToUnit.Add(HelperMethods.GetFullName(unit), unit);
					_unitDisplayNameWithSymbolToUnit.Add(HelperMethods.GetDisplayNameWithSymbol(unit), unit);
				}
			}
		}

		public static string XmlFileName { get; private set; }

		public static void InitWithUnitsXML()
		{
			InitWithUnitsXML(showUnitsWarning: true);
		}

		public static void InitWithUnitsXML(bool showUnitsWarning)
		{
			XmlFileName = System.IO.Path.Combine(AssemblyDirectory, XML_FILE_NAME);
			// A missing file or a null deserialization result leaves an empty table, with IDs
			// starting at 1.
			if (!ReadFromXML(XmlFileName, showUnitsWarning))
			{
				_idToUnitDict = new SerializableDictionary();
				_lastID = (ushort)1;
			}
			// This first pass only gathers names for the warning. IDs are assigned in the second
			// pass.
			StringBuilder moreUnits = new StringBuilder();
			foreach (var pair in _unitFullNameToUnit )
			{
				if (!_idToUnitDict.Values.Contains(pair.Key))
				{
					moreUnits.Append(pair.Key).Append(", ");
				}
			}
			if (showUnitsWarning)
			{
				if (moreUnits.Length > 0)
				{
					MessageBox.Show(string.Format("The dll has more units than the xml file, please update the xml file.\nMore units:\n{0}", moreUnits.ToString()));
				}
			}

			// append units which are in dll but not in xml
			foreach (var pair in _unitFullNameToUnit )
			{
				if (!_idToUnitDict.Values.Contains(pair.Key))
				{
					// New IDs follow the file's. With IDs 1..5 loaded and two new units, they get
					// 6 and 7. They live only in memory until SaveToXML writes them.
					_idToUnitDict.Add(_lastID, pair.Key);
					_lastID++;
				}
			}
		}

		/// <summary>
		/// Replaces _idToUnitDict with the file's content. It returns false when the file is
		/// missing, showing a message box even when showUnitsWarning is false, or when the result
		/// is null. Malformed XML makes the serializer throw instead.
		/// </summary>
		public static bool ReadFromXML(string fileName, bool showUnitsWarning)
		{
			if (!System.IO.File.Exists(fileName))
			{
				MessageBox.Show(string.Format("File doesn't exist: {0}", fileName));
				return false;
			}

			using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(fileName))
			{
				System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(SerializableDictionary));
				_idToUnitDict = (SerializableDictionary) serializer.Deserialize( xmlReader );
			}
			if (_idToUnitDict == null)
			{
				MessageBox.Show("Cannot deserialize file");
				return false;
			}
			
			// Count plus one equals the next free ID only when the file's keys run 1..Count.
			_lastID = (ushort)(_idToUnitDict.Count + 1);

			List<string> notCurrentUnits = new List<string>();
			// Names in the file that match no current unit are reported but kept. Their IDs stay
			// reserved, and GetUnit returns null for them.
			foreach (var pair in _idToUnitDict )
			{
				if (!_unitFullNameToUnit.Keys.Contains(pair.Value))
				{
					notCurrentUnits.Add(pair.Value);
				}
			}
			if (showUnitsWarning)
			{
				if (notCurrentUnits.Count > 0)
				{
					StringBuilder warning = new StringBuilder();
					warning.AppendLine("The following units from xml file doesn't exist in the current dll.\nFor back compatibility, don't delete those units in xml file.").AppendLine();
					foreach (var s in notCurrentUnits)
					{
						warning.Append(s).Append(", ");
					}
					MessageBox.Show(warning.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			return true;
		}

		/// <summary>
		/// Numbers every current unit from 1 in the name index's enumeration order, ignoring
		/// _idToUnitDict. The written IDs can therefore differ from an existing file's, and
		/// in-memory state is left untouched.
		/// </summary>
		public static void CreateNewXML(string fileName)
		{
			SerializableDictionary dict = new SerializableDictionary();
			ushort i = 1;
			foreach (var unit in _unitFullNameToUnit )
			{
				dict.Add(i, unit.Key);
				i++;
			}
			SaveToXML(fileName, dict);
		}

		public static void SaveToXML(string fileName)
		{
			SaveToXML(fileName, _idToUnitDict);
		}

		/// <summary>
		/// Throws ArgumentNullException for a null or empty file name or a null table, then writes
		/// the whole table, overwriting any existing file.
		/// </summary>
		public static void SaveToXML(string fileName, SerializableDictionary dict)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException(fileName);
			}
			if (dict == null)
			{
				throw new ArgumentNullException("dictionary cannot be null");
			}

			dict.DebugOutContent();
			using (System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(fileName))
			{
				System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(SerializableDictionary));
				serializer.Serialize(xmlWriter, dict);
			}
		}

		#region get user selected unit

		public static ushort GetUserSelectedUnitID(IWin32Window parentWindow, ushort inputUnitID)
		{
			return GetUserSelectedUnitID(parentWindow, inputUnitID, null);
		}

		/// <summary>
		/// Round trip: the ID is turned into a unit, the dialog runs, and the result is turned back
		/// into an ID. An unknown input ID passes a null unit to the form. Cancelling returns the
		/// input unit's ID, and a null result gives 0.
		/// </summary>
		public static ushort GetUserSelectedUnitID(IWin32Window parentWindow, ushort inputUnitID, string desiredQuantityName)
		{
			IUnit inputUnit = GetUnit(inputUnitID);
			IUnit outputUnit = GetUserSelectedUnit(parentWindow, inputUnit, desiredQuantityName);
			ushort outputUnitID = GetUnitID(outputUnit);
			return outputUnitID;
		}

		public static IUnit GetUserSelectedUnit(IWin32Window parentWindow, IUnit inputUnit)
		{
			return GetUserSelectedUnit(parentWindow, inputUnit, null);
		}

		public static IUnit GetUserSelectedUnit(IWin32Window parentWindow, IUnit inputUnit, string desiredQuantityName)
		{
			// The single selection form is made on first use (not in the static constructor, which
			// needs no display) and reused by every call, so its state carries over between dialogs.
			_unitSelectionForm = _unitSelectionForm ?? new UnitSelectionForm();
			_unitSelectionForm.SetSelectedUnit(inputUnit, desiredQuantityName);
			// Any result other than OK leaves the input unit unchanged.
			if (_unitSelectionForm.ShowDialog(parentWindow) == DialogResult.OK)
			{
				return _unitSelectionForm.SelectedUnit;
			}
			return inputUnit;
		}

		#endregion

		/// <summary>
		/// Returns 0 for null, and also when no entry matches, because SingleOrDefault then yields
		/// a default pair whose Key is 0. It scans the whole table and throws if two IDs carry the
		/// same full name.
		/// </summary>
		public static ushort GetUnitID(IUnit unit)
		{
			if ((null == unit))
			{
				return 0;
			}
			return _idToUnitDict.SingleOrDefault(x => x.Value.Equals(HelperMethods.GetFullName(unit))).Key;
		}

		public static ushort GetUnitIDFromUnitFullName(string unitFullName)
		{
			return GetUnitID(GetUnitFromFullName(unitFullName));
		}

		/// <summary>
		/// include cache IDIndex dict for fast
		/// </summary>
		/// <param name="unitFullName"></param>
		/// <returns></returns>
		public static ushort GetUnitIDFromUnitFullNameFast(string unitFullName)
		{
			// Empty names skip the cache; a null key would make ConcurrentDictionary throw.
			if (string.IsNullOrEmpty(unitFullName))
			{
				return GetUnitIDFromUnitFullName(unitFullName);
			}
			ushort id;
			if (_cachedUnitFullNameToUnitIDDict.TryGetValue(unitFullName, out id))
			{
				return id;
			}
			id = GetUnitID(GetUnitFromFullName(unitFullName));
			// Misses are cached as 0 too. Two threads racing on one name compute the same ID, so
			// the last write is harmless.
			_cachedUnitFullNameToUnitIDDict[unitFullName] = id;
			return id;
		}

		/// <summary>
		/// Returns null both for an ID not in the table and for an ID whose stored name is no
		/// longer a current unit.
		/// </summary>
		public static IUnit GetUnit(ushort id)
		{
			if (IsUnitIDOutOfRange(id))
			{
				return null;
			}
			string unitFullName = _idToUnitDict[id];
			return GetUnitFromFullName(unitFullName);
		}

		public static IUnit GetUnit(string quantityName, string unitName)
		{
			return GetUnitFromFullName(HelperMethods.CreateUnitFullName(quantityName, unitName));
		}


		/// <summary>
		/// Returns null for an empty name or a name with no matching unit.
		/// </summary>
		public static IUnit GetUnitFromFullName(string unitFullName)
		{
			if (string.IsNullOrEmpty(unitFullName))
			{
				return null;
			}
			IUnit unit;
			if (_unitFullNameToUnit.TryGetValue(unitFullName, out unit))
			{
				return unit;
			}
			return null;
		}

		public static IUnit GetUnitFromDisplayNameWithSymbol(string unitDisplayNameWithSymbol)
		{
			if (string.IsNullOrEmpty(unitDisplayNameWithSymbol))
			{
				return null;
			}
			IUnit unit;
			if (_unitDisplayNameWithSymbolToUnit.TryGetValue(unitDisplayNameWithSymbol, out unit))
			{
				return unit;
			}
			return null;
		}

		/// <summary>
		/// Returns an empty string when the ID or its stored name does not resolve to a unit.
		/// </summary>
		public static string GetUnitDisplayNameWithSymbol(ushort unitID)
		{
			if (IsUnitIDOutOfRange(unitID))
			{
				return string.Empty;
			}

			IUnit unit = GetUnit(unitID);
			if (null == unit)
			{
				return string.Empty;
			}
			return HelperMethods.GetDisplayNameWithSymbol(unit);
		}

		public static string GetUnitSymbol(ushort unitID)
		{
			if (IsUnitIDOutOfRange(unitID))
			{
				return string.Empty;
			}

			IUnit unit = GetUnit(unitID);
			if (null == unit)
			{
				return string.Empty;
			}
			return unit.Symbol;
		}

		public static IEnumerable<string> GetUnitDisplayNameWithSymbolsSorted(string quantityName)
		{
			// GetQuantityAdapter throws unless exactly one quantity has this name. The results are
			// ordered with the default string comparer.
			var qa = GetQuantityAdapter(quantityName);
			return qa.Units
				.Select(unit => HelperMethods.GetDisplayNameWithSymbol(unit))
				.OrderBy(s => s);
		}


		#region GEMS specific

		[Obsolete("This method is obsolete in v1.4, use GetGEMSFullUnitName() instead")]
		public static string GetUnitNameInGEMSScript(ushort unitID)
		{
			return GetGEMSFullUnitName(unitID);
		}

		/// <summary>
		/// Gives "quantity:unit", or an empty string if either part is empty. The percentage unit
		/// gives "fraction:%".
		/// </summary>
		public static string GetGEMSFullUnitName(ushort unitID)
		{
			if (IsUnitIDOutOfRange(unitID))
			{
				return string.Empty;
			}

			IUnit unit = GetUnit(unitID);
			return GetGEMSFullUnitName(unit);
		}

		public static string GetGEMSFullUnitName(IUnit unit)
		{
			string unitName = GetGEMSUnitName(unit);
			if (string.IsNullOrEmpty(unitName))
			{
				return string.Empty;
			}

			string quantityName = GetGEMSQuantityName(unit);
			if (string.IsNullOrEmpty(quantityName))
			{
				return string.Empty;
			}

			return string.Format("{0}:{1}", quantityName, unitName);
		}

		public static string GetGEMSUnitName(ushort unitID)
		{
			if (IsUnitIDOutOfRange(unitID))
			{
				return string.Empty;
			}

			IUnit unit = GetUnit(unitID);
			return GetGEMSUnitName(unit);
		}

		public static string GetGEMSUnitName(IUnit unit)
		{
			if (null == unit)
			{
				return string.Empty;
			}

			// Percentage is matched by reference before the cast. Any other unit must implement
			// IGEMSUnitAdapter, or the cast throws InvalidCastException.
			if ((object)Number.Percentage == (object)unit)
			{
				return "%";
			}

			return ((IGEMSUnitAdapter)unit).GEMSName;
		}

		public static string GetGEMSQuantityName(ushort unitID)
		{
			if (IsUnitIDOutOfRange(unitID))
			{
				return string.Empty;
			}

			IUnit unit = GetUnit(unitID);
			return GetGEMSQuantityName(unit);
		}

		public static string GetGEMSQuantityName(IUnit unit)
		{
			if (null == unit)
			{
				return string.Empty;
			}

			// This check runs before the percentage test, so percentage gets "fraction" only if
			// its quantity implements IGEMSQuantityAdapter.
			var q = unit.Quantity as IGEMSQuantityAdapter;
			if (null == q)
			{
				return string.Empty;
			}
			if (object.ReferenceEquals(Number.Percentage, unit))
			{
				return "fraction";
			}
			return q.GEMSName;
		}

		#endregion




		static IEnumerable<IUnit> GetUnitsSortedByUnitDisplayName(QuantityAdapter qa)
		{
			return qa.Units.OrderBy(unit => unit.DisplayName);
		}

		public static bool ContainsQuantityName(string quantityName)
		{
			if (string.IsNullOrEmpty(quantityName))
			{
				throw new ArgumentNullException("quantityName");
			}
			// Exact, case-sensitive match against each quantity's name.
			return GetQuantityAdapters().Any(qa => string.Equals(HelperMethods.GetName(qa.Quantity), quantityName));
		}

		public static IQuantity GetQuantity(string quantityName)
		{
			// GetQuantityAdapter throws when the name matches no quantity or several.
			var qa = GetQuantityAdapter(quantityName);
			if (null != qa)
			{
				return qa.Quantity;
			}
			return null;
		}

		public static IEnumerable<IQuantity> GetQuantitiesSortedByDisplayName()
		{
			return GetQuantityAdapters().Select(qa => qa.Quantity).OrderBy(q => HelperMethods.GetDisplayName(q));
		}


		public static bool IsSameQuantity(ushort unitID1, ushort unitID2)
		{
			// Unknown IDs give false rather than throwing.
			if (IsUnitIDOutOfRange(unitID1) || IsUnitIDOutOfRange(unitID2))
			{
				return false;
			}
			var unit1 = GetUnit(unitID1);
			var unit2 = GetUnit(unitID2);
			return IsSameQuantity(unit1, unit2);
		}

		static bool IsSameQuantity(IUnit unit1, IUnit unit2)
		{
			if (null == unit1)
			{
				return false;
			}
			if (null == unit2)
			{
				return false;
			}

			// the reference between them here are about generic type
			return (object)unit1.Quantity.Dimension == (object)unit2.Quantity.Dimension;
		}

		/// <summary>
		/// Compares dimension objects by reference, like IsSameQuantity. An ID that does not
		/// resolve gives false.
		/// </summary>
		public static bool IsUnitOfQuantity(ushort unitID, string quantityName)
		{
			IQuantity quantity = GetQuantity(quantityName);
			if (null == quantity)
			{
				throw new ArgumentException(string.Format("Quantity '{0}' doesn't exist in system.", quantityName));
			}

			IUnit unit = GetUnit(unitID);
			if (null == unit)
			{
				return false;
			}

			return (object)unit.Quantity.Dimension == (object)quantity.Dimension;
		}

		public static string GetQuantityName(ushort unitID)
		{
			if (IsUnitIDOutOfRange(unitID))
			{
				return string.Empty;
			}
			IUnit unit = GetUnit(unitID);
			if (null == unit)
			{
				return string.Empty;
			}
			return HelperMethods.GetName(unit.Quantity);
		}

		/// <summary>
		/// Only membership in the table counts, so IDs need not be contiguous.
		/// </summary>
		public static bool IsUnitIDOutOfRange(ushort id)
		{
			if (_idToUnitDict.ContainsKey(id))
			{
				return false;
			}
			return true;
		}

		static QuantityAdapter GetQuantityAdapter(string quantityName)
		{
			return GetQuantityAdapters().Single(qa => string.Equals(HelperMethods.GetName(qa.Quantity), quantityName));
		}

		static IEnumerable<QuantityAdapter> GetQuantityAdapters()
		{
			return GetAQQuantityAdapters();
		}

		static IEnumerable<QuantityAdapter> GetQuantityAdaptersSortedByQuantityDisplayName()
		{
			return GetQuantityAdapters().OrderBy(qa => HelperMethods.GetDisplayName(qa.Quantity));
		}

		public static bool Convert(double src, ushort srcUnitID, ushort dstUnitID, ref double dst)
		{
			// Unknown or stale IDs give false. Mismatched quantities still throw in the overload
			// below.
			if (IsUnitIDOutOfRange(srcUnitID) || IsUnitIDOutOfRange(dstUnitID))
			{
				return false;
			}
			IUnit srcUnit = GetUnit(srcUnitID);
			if (null == srcUnit)
			{
				return false;
			}
			IUnit dstUnit = GetUnit(dstUnitID);
			if (null == dstUnit)
			{
				return false;
			}
			return Convert(src, srcUnit, dstUnit, ref dst);
		}

		/// <summary>
		/// Converts through the standard unit. If the source unit maps to standard by ×1000 and the
		/// target by ×1, then 2 becomes 2000 and then 2000.
		/// </summary>
		public static bool Convert(double src, IUnit srcUnit, IUnit dstUnit, ref double dst)
		{
			if (null == srcUnit || null == dstUnit)
			{
				return false;
			}
			// Units of different quantities have different dimension objects, so this throws
			// ArgumentException instead of returning false.
			if ((object)srcUnit.Quantity.Dimension != (object)dstUnit.Quantity.Dimension)
			{
				throw new ArgumentException("not same quantity type");
			}
			// Identical units copy the amount directly, skipping both converters.
			if (object.ReferenceEquals(srcUnit, dstUnit))
			{
				dst = src;
				return true;
			}
				
			dst = dstUnit.AmountFromStandardUnitConverter(srcUnit.AmountToStandardUnitConverter(src));
			return true;
		}

		public static bool ConvertToStandardUnit(double src, ushort srcUnitID, ref double dst)
		{
			if (IsUnitIDOutOfRange(srcUnitID))
			{
				return false;
			}
			IUnit srcUnit = GetUnit(srcUnitID);
			if (null == srcUnit)
			{
				return false;
			}
			dst = srcUnit.AmountToStandardUnitConverter(src);
			return true;
		}

		public static bool ConvertFromStandardUnit(double src, ushort dstUnitID, ref double dst)
		{
			if (IsUnitIDOutOfRange(dstUnitID))
			{
				return false;
			}
			IUnit dstUnit = GetUnit(dstUnitID);
			if (null == dstUnit)
			{
				return false;
			}
			dst = dstUnit.AmountFromStandardUnitConverter(src);
			return true;
		}

		/// <summary>
		/// Speed is the length divided by one time unit. For example, 10 km with an hour gives 10
		/// km/h, which is then read in the speed unit. If any ID fails its quantity check, the
		/// method returns false before the casts.
		/// </summary>
		public static bool ConvertFromLengthToSpeed(double lengthAmount, ushort lengthUnitID, ushort timeUnitID, ushort speedUnitID, ref double speedAmount)
		{
			if (!MetricSystem.IsUnitOfQuantity<Length>(MetricSystem.GetUnit(lengthUnitID)))
			{
				return false;
			}
			if (!MetricSystem.IsUnitOfQuantity<Time>(MetricSystem.GetUnit(timeUnitID)))
			{
				return false;
			}
			if (!MetricSystem.IsUnitOfQuantity<Velocity>(MetricSystem.GetUnit(speedUnitID)))
			{
				return false;
			}
			var _lengthUnit = (IUnit<Length>)MetricSystem.GetUnit(lengthUnitID);
			var _timeUnit = (IUnit<Time>)MetricSystem.GetUnit(timeUnitID);
			var _speedUnit = (IUnit<Velocity>)MetricSystem.GetUnit(speedUnitID);

			var speed = default(StandardMeasure<Velocity>);
			ArithmeticOperations.Divide<Velocity, Length, Time>(new Measure<Length>(lengthAmount, _lengthUnit), new Measure<Time>(1, _timeUnit), ref speed);
			speedAmount = speed.GetAmount( _speedUnit );
			return true;
		}

		/// <summary>
		/// Length is the speed times one time unit. For example, 60 km/h with an hour gives 60 km,
		/// which is then read in the length unit. If any ID fails its quantity check, the method
		/// returns false before the casts.
		/// </summary>
		public static bool ConvertFromSpeedToLength(double speedAmount, ushort speedUnitID, ushort timeUnitID, ushort lengthUnitID, ref double lengthAmount)
		{
			if (!MetricSystem.IsUnitOfQuantity<Length>(MetricSystem.GetUnit(lengthUnitID)))
			{
				return false;
			}
			if (!MetricSystem.IsUnitOfQuantity<Time>(MetricSystem.GetUnit(timeUnitID)))
			{
				return false;
			}
			if (!MetricSystem.IsUnitOfQuantity<Velocity>(MetricSystem.GetUnit(speedUnitID)))
			{
				return false;
			}
			var _lengthUnit = (IUnit<Length>)MetricSystem.GetUnit(lengthUnitID);
			var _timeUnit = (IUnit<Time>)MetricSystem.GetUnit(timeUnitID);
			var _speedUnit = (IUnit<Velocity>)MetricSystem.GetUnit(speedUnitID);

			var length = default(StandardMeasure<Length>);
			ArithmeticOperations.Times<Length, Velocity, Time>(new Measure<Velocity>(speedAmount, _speedUnit), new Measure<Time>(1, _timeUnit), ref length);
			lengthAmount = length.GetAmount(_lengthUnit);
			return true;
		}

		/// <summary>
		/// Folder of the executing assembly, where InitWithUnitsXML looks for units.xml.
		/// </summary>
		static string AssemblyDirectory
		{
			get
			{
				return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			}
		}

		static IEnumerable<QuantityAdapter> GetCSUnitsQuantityAdapters()
		{
			return Cureos.Measures.QuantityCollection.Quantities;
		}

		static IEnumerable<QuantityAdapter> GetAQQuantityAdapters()
		{
			return AQQuantityCollection.Quantities;
		}

		/// <summary>
		/// Writes every indexed full name to the debug output.
		/// </summary>
		static void DebugOutputAllUnits()
		{
			foreach (var pair in _unitFullNameToUnit)
			{
				System.Diagnostics.Debug.WriteLine(pair.Key);
			}
		}
		
		/// <summary>
		/// Runs sample lookups and converts 10 inches per hour to km/h, discarding every result.
		/// Its only visible effects are exceptions or what a debugger shows.
		/// </summary>
		public static void DebugDoTest()
		{
			GALRILOR.Metric.Quantities.Length length = default(GALRILOR.Metric.Quantities.Length);
			GALRILOR.Metric.Quantities.Length len = length;
			GetUnitID((IUnit)len.StandardUnit);
			GetUnitID(GALRILOR.Metric.Quantities.Length.KiloMeter);
			GetUnitID(GALRILOR.Metric.Quantities.Time.Hour);

			IUnit temperatureUnit = GALRILOR.Metric.Quantities.Temperature.Celsius;
			IsUnitOfQuantity<Length>(temperatureUnit);

			IUnit lengthUnit = GALRILOR.Metric.Quantities.Length.KiloMeter;
			IsUnitOfQuantity<Length>(lengthUnit);

			double src = 10;
			IUnit srcUnit = GALRILOR.Metric.Quantities.Length.Inch;
			IUnit dstUnit = GALRILOR.Metric.Quantities.Velocity.KiloMeterPerHour;
			IUnit<GALRILOR.Metric.Quantities.Length> _srcUnit = (IUnit<Length>)srcUnit;
			IUnit<GALRILOR.Metric.Quantities.Velocity> _dstUnit = (IUnit<Velocity>)dstUnit;
			StandardMeasure<GALRILOR.Metric.Quantities.Velocity> velocity = default(StandardMeasure<Velocity>);
			ArithmeticOperations.Divide<Velocity, Length, Time>(new Measure<Length>(src, _srcUnit), new Measure<Time>(1, (IUnit<Time>)Time.Hour), ref velocity);
			velocity.GetAmount(_dstUnit);
		}

	}
}
