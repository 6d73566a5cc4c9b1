using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Its view model queries the demo database, so it is made when the tab first opens.
            if (embeddedTerminalsTab.IsSelected && embeddedTerminalsTab.DataContext == null)
            {
                embeddedTerminalsTab.DataContext = new EmbededTerminalsTabVM();
            }
        }
    }
}
