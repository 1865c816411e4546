/*
 * Checks that the main window puts the version built from the three numbers passed to it into its
 * title. It also checks that the vehicle grid shows each unit with its description, type and count
 * of waiting data. A second test checks that the log file gains lines only while the detailed-log
 * setting is on, with the flag read again at each write.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using G_EchoDownloader.App_Code;
using Xunit;

namespace G_EchoDownloader.Tests
{
    public class StartTests : DbTest
    {
        [Fact]
        public void MainWindowShowsTheVersionAndTheUnitsOfTheDatabase()
        {
            VehiclesDAL.AddVehicleRF("261208195EA8091D", "Truck 12");
            // Data shows 1 here. In VehiclesDALTests, two InsertDataRF calls and one InsertData
            // call give 2, so the count follows the InsertDataRF rows only.
            HistoryDAL.InsertDataRF("261208195EA8091D", DateTime.Now, 1, 2, 3, 0, 90, 0, 0, 30, 0, 0, 0, 0);
            HistoryDAL.InsertData("261208195EA8091D", DateTime.Now, 1, 2, 3, 0, 90, 0, 0, 30);

            // Major 1, minor 2 and build 14 appear in the title as 1.2.14.
            using (Form1 form = Ui.Show(new Form1(new LogFile(false), 1, 2, 14)))
            {
                Assert.Contains("1.2.14", form.Text);
                DataGridView grid = Ui.Field<DataGridView>(form, "dgvVehicles");
                Assert.Equal(1, grid.Rows.Count);
                DataGridViewRow row = grid.Rows[0];
                Assert.Equal("261208195EA8091D", row.Cells["Vehicle Serial Number"].Value);
                Assert.Equal("Truck 12", row.Cells["Vehicle Description"].Value);
                Assert.Equal("G5", row.Cells["Unit Type"].Value);
                // The count comes back as a long, so the expected value must be 1L; a boxed int 1
                // would not compare equal.
                Assert.Equal(1L, row.Cells["Data"].Value);
            }
        }

        [Fact]
        public void LogGainsLinesOnlyWhileDetailedLoggingIsOn()
        {
            LogFile log = new LogFile(false);
            // Both constructors resolve the same folder, so the file checked below is the one this
            // instance writes to.
            Assert.Equal(log.getPath(), new LogFile().getPath());
            string file = Path.Combine(log.getPath(), "GEchoLog.txt");
            string mark = Guid.NewGuid().ToString();

            SettingsDAL.UpdateEnableDetailedLog(true);
            log.WriteToFile("on " + mark);
            // The flag is checked at every write, so turning it off between the two calls keeps
            // the second line out of the file.
            SettingsDAL.UpdateEnableDetailedLog(false);
            log.WriteToFile("off " + mark);

            string text = File.ReadAllText(file);
            Assert.Contains("on " + mark, text);
            Assert.DoesNotContain("off " + mark, text);
        }
    }
}
