/*
 * Builds a version string for logs: the version given to Init, or else the calling assembly's own
 * version, followed by the assembly file's last write time.
 */
using System;
using System.IO;
using System.Reflection;

namespace GALRILOR.Common
{
    /// <summary>
    /// The running application's version, as shown in logs.
    /// </summary>
    public static class AppHelper
    {
        private static Version _version;

        public static void Init(Version version)
        {
            _version = version;
        }

        public static string AppVersionWithBuildTime
        {
            get
            {
                Assembly assembly = Assembly.GetCallingAssembly();
                Version version = _version ?? assembly.GetName().Version;
                DateTime buildTime = File.GetLastWriteTime(assembly.Location);
                // The time is local and cut to minutes, in year-month-day order, inside
                // parentheses after the version.
                return version + " (" + buildTime.ToString("yyyy-MM-dd HH:mm") + ")";
            }
        }
    }
}
