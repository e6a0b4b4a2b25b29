using System;
using System.IO;
using System.Reflection;

public class AssemblyResolver
{
    // loads dependent assemblies from the plugin's own subfolder
    public static Assembly HandleAssemblyResolveEvent(object sender, ResolveEventArgs args)
    {
        int commaIndex = args.Name.IndexOf(",");
        string assemblyName = commaIndex < 0 ? args.Name : args.Name.Substring(0, commaIndex);
        // Satellite resource lookups fall back to null so the default probing and neutral
        // resources are used.
        if (assemblyName.EndsWith(".resources"))
            return null;

        // Loads from the GALRILOR subfolder next to this assembly. This returns null if the file is
        // absent.
        string assemblyPath = Path.Combine(
            Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "GALRILOR"),
            assemblyName + ".dll");
        if (!File.Exists(assemblyPath))
            return null;
        return Assembly.LoadFrom(assemblyPath);
    }
}
