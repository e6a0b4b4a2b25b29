/*
 * Acts as a static front for two GALRILORDatabase instances: a main database that may be opened
 * read-only and a user database that is always opened writable. Init must succeed before anything
 * else is used, because every other member except GetOBD2PID reads the two static fields. Sensor
 * lookups with TargetDatabaseType.Both let a user-database hit override the main one, while
 * listings put main entries first and user entries after them. Sensor writes go to the database
 * picked by the sensor's IsUserDefined flag and report failures through an optional callback. PID,
 * DTC, firing-order and wizard-script queries read only the main database, and the UI helpers wrap
 * modal dialogs.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using DbLinq.Sqlite;
using DbLinq.Data.Linq;

using GALRILOR.Common;

using System.Windows.Forms;

namespace GALRILOR.Database
{
    public static class GALRILORDatabases
    {
        #region init/internla stuff/debug

        /// <summary>
        /// Each file is checked for existence before a database object is built, and then
        /// DatabaseExists is checked on that object. The method returns false at the first failed
        /// check. If only the user database fails DatabaseExists, both fields have already been
        /// assigned. The read-only flag applies only to the main database.
        /// </summary>
        public static bool Init(string galrilorDbFileName, bool galrilorDbReadOnly, string userDbFileName)
        {
            if (!System.IO.File.Exists(galrilorDbFileName)) return false;
            if (!System.IO.File.Exists(userDbFileName)) return false;
            _galrilorDb = new GALRILORDatabase(galrilorDbFileName, galrilorDbReadOnly);
            if (!_galrilorDb.DatabaseExists()) return false;
            _userDb = new GALRILORDatabase(userDbFileName, false);
            if (!_userDb.DatabaseExists()) return false;
            return true;
        }

        /// <summary>
        /// Reflects the galrilorDbReadOnly flag given to Init, as stored by the main database
        /// object, and needs Init to have run.
        /// </summary>
        internal static bool CanUserEditGALRILORDatabase()
        {
            return !_galrilorDb.IsReadOnly;
        }

        /// <summary>
        /// Hands out the main database object itself, so callers can reach it without going through
        /// the routing in this class.
        /// </summary>
        public static GALRILORDatabase DEBUG_GetAEMDB()
        {
            return _galrilorDb;
        }

        #endregion

        #region select databases

        /// <summary>
        /// Both fields are set only by Init and stay null until it runs.
        /// </summary>
        private static GALRILORDatabase _galrilorDb;
        private static GALRILORDatabase _userDb;

        #endregion

        public static bool HasSensor(string name)
        {
            return HasSensor(name, TargetDatabaseType.Both);
        }

        /// <summary>
        /// For Both, the || short-circuits, so the user database is asked only when the main one
        /// does not have the name.
        /// </summary>
        public static bool HasSensor(string name, TargetDatabaseType target)
        {
            switch (target)
            {
                case TargetDatabaseType.Both:
                    return _galrilorDb.HasSensor(name) || _userDb.HasSensor(name);
                case TargetDatabaseType.GALRILOR:
                    return _galrilorDb.HasSensor(name);
                case TargetDatabaseType.User:
                    return _userDb.HasSensor(name);
                default:
                    throw new NotImplementedException(target.ToString());
            }
        }

        public static Sensor GetSensor(string name)
        {
            return GetSensor(name, TargetDatabaseType.Both);
        }

        /// <summary>
        /// For Both, the user database is asked first, so a name present in both returns the user
        /// copy. The main database is asked only when the user lookup returns null.
        /// </summary>
        public static Sensor GetSensor(string name, TargetDatabaseType target)
        {
            switch (target)
            {
                case TargetDatabaseType.Both:
                    Sensor s = _userDb.GetSensor(name);
                    if (s != null)
                        return s;
                    return _galrilorDb.GetSensor(name);
                case TargetDatabaseType.GALRILOR:
                    return _galrilorDb.GetSensor(name);
                case TargetDatabaseType.User:
                    return _userDb.GetSensor(name);
                default:
                    throw new NotImplementedException(target.ToString());
            }
        }

        /// <summary>
        /// For Both, each part is sorted on its own and then concatenated main-first. For example,
        /// main {"B","D"} and user {"A"} give B, D, A, so the combined sequence is not globally
        /// sorted, and a name present in both appears twice.
        /// </summary>
        public static IEnumerable<string> GetSensorNamesSorted(TargetDatabaseType target)
        {
            switch (target)
            {
                case TargetDatabaseType.Both:
                    return _galrilorDb.GetSensorNamesSorted().Concat(_userDb.GetSensorNamesSorted());
                case TargetDatabaseType.GALRILOR:
                    return _galrilorDb.GetSensorNamesSorted();
                case TargetDatabaseType.User:
                    return _userDb.GetSensorNamesSorted();
                default:
                    throw new NotImplementedException(target.ToString());
            }
        }

        /// <summary>
        /// Both tables are filtered by the same predicate and each result is ordered by Name, then
        /// main results are followed by user results. Because the predicate is a compiled Func
        /// rather than an expression tree, it runs per sensor in memory instead of being turned
        /// into SQL. The query is deferred and runs only when it is enumerated.
        /// </summary>
        public static IEnumerable<Sensor> FindSensors
            (SensorTypes desiredType, SensorManufacturers desiredManufacturer, CarMakes desiredCarMake, string searchName)
        {
            var predBody = BuildFindSensorPredicate(desiredType, desiredManufacturer, desiredCarMake, searchName);
            var galrilorSensors = _galrilorDb.Sensors.Where(predBody).Select(s => s).OrderBy(s => s.Name);
            var userSensors = _userDb.Sensors.Where(predBody).Select(s => s).OrderBy(s => s.Name);
            return galrilorSensors.Concat(userSensors);
        }

        public static string FindFirstMatchingSensorName(SensorDataTypes dataType, byte[] data)
        {
            return FindFirstMatchingSensorName(dataType, data, TargetDatabaseType.Both);
        }

        /// <summary>
        /// For Both, the user database takes priority, and a null or empty result counts as no
        /// match, so the main database is then searched. This is the reverse of HasSensor's order.
        /// </summary>
        public static string FindFirstMatchingSensorName(SensorDataTypes dataType, byte[] data, TargetDatabaseType target)
        {
            switch (target)
            {
                case TargetDatabaseType.Both:
                    string s = _userDb.FindFirstMatchingSensorName(dataType, data);
                    if (!string.IsNullOrEmpty(s))
                        return s;
                    return _galrilorDb.FindFirstMatchingSensorName(dataType, data);
                case TargetDatabaseType.GALRILOR:
                    return _galrilorDb.FindFirstMatchingSensorName(dataType, data);
                case TargetDatabaseType.User:
                    return _userDb.FindFirstMatchingSensorName(dataType, data);
                default:
                    throw new NotImplementedException(target.ToString());
            }
        }

        /// <summary>
        /// Only the main database is searched, and there is no target parameter to change that.
        /// </summary>
        public static string FindFirstMatchingSensorNameByDataContentOnly(byte[] data)
        {
            return _galrilorDb.FindFirstMatchingSensorNameByDataContentOnly(data);
        }

        /// <summary>
        /// Each criterion is switched off when its argument is NotSpecified, or when the name is
        /// null or empty, and the closure captures these flags. The type criterion needs both an
        /// equal Type and a DataType that appears in the list GetSensorDataTypes returns for
        /// desiredType. That list is fetched again for each sensor tested. The name test is a
        /// case-sensitive substring match. Example: type NotSpecified, manufacturer M, car make
        /// NotSpecified and name "" leave only the Manufacturer == M test active.
        /// </summary>
        private static Func<Sensor, bool> BuildFindSensorPredicate
            (SensorTypes desiredType, SensorManufacturers desiredManufacturer, CarMakes desiredCarMake, string searchName)
        {
            bool ignoreType = desiredType == SensorTypes.NotSpecified;
            bool ignoreManufacturer = desiredManufacturer == SensorManufacturers.NotSpecified;
            bool ignoreCarMake = desiredCarMake == CarMakes.NotSpecified;
            bool ignoreName = string.IsNullOrEmpty(searchName);
            Func<Sensor, bool> predBody =
                s =>
                    (ignoreType ||
                     (s.Type == desiredType &&
                      SensorDatabaseEnumHelper.GetSensorDataTypes(desiredType, false).Contains(s.DataType))) &&
                    (ignoreManufacturer || s.Manufacturer == desiredManufacturer) &&
                    (ignoreCarMake || s.CarMake == desiredCarMake) &&
                    (ignoreName || s.Name.Contains(searchName));
            return predBody;
        }

        #region insert/delete functions

        /// <summary>
        /// A null sensor gives false. Otherwise the answer is whether the database chosen by
        /// IsUserDefined is writable.
        /// </summary>
        public static bool CanTouchSensor(Sensor sensor)
        {
            if (sensor == null) return false;
            var target = GetTargetDatabase(sensor);
            return !target.IsReadOnly;
        }

        /// <summary>
        /// Validation runs in order (null, then writability) and each failure sends its own message
        /// to the optional callback. The sensor object itself is passed to DeleteOnSubmit, and
        /// SubmitChanges commits the deletion. Any exception is logged, reported through the
        /// callback and turned into false.
        /// </summary>
        public static bool DeleteSensor(Sensor sensor, Action<string> doWhenError)
        {
            if (sensor == null)
            {
                if (doWhenError != null)
                    doWhenError("Cannot delete an empty sensor.");
                return false;
            }
            if (!CanTouchSensor(sensor))
            {
                if (doWhenError != null)
                    doWhenError("Cannot delete the specified sensor, the database is probably read-only.");
                return false;
            }
            try
            {
                var target = GetTargetDatabase(sensor);
                target.Sensors.DeleteOnSubmit(sensor);
                target.SubmitChanges();
                return true;
            }
            catch (Exception exc)
            {
                ExceptionLogger.Log(exc);
                if (doWhenError != null)
                    doWhenError("The database encountered a problem when deleteing the sensor.");
                return false;
            }
        }

        /// <summary>
        /// The same checks as DeleteSensor run first. Then a new Sensor built from refSensor,
        /// rather than refSensor itself, is queued and submitted to the database that IsUserDefined
        /// selects. Exceptions are logged and reported, and the method returns false.
        /// </summary>
        public static bool InsertSensor(Sensor refSensor, Action<string> doWhenError)
        {
            if (refSensor == null)
            {
                if (doWhenError != null)
                    doWhenError("Cannot insert an empty sensor.");
                return false;
            }
            if (!CanTouchSensor(refSensor))
            {
                if (doWhenError != null)
                    doWhenError("Cannot insert the specified sensor, the database is probably read-only.");
                return false;
            }
            try
            {
                var target = GetTargetDatabase(refSensor);
                var newSensor = new Sensor(refSensor);
                target.Sensors.InsertOnSubmit(newSensor);
                target.SubmitChanges();
                return true;
            }
            catch (Exception exc)
            {
                ExceptionLogger.Log(exc);
                if (doWhenError != null)
                    doWhenError("The database encountered a problem when inserting the sensor.");
                return false;
            }
        }

        /// <summary>
        /// The row to change is found by refSensor.Name in the target database only, so the name
        /// decides which row is updated, and a name that is not found returns false with a message.
        /// Values are copied onto the fetched entity, and SubmitChanges then writes those changes
        /// to the database.
        /// </summary>
        public static bool UpdateExistingSensor(Sensor refSensor, Action<string> doWhenError)
        {
            if (refSensor == null)
            {
                if (doWhenError != null)
                    doWhenError("Cannot update an empty sensor.");
                return false;
            }
            if (!CanTouchSensor(refSensor))
            {
                if (doWhenError != null)
                    doWhenError("Cannot update the specified sensor, the database is probably read-only.");
                return false;
            }
            try
            {
                var target = GetTargetDatabase(refSensor);
                var existingSensor = target.GetSensor(refSensor.Name);
                if (existingSensor == null)
                {
                    if (doWhenError != null)
                        doWhenError("The specified sensor doesn't exist in the database.");
                    return false;
                }
                Sensor.CopySensorValues(refSensor, existingSensor);
                target.SubmitChanges();
                return true;
            }
            catch (Exception exc)
            {
                ExceptionLogger.Log(exc);
                if (doWhenError != null)
                    doWhenError("The database encountered a problem when updating an existing sensor.");
                return false;
            }
        }

        /// <summary>
        /// This is the single routing rule for writes: IsUserDefined true means the user database,
        /// and anything else means the main database.
        /// </summary>
        private static GALRILORDatabase GetTargetDatabase(Sensor sensor)
        {
            if (sensor.IsUserDefined)
                return _userDb;
            return _galrilorDb;
        }

        #endregion

        #region CAN signal/broadcast

        public static bool InsertCANSignal(CANSignal refCANSignal, Action<string> doWhenError)
        {
            throw new NotImplementedException();
        }

        public static void DeleteSignal(int id)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region OBD2 PID studio stuff

        #region all elements

        /// <summary>
        /// An identity projection over the main database's table, exposed as a plain enumerable.
        /// </summary>
        public static IEnumerable<OBD2PIDElement> OBD2PIDElements
        {
            get
            {
                return _galrilorDb.OBD2PIDElements.Select(o => o);
            }
        }

        #endregion

        #region cached PIDs

        /// <summary>
        /// Entries are added and never removed, so each PID number maps to one instance for the
        /// life of the process.
        /// </summary>
        private static Dictionary<int, OBD2PID> _cachedOBD2PIDDict = new Dictionary<int, OBD2PID>();

        /// <summary>
        /// The first call for a number, say 12, builds an OBD2PID and stores it. Later calls with
        /// 12 return that same object.
        /// </summary>
        public static OBD2PID GetOBD2PID(int pidNumber)
        {
            OBD2PID ret;
            if (_cachedOBD2PIDDict.TryGetValue(pidNumber, out ret))
                return ret;
            ret = new OBD2PID(pidNumber);
            _cachedOBD2PIDDict.Add(pidNumber, ret);
            return ret;
        }

        #endregion

        #region single element

        /// <summary>
        /// SingleOrDefault gives null when no element has this PID number and start bit. It throws
        /// when more than one element matches, so the pair is treated as unique.
        /// </summary>
        public static OBD2PIDElement GetOBD2PIDElement(int pidNumber, int startBit)
        {
            return _galrilorDb.OBD2PIDElements.SingleOrDefault(o => (o.PIDNumber == pidNumber) && (o.StartBit == startBit));
        }

        /// <summary>
        /// The helper parses the reference string into a PID number and a start bit through the two
        /// ref variables. An unparsable string returns null instead of querying.
        /// </summary>
        public static OBD2PIDElement GetOBD2PIDElement(string referenceIDString)
        {
            int temp1 = 0;
            int temp2 = 0;
            if (!OBD2PIDReferenceStringHelper.TryGetInfoFromReferenceString(referenceIDString, ref temp1, ref temp2))
                return null;
            return GetOBD2PIDElement(temp1, temp2);
        }

        #endregion

        #region other query

        /// <summary>
        /// An element with no support reference counts as supported. A reference that cannot be
        /// resolved throws. Otherwise the result is true only when the referenced element has the
        /// same PID number and its CalcValue over elementDataSource is nonzero. For example, a
        /// same-PID reference computing 1 gives true, and 0 gives false. A reference to a different
        /// PID gives false.
        /// </summary>
        public static bool IsOBD2PIDElementSupported(OBD2PIDElement element, byte[] elementDataSource)
        {
            if (element == null)
                throw new ArgumentNullException("element cannot be null");

            if (string.IsNullOrEmpty(element.RefIsSupportedGet))
                return true;

            var refPidElement = GetOBD2PIDElement(element.RefIsSupportedGet);
            if (refPidElement == null)
                throw new InvalidOperationException("Determinant for support status is not found in databse.");

            return ((refPidElement.PIDNumber == element.PIDNumber) && (refPidElement.CalcValue(elementDataSource) != 0));
        }

        /// <summary>
        /// Unlike plain support, a missing reference here means not supported. A same-PID reference
        /// is decided by a nonzero CalcValue over the same data.
        /// </summary>
        public static bool IsOBD2PIDElementWideScalerSupported(OBD2PIDElement element, byte[] elementDataSource)
        {
            if (element == null)
                throw new ArgumentNullException("element cannot be null");

            if (string.IsNullOrEmpty(element.RefIsWideScalerSupportedGet))
                return false;

            var refPidElement = GetOBD2PIDElement(element.RefIsWideScalerSupportedGet);
            if (refPidElement == null)
                throw new InvalidOperationException("Determinant for wide scaler support status is not found in databse.");

            if (refPidElement.PIDNumber == element.PIDNumber)
                return refPidElement.CalcValue(elementDataSource) != 0;

            throw new NotImplementedException("use static info to determine wide scaler supported status is not implemented");
        }

        /// <summary>
        /// Matches on the PID number, start bit and value together. It returns null when there is
        /// no mapping and throws if more than one row matches.
        /// </summary>
        public static OBD2PIDValueMapping GetOBD2PIDValueMapping(int pidNumber, int startBit, int value)
        {
            return _galrilorDb.OBD2PIDValueMappings.SingleOrDefault(
                m => (m.PIDNumber == pidNumber) && (m.StartBit == startBit) && (m.Value == value));
        }

        #endregion

        #endregion

        #region OBD2 DTC studio stuff

        /// <summary>
        /// DTC codes come only from the main database, and the query is deferred.
        /// </summary>
        public static IEnumerable<DTCCode> DTCCodes
        {
            get { return _galrilorDb.DTCCodes.Select(d => d); }
        }

        #endregion

        #region injection section


        #region firing orders

        public static IEnumerable<FiringOrder> FiringOrders
        {
            get { return _galrilorDb.FiringOrders.Select(f => f); }
        }

        /// <summary>
        /// An unknown cylinder count gives an empty sequence rather than null.
        /// </summary>
        public static IEnumerable<string> GetFiringOrderStrings(byte cylinderCount)
        {
            return FiringOrders.Where(f => (f.CylinderCount == cylinderCount)).Select(f => f.FiringOrderString);
        }

        /// <summary>
        /// A firing order that does not exist cannot be customized, so false is returned instead of
        /// an error.
        /// </summary>
        public static bool CanCustomizeFiringOrder(byte cylinderCount, string firingOrderString)
        {
            var fo = GetFiringOrder(cylinderCount, firingOrderString);
            if (fo == null)
                return false;
            return fo.CanCustomize;
        }

        /// <summary>
        /// A zero cylinder count or an empty string returns null without querying. The string
        /// comparison is ordinal and case-sensitive. SingleOrDefault throws if two rows share the
        /// same count and string.
        /// </summary>
        public static FiringOrder GetFiringOrder(byte cylinderCount, string firingOrderString)
        {
            if (cylinderCount == 0) return null;
            if (string.IsNullOrEmpty(firingOrderString)) return null;
            return
                FiringOrders.SingleOrDefault(
                    f => (f.CylinderCount == cylinderCount) && (string.Equals(f.FiringOrderString, firingOrderString)));
        }

        /// <summary>
        /// A string is valid exactly when GetFiringOrder finds a row for it.
        /// </summary>
        public static bool IsValidFiringOrderString(byte cylinderCount, string firingOrderString)
        {
            return GetFiringOrder(cylinderCount, firingOrderString) != null;
        }

        #endregion

        #endregion

        #region ITW

        #region wizard scripts

        public static IEnumerable<InfinityTunerWizardScript> InfinityTunerWizardScripts
        {
            get { return _galrilorDb.InfinityTunerWizardScripts.Select(w => w); }
        }

        /// <summary>
        /// Returns the name of the first script of the given type, in the order the table yields
        /// them, because no ordering is applied. An empty string means none was found.
        /// </summary>
        public static string GetFirstWizardName(InfinityTunerWizardTypes wizardType)
        {
            var all = (
                from w in InfinityTunerWizardScripts
                where w.WizardType == wizardType
                select w).FirstOrDefault();

            if (all == null)
                return string.Empty;

            return all.Name;
        }

        public static IEnumerable<string> GetWizardScriptNames(InfinityTunerWizardTypes wizardType)
        {
            return (
                from w in InfinityTunerWizardScripts
                where w.WizardType == wizardType
                select w.Name);
        }

        /// <summary>
        /// An empty name returns null at once. The name match is case-sensitive, and FirstOrDefault
        /// lets duplicate names through, unlike the firing-order lookup.
        /// </summary>
        public static InfinityTunerWizardScript GetWizardScript(string wizardName, InfinityTunerWizardTypes wizardType)
        {
            if (string.IsNullOrEmpty(wizardName))
                return null;
            return (
                from w in InfinityTunerWizardScripts
                where (w.WizardType == wizardType) && (string.Equals(wizardName, w.Name))
                select w).FirstOrDefault();
        }

        /// <summary>
        /// A missing script gives an empty description rather than null.
        /// </summary>
        public static string GetWizardScriptDescription(string wizardName, InfinityTunerWizardTypes wizardType)
        {
            var all = GetWizardScript(wizardName, wizardType);
            if (all == null)
                return string.Empty;
            return all.Description;
        }

        #endregion

        #endregion

        #region UI functions

        /// <summary>
        /// Shows the dialog modally. SelectedSensor is read before the using block disposes the
        /// form, and any result other than OK gives null.
        /// </summary>
        public static Sensor GetUserSelectedSensor(IWin32Window parentWindow, string applyingConfigFullName, string matchedSensorName)
        {
            using (var form = new SensorSelectionForm(applyingConfigFullName, matchedSensorName))
            {
                if (form.ShowDialog(parentWindow) == DialogResult.OK)
                    return form.SelectedSensor;
                return null;
            }
        }

        /// <summary>
        /// A null sensor returns false without any message. Empty sensor data shows a message box
        /// and returns false. Otherwise the result is whether the dialog ended with OK.
        /// </summary>
        public static bool ModifySensor(IWin32Window parentWindow, Sensor sensorToModify, ModifySensorMode mode)
        {
            if (sensorToModify == null) return false;
            if ((sensorToModify.Data == null) || (sensorToModify.Data.Length <= 0))
            {
                MessageBox.Show("The sensor data is empty, please try again.");
                return false;
            }
            using (var form = new ModifySensorForm(sensorToModify, mode))
            {
                return (form.ShowDialog(parentWindow) == DialogResult.OK);
            }
        }

        /// <summary>
        /// parentWindow is typed as object and cast with as, so a value that is not an IWin32Window
        /// becomes null and the dialog is shown without an explicit owner. The optional filter is
        /// passed to the form unchanged.
        /// </summary>
        public static InfinityTunerWizardScript GetUserSelectedWizardScript(object parentWindow, string matchedScriptName, InfinityTunerWizardTypes wizardType,
            Func<InfinityTunerWizardScript, bool> filter = null)
        {
            using (var dlg = new WizardScriptSelectionForm(matchedScriptName, wizardType, filter))
            {
                if (dlg.ShowDialog(parentWindow as IWin32Window) == DialogResult.OK)
                    return dlg.SelectedWizardScript;
                return null;
            }
        }

        #endregion
    }
}
