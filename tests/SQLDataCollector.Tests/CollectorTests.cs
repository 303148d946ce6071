/*
 * End-to-end tests of SQLDataCollector.exe. Each test runs the program under mono with an event
 * string as its only argument. It then reads the written row back from swAnalyticsTable, using the
 * connection settings in the program's own config file. A GUID-based app name per test lets the
 * WHERE clause find only that run's row.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using MySql.Data.MySqlClient;
using Xunit;

namespace SQLDataCollector.Tests
{
    public class CollectorTests
    {
        /// <summary>
        /// Resolved beside the test assembly, so the program must be built into the test output
        /// folder.
        /// </summary>
        static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SQLDataCollector.exe");

        // Runs the program as its users do: one process, the event as its command line.
        static void RunCollector(string argument)
        {
            // Both the path and the argument are quoted, so an event holding spaces, such as "42
            // rows", reaches the program as one argument.
            var start = new ProcessStartInfo("mono", "\"" + Exe + "\" \"" + argument + "\"") { UseShellExecute = false, RedirectStandardError = true };
            using (var process = Process.Start(start))
            {
                // Waits at most 120 seconds, so a hung run fails instead of blocking; a non-zero
                // exit puts the program's stderr into the failure message.
                Assert.True(process.WaitForExit(120000));
                Assert.True(process.ExitCode == 0, process.StandardError.ReadToEnd());
            }
        }

        // Reads the row back with the program's own setting.
        static string[] ReadRow(string appName)
        {
            var settings = ConfigurationManager.OpenExeConfiguration(Exe).AppSettings.Settings;
            string connection = "Server=" + settings["ServerIP"].Value + ";Uid=" + settings["UserId"].Value + ";pwd=" + settings["Password"].Value + ";Database=swanalytics";
            using (var db = new MySqlConnection(connection))
            {
                db.Open();
                var command = new MySqlCommand("SELECT Date, Time, IPaddress, AppName, `Function`, AdditionalData FROM swAnalyticsTable WHERE AppName = @app", db);
                command.Parameters.AddWithValue("@app", appName);
                using (var reader = command.ExecuteReader())
                {
                    // Exactly one row must match: the first Read succeeds and the second returns
                    // false.
                    Assert.True(reader.Read());
                    var row = new string[6];
                    for (int i = 0; i < 6; i++)
                        row[i] = reader.GetString(i);
                    Assert.False(reader.Read());
                    return row;
                }
            }
        }

        [Fact]
        public void ThreeSegmentsWriteAllSixColumns()
        {
            // The N format gives 32 hex digits without dashes, so the name is unique per run and
            // holds no '&'.
            string app = "App" + Guid.NewGuid().ToString("N");
            DateTime before = DateTime.Now;
            // The expected columns show the segments after the first one landing in AppName,
            // Function and AdditionalData, with the last ending in a trailing space.
            RunCollector("x&" + app + "&Export&42 rows");
            string[] row = ReadRow(app);
            // The pattern yyyy-M-d accepts a month or day with one digit, because the stored date
            // is not zero-padded.
            DateTime day = DateTime.ParseExact(row[0], "yyyy-M-d", null);
            Assert.Equal(before.Date, day);
            // Time parts may have one or two digits, and the fraction is always six zeros.
            Assert.Matches(@"^\d{1,2}:\d{1,2}:\d{1,2}\.000000$", row[1]);
            Assert.Equal("0.0.0.0", row[2]);
            Assert.Equal(new[] { app, "Export", "42 rows " }, new[] { row[3], row[4], row[5] });
        }

        [Fact]
        public void OneSegmentLeavesFunctionAndDataEmpty()
        {
            string app = "Only" + Guid.NewGuid().ToString("N");
            RunCollector("x&" + app);
            // When only the app segment is given, the stored AppName ends with a space, so the
            // lookup name must include it.
            string[] row = ReadRow(app + " ");
            Assert.Equal("", row[4]);
            Assert.Equal("", row[5]);
        }
    }
}
