using System;
using System.Collections;

namespace robocode
{
    // handle to a running script
    public struct ScriptHandle
    {
        public int id;

        /// <summary>
        /// The conversions both ways let handles be stored and compared as plain ints; any int
        /// becomes a handle with no check that the script exists.
        /// </summary>
        public static implicit operator ScriptHandle(int id)
        {
            return new ScriptHandle { id = id };
        }

        public static implicit operator int(ScriptHandle handle)
        {
            return handle.id;
        }
    }

    // error report for a given script
    public struct ErrorInfo
    {
        public string name;
        public string msg;

        public ErrorInfo(string name, string msg)
        {
            this.name = name;
            this.msg = msg;
        }
    }

    // interface for getting resources from a given script runtime
    public interface IScriptingConfig
    {
        // template contents
        string templateContents { get; }
    }

    // interface used by bindings-specific runtime to manage scripting
    public interface IScriptingRuntime
    {
        // whether runtime has been initialized
        bool IsInitialized { get; }

        // initialize the scripting runtime with the given log and error callbacks
        void Initialize(Action<string> logDelegate, Action<ErrorInfo> errorDelegate);

        // gracefully finish running any scripts and deinit the scripting runtime
        void Shutdown();

        // constant info about the lang the runtime is using
        ScriptingLangInfo langInfo { get; }

        // script config
        IScriptingConfig config { get; }

        // start a new script with the given file path
        ScriptHandle? StartScript(string filePath, Action<ScriptHandle> OnComplete);

        // stop a running script
        void StopScript(ScriptHandle handle);

        // get a handle to a script executing on the given thread id
        bool TryGetHandleFromThread(ulong threadId, out ScriptHandle handle);

        // force quit all scripts
        void ForceQuitAllScripts();

        // register an IEnumerator to execute on next available frame
        ulong? RegisterRoutine(ScriptHandle handle, IEnumerator routine);

        // cancel execution of a coroutine
        bool UnregisterRoutine(ScriptHandle handle, ulong taskId);

        // set the script's post-execution signal
        void SetScriptSignal(ScriptHandle handle, float signal);

        // set a callback to determine response to a quit request
        void SetQuitResponse(ScriptHandle handle, ScriptQuitResponse response);

        // whether the runner has requested the script to shutdown
        bool IsQuitting(ScriptHandle handle);

        // write into the script's input buffer
        void WriteInput(string input);
    }

    // definition of when a script can quit
    public enum ScriptQuitResponse
    {
        QuitsImmediately,
        RequestExtraTime,
    }

    // language info
    public struct ScriptingLangInfo
    {
        public string fileExt;
        public string templateFileLocation;
        public string documentationLocation;
    }

    public class DummyScriptRuntime : IScriptingRuntime
    {
        private class Config : IScriptingConfig
        {
            public string templateContents
            {
                get
                {
                    return "template";
                }
            }
        }
        public bool IsInitialized { get { return true; } }

        public void Initialize(Action<string> logDelegate, Action<ErrorInfo> errorDelegate) { }

        public void Shutdown() { }

        public ScriptingLangInfo langInfo
        {
            get
            {
                // All fields stay null, so callers that read fileExt or the locations must handle
                // null.
                return new ScriptingLangInfo { };
            }
        }

        public IScriptingConfig config
        {
            get
            {
                // Each call builds a new Config instance, so two reads never return the same
                // object.
                return new Config();
            }
        }

        public ScriptHandle? StartScript(string filePath, Action<ScriptHandle> OnComplete)
        {
            // Returns null instead of a handle, so a caller must treat a failed start as possible
            // and OnComplete is never invoked.
            return null;
        }

        public void StopScript(ScriptHandle handle) { }

        public bool TryGetHandleFromThread(ulong threadId, out ScriptHandle handle)
        {
            // The out parameter has to be assigned even on failure; the default handle has id 0,
            // which is also a valid int, so rely on the false return and not the handle.
            handle = new ScriptHandle { };
            return false;
        }

        public void ForceQuitAllScripts() { }

        /// <summary>
        /// Null means no routine was scheduled, so there is no task id to pass to UnregisterRoutine
        /// later.
        /// </summary>
        public ulong? RegisterRoutine(ScriptHandle handle, IEnumerator routine) { return null; }

        public bool UnregisterRoutine(ScriptHandle handle, ulong taskId) { return false; }

        public void SetScriptSignal(ScriptHandle handle, float signal) { }

        public void SetQuitResponse(ScriptHandle handle, ScriptQuitResponse response) { }

        /// <summary>
        /// Always false, so a script polling this never sees a quit request.
        /// </summary>
        public bool IsQuitting(ScriptHandle handle) { return false; }

        public void WriteInput(string input) { }
    }
}
