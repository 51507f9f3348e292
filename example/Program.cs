/*
 * Drives a scripting runtime from the command line: it initializes with console output for lines
 * and errors, prints its state and template, tries to start each argument path, then force-quits
 * all scripts and shuts down.
 */
using System;

namespace robocode
{
    // a host that starts each script named on the command line
    public static class Program
    {
        public static void Main(string[] args)
        {
            IScriptingRuntime runtime = new DummyScriptRuntime();
            runtime.Initialize(Console.WriteLine, error => Console.WriteLine(error.name + ": " + error.msg));
            Console.WriteLine("initialized: " + runtime.IsInitialized);
            Console.WriteLine("template: " + runtime.config.templateContents);
            foreach (string path in args)
            {
                ScriptHandle? handle = runtime.StartScript(path, done => Console.WriteLine(path + ": done"));
                // A null handle is reported as not started.
                Console.WriteLine(handle.HasValue ? path + ": started as script " + (int)handle.Value : path + ": not started");
            }
            runtime.ForceQuitAllScripts();
            runtime.Shutdown();
        }
    }
}
