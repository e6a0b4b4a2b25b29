/*
 * Rebuilds a dictionary from the "noop_mapping" object of a JSON root. Each property name becomes
 * a key, and the first property of each of its children adds an (output name, integer) pair to
 * that key's list. Properties are handled in parallel, so additions lock the dictionary and the
 * order of the lists is not fixed.
 */
using System.Collections.Generic;

namespace GALRILOR.InfinityTuner.Wizard
{
	#region Using declarations
	using System;
	using System.Threading.Tasks;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	#endregion
	
	public static class WizardMappingParser
	{
		public static void SetupNoopMapping(JToken rootToken, Dictionary<string, List<Tuple<string, int>>> noOpDict)
		{
			// The dictionary is emptied even when the section is absent.
			noOpDict.Clear();
			if (null == rootToken["noop_mapping"])
			{
				return;
			}

			Parallel.ForEach(rootToken["noop_mapping"], (token) =>
				{
					var jProperty = token as JProperty;
					if (null == jProperty)
					{
						return;
					}

					var noopName = jProperty.Name;
					foreach(var outItem in jProperty.Values())
					{
						var mapping = outItem.First as JProperty;
						if (null == mapping)
						{
							continue;
						}
						var outputName = mapping.Name;
						var dut = (int)mapping.Value;
						lock (noOpDict)
						{
							if (!noOpDict.ContainsKey(noopName))
							{
								noOpDict.Add(noopName, new List<Tuple<string, int>>());
							}
							noOpDict[noopName].Add(Tuple.Create(outputName, dut));
						}

					}
				});
		}
	}
}
