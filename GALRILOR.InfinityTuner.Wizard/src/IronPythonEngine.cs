/*
 * Hosts an IronPython engine and runs scripts handed over through a shared flag. The constructor
 * creates the engine, loads assemblies into its runtime, and routes script output through an
 * EventRaisingStreamWriter whose writes are re-raised as StringWritten. Execute loops without end,
 * so it must run on its own thread. RunScript stores the script and sets the volatile _running
 * flag, which the loop picks up. Around each run the loop raises ScriptStatusChange with Running
 * and then Finished. Exceptions are formatted and sent as ordinary StringWritten text.
 */
using System;
using System.IO;
using IronPython.Hosting;
using Microsoft.Scripting.Hosting;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class IronPythonEngine
    {
        private readonly ScriptEngine _ip_engine;
        private readonly ExceptionOperations _ip_exceptionOperations;
        /// <summary>
        /// Receives everything scripts write to the runtime's output. Each write is relayed as a
        /// StringWritten event.
        /// </summary>
        private EventRaisingStreamWriter _sw;

        private string _script;
        /// <summary>
        /// RunScript sets this flag, and Execute clears it when a script ends or is rejected. It is
        /// volatile so the worker loop sees a change made by another thread.
        /// </summary>
        private volatile bool _running;

        public event EventHandler<ScriptEngineEvtArgs<string>> StringWritten;

        /// <summary>
        /// Re-raises the event with this engine as the sender, in place of the writer that raised
        /// the original.
        /// </summary>
        protected void OnStringWritten(object sender, ScriptEngineEvtArgs<string> e)
        {
            var handler = StringWritten;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<ScriptEngineEvtArgs<ScriptStatus>> ScriptStatusChange;

        protected void OnScriptRunningStatusChange(object sender, ScriptEngineEvtArgs<ScriptStatus> status)
        {
            var handler = ScriptStatusChange;
            if (handler != null) ScriptStatusChange(this, status);
        }

        public IronPythonEngine()
        {
            _ip_engine = Python.CreateEngine();

            // Trying to get syntax information for code lines
            _ip_exceptionOperations = _ip_engine.GetService<ExceptionOperations>();
            // Loads the core library, the System.Diagnostics assembly, the assembly containing
            // ELGenericItem, and this assembly into the runtime, so scripts can use their types.
            _ip_engine.Runtime.LoadAssembly(typeof(String).Assembly);
            _ip_engine.Runtime.LoadAssembly(typeof(System.Diagnostics.Debug).Assembly);
            _ip_engine.Runtime.LoadAssembly(typeof(ELGenericItem).Assembly);
            _ip_engine.Runtime.LoadAssembly(System.Reflection.Assembly.GetExecutingAssembly());

            var ms = new MemoryStream();
            _sw = new EventRaisingStreamWriter(ms);
            _sw.IronPythonStringWritten += OnStringWritten;

            // Script output goes into the memory stream through _sw. This class never reads the
            // stream back; the text reaches callers only through the events.
            _ip_engine.Runtime.IO.SetOutput(ms, _sw);
        }

        /// <summary>
        /// The loop never breaks or returns, and it checks _running on every pass. The data
        /// argument is not used.
        /// </summary>
        public void Execute(object data)
        {
            while (true)
            {
                if (_running)
                {
                    if (String.IsNullOrEmpty(_script))
                    {
                        // An empty script is reported as output and the worker keeps waiting for
                        // the next one.
                        OnStringWritten(this, new ScriptEngineEvtArgs<string>("Script may not be empty"));
                        _running = false;
                        continue;
                    }

                    OnScriptRunningStatusChange(this,
                        new ScriptEngineEvtArgs<ScriptStatus>(ScriptStatus.Running));
                    // Each run compiles the text as statements and gets a fresh scope, so
                    // variables from one script are not visible to the next.
                    var src = _ip_engine.CreateScriptSourceFromString(_script, Microsoft.Scripting.SourceCodeKind.Statements);
                    var scope = _ip_engine.CreateScope();
                    try
                    {
                        src.Execute(scope);
                    }
                    catch (Exception e)
                    {
                        // Exceptions from the script are turned into text and sent as output
                        // instead of escaping the loop and ending the worker.
                        var msg = _ip_exceptionOperations.FormatException(e);
                        OnStringWritten(this, new ScriptEngineEvtArgs<string>(msg));
                    }
                    finally
                    {
                        // Cleared in finally, so the loop returns to waiting whether the script
                        // succeeded or threw. Finished is raised in both cases.
                        _running = false;
                        OnScriptRunningStatusChange(this,
                            new ScriptEngineEvtArgs<ScriptStatus>(ScriptStatus.Finished));
                    }
                }
            }
        }

        /// <summary>
        /// The script is stored before the flag is raised, so the worker reads the new script once
        /// it sees _running true. A call during a run replaces _script but does not interrupt the
        /// script already executing.
        /// </summary>
        public void RunScript(string script)
        {
            _script = script;
            _running = true;
        }
    }
}
