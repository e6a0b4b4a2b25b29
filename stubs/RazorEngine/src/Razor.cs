// Stand-in for the third-party RazorEngine library (namespace RazorEngine, class Razor): the Parse
// overloads the wizard calls. A template's text, @expressions and @for/@foreach/@if/@while blocks are
// turned into one C# method, compiled with CodeDom (csc on Windows, mcs under Mono) and cached.
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Microsoft.CSharp;

namespace RazorEngine
{
    /// <summary>
    /// Renders a template by generating one static C# method, compiling it once per model type name
    /// and template text, and invoking it by reflection. Unlike RazorEngine, whose templates derive
    /// from a template base class, the generated method has only Model in scope, so members such as
    /// Raw are not available to a template.
    /// </summary>
    public static class Razor
    {
        private static readonly Dictionary<string, MethodInfo> _cache = new Dictionary<string, MethodInfo>();
        private static readonly CSharpCodeProvider _provider = new CSharpCodeProvider();

        public static string Parse(string razorTemplate)
        {
            return Parse<object>(razorTemplate, null);
        }

        /// <summary>
        /// Renders the template with the model as Model: typed by the model's own type when code can
        /// name it (a public type), else dynamic. Expression values are HTML encoded, as RazorEngine does.
        /// </summary>
        public static string Parse<T>(string razorTemplate, T model)
        {
            Type type = model == null ? null : model.GetType();
            string modelType = type != null && type.IsVisible ? _provider.GetTypeOutput(new CodeTypeReference(type)) : "dynamic";
            string key = modelType + "\n" + razorTemplate;
            MethodInfo render;
            lock (_cache)
            {
                if (!_cache.TryGetValue(key, out render))
                {
                    render = Compile(razorTemplate, modelType, type);
                    _cache.Add(key, render);
                }
            }
            try
            {
                return (string)render.Invoke(null, new object[] { model });
            }
            catch (TargetInvocationException e)
            {
                throw new TemplateException("Template failed: " + e.InnerException.Message, e.InnerException);
            }
        }

        private static MethodInfo Compile(string template, string modelType, Type type)
        {
            var code = new StringBuilder();
            code.Append("using System;\nusing System.Linq;\nusing System.Collections.Generic;\n");
            code.Append("public static class RazorTemplate\n{\n");
            code.Append("    public static string Render(" + modelType + " Model)\n    {\n");
            code.Append("        var __sb = new System.Text.StringBuilder();\n");
            new TemplateParser(template, code).ParseMarkup(template.Length);
            code.Append("        return __sb.ToString();\n    }\n}\n");

            var parameters = new CompilerParameters { GenerateInMemory = true };
            parameters.ReferencedAssemblies.Add("System.dll");
            parameters.ReferencedAssemblies.Add("System.Core.dll");
            parameters.ReferencedAssemblies.Add("Microsoft.CSharp.dll");
            if (type != null)
            {
                AddReferences(parameters, type);
            }
            CompilerResults results = _provider.CompileAssemblyFromSource(parameters, code.ToString());
            if (results.Errors.HasErrors)
            {
                var message = new StringBuilder("Template does not compile:");
                foreach (CompilerError error in results.Errors)
                {
                    message.Append("\n" + error.ErrorText);
                }
                // Compile errors surface as this stub's TemplateException, whereas RazorEngine
                // reports them as TemplateCompilationException.
                throw new TemplateException(message.ToString(), null);
            }
            return results.CompiledAssembly.GetType("RazorTemplate").GetMethod("Render");
        }

        private static void AddReferences(CompilerParameters parameters, Type type)
        {
            string location = type.Assembly.Location;
            if (type.Assembly != typeof(object).Assembly && !parameters.ReferencedAssemblies.Contains(location))
            {
                parameters.ReferencedAssemblies.Add(location);
            }
            if (type.IsArray)
            {
                AddReferences(parameters, type.GetElementType());
            }
            foreach (Type argument in type.GetGenericArguments())
            {
                AddReferences(parameters, argument);
            }
        }
    }

    public class TemplateException : Exception
    {
        public TemplateException(string message, Exception inner) : base(message, inner) { }
    }
}
