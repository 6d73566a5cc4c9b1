using System;
using System.IO;
using Xunit;

namespace UI.Tests
{
    /// <summary>
    /// Makes a new empty folder the current folder for one test, and removes it afterwards.
    /// Tests that use it share one collection, so they never run at the same time.
    /// </summary>
    public class TemporaryFolder : IDisposable
    {
        private readonly string _previousFolder = Environment.CurrentDirectory;

        public string Folder { get; } = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public TemporaryFolder()
        {
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
        }

        public void WriteFile(string relativePath, string text)
        {
            string path = Path.Combine(Folder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _previousFolder;
            Directory.Delete(Folder, true);
        }
    }

    [CollectionDefinition("Current folder")]
    public class CurrentFolderCollection
    {
    }
}
