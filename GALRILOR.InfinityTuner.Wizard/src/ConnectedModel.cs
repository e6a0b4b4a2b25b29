/*
 * Stops and restarts the connected model, stores and checks the password inside the Model_ID data,
 * prepares channel buffers, and keeps per-user unit settings in the registry. StopAndPerformAction
 * wraps any work that must run while the model is stopped; Restart is the same wrapper with no
 * work inside. ChangePassword and TestPassword apply the same character check and both decode the
 * Model_ID bytes through CalInfo. UserSettings keeps its values under one registry key, and
 * reading a missing value also writes its default.
 */
namespace GALRILOR.InfinityTuner.Wizard
{
    using GALRILOR.Database;
    using GALRILOR.Metric;
    using GALRILOR.InfinityTuner.Wizard.UI;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;

    public static class ConnectedModel
    {
        public static void Restart()
        {
            string failureReason;
            // An empty action makes this a plain stop followed by a start. The failure reason is
            // discarded, so callers get no signal if either step fails.
            StopAndPerformAction(() => { }, out failureReason);
        }

        public static bool Stop()
        {
            var result = ELApi.EALStop();
            // Blocks the calling thread for 750 ms after the stop request, even when the request
            // reported failure.
            Thread.Sleep(750);
            return result;
        }

        public static bool Start()
        {
            return ELApi.EALStart();
        }

        public static bool StopAndPerformAction(Action action, out string failureReason)
        {
            failureReason = string.Empty;
            // When stopping fails, the action is not run and Start is not attempted.
            if (!Stop())
            {
                failureReason = "Cannot stop the model";
                return false;
            }

            bool isScriptExcecutionFinished = false;

            try
            {
                action.Invoke();
            }
            finally
            {
                // Start runs in finally, so the model is started again even if the action throws.
                // In that case the exception propagates after the restart.
                isScriptExcecutionFinished = Start();
            }

            if (!isScriptExcecutionFinished)
            {
                failureReason = "Cannot start the model";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Accepts 6 to 10 printable ASCII characters, space through tilde. If the Model_ID data
        /// cannot be read, nothing is written and false is returned.
        /// </summary>
        public static bool ChangePassword(string newPW)
        {
            if (string.IsNullOrEmpty(newPW))
            {
                throw new ArgumentNullException("userPW can not be null");
            }

            // Only 6 to 10 characters from space through tilde pass. For example, "abc12" (5
            // characters) returns false before the model is touched.
            if (!Regex.IsMatch(newPW, @"^[ -~]{6,10}$", RegexOptions.IgnoreCase))
            {
                return false;
            }

            byte[] buffer = null;
            if (ELModelID.GetDataFromString2("Model_ID", ref buffer))
            {
                // The whole record is decoded, only its password is replaced, and the record is
                // re-encoded, so its other fields are written back as they were read.
                var calInfo = CalInfo.ReadFromByteArray(buffer);
                calInfo.Password = CalInfo.StringToPassword(newPW);
                var writeBuffer = CalInfo.WriteToByteArray(calInfo);

                if (!ELModelID.StoreDataInString2("Model_ID", writeBuffer))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike ChangePassword, an empty password returns false instead of throwing, and
        /// unreadable Model_ID data throws instead of returning false.
        /// </summary>
        public static bool TestPassword(string userPW)
        {
            if (string.IsNullOrEmpty(userPW))
            {
                return false;
            }

            if (!Regex.IsMatch(userPW, @"^[ -~]{6,10}$", RegexOptions.IgnoreCase))
            {
                return false;
            }

            byte[] buffer = null;
            if (!ELModelID.GetDataFromString2("Model_ID", ref buffer))
            {
                throw new InvalidOperationException("The ModelID data coule not be retrieved");
            }

            // The candidate is encoded the same way ChangePassword stores it, then compared byte
            // by byte with the stored password.
            return CalInfo.StringToPassword(userPW).SequenceEqual(CalInfo.ReadFromByteArray(buffer).Password);
        }

        /// <summary>
        /// Noop mapping and the whitelist are set up before buffers are allocated. Names from the
        /// container and from the optional extras are merged in a HashSet, so a name that appears
        /// in both is requested once.
        /// </summary>
        public static HashSet<string> PrepareToRead(IOptionsContainer cal, IEnumerable<string> extraChannelNames = null)
        {
            // Setup noop mapping
            WizardMappingParser.SetupNoopMapping(cal.ModelInfo.ITWizm, ELNoopMapping.Dict);

            // Setup modify channel whitelist which is an array of the items in the "-w" parameter
            if (cal.ModelInfo.ShouldUseModifyChannelWhitelist)
            {
                // Names are added to whatever Channels already holds. Nothing here clears the
                // list, or turns Enabled off for models that don't use the whitelist.
                ModifyChannelWhitelist.Enabled = true;
                foreach (var name in cal.ModelInfo.ModifyChannelWhitelist)
                {
                    ModifyChannelWhitelist.Channels.Add(name);
                }
            }

            var listNames = new HashSet<string>();

            // Add channel names required by current calibration page to listNames.
            foreach (var name in cal.UsedChannelNames)
            {
                listNames.Add(name);
            }

            // Add extra channel names to listNames.
            if (extraChannelNames != null)
            {
                foreach (var name in extraChannelNames)
                {
                    listNames.Add(name);
                }
            }

            // Allocate buffers.
            return ELGenericItem.AllocateBuffer(listNames.ToArray());
        }

        public static bool RefreshBuffer(string channelName)
        {
            return ELGenericItem.RefreshBuffer(channelName);
        }
    }

    internal static class UserSettings
    {
        private static readonly string ROOT_KEY_UNITS = @"Software\GALRILOR\InfinityTuner\Units";

        private static readonly string KEY_UNITS_SYSTEM = "UnitsSystem";

        public static UnitSystems UnitSystem
        {
            get
            {
                var obj = Convert.ToString(GetValue(ROOT_KEY_UNITS, KEY_UNITS_SYSTEM, UnitSystems.NotSet.ToString()));
                var result = UnitSystems.NotSet;
                // A first read stores "NotSet". Any text that does not parse also yields NotSet.
                if (!Enum.TryParse(obj, out result))
                {
                    return UnitSystems.NotSet;
                }

                return result;
            }

            set
            {
                SetValue(ROOT_KEY_UNITS, KEY_UNITS_SYSTEM, value.ToString());
            }
        }

        public static ushort GetUnit(string quantityDisplayName)
        {
            var unitFullName = Convert.ToString(GetValue(ROOT_KEY_UNITS, quantityDisplayName, string.Empty));
            return GALRILOR.Metric.MetricSystem.GetUnitIDFromUnitFullNameFast(unitFullName);
        }

        public static void SetUnit(string quantityDisplayName, ushort unitID)
        {
            var unit = GALRILOR.Metric.MetricSystem.GetUnit(unitID);
            // The unit is stored by its full name, not its numeric ID. GetUnit turns the name back
            // into an ID.
            SetValue(ROOT_KEY_UNITS, quantityDisplayName, unit.GetFullName());
        }

        private static void SetValue(string key, string keyValue, object value)
        {
            try
            {
                // Write failures are swallowed, so a setting that cannot be saved is lost
                // silently.
                using (var macRegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(key))
                {
                    macRegKey.SetValue(keyValue, value);
                }
            }
            catch (Exception)
            {
            }
        }

        private static object GetValue(string key, string keyValue, object defaultValue)
        {
            try
            {
                using (var macRegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(key))
                {
                    if (macRegKey.GetValue(keyValue) == null)
                    {
                        // A missing value is written with the default and then read back, so the
                        // default is persisted on first read. Any registry error returns the
                        // default without storing it.
                        macRegKey.SetValue(keyValue, defaultValue);
                    }

                    return macRegKey.GetValue(keyValue);
                }
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }
    }
}
