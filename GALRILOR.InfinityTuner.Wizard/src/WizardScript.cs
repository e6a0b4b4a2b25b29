/*
 * Builds, checks and applies JSON scripts that carry option values for a calibration. A script has
 * a "scope" object that limits which model IDs it applies to, and a "data" object that maps option
 * names to value strings; CreateScript writes the model's current values in that form. Each reader
 * parses the script, checks the scope with CanApplyToModelID and, when "data" is absent, uses the
 * top-level properties instead.
 */
namespace GALRILOR.InfinityTuner.Wizard
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class WizardScript
    {
        public static string CreateScript(string names, IOptionsContainer cal)
        {
            if (string.IsNullOrEmpty(names))
            {
                // Bad input is reported as a plain message string, not JSON, so the return type
                // cannot tell a message from a script.
                return "names is null or empty";
            }

            if (cal == null)
            {
                return "Calibration is null";
            }

            // Only tabs at the two ends are removed; each comma-separated piece is trimmed below.
            // For example, "\tA, B,,C" yields A, B and C, and the empty piece is skipped.
            names = names.Trim('\t');

            var namesArray = names.Split(',');

            // Create base script.
            var scriptObj = new JObject();
            var dataObj = new JObject();
            // The scope is written empty, so the resulting script applies to every model ID.
            scriptObj.Add(new JProperty("scope", new JObject()));
            scriptObj.Add(new JProperty("data", dataObj));

            foreach (var oName in namesArray)
            {
                if (!string.IsNullOrEmpty(oName))
                {
                    var name = oName.Trim();
                    var option = cal.GetOption(name);
                    if (option != null)
                    {
                        // Each option is read from the model first, so the stored string is its
                        // current value. Names the calibration doesn't know are skipped without
                        // error.
                        option.ReadFromModel();
                        dataObj[name] = option.ValueString;
                    }
                }
            }

            return scriptObj.ToString();
        }

        public static void ExecuteScript(string script, IOptionsContainer cal)
        {
            if (string.IsNullOrEmpty(script) || cal == null)
            {
                return;
            }

            var scriptObj = JObject.Parse(script);
            if (!CanApplyToModelID(scriptObj, cal.ModelInfo.ModelID))
            {
                return;
            }

            var datapackObj = (JObject)scriptObj["data"];
            if (datapackObj == null)
            {
                datapackObj = scriptObj;
            }

            foreach (var p in datapackObj.Properties())
            {
                var name = p.Name;
                // Options missing from the calibration are skipped, so a script can be applied in
                // part.
                var valueString = p.Value.Value<string>();
                var option = cal.GetOption(name);
                if (option != null)
                {
                    option.ApplyValueString(valueString);
                }
            }
        }

        public static IEnumerable<ICalibrationOptionBase> CollectionOptionsForCalibration(string script, IOptionsContainer cal)
        {
            var result = new List<ICalibrationOptionBase>();
            if (string.IsNullOrEmpty(script) || cal == null)
            {
                return result;
            }

            var scriptObj = JObject.Parse(script);
            if (!CanApplyToModelID(scriptObj, cal.ModelInfo.ModelID))
            {
                return result;
            }

            var datapackObj = (JObject)scriptObj["data"];
            if (datapackObj == null)
            {
                datapackObj = scriptObj;
            }

            var options = new List<ICalibrationOptionBase>();
            foreach (var p in datapackObj.Properties())
            {
                var name = p.Name;
                var option = cal.GetOption(name);
                if (option == null)
                {
                    // One unknown name returns an empty list, discarding the options already
                    // found.
                    return result;
                }

                options.Add(option);
            }

            result.AddRange(options);
            return result;
        }

        public static bool MatchCalibration(string script, IOptionsContainer cal, out bool isExactMatch)
        {
            isExactMatch = false;

            if (string.IsNullOrEmpty(script) || cal == null)
            {
                return false;
            }

            var scriptObj = JObject.Parse(script);
            if (!CanApplyToModelID(scriptObj, cal.ModelInfo.ModelID))
            {
                return false;
            }

            var dataObj = (JObject)scriptObj["data"];
            if (dataObj == null)
            {
                dataObj = scriptObj;
            }

            bool isExactlyMatched = true;
            // Returns false as soon as an option is missing or cannot compare its value. Otherwise
            // it returns true, and isExactMatch is true only if every option matched. For example,
            // three options with one differing give true and false, and an empty data object gives
            // true with an exact match.
            foreach (var p in dataObj.Properties())
            {
                var name = p.Name;
                var valueString = p.Value.Value<string>();
                var option = cal.GetOption(name);
                if (option == null)
                {
                    return false;
                }

                bool matched;
                if (!option.MatchesValueString(valueString, out matched))
                {
                    return false;
                }

                if (!matched)
                {
                    isExactlyMatched = false;
                }
            }

            isExactMatch = isExactlyMatched;
            return true;
        }

        public static bool CanApplyToCalibration(string script, IOptionsContainer cal)
        {
            if (string.IsNullOrEmpty(script))
            {
                return false;
            }

            if (cal == null)
            {
                return false;
            }

            return CanApplyToModelID(JObject.Parse(script), cal.ModelInfo.ModelID);
        }

        internal static bool CanApplyToModelID(JObject scriptObject, string modelID)
        {
            if (scriptObject == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(modelID))
            {
                return false;
            }

            // No scope, or a scope with neither a non-empty "only" nor a non-empty "except" list,
            // applies to every model. A scope with both lists non-empty applies to none.
            var scopeObj = scriptObject["scope"];
            if (scopeObj == null)
            {
                return true;
            }

            bool isOnlyValid = scopeObj["only"] != null && scopeObj["only"].HasValues;
            bool isExceptValid = scopeObj["except"] != null && scopeObj["except"].HasValues;
            if (isOnlyValid && isExceptValid)
            {
                return false;
            }

            if (!isOnlyValid && !isExceptValid)
            {
                return true;
            }

            if (isExceptValid)
            {
                var exceptScopes = scopeObj["except"].Values<string>().ToArray();
                // With "except", the ID must fall under none of the listed scopes; with "only", it
                // must fall under at least one.
                return exceptScopes.All(s => !ModelInfo.ScopeStringIncludesModelID(s, modelID));
            }
            else
            {
                var onlyScopes = scopeObj["only"].Values<string>().ToArray();
                return onlyScopes.Any(s => ModelInfo.ScopeStringIncludesModelID(s, modelID));
            }
        }
    }
}
