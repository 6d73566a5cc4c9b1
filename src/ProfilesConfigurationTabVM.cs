/*
 * Builds one ProfileConfigurationVM per available profile from that profile's INI file and its
 * scan templates. Saving runs each profile's own save command on a worker thread, in list order.
 */
using IniParser.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

namespace UI
{
    public class ProfilesConfigurationTabVM : DataBindingBase
    {
        public ICommand SaveConfigurationCommand { get; }

        public List<ProfileConfigurationVM> ProfileConfigurations { get; } = new List<ProfileConfigurationVM>();

        public ProfilesConfigurationTabVM()
        {
            foreach (string profileName in ProfilesManager.NamesOfAvailableProfiles())
            {
                // Load errors are not caught here, so one unreadable profile file stops
                // construction of the whole tab.
                IniData profileConfiguration = IniConfigurationParser.LoadConfiguration(PathManager.GetProfileConfigPath(profileName));
                ScanWorkflowConfigurationVM profileScanWorkflow = ScanWorflowManager.GetScanWorkflowConfiguration(profileName);

                ProfileConfigurations.Add(new ProfileConfigurationVM(profileConfiguration, profileName, profileScanWorkflow));
            }

            SaveConfigurationCommand = new RelayCommand((x) => {
                SaveConfiguration();
            });
        }

        private async void SaveConfiguration()
        {
            await Task.Run(() =>
            {
                foreach (ProfileConfigurationVM profile in ProfileConfigurations)
                {
                    profile.SaveConfigurationCommand.Execute(null);
                }
            });
        }
    }
}
