/*
 * Checks AppSettings by running Initialize and UpdateSetting in a new application domain whose
 * configuration file is a fresh temporary file. Each case therefore reads only its own
 * appSettings, and no static values carry over from earlier cases. The six properties come back
 * joined by "|" in the order ShowSplashScreen, MaximizedWindow, Language, PrintFormat,
 * PromptOnExit, KeyData.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace EsirAnalizer.Tests
{
    public class AppSettingsTests
    {
        // Runs the action in a new application domain whose configuration file holds the given
        // text, and returns the settings as the action left them there.
        private static string InDomain(string configPath, string config, CrossAppDomainDelegate action)
        {
            File.WriteAllText(configPath, config);
            AppDomain domain = AppDomain.CreateDomain("settings", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = configPath
            });
            try
            {
                domain.DoCallBack(action);
                // Static settings exist separately in each domain, so they are read inside the new
                // domain and passed back as one string through domain data.
                domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("settings", string.Join("|",
                    AppSettings.ShowSplashScreen, AppSettings.MaximizedWindow, AppSettings.Language,
                    AppSettings.PrintFormat, AppSettings.PromptOnExit, AppSettings.KeyData)));
                return (string)domain.GetData("settings");
            }
            finally
            {
                // Unloading in finally removes the domain even when the action or an assertion
                // throws.
                AppDomain.Unload(domain);
            }
        }

        private static string TempConfig()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".config");
        }

        [Fact]
        public void InitializeUsesDefaultsForMissingKeysAndFallbacksForAValueThatFailsToParse()
        {
            // An empty configuration gives False, False, "1", "0", False and an empty KeyData.
            Assert.Equal("False|False|1|0|False|", InDomain(TempConfig(), "<configuration />", AppSettings.Initialize));

            string unparsable = "<configuration><appSettings>" +
                "<add key=\"ShowSplashScreen\" value=\"False\" /><add key=\"Language\" value=\"2\" />" +
                "<add key=\"PrintFormat\" value=\"Lista\" /><add key=\"KeyData\" value=\"stored\" />" +
                "</appSettings></configuration>";
            // One unparsable value ("Lista" for PrintFormat) makes all six settings take fallback
            // values, dropping the valid ShowSplashScreen, Language and KeyData entries. These
            // fallbacks differ from the missing-key defaults, since ShowSplashScreen and
            // PromptOnExit become True.
            Assert.Equal("True|False|1|0|True|", InDomain(TempConfig(), unparsable, AppSettings.Initialize));
        }

        [Fact]
        public void UpdateSettingSavesExistingAndNewKeysAndSetsThePropertiesAtOnce()
        {
            string configPath = TempConfig();
            string config = "<configuration><appSettings><add key=\"PrintFormat\" value=\"0\" /></appSettings></configuration>";

            string settings = InDomain(configPath, config, () =>
            {
                AppSettings.Initialize();
                // PrintFormat already exists in the file and Language does not, so both the
                // replace and the add paths run.
                AppSettings.UpdateSetting("PrintFormat", "1");
                AppSettings.UpdateSetting("Language", "2");
            });

            Assert.Equal("False|False|2|1|False|", settings);
            // Reading the file after the domain ends shows the values reached disk. ToDictionary
            // would throw on a repeated key, so updating a key must not add a second entry.
            var saved = XDocument.Load(configPath).Descendants("add").ToDictionary(add => (string)add.Attribute("key"), add => (string)add.Attribute("value"));
            Assert.Equal("1", saved["PrintFormat"]);
            Assert.Equal("2", saved["Language"]);
        }
    }
}
