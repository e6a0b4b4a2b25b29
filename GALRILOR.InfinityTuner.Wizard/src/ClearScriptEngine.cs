/*
 * Runs a script in a new V8 engine after exposing each dictionary entry to it under its key as a
 * host object; the engine is disposed once execution ends or throws.
 */
using Microsoft.ClearScript.V8;
using System.Collections.Generic;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class ClearScriptEngine
    {
        public static void RunScript(string script,
            Dictionary<string, object> hostObjects)
        {
            using (var engine = new V8ScriptEngine())
            {
                foreach (var item in hostObjects)
                {
                    engine.AddHostObject(item.Key, item.Value);
                }
                engine.Execute(script);
            }
        }
    }
}
