/*
 * Drives FormSettings buttons that open FormBranch and frmRestoreUnits. Handlers are queued with
 * Ui.WhenShown before the click, and they act on each dialog while it is open. The branch test
 * records the listed branches, picks the second one and checks the stored GroupName. The restore
 * test starts with one web unit already stored locally, then runs restore twice to show that only
 * the missing unit is added.
 */
using System.Data;
using System.Windows.Forms;
using G_EchoDownloader.App_Code;
using Xunit;

namespace G_EchoDownloader.Tests
{
    /// <summary>Against the stand-in web service serving stubs/WebService/webdata.xml.</summary>
    public class WebTests : DbTest
    {
        [Fact]
        public void ChooseBranchStoresTheBranchChosenFromTheClientsBranches()
        {
            // This is filled inside the handler while the dialog is open, and it is checked only
            // after the settings form is disposed.
            string[] listed = null;
            Ui.WhenShown<FormBranch>(branch =>
            {
                ListBox list = Ui.Field<ListBox>(branch, "lstBranches");
                listed = new string[list.Items.Count];
                for (int i = 0; i < listed.Length; i++) listed[i] = list.GetItemText(list.Items[i]);
                // Index 1 is the second listed branch, which the final assertion expects to be
                // stored.
                list.SelectedIndex = 1;
                Ui.Click(branch, "btnSelect_Click");
            });
            using (FormSettings form = Ui.Show(new FormSettings()))
            {
                Ui.Click(form, "btnBranch_Click");
            }
            Assert.Equal(new[] { "North Depot", "South Depot" }, listed);
            Assert.Equal("South Depot", SettingsDAL.GetAllSettings().Rows[0]["GroupName"]);
        }

        [Fact]
        public void RestoreAddsTheMissingUnitsOfItsTypeAndOnlyThose()
        {
            VehiclesDAL.AddVehicleRF("261208195EA8091D", "Truck 12");
            string[] status = new string[2];
            Ui.WhenShown<frmRestoreUnits>(restore =>
            {
                // Both web units are listed, including the one already stored locally.
                Assert.Equal(2, Ui.Field<DataGridView>(restore, "dgvUnits").Rows.Count);
                Ui.Click(restore, "btnRestore_Click");
                status[0] = Ui.Field<Label>(restore, "lblStatus").Text;
                // A second restore finds nothing missing, so existing serials are skipped.
                Ui.Click(restore, "btnRestore_Click");
                status[1] = Ui.Field<Label>(restore, "lblStatus").Text;
                restore.Close();
            });
            using (FormSettings form = Ui.Show(new FormSettings()))
            {
                Ui.Click(form, "btnRestoreG5_Click");
            }
            Assert.Equal(new[] { "Restored 1 units", "Restored 0 units" }, status);
            DataTable units = Db.Query("SELECT Serial, Name, RFAddress, VehicleType FROM Vehicles ORDER BY Serial");
            Assert.Equal(2, units.Rows.Count);
            Assert.Equal("261208195EA8092E", units.Rows[1]["Serial"]);
            Assert.Equal("Van 3", units.Rows[1]["Name"]);
            // The restored unit's address is rebuilt from its serial in the same spaced form with
            // a trailing space.
            Assert.Equal("26 12 08 19 5E A8 09 2E ", units.Rows[1]["RFAddress"]);
        }
    }
}
