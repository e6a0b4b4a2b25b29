/*
 * Splits a model ID string into its parts, finds the matching .itwiz JSON file and reads from it
 * the wizard pages, channel definitions, pin-out and UI definitions. The constructor parses the ID
 * with the named-group regex built by ModelIDRegexPattern and searches the resources folder for
 * the .itwiz file whose name equals the legacy ID or the ID. ReadITWizFile must run before the
 * page order, channel, pin-out, UI definition and whitelist members hold any file data. Static
 * helpers check IDs, turn listed legacy IDs into full-form IDs and match IDs against wildcard
 * scope strings. ChannelDef wraps one entry of the file's model channel list and classifies it by
 * its type string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Collections.ObjectModel;
using GALRILOR.Common;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class ModelInfo
    {
        #region Public & Protected

        #region Static Data
        /// <summary>
        /// Runs once, before the type is first used. The SUPPORTED_LEGACY_MODEL_ID_DICT initializer
        /// runs before this body even though it is declared further down, so every Add has a
        /// dictionary to fill. A key listed twice would throw here and leave the type unusable.
        /// </summary>
        static ModelInfo()
        {
            // Each key is matched exactly and case-sensitively by IsLegacyModelID, and each value
            // is what UpdateModelID returns for that key; only IDs that match ModelIDRegexPattern
            // get through the constructor.
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("4.1501.05.1.1.92.6", "4.92-6023.7101-6.1.4.4.9100-E1.0.0.0");
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("4.4501.12.0.1.92.2", "10.92-6432.7100-2.1.4.4.9100-E1.0.0.0");
            
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("8.1501.05.1.1.87.3", "8.87-6023.7101-3.1.8.8.9100-E1.0.0.0");
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("8.1501.05.1.1.88.1", "8.88-6023.7101-1.1.8.8.9100-E1.0.0.0");
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("8.1501.05.1.1.89.1", "8.89-6023.7101-1.1.8.8.9100-E1.0.0.0");
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("8.1501.05.1.1.90.5", "8.90-6292.7101-5.1.8.8.9100-E1.0.0.0");
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("8.1501.05.1.1.92.3", "8.92-6467.7101-3.1.8.8.9100-E1.0.0.0");
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("08.5001.05.1.1.92.4", "8.92-6472.3510-1.3.8.8.9105-E1.0.0.0");
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("8.7001.15.1.1.92.6", "8.92-6518.3520-1.3.8.8.9105-E1.0.0.0");

            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("10.1501.05.1.1.87.2", "10.87-6023.7100-2.1.10.10.9100-E1.0.0.0");
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("10.1501.05.1.1.87.3", "10.87-6023.7100-3.1.10.10.9100-E1.0.0.0");
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("10.1501.05.1.1.89.2", "10.89-6023.7100-2.1.10.10.9100-E1.0.0.0");
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("10.1501.05.1.1.89.3", "10.89-6023.7100-3.1.10.10.9100-E1.0.0.0");
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("10.1501.05.1.1.89.4", "10.89-6023.7100-4.1.10.10.9100-E1.0.0.0");
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("10.1501.05.1.1.90.1", "10.90-6023.7100-1.1.10.10.9100-E1.0.0.0");
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("10.1501.05.1.1.90.2", "10.90-6023.7100-2.1.10.10.9100-E1.0.0.0");
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("10.1501.05.1.1.90.3", "10.90-6023.7100-3.1.10.10.9100-E1.0.0.0");
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("10.1501.05.1.1.90.4", "10.90-6023.7100-4.1.10.10.9100-E1.0.0.0"); 
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("10.1501.05.1.1.90.5", "10.90-6292.7100-5.1.10.10.9100-E1.0.0.0");
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("10.1501.05.1.1.92.1", "10.92-6432.7100-1.1.10.10.9100-E1.0.0.0");
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("10.1501.05.1.1.92.3", "10.92-6467.7100-1.1.10.10.9100-E1.0.0.0");
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("10.5001.05.1.1.92.4", "10.92-6472.3510-1.3.10.10.9105-E1.0.0.0");
            SUPPORTED_LEGACY_MODEL_ID_DICT.Add("10.7001.15.1.1.92.6", "10.92-6518.3520-1.3.10.10.9105-E1.0.0.0");
        }

        /// <summary>
        /// Model-specific section of the wizard file used in the wizard.
        /// </summary>
        private List<JToken> _wizardDefs = new List<JToken>();

        /// <summary>
        /// Model-specific section of the UI Definition file used in the UI.
        /// </summary>
        private Dictionary<string, JToken> _uiDefScriptDict = new Dictionary<string, JToken>();

        /// <summary>
        /// All cam/crank pin names in the dataset and their corresponding numbers
        /// </summary>
        private BiDictionaryOneToOne<string, Byte> _camCrankPinNameNumberDict = new BiDictionaryOneToOne<string, Byte>();

        /// <summary>
        /// Channel mux inputs: Content[ChannelName][InputNumber] = InputName
        /// </summary>
        private Dictionary<string, BiDictionaryOneToOne<Byte, string>> _elChannelInputsDict = new Dictionary<string, BiDictionaryOneToOne<byte, string>>();

        /// <summary>
        /// To set noop wire properly, we mute special channels from Improf and
        /// set them back later. Muted channels will be stored in dictionary as
        /// key value pair: {Channel Name, List(Pair(Replaced Channel Name,  Noop index target))}.
        /// </summary>
        private Dictionary<string, List<Tuple<string, int>>> _noOpDict = new Dictionary<string, List<Tuple<string, int>>>();

        /// <summary>
        /// Holds every page name from the file's use_wizard_definitions, in file order and across
        /// all groups; ReadITWizFile clears and refills it, so it stays empty until the first read.
        /// </summary>
        public List<string> WizardPageDisplayOrder = new List<string>();

        /// <summary>
        /// List of: {Group Name}, where {Group Name} defines name of group shown
        /// on light-green top bars and order appears it display order.
        /// </summary>
        public List<string> WizardGroupDisplayOrder = new List<string>();

        /// <summary>
        /// Parses id and takes an optional legacy ID separately. When the legacy ID is non-empty,
        /// it alone decides which .itwiz file is picked, while the regex split always works on id.
        /// An id that does not fit ModelIDRegexPattern throws InvalidOperationException, so an ID
        /// in the legacy form needs UpdateModelID first if it does not fit.
        /// </summary>
        public ModelInfo(string id, string legacyModelID)
        {
            ModelID = id;
            LegacyModelID = legacyModelID;

            // When the resources folder is empty or unset, no search is made and ITWizPath stays
            // null, which HasMatchingITWizFile reports as false.
            string folderPath = WizardManager.GetInstance().ResourcesFolder;
            if (!string.IsNullOrEmpty(folderPath))
            {
                // Only the top level of the folder is searched, and the first file whose name
                // without extension equals the chosen ID, ignoring case, wins; a path error from
                // the comparison comes out of here as InvalidDataException.
                ITWizPath = Directory.EnumerateFiles(folderPath, "*.itwiz", SearchOption.TopDirectoryOnly).FirstOrDefault(
                            path => MatchesFileName(path));
            }

            // Worked example with a made-up ID: TA2.7.12-3456.3950-2.1.8.8.1234-B1 gives
            // SpecSeries TA2, MarketingType 7, FWVersion 12, FWRevision 3456, AppPartNumber 3950,
            // ModelRevision 2, ModelLevel 1, MaxInjectors 8, MaxCoils 8, PCBPartNumber 1234 and
            // PCBRevision B1.
            var match = new Regex(ModelIDRegexPattern()).Match(ModelID);
            if (!match.Success)
            {
                throw new InvalidOperationException(string.Format(@"Model id ({0}) is invalid, validate it first.", ModelID));
            }

            // The spec series prefix is optional. An ID without one, such as
            // 7.12-3456.3950-2.1.8.8.1234-B1, leaves the group unmatched, so SpecSeriesName
            // becomes empty, never null.
            if (match.Groups[MODEL_ID_GROUP_SPEC_SERIES].Success)
            {
                SpecSeriesName = match.Groups[MODEL_ID_GROUP_SPEC_SERIES].Value;
            }
            else
            {
                SpecSeriesName = string.Empty;
            }

            MarketingType = match.Groups[MODEL_ID_GROUP_MARKETING_TYPE].Value;
            // These conversions cannot overflow on a matched ID: each numeric group holds at most
            // four digits, and MaxInjectors and MaxCoils hold at most two, which fit in a Byte.
            FWVersion = Convert.ToUInt32(match.Groups[MODEL_ID_GROUP_FWVERSION].Value);
            FWRevision = Convert.ToUInt32(match.Groups[MODEL_ID_GROUP_FWREVISION].Value);
            AppPartNumber = Convert.ToUInt32(match.Groups[MODEL_ID_GROUP_APPPARTNUMBER].Value);
            ModelRevision = Convert.ToUInt32(match.Groups[MODEL_ID_GROUP_MODELREVISION].Value);
            ModelLevel = Convert.ToUInt32(match.Groups[MODEL_ID_GROUP_MODELLEVEL].Value);
            MaxInjectors = Convert.ToByte(match.Groups[MODEL_ID_GROUP_MAXINJECTORS].Value);
            MaxCoils = Convert.ToByte(match.Groups[MODEL_ID_GROUP_MAXCOILS].Value);
            PCBPartNumber = Convert.ToUInt32(match.Groups[MODEL_ID_GROUP_PCBPARTNUMBER].Value);
            PCBRevision = match.Groups[MODEL_ID_GROUP_PCBREVISION].Value;
        }
       
        #region Model Id
        public string ModelID
        {
            get;
            private set;
        }

        public string LegacyModelID
        {
            get;
            private set;
        }

        public string CurrentModelDescription { get; set; }

        public string SpecSeriesName
        {
            get;
            private set;
        }
        
        public string MarketingType
        {
            get;
            private set;
        }

        public UInt32 FWVersion
        {
            get;
            private set;
        }

        public UInt32 FWRevision
        {
            get;
            private set;
        }

        public UInt32 AppPartNumber
        {
            get;
            private set;
        }

        public UInt32 ModelRevision
        {
            get;
            private set;
        }

        public UInt32 ModelLevel
        {
            get;
            private set;
        }

        public Byte MaxInjectors
        {
            get;
            private set;
        }

        public Byte MaxCoils
        {
            get;
            private set;
        }

        public UInt32 PCBPartNumber
        {
            get;
            private set;
        }

        public string PCBRevision
        {
            get;
            private set;
        }
        #endregion

        /// <summary>
        /// Null until ReadITWizFile runs. Each read builds a new dictionary keyed by channel name,
        /// so references taken earlier keep the old contents.
        /// </summary>
        public Dictionary<string, ChannelDef> ChannelDefs
        {
            get;
            private set;
        }

        /// <summary>
        /// Null until a read, and also after reading a file whose itwizh section has no use_pinout
        /// entry.
        /// </summary>
        public JArray PinOut
        {
            get;
            private set;
        }

        public string ITWizPath
        {
            get;
            private set;
        }

        public BiDictionaryOneToOne<string, Byte> CamCrankPinNameNumberDict
        {
            get
            {
                // Returns the live instance, so callers see each refill made by
                // UpdateCamCrankPinNameNumberDictFromModel.
                return _camCrankPinNameNumberDict;
            }
        }

        /// <summary>
        /// For each channel inputs dict, key is index and value is channel name.
        /// This dictionary is used to get mux channel used inputs.
        /// </summary>
        public Dictionary<string, BiDictionaryOneToOne<Byte, string>> ChannelInputsDict
        {
            get
            {
                // Only channels with at least one input other than --- get a key here, so a
                // missing key means the channel lists no such input.
                return _elChannelInputsDict;
            }
        }

        public Dictionary<string, List<Tuple<string, int>>> NoOpReplacementDict
        {
            get
            {
                // This is the same instance that ReadITWizFile passes to
                // WizardMappingParser.SetupNoopMapping.
                return _noOpDict;
            }
        }

        /// <summary>
        /// Starts empty and is replaced only when a read finds modifyChannelWhitelist, so reading a
        /// file without that key keeps whatever an earlier read loaded.
        /// </summary>
        private ReadOnlyCollection<string> _modifyChannelWhitelist = new ReadOnlyCollection<string>(new List<string>());
        public IEnumerable<string> ModifyChannelWhitelist { get { return _modifyChannelWhitelist; } }
        /// <summary>
        /// True only when the spec series is exactly TA2, compared case-sensitively; IDs without a
        /// spec series give false.
        /// </summary>
        public bool ShouldUseModifyChannelWhitelist {
            get { return string.Equals(SpecSeriesName, SPEC_SERIES_NAME_TA2); } 
        }
      
        /// <summary>
        /// The "itwizm" section of an .itwiz file
        /// </summary>
        public JToken ITWizm { get; private set; }

        /// <summary>
        /// All the wizards used by a given model, and their paths and info.
        /// </summary>
        public IEnumerable<JToken> WizardDefs
        {
            get
            {
                return _wizardDefs;
            }
        }

        public bool HasMatchingITWizFile
        {
            get
            {
                // Checks the disk on every call, so it turns false if the file is removed after
                // construction.
                return !string.IsNullOrEmpty(ITWizPath) && File.Exists(ITWizPath);
            }
        }

        #region Specification Data: ConnectorType, ModelLevelExplained, IsDiagnosticsModel, IsMarineModel

        public string ConnectorType
        {
            get
            {
                // Exact, case-sensitive tests on MarketingType: 12 gives Zuma, 4 gives Venice, 8H
                // or 8h gives Venice, 3 gives Havasu, and an unlisted value such as 9 or 8X gives
                // an empty string; plain 8 is caught by this first test.
                if (MarketingType == "7"
                    || MarketingType == "12"
                    || MarketingType == "10"
                    || MarketingType == "8")
                {
                    return "Zuma";
                }
               
                if (MarketingType == "5"
                    || MarketingType == "4"
                    || MarketingType == "6"
                    || MarketingType == "8H"
                    || MarketingType == "8h"
                    )
                {
                    return "Venice";
                }

                if (MarketingType == "3")
                {
                    return "Havasu";
                }

                return string.Empty;
            }
        }

        public string ModelLevelExplained
        {
            get
            {
                // The regex allows one digit here, so levels 4 to 9 fall through and come back as
                // the digit itself, for example 5 gives "5".
                switch (ModelLevel)
                {
                    case 0:
                        return @"Diagnostics only";
                    case 1:
                        return @"Basic engine functions";
                    case 2:
                        return @"Advanced engine functions";
                    case 3:
                        return @"Application-specific (PnP)";
                }

                return ModelLevel.ToString();
            }
        }

        public bool IsDiagnosticsModel
        {
            get
            {
                return ModelLevel == 0;
            }
        }

        public bool IsMarineModel
        {
            get
            {
                // True when AppPartNumber is one of the four values in APP_PART_NUMBERS_MARINE.
                return APP_PART_NUMBERS_MARINE.Contains(AppPartNumber);
            }
        }
        #endregion

        /// <summary>
        /// Reads the whole file at ITWizPath into one JObject and rebuilds the page order, channel,
        /// pin-out, no-op, wizard and UI definition data from it. Any exception is caught and
        /// turned into false, with the exception text in failureReason. That includes a null
        /// ITWizPath, a missing required section, and a repeated page or wizard name. Lists cleared
        /// before the failing step stay cleared or are left partly refilled.
        /// </summary>
        public bool ReadITWizFile(out string failureReason)
        {
            failureReason = string.Empty;

            try
            {
                JObject jsonDef = JObject.Parse(File.ReadAllText(ITWizPath));

                // Display order of WizardPages
                WizardPageDisplayOrder.Clear();

                // Display group order
                WizardGroupDisplayOrder.Clear();
                // The page-to-group map is cleared together with the two order lists, so
                // GetGroupIndexFromWizardPageName cannot resolve a page from an earlier file.
                _wizardPageNameToGroupName.Clear();

                // This contains all the necessary model and firmware descriptions
                JToken itwizh = jsonDef["itwizh"];
                // use_wizard_definitions comes in two shapes. A plain array of page names puts
                // every page in one group named Setup. An object has group names as property
                // names, each listing its own pages. The key is required: if it is missing, the
                // else branch iterates null and the read fails.
                if (itwizh["use_wizard_definitions"] is JArray)
                {
                    string groupName = "Setup";
                    WizardGroupDisplayOrder.Add(groupName);
                    foreach (JToken wizardPageToken in itwizh["use_wizard_definitions"])
                    {
                        string wizardPageName = (string)wizardPageToken;
                        WizardPageDisplayOrder.Add(wizardPageName);
                        // A page name listed twice, even under different groups, throws on Add and
                        // fails the whole read.
                        _wizardPageNameToGroupName.Add(wizardPageName, groupName);
                    }
                }
                else
                {
                    foreach (JToken groupToken in itwizh["use_wizard_definitions"])
                    {
                        // Iterating a JObject yields its properties in file order, so the cast
                        // gives the group name, and its position becomes the group's index.
                        string groupName = ((JProperty)groupToken).Name;
                        WizardGroupDisplayOrder.Add(groupName);

                        foreach (JToken wizardPageToken in groupToken.Values())
                        {
                            string wizardPageName = (string)wizardPageToken;
                            WizardPageDisplayOrder.Add(wizardPageName);
                            _wizardPageNameToGroupName.Add(wizardPageName, groupName);
                        }
                    }
                }

                JToken pinoutToken = itwizh["use_pinout"];
                // The cast throws when pinout is present but is not an array, and that fails the
                // read.
                PinOut = pinoutToken == null ? null : (JArray)pinoutToken["pinout"];

                JToken itwizm = jsonDef["itwizm"];
                ChannelDefs = new Dictionary<string, ChannelDef>();
                _elChannelInputsDict.Clear();

                // Each property of model_channels is one channel; ChannelDef reads its name, type
                // and numbered inputs.
                foreach (JProperty itwizmToken in itwizm["model_channels"])
                {
                    ChannelDef channelDef = new ChannelDef(itwizmToken);
                    string channelName = channelDef.Name;
                    ChannelDefs.Add(channelName, channelDef);

                    foreach (KeyValuePair<Byte, string> pair in channelDef.Inputs)
                    {
                        Byte iInputIndex = pair.Key;
                        string sName = pair.Value;

                        if (!String.Equals(sName, "---")) // No input device
                        {
                            // The per-channel entry is created lazily, so a channel with no
                            // inputs, or with only --- inputs, gets no key at all.
                            if (!_elChannelInputsDict.ContainsKey(channelName))
                            {
                                _elChannelInputsDict.Add(channelName, new BiDictionaryOneToOne<Byte, string>());
                            }

                            // Multiplexor and limiter channels go through TryAdd, and every other
                            // type uses Add, so whatever Add does with a repeated index or name
                            // reaches the catch below.
                            if (channelDef.IsMultiplexor || channelDef.IsLimiter)
                            {
                                _elChannelInputsDict[channelName].TryAdd(iInputIndex, sName);
                            }
                            else
                            {
                                _elChannelInputsDict[channelName].Add(iInputIndex, sName);
                            }
                        }
                    }
                }

                // To set noop wire properly.
                WizardMappingParser.SetupNoopMapping(itwizm, _noOpDict);

                // Assigned only after the channels and the no-op mapping were built without an
                // exception.
                ITWizm = itwizm;

                _wizardDefs.Clear();
                // itwizds is required: without it, foreach meets null and the read fails. Entries
                // with no values, such as an empty object, are dropped.
                foreach (JToken wizardPage in jsonDef["itwizds"])
                {
                    if (!wizardPage.HasValues)
                    {
                        continue;
                    }

                    _wizardDefs.Add(wizardPage);
                }

                _uiDefScriptDict.Clear();
                // When itwizuis is absent, the wizard definitions in itwizds double as the UI
                // definitions. Either way, each kept entry needs a name that is unique within the
                // list, or Add throws and the read fails.
                if (jsonDef["itwizuis"] != null)
                {
                    foreach (JToken wizardPage in jsonDef["itwizuis"])
                    {
                        if (!wizardPage.HasValues)
                        {
                            continue;
                        }
                        _uiDefScriptDict.Add((string)wizardPage["name"], wizardPage);
                    }
                }
                else
                {
                    foreach (JToken wizardPage in jsonDef["itwizds"])
                    {
                        if (!wizardPage.HasValues)
                        {
                            continue;
                        }
                        _uiDefScriptDict.Add((string)wizardPage["name"], wizardPage);
                    }
                }

                // Read the modify channel whitelist 
                if (jsonDef["modifyChannelWhitelist"] != null)
                {
                    // The string is passed through EngineInfo.GetEngineInfoBase64, and the result
                    // must parse as a JSON array of strings; only then is the whitelist replaced.
                    var base64str = EngineInfo.GetEngineInfoBase64((string)jsonDef["modifyChannelWhitelist"]);
                    var listHidden = JArray.Parse(base64str);
                    var list = listHidden.ToObject<List<string>>();
                    _modifyChannelWhitelist = new ReadOnlyCollection<string>(list);
                }

            }
            catch (Exception exc)
            {
                // Returning false with the full exception text, stack trace included, is the only
                // failure signal; nothing is rethrown.
                failureReason = string.Format("read external file fails:\n\n{0}", exc.ToString());
                return false;
            }

            return true;
        }
      
        /// <summary>
        /// Returns the JSON define section for the wizard with the given "name" property.
        /// </summary>
        /// <param name="wizardName">The "name" property of the wizard - matches its name in the define file</param>
        /// <returns></returns>
        public JToken GetUIDefinitionContent(string wizardName)
        {
            if (string.IsNullOrEmpty(wizardName))
            {
                return null;
            }

            JToken result = null;
            // Null also comes back for every name before ReadITWizFile has filled the dictionary.
            // It also comes back for a name that differs only in case, since the dictionary
            // compares keys ordinally.
            if (!_uiDefScriptDict.TryGetValue(wizardName, out result))
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Gets any explanation, as defined in the wizards "explain" tag.
        /// </summary>
        /// <param name="wizardName"></param>
        /// <returns></returns>
        public string GetUIExplanation(string wizardName)
        {
            // Returns an empty string rather than null when the wizard has no UI definition.
            JToken uiDefinition = GetUIDefinitionContent(wizardName);
            if (uiDefinition != null)
            {
                return WizardDefinitionParser.GetExplanation(uiDefinition);
            }

            return string.Empty;
        }

        public bool UsePredefinedUI(string wizardName)
        {
            JToken uiDefinition = GetUIDefinitionContent(wizardName);
            // False when there is no definition or no use_predefined_ui key; only a present value
            // that converts to true gives true.
            return (uiDefinition != null)
                && (uiDefinition["use_predefined_ui"] != null)
                && (bool)uiDefinition["use_predefined_ui"];
        }

        public string GetHelpTopicIDFromWizardName(string wizardName)
        {
            if (string.IsNullOrEmpty(wizardName))
            {
                return null;
            }

            JToken uiDefinition = GetUIDefinitionContent(wizardName);
            if ((uiDefinition != null) && (uiDefinition["help_topic_id"] != null))
            {
                return (string)uiDefinition["help_topic_id"];
            }

            // This fallback runs when no help_topic_id is given: parentheses become spaces, spaces
            // become underscores, and the result is lower-cased with the current culture. For
            // example, Rev Limit (2 Step) turns into rev_limit__2_step_, where the doubled and
            // trailing underscores come from the replaced parentheses.
            return wizardName
                .Replace('(', ' ')
                .Replace(')', ' ')
                .Replace(' ', '_')
                .ToLower();
        }

        public bool MatchesFileName(string filePath)
        {
            // A non-empty LegacyModelID takes priority, so a model built with one is never matched
            // by its full-form ID.
            if (string.IsNullOrEmpty(LegacyModelID))
            {
                return FileNameMatchesModelID(filePath, ModelID);
            }

            return FileNameMatchesModelID(filePath, LegacyModelID);
        }

        public int GetGroupIndexFromWizardPageName(string wizardPageName)
        {
            // Throws KeyNotFoundException for a page that ReadITWizFile did not load. With the
            // flat-array form, every page maps to Setup and gets index 0; with groups, a page
            // under the second group gets 1.
            return WizardGroupDisplayOrder.IndexOf(_wizardPageNameToGroupName[wizardPageName]);
        }

        public bool UpdateCamCrankPinNameNumberDictFromModel(out string failureReason)
        {
            // Reads the cam and crank pin names and numbers into a fresh dictionary first. A
            // failed read returns false with a resource message and leaves the current contents
            // untouched; only on success is the shared dictionary cleared and refilled.
            failureReason = string.Empty;

            Dictionary<string, Byte> dict = new Dictionary<string, Byte>();
            if (!ELGenericItem.GetCamCrankPinNameAndNumber(ref dict))
            {
                failureReason = Resources.MessageBoxTextCannotReadFromECUFMT;
                return false;
            }

            _camCrankPinNameNumberDict.Clear();
            foreach (var pinNameAndNumberPair in dict)
            {
                _camCrankPinNameNumberDict.Add(pinNameAndNumberPair.Key, pinNameAndNumberPair.Value);
            }

            return true;
        }
        #endregion

        #region Static/Utility

        /// <summary>
        /// Compares the whole file name without extension to the ID, ignoring case, so abc.itwiz
        /// matches ABC but abc_v2.itwiz does not. Null or empty inputs give false. Any exception
        /// from path handling is rethrown as InvalidDataException naming the path, with the
        /// original as the inner exception.
        /// </summary>
        static bool FileNameMatchesModelID(string filePath, string modelID)
        {
            try
            {
                if (string.IsNullOrEmpty(filePath))
                {
                    return false;
                }

                if (string.IsNullOrEmpty(modelID))
                {
                    return false;
                }

                return string.Equals(modelID, Path.GetFileNameWithoutExtension(filePath), StringComparison.InvariantCultureIgnoreCase);
            }
            catch (Exception exc)
            {
                throw new InvalidDataException(string.Format("Error when reading:\n {0}\n", filePath), exc);
            }
        }
        #endregion

        /// <summary>
        /// Model IDs are legacy if their format doesn't support full Model ID pattern,
        /// because they was release before this Model ID pattern is designed, and their
        /// file name match the legacy Model ID too.
        /// </summary>
        /// <param name="modelID">Model ID</param>
        /// <returns></returns>
        public static bool IsLegacyModelID(string modelID)
        {
            if (string.IsNullOrEmpty(modelID))
            {
                return false;
            }

            // Exact, case-sensitive lookup of the keys added in the static constructor.
            return SUPPORTED_LEGACY_MODEL_ID_DICT.ContainsKey(modelID);
        }

        public static string ModelIDRegexPattern()
        {
            // Builds the full pattern with every sub-pattern at its default, named group included.
            return ModelIDRegexPattern(
                MODEL_ID_SPEC_SERIES_SUB_PATTERN,
                MODEL_ID_FWVERSION_SUB_PATTERN,
                MODEL_ID_FWREVISION_SUB_PATTERN,
                MODEL_ID_APPPARTNUMBER_SUB_PATTERN,
                MODEL_ID_MODELREVISION_SUB_PATTERN);
        }

        public static string ModelIDRegexPattern(
            string specSeriesSubPattern,
            string fwVersionSubPattern,
            string fwRevisionSubPattern,
            string appPartNumberSubPattern,
            string modelRevisionSubPattern)
        {
            // Doubled braces survive string.Format as the quantifiers {1,2} and {4}. The spec
            // series and its dot are optional. The pattern is anchored only at the start, so
            // matching ignores any text after the PCB revision.
            return string.Format(
                @"^({0}\.)?(?'MarketingType'\d{{1,2}}[A-Za-z]?)\.{1}-{2}\.{3}-{4}\.(?'ModelLevel'\d)\.(?'MaxInjectors'\d{{1,2}})\.(?'MaxCoils'\d{{1,2}})\.(?'PCBPartNumber'\d{{4}})-(?'PCBRevision'[A-Za-z]\d)",
                specSeriesSubPattern,
                fwVersionSubPattern,
                fwRevisionSubPattern,
                appPartNumberSubPattern,
                modelRevisionSubPattern);
        }

        public static bool IsValidModelID(string modelID)
        {
            if (string.IsNullOrEmpty(modelID))
            {
                return false;
            }

            // A legacy ID is accepted by the dictionary alone, whether or not it fits the pattern.
            return IsLegacyModelID(modelID) || MatchModelID(modelID, ModelIDRegexPattern());
        }

        public static bool MatchModelID(string modelID, string regexPattern)
        {
            // IsMatch adds no anchors, so the result depends on those inside regexPattern; the
            // patterns built here start with ^ and have no end anchor.
            return Regex.IsMatch(modelID, regexPattern, RegexOptions.CultureInvariant);
        }

        /// <summary>
        /// Scope string e.g. *-*.3950-* means scope for all firmware versions
        /// and firmware revisions of model which has component part number
        /// 3950.
        /// </summary>
        /// <param name="scopeString"></param>
        /// <param name="modelID"></param>
        /// <returns></returns>
        public static bool ScopeStringIncludesModelID(string scopeString, string modelID)
        {
            return MatchModelID(modelID, ScopeStringToModelIDPattern(scopeString));
        }

        public static string UpdateModelID(string modelIDFromModel)
        {
            // Throws ArgumentException for an invalid ID. A valid full-form ID is returned as is,
            // and a listed legacy ID is mapped to its value in SUPPORTED_LEGACY_MODEL_ID_DICT.
            if (!IsValidModelID(modelIDFromModel))
            {
                throw new System.ArgumentException(string.Format(@"{0} is not a valid model id", modelIDFromModel));
            }

            if (!IsLegacyModelID(modelIDFromModel))
            {
                return modelIDFromModel;
            }

            return SUPPORTED_LEGACY_MODEL_ID_DICT[modelIDFromModel];
        }
        #endregion

        #region Internal/Private

        /// <summary>
        /// The constructor and ScopeStringToModelIDPattern read groups by these names. Each must
        /// equal a group name in the pattern or a sub-pattern, or the lookup gets an unmatched
        /// group with an empty value.
        /// </summary>
        const string MODEL_ID_GROUP_SPEC_SERIES = @"SpecSeries";
        const string MODEL_ID_GROUP_MARKETING_TYPE = @"MarketingType";
        const string MODEL_ID_GROUP_FWVERSION = @"FWVersion";
        const string MODEL_ID_GROUP_FWREVISION = @"FWRevision";
        const string MODEL_ID_GROUP_APPPARTNUMBER = @"AppPartNumber";
        const string MODEL_ID_GROUP_MODELREVISION = @"ModelRevision";
        const string MODEL_ID_GROUP_MODELLEVEL = @"ModelLevel";
        const string MODEL_ID_GROUP_MAXINJECTORS = @"MaxInjectors";
        const string MODEL_ID_GROUP_MAXCOILS = @"MaxCoils";
        const string MODEL_ID_GROUP_PCBPARTNUMBER = @"PCBPartNumber";
        const string MODEL_ID_GROUP_PCBREVISION = @"PCBRevision";

        public static readonly UInt32 APP_PART_NUMBER_TORDEREX = 3810;

        private static readonly UInt32[] APP_PART_NUMBERS_MARINE = 
        {
            3950,
            3951,
            3952,
            3953
        };

        public static readonly string SPEC_SERIES_NAME_TA2 = @"TA2";

        static readonly Dictionary<string, string> SUPPORTED_LEGACY_MODEL_ID_DICT = new Dictionary<string, string>();

        /// <summary>
        /// Default sub-patterns. Their widths bound the parsed numbers, and each one is reused when
        /// a scope string has * in its position.
        /// </summary>
        const string MODEL_ID_SPEC_SERIES_SUB_PATTERN = @"(?'SpecSeries'[a-zA-Z0-9]+)";
        const string MODEL_ID_FWVERSION_SUB_PATTERN = @"(?'FWVersion'\d{2})";
        const string MODEL_ID_FWREVISION_SUB_PATTERN = @"(?'FWRevision'\d{4})";
        const string MODEL_ID_APPPARTNUMBER_SUB_PATTERN = @"(?'AppPartNumber'\d{4})";
        const string MODEL_ID_MODELREVISION_SUB_PATTERN = @"(?'ModelRevision'\d{1,2})";

        /// <summary>
        /// Splits a scope such as *-*.3950-* at its dash, dot and dash into FWVersion *, FWRevision
        /// *, AppPartNumber 3950 and ModelRevision *, then swaps each * for the default
        /// sub-pattern. Non-* parts go in as unescaped regex text without a named group, so 3950
        /// only matches that literal part number. The spec series stays optional in the result, and
        /// a null or empty scope throws ArgumentNullException.
        /// </summary>
        static string ScopeStringToModelIDPattern(string scope)
        {
            if (string.IsNullOrEmpty(scope))
            {
                throw new ArgumentNullException(@"scope");
            }

            // The four parts may hold any characters; a scope without the dash, dot, dash sequence
            // throws InvalidOperationException.
            var match = new Regex(@"^(?'FWVersion'.+)-(?'FWRevision'.+)\.(?'AppPartNumber'.+)-(?'ModelRevision'.+)").Match(scope);
            if (!match.Success)
            {
                throw new InvalidOperationException(string.Format(@"Scope ({0}) is invalid, validate it first.", scope));
            }

            string fwVersionSubPattern = match.Groups[MODEL_ID_GROUP_FWVERSION].Value;
            if (string.Equals(fwVersionSubPattern, @"*"))
            {
                fwVersionSubPattern = MODEL_ID_FWVERSION_SUB_PATTERN;
            }

            string fwRevisionSubPattern = match.Groups[MODEL_ID_GROUP_FWREVISION].Value;
            if (string.Equals(fwRevisionSubPattern, @"*"))
            {
                fwRevisionSubPattern = MODEL_ID_FWREVISION_SUB_PATTERN;
            }

            string appPartNumberSubPattern = match.Groups[MODEL_ID_GROUP_APPPARTNUMBER].Value;
            if (string.Equals(appPartNumberSubPattern, @"*"))
            {
                appPartNumberSubPattern = MODEL_ID_APPPARTNUMBER_SUB_PATTERN;
            }

            string modelRevisionSubPattern = match.Groups[MODEL_ID_GROUP_MODELREVISION].Value;
            if (string.Equals(modelRevisionSubPattern, @"*"))
            {
                modelRevisionSubPattern = MODEL_ID_MODELREVISION_SUB_PATTERN;
            }

            return ModelIDRegexPattern(
                MODEL_ID_SPEC_SERIES_SUB_PATTERN,
                fwVersionSubPattern,
                fwRevisionSubPattern,
                appPartNumberSubPattern,
                modelRevisionSubPattern);
        }

        /// <summary>
        /// Maps each page name to its group name. ReadITWizFile fills it together with the two
        /// display-order lists, and GetGroupIndexFromWizardPageName reads it.
        /// </summary>
        Dictionary<string, string> _wizardPageNameToGroupName = new Dictionary<string, string>();
        #endregion
    }


    /// <summary>
    /// Built from one model_channels property: the property name becomes Name, the type string
    /// decides the Is properties, and the inputs object becomes a map from input index to input
    /// name.
    /// </summary>
    public class ChannelDef
    {
        public ChannelDef(JProperty prop)
        {
            Name = prop.Name;
            JToken channelDef = prop.Value;
            // A missing type leaves Type null, which makes every Is property false.
            Type = channelDef.Value<string>("type");
            Inputs = new Dictionary<Byte, string>();
            JObject inputsToken = channelDef.Value<JObject>("inputs");
            if (inputsToken != null)
            {
                foreach (var inputToken in inputsToken)
                {
                    // Input keys must be decimal numbers from 0 to 255. Anything else throws from
                    // Convert.ToByte and, inside ReadITWizFile, fails the read. Values are stored
                    // as given, --- placeholders included.
                    Inputs.Add(Convert.ToByte(inputToken.Key), inputToken.Value.Value<string>());
                }
            }
        }

        public string Name
        {
            get;
            private set;
        }

        public string Type
        {
            get;
            private set;
        }

        public Dictionary<Byte, string> Inputs
        {
            get;
            private set;
        }

        public bool IsNoOp
        {
            get
            {
                // Each Is property compares Type with one exact, case-sensitive string, so at most
                // one of them is true.
                return Type == "No Operation";
            }
        }

        public bool Is1DTable
        {
            get
            {
                return Type == "1-Axis Lookup Table";
            }
        }

        public bool Is2DTable
        {
            get
            {
                return Type == "2-Axis Lookup Table";
            }
        }

        public bool IsAnalogInConditioner
        {
            get
            {
                return Type == "Analog In conditioner";
            }
        }

        public bool IsThermistor
        {
            get
            {
                return Type == "Thermistor";
            }
        }

        public bool IsMultiplexor
        {
            get
            {
                return Type == "Multiplexor";
            }
        }

        public bool IsLimiter
        {
            get
            {
                return Type == "Limiter";
            }
        }

        public string SafelyGetInputChannelName(Byte inputIndex)
        {
            string sName;
            // Returns an empty string for an index that is not present. An index mapped to ---
            // returns --- itself, since ChannelDef keeps those entries.
            if (Inputs.TryGetValue(inputIndex, out sName))
            {
                return sName;
            }

            return string.Empty;
        }
    }
}
