/*
 * Runs SQLite queries into DataTables and formats dates as text bounds for query filters.
 * SetDatabasePath copies the connection string from AppSettings, so it must be called after
 * AppSettings.Initialize and before GetDataTable.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;

namespace EsirAnalizer
{
    internal class DataBaseOperations
    {
        private static string _connectionString;

        /// <summary>
        /// Initializes the database connection string from the application settings.
        /// </summary>
        public static void SetDatabasePath(string fullPath)
        {
            _connectionString = AppSettings.DbConnectionString;
        }

        internal static DataTable GetDataTable(string query, string[] Headername = null)
        {
            DataTable myDataTable = new DataTable();
            
            // Fill opens the closed connection itself and closes it afterward. The using blocks
            // release the adapter, command and connection even if the query throws.
            using (SQLiteConnection conn = new SQLiteConnection(_connectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
                {
                    using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                    {
                        adapter.Fill(myDataTable);
                    }
                }
            }

            // Headers are applied by position. With three result columns and two names, the third
            // column keeps its SQL name, and extra names are ignored.
            if (myDataTable.Columns.Count > 0 && Headername != null)
            {
                for (int i = 0; i < myDataTable.Columns.Count; i++)
                {
                    if (i < Headername.Length)
                    {
                        myDataTable.Columns[i].ColumnName = Headername[i] ?? "";
                    }
                }
            }

            return myDataTable;
        }

        #region Date formatting

        /// <summary>
        /// Invariant culture keeps the digits and hyphens the same under any user culture. Paired
        /// with DbFriendlyDateTo, it bounds a whole day from midnight to the last second,
        /// inclusive.
        /// </summary>
        public static string DbFriendlyDateFrom(DateTime PassedDateTime)
        {
            return PassedDateTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + " 00:00:00";
        }

        public static string DbFriendlyDateTo(DateTime PassedDateTime)
        {
            return PassedDateTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + " 23:59:59";
        }

        #endregion
    }
}
