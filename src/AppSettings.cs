/*
 * Holds the application's settings in static properties. Initialize loads them from the
 * executable's appSettings and connection strings, and UpdateSetting writes one key back to the
 * config file and mirrors it into the matching property. Until Initialize runs, the properties
 * hold type defaults (false, 0, null), and DataBaseOperations copies DbConnectionString from here.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace EsirAnalizer
{
    internal static class AppSettings
    {
        // Default properties used by the app
        internal static bool ShowSplashScreen { get; set; }
        internal static bool MaximizedWindow { get; set; }
        internal static string Language { get; set; }
        internal static int PrintFormat { get; set; }
        internal static bool PromptOnExit { get; set; }
        internal static string KeyData { get; set; }
        /// <summary>
        /// Set only in Initialize, and only when the named connection string exists; otherwise it
        /// stays null.
        /// </summary>
        internal static string DbConnectionString { get; private set; }

        internal static void Initialize()
        {
            // A missing key falls back through ?? to its own default. A present value that fails
            // conversion, such as "yes" for a boolean, throws and lands in the catch, which resets
            // every setting at once, including ones already read.
            try
            {
                ShowSplashScreen = Convert.ToBoolean(ConfigurationManager.AppSettings["ShowSplashScreen"] ?? "False");
                MaximizedWindow = Convert.ToBoolean(ConfigurationManager.AppSettings["MaximizedWindow"] ?? "False");
                Language = ConfigurationManager.AppSettings["Language"] ?? "1";
                PrintFormat = Convert.ToInt32(ConfigurationManager.AppSettings["PrintFormat"] ?? "0");
                PromptOnExit = Convert.ToBoolean(ConfigurationManager.AppSettings["PromptOnExit"] ?? "False");
                KeyData = ConfigurationManager.AppSettings["KeyData"] ?? "";
                
                if (ConfigurationManager.ConnectionStrings["EsirDatabaseConnectionString"] != null)
                {
                    DbConnectionString = ConfigurationManager.ConnectionStrings["EsirDatabaseConnectionString"].ConnectionString;
                }
            }
            catch
            {
                // These fallbacks differ from the missing-key defaults: ShowSplashScreen and
                // PromptOnExit become true here. DbConnectionString is not assigned, so a failed
                // conversion leaves it null.
                ShowSplashScreen = true;
                MaximizedWindow = false;
                Language = "1";
                PrintFormat = 0;
                PromptOnExit = true;
                KeyData = "";
            }
        }

        internal static void UpdateSetting(string key, string value)
        {
            try
            {
                // Opens the executable's own configuration; an existing key is overwritten and a
                // new key is appended.
                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                if (config.AppSettings.Settings[key] != null)
                {
                    config.AppSettings.Settings[key].Value = value;
                }
                else
                {
                    config.AppSettings.Settings.Add(key, value);
                }
                config.Save(ConfigurationSaveMode.Modified);
                // Modified writes only changed entries, and refreshing the section makes later
                // ConfigurationManager.AppSettings reads return the new value instead of a cached
                // one.
                ConfigurationManager.RefreshSection("appSettings");

                // Update local property immediately
                if (key == "ShowSplashScreen") ShowSplashScreen = Convert.ToBoolean(value);
                // Each conversion runs after the save, so an unconvertible value stays in the file
                // while its property keeps the old value and the warning appears. Keys matching
                // none of these checks are saved without changing any property.
                if (key == "Language") Language = value;
                if (key == "PrintFormat") PrintFormat = Convert.ToInt32(value);
                if (key == "MaximizedWindow") MaximizedWindow = Convert.ToBoolean(value);
                if (key == "PromptOnExit") PromptOnExit = Convert.ToBoolean(value);
                if (key == "KeyData") KeyData = value;
            }
            catch (Exception ex)
            {
                // Any failure, whether opening, saving or converting, is shown to the user instead
                // of being thrown.
                MessageBox.Show("Greška pri čuvanju podešavanja: " + ex.Message, "Greška", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
