/*
 * Manages one profile's scan templates. Filenames starts from the names found on disk, AddFile
 * copies XML files the user picks into the profile's template directory, and DeleteScanTemplate
 * removes one. Both keep Filenames in step with the directory, so a bound list shows the files
 * without rescanning.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;

namespace UI
{
    public class ScanWorkflowConfigurationVM : DataBindingBase
    {
        public readonly string ProfileName;

        /// <summary>
        /// The constructor replaces this with a collection seeded from the given names, so the view
        /// never sees the initializer's empty instance.
        /// </summary>
        public ObservableCollection<string> Filenames { get; } = new ObservableCollection<string>();

        public RelayCommand AddFileCommand { get; }
        public RelayCommand DeleteFileCommand { get; }

        public ScanWorkflowConfigurationVM(string profileName, List<string> scan_template_names)
        {
            ProfileName = profileName;
            Filenames = new ObservableCollection<string>(scan_template_names);

            AddFileCommand = new RelayCommand((x) => {
                AddFile();
            });

            // The parameter's text is used as the name of the file to delete.
            DeleteFileCommand = new RelayCommand((filePath) => {
                DeleteScanTemplate(filePath.ToString());
            });
        }

        private void AddFile()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = true;
            openFileDialog.Filter = "Scan workflow export (*.xml)|*.xml";

            bool? userClickedOk = openFileDialog.ShowDialog();

            if (userClickedOk == true)
            {
                string scanTemplateDirectory = PathManager.GetScanTemplatesDirectoryPath(ProfileName);
                // CreateDirectory does nothing when the directory already exists.
                System.IO.Directory.CreateDirectory(scanTemplateDirectory);

                foreach (string filename in openFileDialog.FileNames)
                {
                    try
                    {
                        // The path is built by plain concatenation, so the template directory path
                        // must end with a separator.
                        string pathToNewFile = scanTemplateDirectory + Path.GetFileName(filename);
                        bool isReplacingFile = File.Exists(pathToNewFile);

                        if(isReplacingFile)
                        {
                            if( MessageBox.Show("File '" + Path.GetFileName(pathToNewFile) + "' already exists. Do you want to replace it?",
                                                "File already exists",
                                                MessageBoxButton.YesNo,
                                                MessageBoxImage.Information).Equals(MessageBoxResult.No) )
                            {
                                // Answering No skips only this file; the rest of the selection is
                                // still processed.
                                continue;
                            }
                        }
                       

                        // Overwrite is allowed because any replacement was already confirmed
                        // above.
                        File.Copy(filename, scanTemplateDirectory + Path.GetFileName(filename), true);

                        // A replaced file is already listed, so only new names are added, which
                        // keeps Filenames free of duplicates.
                        if(!isReplacingFile)
                        {
                            Filenames.Add(Path.GetFileName(filename));
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        // Each file's failure is logged and reported on its own, and the loop
                        // moves on to the next selected file.
                        Loger loger = new Loger("./logs/UI.txt");
                        loger.LogException(ex);

                        MessageBox.Show("File could not be added into demo. Check error message below or try to add it manually by copying it into'.\\configuration\\profiles\\[name of profile you want to add template to]\\scan_templates\\'.\n\n" + ex.Message,
                            "File could not be added.",
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
                    }
                }
            }
        }

        bool DeleteScanTemplate(string filePath)
        {
            try
            {
                // Only the name part of the argument is used to build the path. File.Delete does
                // not throw when the file is absent.
                File.Delete(PathManager.GetScanTemplatesDirectoryPath(ProfileName) + Path.GetFileName(filePath));
                // Removes the argument string exactly as given, so the entry disappears only when
                // it equals a listed file name.
                Filenames.Remove(filePath);
                return true;
            }
            catch (Exception ex)
            {
                Loger loger = new Loger("./logs/UI.txt");
                loger.LogException(ex);

                MessageBox.Show("File could not be deleted from demo. Check error message below or try to delete it manualy by deleting it from'.\\configuration\\profiles\\[name of profile you want to remove template from]\\scan_templates\\'.\n\n" + ex.Message,
                    "File could not be removed.",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                // False tells the caller that the delete failed after the error was shown.
                return false;
            }
        }
    }
}
