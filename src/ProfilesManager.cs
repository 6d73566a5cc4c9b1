using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UI
{
    /// <summary>
    /// Finds the profiles: each folder under the profiles directory is one.
    /// </summary>
    public static class ProfilesManager
    {
        public static List<string> NamesOfAvailableProfiles()
        {
            return Directory.GetDirectories(PathManager.ProfilesDirectoryPath)
                                .Select(directory => Path.GetFileName(directory)).ToList();
        }
    }
}
