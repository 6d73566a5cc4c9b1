using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace UI
{
    /// <summary>
    /// Runs the demo's generator scripts as processes and hands on their output line by line.
    /// </summary>
    public class SafeQDemoInstance
    {
        public event EventHandler SafeQDemoStarted;
        public event EventHandler SafeQDemoFinished;
        public event DataReceivedEventHandler StandartOutputMessageReceived;
        public event DataReceivedEventHandler ErrorOutputMessageReceived;

        private readonly string _initBatchPath;
        private readonly string _daemonBatchPath;
        private readonly string _cleanupBatchPath;
        private Process _runningProcess;

        public SafeQDemoInstance(string initBatchPath, string daemonBatchPath, string cleanupBatchPath)
        {
            _initBatchPath = initBatchPath;
            _daemonBatchPath = daemonBatchPath;
            _cleanupBatchPath = cleanupBatchPath;
        }

        public Task RunDemoOnce()
        {
            return RunScript(_initBatchPath);
        }

        public Task StartDaemon()
        {
            return RunScript(_daemonBatchPath);
        }

        public Task RunDemoCleanup()
        {
            return RunScript(_cleanupBatchPath);
        }

        public void StopSafeQDemo()
        {
            // The script may have ended on its own in the meantime.
            if (_runningProcess != null && !_runningProcess.HasExited)
            {
                _runningProcess.Kill();
            }
        }

        /// <summary>
        /// Completes when the script process has ended and all its output has been handed on.
        /// </summary>
        private Task RunScript(string scriptPath)
        {
            Process process = new Process();
            process.StartInfo = new ProcessStartInfo(scriptPath)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                CreateNoWindow = true
            };

            // A null line only marks the end of the stream.
            process.OutputDataReceived += (sender, args) => {
                if (args.Data != null)
                {
                    StandartOutputMessageReceived?.Invoke(this, args);
                }
            };
            process.ErrorDataReceived += (sender, args) => {
                if (args.Data != null)
                {
                    ErrorOutputMessageReceived?.Invoke(this, args);
                }
            };

            return Task.Run(() =>
            {
                process.Start();
                _runningProcess = process;
                SafeQDemoStarted?.Invoke(this, EventArgs.Empty);

                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                process.WaitForExit();

                SafeQDemoFinished?.Invoke(this, EventArgs.Empty);
            });
        }
    }
}
