/*
 * Lists the scan template files in a profile's template directory and wraps them in a
 * ScanWorkflowConfigurationVM.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace UI
{
    public class ScanWorflowManager
    {
        public static ScanWorkflowConfigurationVM GetScanWorkflowConfiguration(string profileName)
        {
            return new ScanWorkflowConfigurationVM(profileName, GetScanTemplateNamesOfProfile(profileName));
        }

        public static List<string> GetScanTemplateNamesOfProfile(string profileName)
        {
            string scanTemplatesDirectoryPath = PathManager.GetScanTemplatesDirectoryPath(profileName);

            if(Directory.Exists(scanTemplatesDirectoryPath))
            {
                // Returns file names only, without the directory, in enumeration order.
                // Subdirectories are not included.
                return Directory.EnumerateFiles(scanTemplatesDirectoryPath)
                                    .Select(file => Path.GetFileName(file)).ToList();
            }

            // A missing directory yields an empty list, and this method does not create it.
            return new List<string>();
        }
    }
}
