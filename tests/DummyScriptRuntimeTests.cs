/*
 * Unit tests that check the inert behaviour of DummyScriptRuntime through IScriptingRuntime:
 * handle and int conversions, lifecycle calls that fire no callbacks, empty language info, scripts
 * that don't start, and routine and quit calls with no visible effect.
 */
using System;
using System.Collections;
using Xunit;

namespace robocode
{
    public class DummyScriptRuntimeTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so no runtime state carries between
        /// tests.
        /// </summary>
        private readonly IScriptingRuntime runtime = new DummyScriptRuntime();

        [Fact]
        public void HandlesConvertToAndFromInts()
        {
            ScriptHandle handle = 42;
            int id = handle;
            Assert.Equal(42, id);
            Assert.Equal(0, (int)new ScriptHandle());
        }

        [Fact]
        public void LifecycleCallsNoCallback()
        {
            bool called = false;
            Assert.True(runtime.IsInitialized);
            runtime.Initialize(line => called = true, error => called = true);
            runtime.Shutdown();
            Assert.False(called);
        }

        [Fact]
        public void LangInfoAndConfig()
        {
            Assert.Equal("template", runtime.config.templateContents);
            // NotSame means each read of config returns a distinct object, not one cached
            // instance.
            Assert.NotSame(runtime.config, runtime.config);
            ScriptingLangInfo info = runtime.langInfo;
            Assert.Null(info.fileExt);
            Assert.Null(info.templateFileLocation);
            Assert.Null(info.documentationLocation);
        }

        [Fact]
        public void ScriptsNeverStart()
        {
            bool completed = false;
            Assert.Null(runtime.StartScript("a.script", handle => completed = true));
            runtime.ForceQuitAllScripts();
            Assert.False(completed);
            // On failure the out handle is expected to be the default, which casts to 0.
            Assert.False(runtime.TryGetHandleFromThread(7, out ScriptHandle found));
            Assert.Equal(0, (int)found);
        }

        [Fact]
        public void RoutinesAndQuitting()
        {
            bool advanced = false;
            IEnumerator Routine()
            {
                advanced = true;
                yield return null;
            }
            ScriptHandle handle = 1;
            Assert.Null(runtime.RegisterRoutine(handle, Routine()));
            // An iterator body runs only on MoveNext, so advanced staying false shows registration
            // never stepped the routine.
            Assert.False(advanced);
            Assert.False(runtime.UnregisterRoutine(handle, 0));
            runtime.SetQuitResponse(handle, ScriptQuitResponse.RequestExtraTime);
            runtime.SetScriptSignal(handle, 1f);
            runtime.WriteInput("input");
            Assert.False(runtime.IsQuitting(handle));
        }
    }
}
