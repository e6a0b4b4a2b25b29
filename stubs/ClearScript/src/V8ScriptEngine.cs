// Stand-in for Microsoft.ClearScript.V8's V8ScriptEngine: a ScriptEngine over Jint (see ScriptEngine.cs).
namespace Microsoft.ClearScript.V8
{
    public class V8ScriptEngine : ScriptEngine
    {
    }
}
