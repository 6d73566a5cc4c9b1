/*
 * Tests the configuration view models and INI helpers against files written into a temporary
 * working folder. They cover general settings, per-profile settings with scan templates, a failing
 * save, and the bracketed list format. Saved results are read back by polling until the expected
 * text appears.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using IniParser.Model;
using Xunit;

namespace UI.Tests
{
    /// <summary>
    /// Tests in this collection share the current folder, and xUnit runs tests in one collection
    /// one at a time rather than in parallel.
    /// </summary>
    [Collection("Current folder")]
    public class ConfigurationTests
    {
        /// <summary>
        /// Save commands write on a worker thread, so the test waits for the file to change. A read
        /// while the file is still open for writing is tried again.
        /// </summary>
        private static string WaitForFileToContain(string path, string text)
        {
            string content = "";
            // Polls at most 100 times, 50 ms apart, which is about five seconds, and stops early
            // once the text shows up. On a timeout it returns the last content read, so the
            // caller's assertion fails and shows that text.
            for (int attempt = 0; attempt < 100 && !content.Contains(text); attempt++)
            {
                Thread.Sleep(50);
                try
                {
                    // An IOException leaves content unchanged, and the loop tries again on the
                    // next attempt.
                    content = File.ReadAllText(path);
                }
                catch (IOException)
                {
                }
            }
            return content;
        }

        [Fact]
        public void GeneralConfigurationTicksUsedProfilesAndSavesChanges()
        {
            using (TemporaryFolder folder = new TemporaryFolder())
            {
                // used_profiles names gone, which has no profile folder, and leaves out second,
                // which has one.
                folder.WriteFile("configuration/general.ini", "[GENERAL_SETTINGS]\nused_profiles = [first,gone]\nsingle_tenant_license_file = old.lic\n");
                folder.WriteFile("configuration/profiles/first/profile.ini", "");
                folder.WriteFile("configuration/profiles/second/profile.ini", "");

                GeneralConfigurationTabVM viewModel = new GeneralConfigurationTabVM();

                // Only existing profile folders become entries, so gone is dropped, leaving two
                // entries with just first ticked.
                Assert.Equal(new[] { "first" }, viewModel.EnabledProfiles.Where(profile => profile.BoolValue).Select(profile => profile.StringValue));
                Assert.Equal(2, viewModel.EnabledProfiles.Count);

                // The ticks are swapped, so the saved list should hold second alone.
                viewModel.EnabledProfiles.Single(profile => profile.StringValue == "first").BoolValue = false;
                viewModel.EnabledProfiles.Single(profile => profile.StringValue == "second").BoolValue = true;
                viewModel.SingleTenantLicensePath = "new.lic";
                viewModel.SaveConfigurationCommand.Execute(null);

                // Waits on the new license name as a sign that the save has happened, then checks
                // used_profiles in that same content.
                string saved = WaitForFileToContain(PathManager.GeneralConfigFilePath, "new.lic");
                Assert.Contains("used_profiles = [second]", saved);
                Assert.Contains("single_tenant_license_file = new.lic", saved);
            }
        }

        [Fact]
        public void ProfilesListTheirScanTemplatesAndSaveEachProfile()
        {
            using (TemporaryFolder folder = new TemporaryFolder())
            {
                folder.WriteFile("configuration/profiles/first/profile.ini", "[PROFILE]\nkey = old\n");
                // Only first gets a scan template file, so second should list none.
                folder.WriteFile("configuration/profiles/first/scan_templates/scan.xml", "<scan/>");
                folder.WriteFile("configuration/profiles/second/profile.ini", "[PROFILE]\nkey = old\n");

                ProfilesConfigurationTabVM viewModel = new ProfilesConfigurationTabVM();

                // Keyed by name because the order of ProfileConfigurations is not relied on.
                Dictionary<string, ProfileConfigurationVM> profiles = viewModel.ProfileConfigurations.ToDictionary(profile => profile.ProfileName);
                Assert.Equal(new[] { "first", "second" }, profiles.Keys.OrderBy(name => name));
                Assert.Equal(new[] { "scan.xml" }, profiles["first"].ScanWorkflow.Filenames);
                Assert.Empty(profiles["second"].ScanWorkflow.Filenames);

                foreach (ProfileConfigurationVM profile in viewModel.ProfileConfigurations)
                {
                    // Each profile gets a distinct value so the checks below can tell the two
                    // files apart.
                    profile.Configuration["PROFILE"]["key"] = "new " + profile.ProfileName;
                }
                // A single command on the tab saves every profile.
                viewModel.SaveConfigurationCommand.Execute(null);

                // Waiting for "new" alone is enough, because the old value never contained it.
                Assert.Contains("key = new first", WaitForFileToContain(PathManager.GetProfileConfigPath("first"), "new"));
                Assert.Contains("key = new second", WaitForFileToContain(PathManager.GetProfileConfigPath("second"), "new"));
            }
        }

        [Fact]
        public void SaveConfigurationReturnsFalseWhenTheFileCannotBeWritten()
        {
            using (TemporaryFolder folder = new TemporaryFolder())
            {
                // The missing folder is not created in the temporary folder, so the write fails,
                // and the call reports false rather than throwing.
                Assert.False(IniConfigurationParser.SaveConfiguration(Path.Combine("missing", "general.ini"), new IniData()));
                // The failure is logged to logs/UI.txt under the current folder.
                Assert.True(File.Exists(Path.Combine("logs", "UI.txt")));
            }
        }

        [Fact]
        public void ListsAreWrittenInBracketsAndSplitOnCommas()
        {
            // Splitting keeps the space after a comma, so "[a, b]" yields "a" and " b".
            Assert.Equal(new[] { "a", " b" }, IniConfigurationParserFormatter.StringToListOfStrings("[a, b]"));
            // An empty list string yields one empty item, not an empty list.
            Assert.Equal(new[] { "" }, IniConfigurationParserFormatter.StringToListOfStrings("[]"));
            // Writing a list puts no spaces after commas.
            Assert.Equal("[a,b]", IniConfigurationParserFormatter.ListOfStringsToString(new List<string> { "a", "b" }));
            // Writing an empty list gives "[]", even though reading "[]" back gives one empty
            // item.
            Assert.Equal("[]", IniConfigurationParserFormatter.ListOfStringsToString(new List<string>()));
        }
    }
}
