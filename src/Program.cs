/*
 * Starts the program by loading settings, pointing database access at the configured connection,
 * checking registration and then asking for a print format. Registration counts as done when
 * KeyData equals the stored-form hash of the key derived from the main application's licence
 * value. Otherwise the registration dialog must close with OK, or Main returns without showing the
 * print dialog.
 */
using System;
using System.Windows.Forms;

namespace EsirAnalizer
{
    internal static class Program
    {
        [STAThread]
        internal static void Main()
        {
            Application.EnableVisualStyles();
            AppSettings.Initialize();
            // Must follow Initialize, which supplies the connection string, and come before the
            // licence query just below.
            DataBaseOperations.SetDatabasePath(AppSettings.DbConnectionString);

            // Registered only when the stored hash matches the key of this main application.
            string mainApplicationSource = SecurityOperations.GetMainApplicationSource();
            if (string.IsNullOrWhiteSpace(mainApplicationSource) ||
                AppSettings.KeyData != SecurityOperations.HashProductKeyForStorage(SecurityOperations.GenerateKeyFromSource(mainApplicationSource)))
            {
                using (RegistrationForm registrationForm = new RegistrationForm())
                {
                    if (registrationForm.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }
            }

            using (PrintFormatDialog printFormatDialog = new PrintFormatDialog())
            {
                if (printFormatDialog.ShowDialog() == DialogResult.OK)
                {
                    // Saves "1" for list format and "0" otherwise. When the dialog is cancelled,
                    // PrintFormat keeps its earlier value.
                    AppSettings.UpdateSetting("PrintFormat", printFormatDialog.ListFormatRadioButton.Checked ? "1" : "0");
                }
            }
        }
    }
}
