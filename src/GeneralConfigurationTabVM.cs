/*
 * Edits the general INI configuration. The constructor loads the file, and the view binds to the
 * license path and to one checkable entry per available profile. Saving rebuilds used_profiles
 * from the checked entries on a worker thread and writes the whole IniData back to the same path.
 * If the write fails, an error dialog is shown.
 */
using IniParser.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Threading.Tasks;

namespace UI
{
    class GeneralConfigurationTabVM : DataBindingBase
    {
        public IniData GeneralConfiguration { get; }
        public ObservableCollection<StringBoolObject> EnabledProfiles { get; }

        public ICommand SaveConfigurationCommand { get; }

        /// <summary>
        /// Backed by the used_profiles key in GENERAL_SETTINGS, stored as a bracketed list such as
        /// "[a,b]". The getter parses it on each read, and the setter writes the formatted text
        /// back.
        /// </summary>
        List<string> UsedProfiles
        {
            get
            {
                return IniConfigurationParserFormatter.StringToListOfStrings(GeneralConfiguration["GENERAL_SETTINGS"]["used_profiles"]);
            }
            set
            {
                GeneralConfiguration["GENERAL_SETTINGS"]["used_profiles"] = IniConfigurationParserFormatter.ListOfStringsToString(value);
                OnPropertyChanged("UsedProfiles");
            }
        }

        public string SingleTenantLicensePath
        {
            get
            {
                return GeneralConfiguration["GENERAL_SETTINGS"]["single_tenant_license_file"];
            }
            set
            {
                GeneralConfiguration["GENERAL_SETTINGS"]["single_tenant_license_file"] = value;
                OnPropertyChanged("SingleTenantLicensePath");
            }
        }

        public GeneralConfigurationTabVM()
        {
            string generalConfigFilePath = PathManager.GeneralConfigFilePath;

            GeneralConfiguration = IniConfigurationParser.LoadConfiguration(generalConfigFilePath);

            List<string> allAvailableProfiles = ProfilesManager.NamesOfAvailableProfiles();
            // Read once here, so an entry starts checked only when its name appears exactly in
            // used_profiles.
            List<string> usedProfiles = UsedProfiles;

            EnabledProfiles = new ObservableCollection<StringBoolObject>();
            foreach (string profileName in allAvailableProfiles)
            {
                EnabledProfiles.Add(new StringBoolObject(profileName, usedProfiles.Contains(profileName)));
            }


            SaveConfigurationCommand = new RelayCommand((x) => {
                SaveConfiguration();
            });
        }

        private async void SaveConfiguration()
        {
            
            bool isSaved = await Task.Run(() =>
            {
                string generalConfigFilePath = PathManager.GeneralConfigFilePath;

                // Keeps collection order. With profiles a, b and c, and only a and c checked,
                // used_profiles becomes "[a,c]".
                UsedProfiles = EnabledProfiles.Where(isEnabledTuple => isEnabledTuple.BoolValue)
                                                        .Select(isEnabledTuple => isEnabledTuple.StringValue).ToList();

                return IniConfigurationParser.SaveConfiguration(generalConfigFilePath, GeneralConfiguration);
            });

            // After the await, the method resumes on the calling context, so the dialog is shown
            // from there and not from the worker thread.
            if (!isSaved)
            {
                IniConfigurationParser.ShowSaveError(PathManager.GeneralConfigFilePath);
            }
        }
    }
}
