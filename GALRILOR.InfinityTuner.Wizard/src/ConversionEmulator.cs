/*
 * Records which channels, fields and options a conversion script touches, without reading or
 * writing any real model data. RunScript creates a fresh emulator and passes it to
 * ClearScriptEngine.RunScript under the key "Conversion". Each API method validates its arguments,
 * adds the channel or option name to the Old or New sets, and returns a placeholder: an empty
 * object, an empty string or a zero-filled array. Bad calls do not throw; they append a
 * tab-separated line to the shared error builder, which ErrorLog exposes after the run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GALRILOR.Common;
using GALRILOR.Database;
using Newtonsoft.Json.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{

	////////////////////////////////////////////////
	// Conversion Emulator

	public class ConversionEmulator : IJSConversionAPI
	{
		/// <summary>
		/// Every method's error path and logError write here, and nothing clears it, so ErrorLog
		/// returns all messages from the emulator's lifetime in call order.
		/// </summary>
		StringBuilder _errorLogBuilder = new StringBuilder();


		/// <summary>
		/// All collections are created here so the API methods can add to them without null checks.
		/// </summary>
		public ConversionEmulator()
		{
			log = false;
			copyHistory = false;
			notes = string.Empty;
			NewOptionNames = new HashSet<string>();
			OldOptionNames = new HashSet<string>();
			OldChannelNameFieldsDict = new Dictionary<string, List<string>>();
			NewChannelNameFieldsDict = new Dictionary<string, List<string>>();
			OldChannelNames = new HashSet<string>();
			NewChannelNames = new HashSet<string>();
		}

		public HashSet<string> NewOptionNames { get; private set; }
		public HashSet<string> OldOptionNames { get; private set; }
		public HashSet<string> OldChannelNames { get; private set; }
		public HashSet<string> NewChannelNames { get; private set; }
		/// <summary>
		/// Maps a channel name to each field requested on it in call order. It is a list, so
		/// repeated requests repeat the field: two getOld("A","x") calls give A → [x, x].
		/// </summary>
		public Dictionary<string, List<string>> OldChannelNameFieldsDict { get; private set; }
		public Dictionary<string, List<string>> NewChannelNameFieldsDict { get; private set; }
		public string ErrorLog { get { return _errorLogBuilder.ToString(); } }

		
		public bool log { get; set; }
		public bool copyHistory { get; set; }
		public string notes { get; set; }
		/// <summary>
		/// Write-only. Parses a JSON object whose keys are old channel names and whose values are
		/// sequences of new channel names: {"A":["B","C"]} adds A to OldChannelNames and B and C to
		/// NewChannelNames. Invalid JSON makes JObject.Parse throw.
		/// </summary>
		public string channelMap
		{
			set
			{
				JObject jObj = JObject.Parse(value);
				foreach (var pair in jObj)
				{
					OldChannelNames.Add(pair.Key);
					foreach (var item in pair.Value)
					{
						NewChannelNames.Add(item.ToString());
					}
				}
			}
		}



		/// <summary>
		/// The value is only checked for null and then discarded; only the channel and field are
		/// recorded.
		/// </summary>
		public bool setNew(string channelName, string field, object val)
		{
			if (string.IsNullOrEmpty(channelName) || string.IsNullOrEmpty(field))
			{
				_errorLogBuilder.AppendLine(string.Format("ERROR setNew:\t{0}\t{1}\tchannel name and field cannot be null", channelName, field));
				return false;
			}

			if (val == null)
			{
				_errorLogBuilder.AppendLine(string.Format("ERROR setNew:\t{0}\t{1}\tValue cannot be null", channelName, field));
				return false;
			}

			AddToChannelNameFieldDict(channelName, field, NewChannelNameFieldsDict);
			NewChannelNames.Add(channelName);

			return true;
		}

		public object getNew(string channelName, string field)
		{
			if (string.IsNullOrEmpty(channelName) || string.IsNullOrEmpty(field))
			{
				_errorLogBuilder.AppendLine(string.Format("ERROR getNew:\t{0}\t{1}\tchannel name and field cannot be null", channelName, field));
				return false;
			}

			AddToChannelNameFieldDict(channelName, field, NewChannelNameFieldsDict);
			NewChannelNames.Add(channelName);

			return new object();
		}

		public object getOld(string channelName, string field)
		{
			if (string.IsNullOrEmpty(channelName) || string.IsNullOrEmpty(field))
			{
				_errorLogBuilder.AppendLine(string.Format("ERROR getOld:\t{0}\t{1}\tchannel name and field cannot be null", channelName, field));
				return false;
			}

			AddToChannelNameFieldDict(channelName, field, OldChannelNameFieldsDict);
			OldChannelNames.Add(channelName);
			
			// Reads of value_2D get a 100 by 100 zero table, so a script that indexes or iterates
			// the old table still receives a real array.
			if (string.Equals(field, "value_2D"))
			{
				return new2DArray(100, 100);
			}

			return new object();
		}

		/// <summary>
		/// Records the channel and field on both the old and new side in one call.
		/// </summary>
		public bool copy(string channelName, string field)
		{
			if (string.IsNullOrEmpty(channelName) || string.IsNullOrEmpty(field))
			{
				_errorLogBuilder.AppendLine(string.Format("ERROR copy:\t{0}\t{1}\tchannel name and field cannot be null", channelName, field));
				return false;
			}

			AddToChannelNameFieldDict(channelName, field, OldChannelNameFieldsDict);
			AddToChannelNameFieldDict(channelName, field, NewChannelNameFieldsDict);
			OldChannelNames.Add(channelName);			
			NewChannelNames.Add(channelName);
			
			return true;
		}

		public bool copyOption(string optionName)
		{
			if (string.IsNullOrEmpty(optionName))
			{
				_errorLogBuilder.AppendLine(string.Format("ERROR copyOption:\t{0}\toption name cannot be null", optionName));
				return false;
			}

			// The "(L)" spelling is folded into "Engine Displacement" here and in the other option
			// methods, so both spellings produce a single entry in the option sets.
			if (string.Equals(optionName, "Engine Displacement (L)"))
			{
				optionName = "Engine Displacement";
			}

			OldOptionNames.Add(optionName);
			NewOptionNames.Add(optionName);
			
			return true;
		}

		/// <summary>
		/// Records nothing, so options copied this way appear in neither option set.
		/// </summary>
		public bool copyAllMatchingOptions()
		{
			return true;
		}

		public string getOldOption(string optionName)
		{
			if (string.IsNullOrEmpty(optionName))
			{
				_errorLogBuilder.AppendLine(string.Format("ERROR getOldOption:\t{0}\tchannel name cannot be null", optionName));
				return "";
			}

			if (string.Equals(optionName, "Engine Displacement (L)"))
			{
				optionName = "Engine Displacement";
			}

			OldOptionNames.Add(optionName);

			return "";
		}

		public string getNewOption(string optionName)
		{
			if (string.IsNullOrEmpty(optionName))
			{
				_errorLogBuilder.AppendLine(string.Format("ERROR getNewOption:\t{0}\tchannel name cannot be null", optionName));
				return "";
			}

			if (string.Equals(optionName, "Engine Displacement (L)"))
			{
				optionName = "Engine Displacement";
			}

			NewOptionNames.Add(optionName);

			return "";
		}

		public bool setNewOption(string optionName, string val)
		{
			if (string.IsNullOrEmpty(optionName))
			{
				_errorLogBuilder.AppendLine(string.Format("ERROR setNewOption:\t{0}\tchannel name, value cannot be null", optionName));
				return false;
			}

			if (string.Equals(optionName, "Engine Displacement (L)"))
			{
				optionName = "Engine Displacement";
			}

			NewOptionNames.Add(optionName);

			return true;
		}

		public void logError(string msg)
		{
			_errorLogBuilder.AppendLine(msg);
		}

		/// <summary>
		/// A length of zero or less is logged and replaced by 1, so the script still gets a
		/// one-element zero array; new1DArray(0) yields [0].
		/// </summary>
		public object new1DArray(int length)
		{
			if (length <= 0)
			{
				_errorLogBuilder.AppendLine(string.Format("ERROR new1DArray:\t{0}\t\tArray size must be greater then 0", length));
				length = 1;
			}

			return JSInterop.ConvertSingleArrayToJSArray(new float[length]);
		}

		/// <summary>
		/// If either dimension is zero or negative, both are reset to 1 after logging, so
		/// new2DArray(5, 0) gives a 1×1 table, not 5 columns. Rows form the outer array and columns
		/// the inner one.
		/// </summary>
		public object new2DArray(int numOfColumns, int numOfRows)
		{
			if (numOfColumns <= 0 || numOfRows <= 0)
			{
				_errorLogBuilder.AppendLine(string.Format("ERROR new2DArray:\t{0}\t{1}\tArray dimensions must be greater then 0", numOfColumns, numOfRows));
				numOfColumns = 1;
				numOfRows = 1;
			}

			float[][] vals = new float[numOfRows][];
			for (int i = 0; i < numOfRows; i++)
			{
				vals[i] = new float[numOfColumns];
			}

			return JSInterop.ConvertSingle2DArrayToJSArray(vals);
		}

		/// <summary>
		/// Marks Model_ID on both sides without adding anything to the field dictionaries.
		/// </summary>
		public bool copyString2() 
		{ 
			OldChannelNames.Add("Model_ID");
			NewChannelNames.Add("Model_ID");
			return true;
		}

		public bool copyString3() 
		{ 
			OldChannelNames.Add("Model_ID");
			NewChannelNames.Add("Model_ID");
			return true; 
		}
		
		/// <summary>
		/// A null or empty script throws ArgumentNullException. Otherwise the emulator is returned
		/// after the run, so the caller can read the recorded sets and ErrorLog from it.
		/// </summary>
		public static ConversionEmulator RunScript(string script)
		{
			if (string.IsNullOrEmpty(script))
			{
				throw new ArgumentNullException("script cannot be null");
			}

			ConversionEmulator convEmu = new ConversionEmulator();

			Dictionary<string, object> extraParams = new Dictionary<string, object>();
			extraParams.Add("Conversion", convEmu);

			ClearScriptEngine.RunScript(script, extraParams);

			return convEmu;
		}
		
		/// <summary>
		/// Creates a channel's list on first use, then appends the field, keeping duplicates.
		/// </summary>
		private void AddToChannelNameFieldDict(string channelName, string field, Dictionary<string, List<string>> dict)
		{
			if (!dict.ContainsKey(channelName))
			{
				dict.Add(channelName, new List<string>());
			}

			dict[channelName].Add(field);
		}

	}

	/////////////////////////////////////////////////
	// Inspector

	public class Inspector
	{
		/// <summary>
		/// Forwards the channel name and field to Conversion.GetFromConnectedModel with null as the
		/// third argument and returns its result unchanged.
		/// </summary>
		public object getChannelData(string channelName, string channelField)
		{
			return Conversion.GetFromConnectedModel(channelName, channelField, null);
		}
	}
}
