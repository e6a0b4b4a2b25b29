/*
 * Checks the static database layer against the system and user database files shipped in a
 * Databases folder beside the test assembly. It covers initialization, firing-order lookup by
 * cylinder count, and wizard script lookup by type and name. The constructor initializes both
 * databases before every test, so each test starts from a successful Init, even one that follows a
 * test that called Init with a missing file.
 */
using System.IO;
using System.Linq;
using GALRILOR.Database;
using Xunit;

namespace GALRILOR.Tests
{
    public class DatabaseTests
    {
        static readonly string DatabasesFolder = Path.Combine(Path.GetDirectoryName(typeof(GALRILORDatabases).Assembly.Location), "Databases");
        static readonly string SystemDb = Path.Combine(DatabasesFolder, "galrilor.db3");
        static readonly string UserDb = Path.Combine(DatabasesFolder, "user.db3");

        public DatabaseTests()
        {
            // xUnit builds a new instance for each test, so this Init runs before each one.
            Assert.True(GALRILORDatabases.Init(SystemDb, false, UserDb));
        }

        [Fact]
        public void InitIsFalseWhenADatabaseFileIsMissing()
        {
            var missing = Path.Combine(DatabasesFolder, "missing.db3");
            // Either path being missing is enough for false: first the system file, then the user
            // file.
            Assert.False(GALRILORDatabases.Init(missing, false, UserDb));
            Assert.False(GALRILORDatabases.Init(SystemDb, false, missing));
        }

        [Fact]
        public void FiringOrderStringsOfEveryOfferedCylinderCount()
        {
            // For four cylinders the list is one standard order followed by "custom".
            Assert.Equal(new[] { "1-3-4-2", "custom" }, GALRILORDatabases.GetFiringOrderStrings(4));
            // The firing order option takes the first string, so no offered count may be empty.
            foreach (byte count in new byte[] { 1, 2, 3, 4, 5, 6, 8, 10, 12 })
            {
                Assert.NotEmpty(GALRILORDatabases.GetFiringOrderStrings(count));
            }
            // Seven is not among the offered counts and gives an empty list, not null or an
            // exception.
            Assert.Empty(GALRILORDatabases.GetFiringOrderStrings(7));
            // The standard four-cylinder order cannot be customized.
            Assert.False(GALRILORDatabases.CanCustomizeFiringOrder(4, "1-3-4-2"));
        }

        [Fact]
        public void WizardScriptCallsFindTheSeededScriptByTypeAndName()
        {
            // Single asserts that exactly one Basic wizard script is seeded; its name is then used
            // for every lookup below.
            var name = GALRILORDatabases.GetWizardScriptNames(InfinityTunerWizardTypes.Basic).Single();
            var script = GALRILORDatabases.GetWizardScript(name, InfinityTunerWizardTypes.Basic);
            Assert.Contains("\"Number of Cylinders\":\"4\"", script.Scripts);
            Assert.Equal(script.Description, GALRILORDatabases.GetWizardScriptDescription(name, InfinityTunerWizardTypes.Basic));
            Assert.Contains(script, GALRILORDatabases.InfinityTunerWizardScripts);
            // Another type or a partial-match name ("* " prefix) finds nothing.
            Assert.Null(GALRILORDatabases.GetWizardScript(name, InfinityTunerWizardTypes.Engine));
            // A name that finds no script gives an empty description, not null.
            Assert.Equal(string.Empty, GALRILORDatabases.GetWizardScriptDescription("* " + name, InfinityTunerWizardTypes.Basic));
        }
    }
}
