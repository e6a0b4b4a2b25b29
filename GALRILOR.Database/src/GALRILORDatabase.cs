/*
 * Opens one SQLite file through DbLinq, read-only when asked, and maps its six tables by name.
 * Sensors can be found by exact name, or by the exact bytes of their stored data with or without a
 * matching data type. Each lookup returns the first match, or null when none is found.
 */
using System.Collections.Generic;
using System.Linq;
using DbLinq.Data.Linq;
using DbLinq.Sqlite;

namespace GALRILOR.Database
{
    /// <summary>
    /// One SQLite database file (the vendor's galrilor.db3 or the user's user.db3); both have the
    /// schema of Databases/schema.sql.
    /// </summary>
    public class GALRILORDatabase : DataContext
    {
        public GALRILORDatabase(string fileName, bool readOnly)
            : base(SqliteVendor.CreateConnection(fileName, readOnly))
        {
            // The same flag that opened the connection, kept so callers can check it.
            IsReadOnly = readOnly;
            Sensors = GetTable<Sensor>("Sensors");
            OBD2PIDElements = GetTable<OBD2PIDElement>("OBD2PIDElements");
            OBD2PIDValueMappings = GetTable<OBD2PIDValueMapping>("OBD2PIDValueMappings");
            DTCCodes = GetTable<DTCCode>("DTCCodes");
            FiringOrders = GetTable<FiringOrder>("FiringOrders");
            InfinityTunerWizardScripts = GetTable<InfinityTunerWizardScript>("InfinityTunerWizardScripts");
        }

        public bool IsReadOnly { get; private set; }

        public Table<Sensor> Sensors { get; private set; }

        public Table<OBD2PIDElement> OBD2PIDElements { get; private set; }

        public Table<OBD2PIDValueMapping> OBD2PIDValueMappings { get; private set; }

        public Table<DTCCode> DTCCodes { get; private set; }

        public Table<FiringOrder> FiringOrders { get; private set; }

        public Table<InfinityTunerWizardScript> InfinityTunerWizardScripts { get; private set; }

        public bool HasSensor(string name)
        {
            return GetSensor(name) != null;
        }

        /// <summary>
        /// The loaded row itself, so changes to it are written by SubmitChanges.
        /// </summary>
        public Sensor GetSensor(string name)
        {
            // string.Equals is ordinal and case-sensitive, so "MAP" and "map" are different
            // sensors; a null name matches only a row whose name is null.
            return Sensors.FirstOrDefault(s => string.Equals(s.Name, name));
        }

        public IEnumerable<string> GetSensorNamesSorted()
        {
            // Ordinal order sorts by character code, so "Z" comes before "a".
            return Sensors.Select(s => s.Name).OrderBy(n => n, System.StringComparer.Ordinal);
        }

        public string FindFirstMatchingSensorName(SensorDataTypes dataType, byte[] data)
        {
            // Both the data type and the bytes must match; when several rows share the same data,
            // the first one returned wins.
            var sensor = Sensors.FirstOrDefault(s => (s.DataType == dataType) && SameData(s, data));
            return sensor == null ? null : sensor.Name;
        }

        public string FindFirstMatchingSensorNameByDataContentOnly(byte[] data)
        {
            // Same byte match as above with any data type, so a table and a scale/offset sensor
            // with equal bytes both qualify.
            var sensor = Sensors.FirstOrDefault(s => SameData(s, data));
            return sensor == null ? null : sensor.Name;
        }

        private static bool SameData(Sensor sensor, byte[] data)
        {
            // Null on either side never matches, not even null against null; lengths and bytes
            // must all be equal, so {1,2} does not match {1,2,0}.
            return (sensor.Data != null) && (data != null) && sensor.Data.SequenceEqual(data);
        }
    }
}
