using System;
using System.IO;
using System.Reflection;

namespace VELVIVEX.LOG.Foundation
{
    public static class Services
    {
        /// <summary>
        /// Loads an assembly by name (the extension is added when missing; a relative name is taken
        /// from the application's folder) and returns a new instance of the named type, or the type
        /// itself when create is false. A missing file or type throws.
        /// </summary>
        public static object LoadAssembly(string assemblyName, string extension, string typeName, bool create)
        {
            string path = assemblyName;
            if (!path.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                path += extension;
            if (!Path.IsPathRooted(path))
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);

            Type type = Assembly.LoadFrom(path).GetType(typeName, true);
            return create ? Activator.CreateInstance(type) : type;
        }
    }
}
