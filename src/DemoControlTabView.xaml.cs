/*
 * Hosts the demo control tab and binds it to a DemoControlTabVM. When the main window closes while
 * the demo runs, it asks for confirmation, then stops the demo on OK or cancels the close.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Interaction logic for DemoControlTabView.xaml
    /// </summary>
    public partial class DemoControlTabView : UserControl
    {
        /// <summary>
        /// Creates its own view model, which in turn builds the demo instance.
        /// </summary>
        public DemoControlTabView() : this(new DemoControlTabVM())
        {
        }

        public DemoControlTabView(DemoControlTabVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;

            // Application.Current.MainWindow must already exist when this control is built.
            Application.Current.MainWindow.Closing += OnMainWindowClosing;
        }

        private void OnMainWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DemoControlTabVM viewModel = DataContext as DemoControlTabVM;

            // When no run is active, or the DataContext is not a DemoControlTabVM, closing goes on
            // without a prompt.
            if (viewModel != null && viewModel.IsRunning)
            {
                if (MessageBox.Show("SafeQ Demo is running. If you close this application, it will be stopped. Do you really want to close this application?", 
                                        "SafeQ Demo is running", 
                                        MessageBoxButton.OKCancel, 
                                        MessageBoxImage.Warning).Equals(MessageBoxResult.OK))
                {
                    viewModel.StopSafeQDemoCommand.Execute(null);
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
