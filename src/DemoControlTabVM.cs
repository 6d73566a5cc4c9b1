/*
 * Drives the demo process from the UI. The constructor builds one SafeQDemoInstance from three
 * batch paths, subscribes to its start, finish and output events, and wires four commands to its
 * run-once, daemon, cleanup and stop calls. Output lines from both streams go through
 * AppendToStatus into a capped list that the view binds to. The start event empties that list and
 * sets IsRunning, and the finish event clears the flag.
 */
using System;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace UI
{
    public class DemoControlTabVM : DataBindingBase
    {
        /// <summary>
        /// Cap on StatusMessages. The constructor replaces it when the maxNumberOfLogMessages app
        /// setting parses as an integer; otherwise it stays 100.
        /// </summary>
        public int MaxNumberOfStatusMessages { get; set; } = 100;

        public ObservableCollection<string> StatusMessages
        {
            get
            {
                return _StatusMessages;
            }
            private set
            {
                _StatusMessages = value;
                OnPropertyChanged("StatusMessages");
            }
        }

        public bool IsRunning
        {
            get
            {
                return _IsRunning;
            }
            private set
            {
                _IsRunning = value;
                OnPropertyChanged("IsRunning");
            }
        }

        /// <summary>
        /// The one instance this view model owns. All four commands act on it, and its events are
        /// subscribed once in the constructor.
        /// </summary>
        private SafeQDemoInstance _safeQDemoInstance;
        private ObservableCollection<string> _StatusMessages;
        private bool _IsRunning;

        public ICommand StopSafeQDemoCommand { get; }
        public ICommand GenerateSafeQDataCommand { get; }
        public ICommand RunSafeQDemoDaemonCommand { get; }
        public ICommand CleanSafeQDemoCommand { get; }
        public string WindowTitle { get; } = "General Configuration";


        public DemoControlTabVM()
        {
            _safeQDemoInstance = new SafeQDemoInstance(PathManager.InitBatchPath,
                                                        PathManager.DaemonBatchPath,
                                                        PathManager.CleanupBatchPath);

            // These handlers are subscribed before any command exists, so no run can start before
            // its events are handled.
            _safeQDemoInstance.SafeQDemoStarted += OnSafeQDemoStarted;
            _safeQDemoInstance.SafeQDemoFinished += OnSafeQDemoFinished;
            _safeQDemoInstance.StandartOutputMessageReceived += OnSafeQDemoStandardMessageReceived;
            _safeQDemoInstance.ErrorOutputMessageReceived += OnSafeQDemoErrorMessageReceived;

            StatusMessages = new ObservableCollection<string>();

            // A missing key gives null, which TryParse rejects just like non-numeric text. Both
            // cases keep the default and log a warning.
            if (Int32.TryParse(ConfigurationManager.AppSettings["maxNumberOfLogMessages"], out int maxNumberOfStatusMessages))
            {
                MaxNumberOfStatusMessages = maxNumberOfStatusMessages;
            }
            else
            {
                Loger loger = new Loger("./logs/UI.txt");
                loger.LogWarning("Maximal number of log messages on the screen could not be parsed. Default value is used instead.");
            }

            // Cleanup runs only after the user answers Yes. The dialog text comes from application
            // resources, so a missing key makes GetStringResource throw.
            CleanSafeQDemoCommand = new RelayCommand(async (x) => {
                string cleanupConfirmationMessage = ResourcesManager.GetStringResource(ResourcesManager.SafeQCleanupConfirmationDialogMessage);
                string cleanupConfirmationTitle = ResourcesManager.GetStringResource(ResourcesManager.SafeQCleanupConfirmationDialogTitle);

                if (MessageBox.Show(cleanupConfirmationMessage, cleanupConfirmationTitle, MessageBoxButton.YesNo, MessageBoxImage.Warning).Equals(MessageBoxResult.Yes))
                {
                    await CleanSafeQDemo();
                }
            });

            GenerateSafeQDataCommand = new RelayCommand(async (x) => {
                await GenerateSafeQData();
            });

            RunSafeQDemoDaemonCommand = new RelayCommand(async (x) => {
                await StartSafeQDemoDaemon();
            });

            // Stop is synchronous, unlike the other three commands, so it can also be run from the
            // window's Closing handler.
            StopSafeQDemoCommand = new RelayCommand((x) => {
                StopSafeQDemo();
            });
        }

        private void OnSafeQDemoStandardMessageReceived(object sender, DataReceivedEventArgs args)
        {
            // Standard output and error output land in the same list, with no marker telling them
            // apart.
            AppendToStatus(args.Data);
        }

        private void OnSafeQDemoErrorMessageReceived(object sender, DataReceivedEventArgs args)
        {
            AppendToStatus(args.Data);
        }

        private void AppendToStatus(string message)
        {
            // The cap is checked in the same dispatcher call as the change, so concurrent output
            // or a Clear cannot come between them.
            Application.Current.Dispatcher.Invoke(() =>
            {
                if (StatusMessages.Count >= MaxNumberOfStatusMessages)
                {
                    StatusMessages.RemoveAt(0);
                }

                StatusMessages.Add(message);
            });
        }

        void OnSafeQDemoFinished(object sender, EventArgs e)
        {
            IsRunning = false;
        }

        void OnSafeQDemoStarted(object sender, EventArgs e)
        {
            // This is set before the clear, so a bound view sees the running state as soon as the
            // event fires. The clear then empties output left over from the previous run.
            IsRunning = true;

            Application.Current.Dispatcher.Invoke(() =>
            {
                StatusMessages.Clear();
            });
        }

        private async Task GenerateSafeQData()
        {
            await _safeQDemoInstance.RunDemoOnce();
        }

        private async Task StartSafeQDemoDaemon()
        {
            await _safeQDemoInstance.StartDaemon();
        }

        private async Task CleanSafeQDemo()
        {
            await _safeQDemoInstance.RunDemoCleanup();
        }

        private void StopSafeQDemo()
        {
            _safeQDemoInstance.StopSafeQDemo();
        }
    }
}
