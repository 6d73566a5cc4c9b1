/*
 * Holds one profile's parsed INI data, its name and its scan workflow, and offers a command that
 * writes that data back to the profile's configuration path. When the write reports failure, a
 * save error is shown for that same path.
 */
using IniParser.Model;
using System.Windows.Input;

namespace UI
{
    /// <summary>
    /// One profile's INI configuration and scan templates.
    /// </summary>
    public class ProfileConfigurationVM : DataBindingBase
    {
        public IniData Configuration { get; }
        public string ProfileName { get; }
        public ScanWorkflowConfigurationVM ScanWorkflow { get; }

        public ICommand SaveConfigurationCommand { get; }

        public ProfileConfigurationVM(IniData configuration, string profileName, ScanWorkflowConfigurationVM scanWorkflow)
        {
            Configuration = configuration;
            ProfileName = profileName;
            ScanWorkflow = scanWorkflow;

            SaveConfigurationCommand = new RelayCommand((x) => {
                // The command saves the same IniData object it was given, so edits made through
                // Configuration after construction are what get written.
                if (!IniConfigurationParser.SaveConfiguration(PathManager.GetProfileConfigPath(ProfileName), Configuration))
                {
                    IniConfigurationParser.ShowSaveError(PathManager.GetProfileConfigPath(ProfileName));
                }
            });
        }
    }
}
