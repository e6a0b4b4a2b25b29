/*
 * Carries calibration data across a firmware upgrade or a calibration import in two phases that
 * share state only through WizardManager.Conversion. BeforeHook runs while the old model is
 * connected: it finds the conversion scripts for the old model and the current firmware, runs each
 * through ConversionEmulator to learn which old channels and fields they use, reads those values,
 * and stores them with locked-channel and logbook data in a Conversion object. AfterHook runs once
 * the new model is connected: it finds the old-to-new script, reads the new channels, stops the
 * model, runs the script against the stored Conversion, re-locks channels, commits and restarts
 * the model. AfterHook depends on BeforeHook having stored the Conversion first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using GALRILOR.Common;

namespace GALRILOR.InfinityTuner.Wizard
{
    static class ConversionHook
    {
        /// <summary>
        /// Builds a file-name pattern for scripts that convert the old model and firmware to any
        /// model on firmware fwVersion; the '*' lets Directory.EnumerateFiles match any target part
        /// number and revision. Example: part number 42, revision 3, old firmware 1.2 and fwVersion
        /// 1.5 give "0042-3.v1.2_to_*.v1.5.itconv", because "D4" pads the part number to four
        /// digits.
        /// </summary>
        internal static String GetSearchPattern(ModelInfo oldModelInfo, String fwVersion)
        {
            return String.Format("{0}-{1}.v{2}_to_*.v{3}.itconv",
                                 oldModelInfo.AppPartNumber.ToString("D4"), oldModelInfo.ModelRevision.ToString(),
                                 oldModelInfo.FWVersion, fwVersion);
        }

        /// <summary>
        /// Exact form for one old-to-new pair, with no wildcard. With the same old values and a new
        /// model of part number 42, revision 4 on firmware 1.5 it gives
        /// "0042-3.v1.2_to_0042-4.v1.5.itconv". AfterHook falls back to this name when the
        /// marketing-type form finds nothing.
        /// </summary>
        internal static String GetSearchPattern(ModelInfo oldModelInfo, ModelInfo newModelInfo)
        {
            return String.Format("{0}-{1}.v{2}_to_{3}-{4}.v{5}.itconv",
                                 oldModelInfo.AppPartNumber.ToString("D4"), oldModelInfo.ModelRevision.ToString(),
                                 oldModelInfo.FWVersion, newModelInfo.AppPartNumber.ToString("D4"),
                                 newModelInfo.ModelRevision.ToString(), newModelInfo.FWVersion);
        }

        /// <summary>
        /// Same wildcard pattern with the old model's MarketingType text put in front, so the name
        /// gains one more dash-separated field before the part number. BeforeHook tries this form
        /// first and uses the plain form only when this one matches no file.
        /// </summary>
        internal static String GetSearchPatternWithMarketingType(ModelInfo oldModelInfo, String fwVersion)
        {
            return String.Format("{0}-{1}-{2}.v{3}_to_*.v{4}.itconv",
                                 oldModelInfo.MarketingType.ToString(), oldModelInfo.AppPartNumber.ToString("D4"),
                                 oldModelInfo.ModelRevision.ToString(),
                                 oldModelInfo.FWVersion, fwVersion);
        }

        /// <summary>
        /// Marketing-type form of the exact old-to-new name; each side carries its own
        /// MarketingType, so a script named for one marketing type never matches a model of
        /// another.
        /// </summary>
        internal static String GetSearchPatternWithMarketingType(ModelInfo oldModelInfo, ModelInfo newModelInfo)
        {
            return String.Format("{0}-{1}-{2}.v{3}_to_{4}-{5}-{6}.v{7}.itconv",
                                 oldModelInfo.MarketingType.ToString(), oldModelInfo.AppPartNumber.ToString("D4"),
                                 oldModelInfo.ModelRevision.ToString(), oldModelInfo.FWVersion,
                                 newModelInfo.MarketingType.ToString(), newModelInfo.AppPartNumber.ToString("D4"),
                                 newModelInfo.ModelRevision.ToString(), newModelInfo.FWVersion);
        }

        /// <summary>
        /// Collects the old calibration values into a new Conversion and stores it in
        /// WizardManager.Conversion. Returns false when the operation should stop: no model info,
        /// no matching script, options that fail to load, or the user declining the
        /// locked-calibration warning.
        /// </summary>
        public static Boolean BeforeHook(Boolean passwordExists, ConversionHookType type)
        {
            // ImportCalibration gets the session-reading text and every other type gets the
            // upgrade text; the same string is used to hide the form in the finally block.
            String showFormText = type == ConversionHookType.ImportCalibration ? "Reading Session..." : "Upgrading...";

            WizardManager.GetInstance().ShowStatusForm(showFormText, true);
            try
            {
                WizardManager.GetInstance().SetStatusFormText("Copying Calibration...", true);

                String conversionsFolder = WizardManager.GetInstance().ConversionsFolder;
                // With no conversions folder there is nothing to run, so the operation goes on
                // (true) without creating a Conversion; AfterHook makes the same check and returns
                // before it would need one.
                if (String.IsNullOrEmpty(conversionsFolder) || !Directory.Exists(conversionsFolder))
                {
                    return true;
                }

                String resultString;

                // Get ModelInfo from connected Model
                var oldModelInfo = WizardManager.GetInstance().GetModelInfoFromModel(out resultString, true);

                if (oldModelInfo == null)
                {
                    WizardManager.GetInstance().ShowError(resultString);
                    return false;
                }

                // Get all channels that appear in Rename methods in all script files
                var dict = new Dictionary<String, List<String>>();
                // Every old channel mentioned by any script, with duplicates across scripts
                // removed; later handed to PrepareToRead.
                var oldChannelNames = new HashSet<String>();
                // The target firmware is the version ELApi reports as current, so only scripts
                // whose name ends in that firmware match.
                var searchPattern = GetSearchPatternWithMarketingType(oldModelInfo, ELApi.GetCurrentVersion().ToString());

                // EnumerateFiles is lazy, so each Count() below and the later foreach walk the
                // folder again.
                IEnumerable<String> fileNames = Directory.EnumerateFiles(conversionsFolder, searchPattern);

                // Use old conversion scripts
                if (fileNames.Count() == 0)
                {
                    searchPattern = GetSearchPattern(oldModelInfo, ELApi.GetCurrentVersion().ToString());
                    fileNames = Directory.EnumerateFiles(conversionsFolder, searchPattern);                    
                }

                // Check if there are no conversion scripts at all, possibly because TT is too old for this model and firmware combinations
                if (fileNames.Count() == 0)
                {
                    // The message and the clipboard text both carry the old Model_ID and the
                    // wizard version, so the user can report which combination is unsupported.
                    var errorString = "Infinity Tuner cannot import calibration data from this combination of firmware or models. "
                                      +
                                      "Please check the vendor.example website to ensure you have the latest version of InfinityTuner installed."
                                      + Environment.NewLine + "Old Model_ID: " + oldModelInfo.ModelID
                                      + Environment.NewLine + "Wizard Version: "
                                      + AppHelper.AppVersionWithBuildTime + Environment.NewLine + Environment.NewLine
                                      +
                                      "For more information, please contact GALRILOR by creating a new email with the title 'Import not supported', send that email to support@vendor.example.  Click the 'OK' button below to copy this information to your system clipboard. In the new email message, right-click and select 'paste' from the right-click menu.";

                    WizardManager.GetInstance().ShowError(errorString);

                    // Copy pertinent info to clipboard
                    WizardManager.GetInstance().CopyStringToClipBoard("Old Model_ID: " + oldModelInfo.ModelID +
                                                                      Environment.NewLine + "Wizard Version: " +
                                                                      AppHelper.AppVersionWithBuildTime);

                    return false;
                }

                WizardManager.GetInstance().SetStatusFormText("Reading data...", true);

                // Each matching script is run through ConversionEmulator to record the old
                // channels and fields it refers to, and the results from all scripts are merged
                // into dict and oldChannelNames.
                foreach (var fileName in fileNames)
                {
                    // Read conversion string
                    var code = EngineInfo.GetEngineInfo(File.ReadAllBytes(fileName));

                    // Exceute conversion script to get list of rename methods
                    var conversionEmulator = ConversionEmulator.RunScript(code);

                    foreach (var pair in conversionEmulator.OldChannelNameFieldsDict)
                    {
                        var key = pair.Key;
                        var listValue = pair.Value;
                        foreach (var value in listValue)
                        {
                            // The key is created inside the inner loop, so a channel whose field
                            // list is empty never gets an entry in dict.
                            if (!dict.ContainsKey(key))
                            {
                                dict.Add(key, new List<String>());
                            }
                            dict[key].Add(value);
                        }
                    }

                    // Get all channels
                    foreach (var channelName in conversionEmulator.OldChannelNames)
                    {
                        oldChannelNames.Add(channelName);
                    }
                }

                // The calibration is built for the old model so that its options match the
                // channels read before the firmware or model changes.
                var calibration = new Calibration(oldModelInfo);
                if (!calibration.AddOptions(out resultString))
                {
                    WizardManager.GetInstance().ShowError(resultString);
                    return false;
                }

                // Prepare Connected Model to read the Old Channel values
                HashSet<string> newChannels = ConnectedModel.PrepareToRead(calibration, oldChannelNames.ToArray());

                // This function calls DLs that lets us know which cals are available
                calibration.UpdateChannelAndOptionsAvailability(newChannels);

                // Use UseInitialValue trick
                try
                {
                    // The flag is set on every option before the read and cleared in finally, so
                    // an exception while reading still leaves no option with UseInitialValue set.
                    calibration.DoForOptions(o => o.UseInitialValue = true, null);

                    // Update calibration value from Connected Model with showError sent in
                    calibration.ReadValueFromELModel(WizardManager.GetInstance().ShowError, null);
                }
                finally
                {
                    calibration.DoForOptions(o => o.UseInitialValue = false, null);
                }

                // Both arrays start null and are filled from the model's Model_ID text by the two
                // GetDataFromString calls, then handed to the Conversion as they end up.
                Byte[] partNumber = null, modelRev = null;

                ELModelID.GetDataFromString2("Model_ID", ref partNumber);
                ELModelID.GetDataFromString3("Model_ID", ref modelRev);

                // The Conversion captures the operation type, the old calibration with its values
                // and the Model_ID bytes; the import and upgrade branches below are decided by
                // this object.
                var calDB = new Conversion(type, calibration, partNumber, modelRev);

                // Only imports warn about locked data; an upgrade instead records its locked
                // channels further down.
                if (calDB.IsImportCalibration)
                {
                    // Detect locked cals stored in behind password conversion scripts
                    Boolean lockedCalExists = false;
                    // A channel counts as locked with invalid data when IsLocked reports it locked
                    // and every value in its array equals its value_NA marker; one differing value
                    // clears it. Example: value_NA of -1 with values {-1, -1} stays locked, {-1,
                    // 5} does not. If IsLocked fails, or reading the array or value_NA fails, the
                    // channel is skipped.
                    foreach (var pair in dict)
                    {
                        var key = pair.Key;
                        var locked = false;
                        if (ELGenericItem.IsLocked(key, ref locked))
                        {
                            if (locked == true)
                            {
                                var listValue = pair.Value;
                                // value_1D is checked before value_2D, so a channel listing both
                                // is judged on its 1D array only. A locked channel listing neither
                                // field, or whose array is empty, stays flagged as locked.
                                if (listValue.Contains("value_1D"))
                                {
                                    Single[] oldValue1DArray = null;
                                    if (!ELGenericItem.GetArray(new Tuple<string, ELStructFieldNames>(key, ELStructFieldNames.value_1D), ref oldValue1DArray))
                                    {
                                        continue;
                                    }
                                    Single value_NA = 0;
                                    if (!ELGenericItem.GetSingleValue(new Tuple<String, ELStructFieldNames>(key, ELStructFieldNames.value_NA), ref value_NA))
                                    {
                                        continue;
                                    }
                                    foreach (var oldValue in oldValue1DArray)
                                    {
                                        float val = oldValue;
                                        if (val != value_NA)
                                        {
                                            locked = false;
                                            break;
                                        }
                                    }
                                }
                                else if (listValue.Contains("value_2D"))
                                {
                                    Single[][] oldValue2DArray = null;
                                    if (!ELGenericItem.GetArray(new Tuple<string, ELStructFieldNames>(key, ELStructFieldNames.value_2D), ref oldValue2DArray))
                                    {
                                        continue;
                                    }
                                    Single value_NA = 0;
                                    if (!ELGenericItem.GetSingleValue(new Tuple<String, ELStructFieldNames>(key, ELStructFieldNames.value_NA), ref value_NA))
                                    {
                                        continue;
                                    }
                                    // GetLength(0) on a jagged array is its row count; the inner
                                    // break leaves one row and the check below it leaves the row
                                    // loop.
                                    for (var i = 0; i < oldValue2DArray.GetLength(0); i++)
                                    {
                                        foreach (var oldValue in oldValue2DArray[i])
                                        {
                                            float val = oldValue;
                                            if (val != value_NA)
                                            {
                                                locked = false;
                                                break;
                                            }
                                        }

                                        if (!locked)
                                        {
                                            break;
                                        }
                                    }
                                }

                                // The first channel still flagged ends the scan, since one is
                                // enough to raise the warning.
                                if (locked)
                                {
                                    lockedCalExists = true;
                                    break;
                                }
                            }
                        }
                    }


                    if (lockedCalExists)
                    {
                        // Declining stops the operation before any old field data is saved into
                        // the Conversion, because the save loop runs after this check.
                        var continueImport = WizardManager.GetInstance().AskUserAccept(
                                    "Warning", "The calibration you have selected was saved from a locked ECU, and contains invalid data which can cause the engine to run incorrectly." +
                                    " It is recommended to cancel the import.");

                        if (!continueImport)
                        {
                            return false;
                        }
                    }

                }

                // Each channel-field pair is passed to ReadAndSaveOldChannelFieldData once per
                // occurrence in dict, so a pair listed by two scripts is handled twice.
                foreach (var pair in dict)
                {
                    var key = pair.Key;
                    var listValue = pair.Value;
                    foreach (var value in listValue)
                    {
                        calDB.ReadAndSaveOldChannelFieldData(key, value);
                    }
                }

                // Lock channels if they should be locked in upgrade
                if (calDB.IsUpgradeCalibration)
                {
                    // Only locked channels with a 1D or 2D field are recorded; AfterHook adds them
                    // to the channels it reads and, when a password exists, locks them again after
                    // the script runs.
                    foreach (var pair in dict)
                    {
                        var key = pair.Key;
                        var listValue = pair.Value;
                        if (listValue.Contains("value_1D") || listValue.Contains("value_2D"))
                        {
                            var locked = false;
                            if (ELGenericItem.IsLocked(key, ref locked))
                            {
                                if (locked == true)
                                {
                                    calDB.LockedChannelNamesForUpgrade.Add(key);
                                }
                            }
                        }
                    }
                }

                WizardManager.GetInstance().SetStatusFormText("Preprocess done...", true);

                // Create and hold Logbook object for access in AfterHook
                var logbook = new Logbook();
                // When the logbook cannot be initialized, EngineHistory is not assigned here, so
                // AfterHook's history copy gets nothing from this call.
                if (logbook.InitializeWithCalibration(calibration))
                {
                    calDB.EngineHistory = logbook.ExportAsJSON();
                }

                // Storing the Conversion is the last step, so every early return above leaves
                // WizardManager.Conversion as it was.
                WizardManager.GetInstance().Conversion = calDB;
            }
            finally
            {
                // Runs on every exit from the try, including early returns and exceptions, so the
                // status form does not stay open after BeforeHook ends.
                WizardManager.GetInstance().SetStatusFormText("Waiting...", false);
                WizardManager.GetInstance().ShowStatusForm(showFormText, false);
            }

            return true;
        }

        /// <summary>
        /// Applies the stored Conversion to the new model and throws InvalidOperationException when
        /// BeforeHook stored none. Returns before the status form opens leave
        /// WizardManager.Conversion set; once the outer try is entered it is cleared on every exit.
        /// passwordExists decides whether the upgrade's locked channels are locked again.
        /// </summary>
        public static void AfterHook(Boolean passwordExists)
        {
            // We don't have a conversion directory 
            String conversionsFolder = WizardManager.GetInstance().ConversionsFolder;
            if (String.IsNullOrEmpty(conversionsFolder) || !Directory.Exists(conversionsFolder))
            {
                return;
            }

            String resultString;

            // Get ModelInfo from connected Model
            var newModelInfo = WizardManager.GetInstance().GetModelInfoFromModel(out resultString, true);

            if (newModelInfo == null)
            {
                WizardManager.GetInstance().ShowError(resultString);
                return;
            }

            Conversion calDB = WizardManager.GetInstance().Conversion;

            if (calDB == null)
            {
                throw new InvalidOperationException("Converion object is null");
            }

            // Update the calDB object
            calDB.NewModelInfo = newModelInfo;

            // This pattern names both models exactly; if several files still match, FirstOrDefault
            // keeps whichever the file system lists first.
            var searchPattern = GetSearchPatternWithMarketingType(calDB.OldModelInfo, calDB.NewModelInfo);

            var fileName = Directory.EnumerateFiles(conversionsFolder, searchPattern).FirstOrDefault();

            // Support old and new conversion scripts
            if (String.IsNullOrEmpty(fileName))
            {
                // Falls back to the plain-named script only when no marketing-type script exists,
                // the same order BeforeHook uses.
                fileName = Directory.EnumerateFiles(conversionsFolder, GetSearchPattern(calDB.OldModelInfo, calDB.NewModelInfo)).FirstOrDefault();                
            }

            // Check if there are no conversion scripts at all, possibly because TT is too old for this model and firmware combinations
            if (String.IsNullOrEmpty(fileName))
            {
                var errorString = "Infinity Tuner cannot import calibration data from this combination of firmware or models. "
                                  +
                                  "Please check the vendor.example website to ensure you have the latest version of InfinityTuner installed."
                                  + Environment.NewLine + "Old Model_ID: " + calDB.OldModelInfo.ModelID
                                  + Environment.NewLine + "New Model_ID: " + calDB.NewModelInfo.ModelID
                                  + Environment.NewLine + "Wizard Version: "
                                  + AppHelper.AppVersionWithBuildTime + Environment.NewLine + Environment.NewLine
                                  +
                                  "For more information, please contact GALRILOR by creating a new email with the title 'Import not supported', send that email to support@vendor.example.  Click the 'OK' button below to copy this information to your system clipboard. In the new email message, right-click and select 'paste' from the right-click menu.";

                WizardManager.GetInstance().ShowError(errorString);

                // Copy pertinent info to clipboard
                WizardManager.GetInstance().CopyStringToClipBoard("Old Model_ID: " + calDB.OldModelInfo.ModelID +
                                                                  Environment.NewLine + "New Model_ID: " +
                                                                  calDB.NewModelInfo.ModelID + Environment.NewLine +
                                                                  "Wizard Version: " + AppHelper.AppVersionWithBuildTime);

                return;
            }

            // Read conversion string
            var code = EngineInfo.GetEngineInfo(File.ReadAllBytes(fileName));

            // The status form opens only after a script is found, so the errors above are shown
            // without it.
            var action = calDB.IsImportCalibration ? "Importing..." : "Upgrading...";

            WizardManager.GetInstance().ShowStatusForm(action, true);

            try
            {
                WizardManager.GetInstance().SetStatusFormText("Reading File Data...", true);

                // Create a new calibration object with the new modelInfo
                var calibration = new Calibration(calDB.NewModelInfo);
                // A fresh calibration for the new model receives the values the new firmware
                // reports, while the old calibration stays inside the Conversion.
                if (!calibration.AddOptions(out resultString))
                {
                    WizardManager.GetInstance().ShowError(resultString);
                    return;
                }

                // Execute conversion script again but in the context of Setting options
                var conversionEmulator = ConversionEmulator.RunScript(code);

                // The set merges the script's new channel names with the upgrade's locked
                // channels, so a channel in both lists is prepared only once.
                HashSet<String> hashset = new HashSet<String>();
                foreach (var channelName in conversionEmulator.NewChannelNames)
                {
                    hashset.Add(channelName);
                }

                // Add all new cals, including locked cals from upgrade, to list to call DL with
                foreach (var channelName in calDB.LockedChannelNamesForUpgrade)
                {
                    hashset.Add(channelName);
                }

                // Prepare Connected Model to read the locked Old Channel values
                HashSet<string> newChannels = ConnectedModel.PrepareToRead(calibration, hashset.ToArray());

                // This function calls DLs that lets us know which cals are available
                calibration.UpdateChannelAndOptionsAvailability(newChannels);

                // Update calibration value from Connected Model with showError sent in
                calibration.ReadValueFromELModel(WizardManager.GetInstance().ShowError, null);

                // Store the calibration before stopping the model
                calDB.NewCalibration = calibration;

                // Make sure the engine is off if we are doing an import
                if (calDB.IsImportCalibration)
                {
                    var engineSpeed = 0f;
                    bool speedRead = ELGenericItem.GetOutputValueLive("EngineSpeed [RPM]", ref engineSpeed);
                    // Anything above 10 RPM counts as running, and so does a failed read; the user
                    // must stop the engine or cancel.
                    while (!speedRead || engineSpeed > 10f)
                    {
                        // Declining returns before the model is stopped, so nothing needs
                        // restarting; the outer finally still clears the Conversion.
                        if (!WizardManager.GetInstance().AskUserAccept(
                                    "Error", "Calibration data cannot be imported while the engine is running." +
                                    Environment.NewLine + "Please turn the engine off, then press the 'OK' button to continue."))
                        {
                            return;
                        }

                        speedRead = ELGenericItem.GetOutputValueLive("EngineSpeed [RPM]", ref engineSpeed);
                    }
                }

                // Try stopping the model
                while (ConnectedModel.Stop() == false)
                {
                    // A cancel here returns before the inner try, so Start is not called for a
                    // model that never stopped.
                    if (!WizardManager.GetInstance().AskUserRetry(
                                "Cannot Stop Model", "The Model can not be stopped. Retry or cancel the conversion script."))
                    {
                        return;
                    }
                }

                // From here on the model is stopped, and the finally block restarts it whatever
                // happens inside.
                try
                {
                    WizardManager.GetInstance().SetStatusFormText("Importing Changes...", true);

                    // Pass in the Conversion object so the script can access it
                    var scriptErrorFlag = false;
                    String exceptionMessage = String.Empty;
                    try
                    {
                        var variables = new Dictionary<string, object>();
                        variables.Add("Conversion", calDB);
                        // The real run exposes calDB to the script under the name "Conversion";
                        // any exception is caught so the log below can record it and the commit
                        // steps still run.
                        ClearScriptEngine.RunScript(code, variables);
                    }
                    catch (Exception ex)
                    {
                        WizardManager.GetInstance().ShowError(String.Format("Script Error:\n{0}", ex.Message));
                        scriptErrorFlag = true;
                        exceptionMessage = ex.Message;
                    }

                    // Don't write a file to disk if there were no script errors, no logs to output, and no errors in error log
                    if (calDB.ShouldOutputExecutionLog || calDB.HasErrorLog || scriptErrorFlag == true)
                    {
                        // This dialog appears only for the Conversion's own error log; a script
                        // exception was already shown in the catch above.
                        if (calDB.HasErrorLog == true)
                        {
                            String errorMessage = "Infinity Tuner import calibration encountered an error. " +
                                "Please check the vendor.example website to ensure you have the latest version of InfinityTuner installed." +
                                Environment.NewLine + Environment.NewLine + Environment.NewLine +
                                "For more information, please see the log file named with todays date and time located in the folder, " +
                                "Documents\\GALRILOR\\Infinity Tuner\\\\ScriptLogs, then email this information to support@vendor.example. Be sure to include the words 'import script error' in the title of your email."; 

                            WizardManager.GetInstance().ShowError(String.Format("Script Error:\n{0}", errorMessage));
                        }

                        // Generate pertinent information into folder
                        var logFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "GALRILOR", "Infinity Tuner", "ScriptLogs");
                        if (!Directory.Exists(logFolderPath))
                        {
                            Directory.CreateDirectory(logFolderPath);
                        }

                        // The name is local time down to the second on a 12-hour clock with an
                        // AM/PM marker, for example "yyyy-MM-dd_hh-mm-ss-tt" filled in with the
                        // current time.
                        String filename = Path.Combine(logFolderPath, String.Format("{0:yyyy-MM-dd_hh-mm-ss-tt}.txt", DateTime.Now));
                        using (var file = new StreamWriter(filename))
                        {
                            file.WriteLine("Old Model_ID: " + calDB.OldModelInfo.ModelID + Environment.NewLine + "New Model_ID: " + calDB.NewModelInfo.ModelID + Environment.NewLine + "Wizard Version: " + AppHelper.AppVersionWithBuildTime);
                            file.WriteLine("Script Notes:");
                            file.WriteLine(calDB.notes + Environment.NewLine);

                            if (scriptErrorFlag == true)
                            {
                                file.WriteLine("Script Exception Message: " + exceptionMessage + Environment.NewLine);
                            }

                            if (calDB.HasErrorLog == true)
                            {
                                file.WriteLine("Script ErrorLog: " + Environment.NewLine + calDB.ErrorLog + Environment.NewLine);
                            }

                            if (calDB.ShouldOutputExecutionLog)
                            {
                                file.WriteLine("Script Log:" + Environment.NewLine + calDB.ExecutionLog);
                            }
                        }

                        calDB.ClearLogs();   
                    }

                    WizardManager.GetInstance().SetStatusFormText("Importing Changes done...", true);

                    // Forcefully re-lock file after pushing using password if it was locked
                    if (passwordExists)
                    {
                        // Each channel is locked under its old name first; if that fails, every
                        // name ChannelMap lists for it is locked instead, and any exception from
                        // the lookup or those locks is reported as the channel missing from the
                        // map.
                        foreach (var channelName in calDB.LockedChannelNamesForUpgrade)
                        {
                            if (ELGenericItem.Lock(channelName) == false)
                            {
                                try
                                {
                                    var lockedCalNames = calDB.ChannelMap[channelName];
                                    foreach (var actualCalName in lockedCalNames)
                                    {
                                        ELGenericItem.Lock(actualCalName);
                                    }
                                }
                                catch (Exception)
                                {
                                    WizardManager.GetInstance().ShowError(channelName + " was not found in channel map.");
                                }
                            }
                        }
                    }

                    // Transfer pertinent data from calDB object over to caliration/logbook object
                    if (calDB.copyHistory)
                    {
                        // Obtain logbook object
                        var logbook = new Logbook();
                        if (logbook.InitializeWithCalibration(calDB.NewCalibration))
                        {
                            logbook.ImportJSON(calDB.EngineHistory);
                            logbook.ReadValueFromModel();
                        }
                    }

                    WizardManager.GetInstance().SetStatusFormText("Committing changes...", true);

                    // Options waiting for a restart are written now; the flag is cleared only
                    // after a successful save, so a failed option stays pending.
                    foreach (var option in calDB.NewCalibration.AllOptions.Where(o => o.SaveToModelWithRestartPending))
                    {
                        if (option.SaveToModel())
                        {
                            option.SaveToModelWithRestartPending = false;
                        }
                    }

                    // Perform a commit before we restart
                    while (ELApi.Commit() == false)
                    {
                        if (!WizardManager.GetInstance().AskUserRetry("Error", "Cannot commit the changes to the ECU."))
                        {
                            break;
                        }

                    }
                }
                finally
                {
                    ConnectedModel.Start();
                }

                WizardManager.GetInstance().SetStatusFormText("Done...", true);
            }
            finally
            {
                // Clearing the Conversion here means one BeforeHook result serves at most one
                // AfterHook run that reaches this point.
                WizardManager.GetInstance().Conversion = null;
                WizardManager.GetInstance().SetStatusFormText("Waiting...", false);
                WizardManager.GetInstance().ShowStatusForm(action, false);
            }

            return;
        }
    }
}
