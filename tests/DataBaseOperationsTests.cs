/*
 * Checks how DataBaseOperations reads rows and renames their columns, and how it formats dates,
 * using a database built from a script.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using Xunit;

namespace EsirAnalizer.Tests
{
    public class DataBaseOperationsTests
    {
        [Fact]
        public void GetDataTableReturnsTheRowsAndRenamesColumnsByPosition()
        {
            TestSupport.UseDatabase("CREATE TABLE Racun (Broj INTEGER, Iznos REAL, Kupac TEXT);" +
                "INSERT INTO Racun VALUES (1, 100.5, 'Prvi'), (2, 20, 'Drugi');");

            // Two names for three columns rename the first two by position, and the third keeps
            // its own name, Kupac. SQLite INTEGER and REAL values come back as long and double.
            DataTable table = DataBaseOperations.GetDataTable("SELECT Broj, Iznos, Kupac FROM Racun ORDER BY Broj", new[] { "Number", "Amount" });
            Assert.Equal(new[] { "Number", "Amount", "Kupac" }, table.Columns.Cast<DataColumn>().Select(column => column.ColumnName));
            Assert.Equal(new object[] { 2L, 20.0, "Drugi" }, table.Rows[1].ItemArray);

            // Three names for a single column rename it, and the extra names are ignored.
            table = DataBaseOperations.GetDataTable("SELECT Broj FROM Racun", new[] { "Number", "Amount", "Customer" });
            Assert.Equal("Number", table.Columns.Cast<DataColumn>().Single().ColumnName);
            Assert.Equal(2, table.Rows.Count);
        }

        [Fact]
        public void DbFriendlyDatesGiveTheFirstAndLastSecondOfTheDayInAnyCulture()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The Thai culture counts years on the Buddhist calendar, where 2026 is 2569. The
            // expected Gregorian text therefore shows the output does not depend on the current
            // culture.
            CultureInfo.CurrentCulture = new CultureInfo("th-TH");
            try
            {
                DateTime afternoon = new DateTime(2026, 3, 5, 14, 30, 15);
                Assert.Equal("2026-03-05 00:00:00", DataBaseOperations.DbFriendlyDateFrom(afternoon));
                Assert.Equal("2026-03-05 23:59:59", DataBaseOperations.DbFriendlyDateTo(afternoon));
            }
            finally
            {
                // Restored in finally so later tests run in the original culture.
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
