/*
 * Lets the user pick an embedded-terminal endpoint type, then copy or open that endpoint's URL.
 * The URL is looked up in the demo database for tenant id 1 on every use. The constructor also
 * runs the embedded-terminal query for device type XEROX, so building this view model needs the
 * database from App to be reachable.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace UI
{
    class EmbededTerminalsTabVM : DataBindingBase
    {
        public EmbeddedTerminalEndpointType EmbeddedTerminalEndpointType
        {
            get
            {
                return embeddedTerminalEndpointType;
            }
            private set
            {
                embeddedTerminalEndpointType = value;
                OnPropertyChanged("EmbeddedTerminalEndpointType");
            }
        }

        private EmbeddedTerminalEndpointType embeddedTerminalEndpointType;

        public ICommand CopyEmbededTerminalLocationToClipboardCommand { get; }
        public ICommand OpenEmbededTerminalInBrowserCommand { get; }
        public ICommand SetEmbeddedTerminalTypeCommand { get; }


        public EmbededTerminalsTabVM()
        {
            // Parses the command parameter's text without regard to case. When the text names no
            // member, TryParse leaves the enum's default value, and that value is stored.
            SetEmbeddedTerminalTypeCommand = new RelayCommand((x) => {
                Enum.TryParse(x.ToString(),
                                true,
                                out EmbeddedTerminalEndpointType endpointType);

                EmbeddedTerminalEndpointType = endpointType;
            });

            CopyEmbededTerminalLocationToClipboardCommand = new RelayCommand((x) => {
                Clipboard.SetText(GetEmbeddedTerminalEndpoint());
            });

            OpenEmbededTerminalInBrowserCommand = new RelayCommand((x) => {
                // Process.Start with a URL hands it to whatever the shell opens for that kind of
                // address.
                System.Diagnostics.Process.Start(GetEmbeddedTerminalEndpoint());
            });

            SafeQDemoDatabaseManager manager = new SafeQDemoDatabaseManager((Application.Current as App).SafeQDemoDatabase);
            manager.GetEmbeddedTerminalsByDeviceTypeFromAllTenants("XEROX");
        }

        string GetEmbeddedTerminalEndpoint()
        {
            // A new manager is made on each call, so every lookup opens and closes its own
            // connection.
            SafeQDemoDatabaseManager embeddedTerminalsManager = new SafeQDemoDatabaseManager((Application.Current as App).SafeQDemoDatabase);
            return embeddedTerminalsManager.GetURLOfEmbededTerminalEndpoint(1, EmbeddedTerminalEndpointType);
        }
    }
}
