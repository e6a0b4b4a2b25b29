// Stand-in for Microsoft.ClearScript's ScriptEngine and ScriptObject (the members the wizard calls),
// handing on to the Jint interpreter: the served ClearScript build needs a native V8 that Mono on
// Linux cannot load.
using Jint;
using Jint.Native;
using Jint.Runtime.Interop;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Microsoft.ClearScript
{
    /// <summary>
    /// A script engine: host objects are reachable from scripts by name.
    /// </summary>
    public abstract class ScriptEngine : IDisposable
    {
        private readonly Engine _engine;

        // Scripts reach a host object through this wrapper: Jint hands script arrays to host methods
        // as object[], V8 as ScriptObject (length, indexer), which the callers rely on.
        private const string HostWrapper = @"var {0} = (function (h) {{
  var w = {{}};
  {1}.forEach(function (m) {{ w[m] = function () {{ return h[m].apply(h, Array.prototype.map.call(arguments, function (a) {{ return __toHost(a); }})); }}; }});
  {2}.forEach(function (p) {{ Object.defineProperty(w, p, {{ get: function () {{ return h[p]; }}, set: function (v) {{ h[p] = v; }} }}); }});
  return w;
}})(__host);";

        protected ScriptEngine()
        {
            _engine = new Engine(options => options.AddObjectConverter(new ScriptObjectConverter()));
            _engine.SetValue("__toHost", new Func<JsValue, JsValue>(value => value is JsArray ?
                ObjectWrapper.Create(_engine, ScriptObjectConverter.ToHost(value.ToObject()), typeof(ScriptObject)) : value));
        }

        public void AddHostObject(string itemName, object target)
        {
            Type type = target.GetType();
            var methods = type.GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => !m.IsSpecialName && m.DeclaringType != typeof(object)).Select(m => m.Name).Distinct();
            var properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Select(p => p.Name);
            _engine.SetValue("__host", target);
            _engine.Execute(string.Format(HostWrapper, itemName, ToScriptArray(methods), ToScriptArray(properties)));
        }

        private static string ToScriptArray(IEnumerable<string> names)
        {
            return "[" + string.Join(", ", names.Select(n => "'" + n + "'")) + "]";
        }

        public void Execute(string code)
        {
            _engine.Execute(code);
        }

        public object Evaluate(string code)
        {
            return ScriptObjectConverter.ToHost(_engine.Evaluate(code).ToObject());
        }

        public void Dispose()
        {
            _engine.Dispose();
        }
    }

    /// <summary>
    /// A script array as the host sees it: <c>length</c>, an indexer and <c>push</c>, as with V8.
    /// </summary>
    public class ScriptObject : DynamicObject
    {
        internal readonly List<object> Items;

        internal ScriptObject(IEnumerable<object> items)
        {
            Items = items.Select(ScriptObjectConverter.ToHost).ToList();
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            result = binder.Name == "length" ? (object)Items.Count : null;
            return binder.Name == "length";
        }

        public override bool TryGetIndex(GetIndexBinder binder, object[] indexes, out object result)
        {
            result = Items[Convert.ToInt32(indexes[0], CultureInfo.InvariantCulture)];
            return true;
        }

        public override bool TrySetIndex(SetIndexBinder binder, object[] indexes, object value)
        {
            Items[Convert.ToInt32(indexes[0], CultureInfo.InvariantCulture)] = ScriptObjectConverter.ToHost(value);
            return true;
        }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            result = null;
            if (binder.Name != "push") return false;
            Items.AddRange(args.Select(ScriptObjectConverter.ToHost));
            result = Items.Count;
            return true;
        }
    }

    /// <summary>
    /// Turns script arrays reaching the host into <see cref="ScriptObject"/>s and back.
    /// </summary>
    internal class ScriptObjectConverter : IObjectConverter
    {
        internal static object ToHost(object value)
        {
            return value is object[] array ? new ScriptObject(array) : value;
        }

        public bool TryConvert(Engine engine, object value, out JsValue result)
        {
            result = null;
            if (!(value is ScriptObject scriptObject)) return false;
            result = new JsArray(engine, scriptObject.Items.Select(i => JsValue.FromObject(engine, i)).ToArray());
            return true;
        }
    }
}
