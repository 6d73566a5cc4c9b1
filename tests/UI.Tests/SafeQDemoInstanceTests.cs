/*
 * Runs SafeQDemoInstance against small shell scripts written to the temp folder. One test checks
 * the event order of a one-off run, and the other checks that stopping a long-running daemon ends
 * its task.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace UI.Tests
{
    public class SafeQDemoInstanceTests
    {
        private static string WriteScript(string body)
        {
            // A random file name keeps tests from clashing. The script is made executable with
            // chmod before use, so these tests need sh and chmod.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sh");
            File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
            Process.Start("chmod", "+x " + path).WaitForExit();
            return path;
        }

        [Fact]
        public async Task RunDemoOnceHandsOnBothStreamsBetweenStartedAndFinished()
        {
            string script = WriteScript("echo generating\necho failed >&2");
            // The script goes in the first constructor argument here, while the daemon test passes
            // it second.
            SafeQDemoInstance instance = new SafeQDemoInstance(script, null, null);
            List<string> events = new List<string>();
            // Handlers may be called from different threads, so each append takes the lock.
            instance.SafeQDemoStarted += (sender, args) => { lock (events) events.Add("started"); };
            instance.SafeQDemoFinished += (sender, args) => { lock (events) events.Add("finished"); };
            instance.StandartOutputMessageReceived += (sender, args) => { lock (events) events.Add("out " + args.Data); };
            instance.ErrorOutputMessageReceived += (sender, args) => { lock (events) events.Add("error " + args.Data); };

            await instance.RunDemoOnce();

            // Output and error lines can arrive in either order, so only their presence is
            // checked, while started must come first and finished last.
            Assert.Equal(4, events.Count);
            Assert.Equal("started", events[0]);
            Assert.Contains("out generating", events);
            Assert.Contains("error failed", events);
            Assert.Equal("finished", events[3]);
        }

        [Fact]
        public async Task StopSafeQDemoEndsTheRunningDaemon()
        {
            string script = WriteScript("while true; do echo running; sleep 1; done");
            SafeQDemoInstance instance = new SafeQDemoInstance(null, script, null);
            TaskCompletionSource<bool> started = new TaskCompletionSource<bool>();
            // TrySetResult means a repeated started event does no harm.
            instance.SafeQDemoStarted += (sender, args) => started.TrySetResult(true);

            Task daemon = instance.StartDaemon();
            await started.Task;
            // The script loops forever, so the daemon task must still be running at this point.
            Assert.False(daemon.IsCompleted);

            instance.StopSafeQDemo();

            // WhenAny returns the daemon task only if it finishes within ten seconds. If it does
            // not, the delay wins and the assertion fails.
            Assert.Same(daemon, await Task.WhenAny(daemon, Task.Delay(10000)));
        }
    }
}
