using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using Xunit;

// The tests share the program's static settings and its forms, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EsirAnalizer.Tests
{
    internal static class TestSupport
    {
        internal static string StandInScript => File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "esir.sql"));

        internal const string NoLicenceScript = "CREATE TABLE License (Id INTEGER PRIMARY KEY, LicenseData TEXT NOT NULL);";

        /// <summary>
        /// Makes esir.db from the script in a new folder, points |DataDirectory| of the configured
        /// connection string at it, and starts the settings and the database access as the program does.
        /// </summary>
        internal static void UseDatabase(string script)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + Path.Combine(folder, "esir.db")))
            using (SQLiteCommand command = new SQLiteCommand(script, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
            AppSettings.Initialize();
            DataBaseOperations.SetDatabasePath(AppSettings.DbConnectionString);
        }

        /// <summary>
        /// Runs the action, then, once the UI loop runs again (inside a message box or dialog that the
        /// action opened), hands the newest open form to the answer. Returns the title of that form, or
        /// null when the action opened none.
        /// </summary>
        internal static string Answer(Action action, Action<Form> answer)
        {
            string title = null;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    timer.Stop();
                    Form newest = Application.OpenForms[Application.OpenForms.Count - 1];
                    title = newest.Text;
                    answer(newest);
                };
                timer.Start();
                action();
            }
            return title;
        }

        internal static void Click(Control form, string buttonName)
        {
            ((Button)form.Controls[buttonName]).PerformClick();
        }

        internal static string CloseMessageAfterClicking(Control form, string buttonName)
        {
            return Answer(() => Click(form, buttonName), messageBox => messageBox.Close());
        }
    }
}
