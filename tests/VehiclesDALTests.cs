/*
 * Exercises VehiclesDAL against the database. RF units are added in two forms: from the receiver
 * with a spaced address, or from the web with a serial and a name. Bluetooth units are added with
 * a three-part address. The tests then check the grid view, and that updates and deletes report
 * whether a row changed. Another test checks that failed lookups leave no connection open.
 * VehicleID and Connections read raw rows through Db.Query to check what the DAL stored.
 */
using System;
using System.Data;
using G_EchoDownloader.App_Code;
using Xunit;

namespace G_EchoDownloader.Tests
{
    public class VehiclesDALTests : DbTest
    {
        /// <summary>
        /// Rows[0] is read without a check, so an unknown serial throws instead of returning a
        /// value.
        /// </summary>
        private static int VehicleID(string serial)
        {
            return Convert.ToInt32(Db.Query("SELECT VehicleID FROM Vehicles WHERE Serial = @p0", serial).Rows[0][0]);
        }

        [Fact]
        public void RFUnitFromTheReceiverIsStoredWithoutSpacesAndWaitsToBeAddedToWeb()
        {
            // Receiver form: the spaced address is kept as the RF address, and the same text with
            // its spaces removed becomes the serial.
            Assert.True(VehiclesDAL.AddVehicleRF("26 12 08 19 5E A8 09 1D"));
            Assert.True(VehiclesDAL.CheckVehicleExistsRFbyMAN("261208195EA8091D"));
            // CheckVehicleExistsRF matches the spaced address, while the ByMAN lookup matches the
            // unspaced serial, so each fails with the other's format.
            Assert.True(VehiclesDAL.CheckVehicleExistsRF("26 12 08 19 5E A8 09 1D"));
            Assert.False(VehiclesDAL.CheckVehicleExistsRF("261208195EA8091D"));
            int id = VehicleID("261208195EA8091D");
            Assert.Equal("26 12 08 19 5E A8 09 1D", VehiclesDAL.GetVehicleRFAddress(id));
            // An unknown ID yields an empty string rather than an exception.
            Assert.Equal("", VehiclesDAL.GetVehicleRFAddress(id + 1000));

            DataTable toAdd = VehiclesDAL.GetVehiclesToAddToWeb();
            Assert.Single(toAdd.Rows);
            // Units added from the receiver wait for the web with VehicleType 8 until
            // MarkVehicleAsOnline clears them; marking an ID with no row returns false.
            Assert.Equal(8, toAdd.Rows[0]["VehicleType"]);
            Assert.True(VehiclesDAL.MarkVehicleAsOnline(id));
            Assert.Empty(VehiclesDAL.GetVehiclesToAddToWeb().Rows);
            Assert.False(VehiclesDAL.MarkVehicleAsOnline(id + 1000));
            Assert.Throws<NullReferenceException>(() => VehiclesDAL.AddVehicleRF(null));
        }

        [Fact]
        public void LookingUpAnUnknownVehicleLeavesNoConnectionOpen()
        {
            long before = Connections();
            for (int i = 0; i < 20; i++) Assert.Equal("", VehiclesDAL.GetVehicleRFAddress(-1));
            // Twenty misses may raise the server's connected-thread count by at most one, which
            // shows each lookup releases its connection even when no row is found.
            Assert.InRange(Connections() - before, -20, 1);
        }

        private static long Connections()
        {
            // SHOW STATUS returns name and value columns, so column 1 holds the count.
            return Convert.ToInt64(Db.Query("SHOW STATUS LIKE 'Threads_connected'").Rows[0][1]);
        }

        [Fact]
        public void RFUnitFromTheWebGetsItsAddressRebuiltAndIsOnline()
        {
            // Web form: the address is rebuilt from the serial in two-character groups, each
            // followed by a space, so 01A2B3 becomes "01 A2 B3 " with a trailing space.
            Assert.True(VehiclesDAL.AddVehicleRF("01A2B3", "Van 3"));
            Assert.True(VehiclesDAL.AddVehicleRF("01A2B", "Odd"));
            Assert.Equal("01 A2 B3 ", VehiclesDAL.GetVehicleRFAddress(VehicleID("01A2B3")));
            // An odd-length serial leaves a short last group with no space after it, so 01A2B
            // gives "01 A2 B".
            Assert.Equal("01 A2 B", VehiclesDAL.GetVehicleRFAddress(VehicleID("01A2B")));
            // Units added with a name are not queued for the web.
            Assert.Empty(VehiclesDAL.GetVehiclesToAddToWeb().Rows);
        }

        [Fact]
        public void BluetoothUnitShowsInTheGridWithItsAddressTypeAndWaitingRows()
        {
            // The three ints become six colon-separated bytes, last argument first after a leading
            // 00: 0x12, 0x34, then 56, 78, 9A.
            Assert.True(VehiclesDAL.AddVehicleBT("G4-0001", 0x56789A, 0x34, 0x12));
            Assert.True(VehiclesDAL.CheckVehicleExistsBT(0x56789A, 0x34, 0x12));
            // All three parts must match; changing only the last one to 0x13 misses.
            Assert.False(VehiclesDAL.CheckVehicleExistsBT(0x56789A, 0x34, 0x13));
            VehiclesDAL.AddVehicleRF("01A2B3", "Van 3");
            HistoryDAL.InsertDataRF("G4-0001", DateTime.Now, 1, 2, 3, 0, 0, 0, 0, 0, 0, 0, 0, 0);
            HistoryDAL.InsertDataRF("G4-0001", DateTime.Now, 1, 2, 3, 0, 0, 0, 0, 0, 0, 0, 0, 0);
            HistoryDAL.InsertData("G4-0001", DateTime.Now, 1, 2, 3, 0, 0, 0, 0, 0);

            DataTable grid = VehiclesDAL.GetVehiclesForGrid();
            Assert.Equal(2, grid.Rows.Count);
            DataRow bt = grid.Select("[Vehicle Serial Number] = 'G4-0001'")[0];
            Assert.Equal("00:12:34:56:78:9A", bt["Bluetooth Device Address"]);
            Assert.Equal("G4", bt["Unit Type"]);
            // Data counts the two InsertDataRF rows and not the InsertData row.
            Assert.Equal(2L, bt["Data"]);
            DataRow rf = grid.Select("[Vehicle Serial Number] = '01A2B3'")[0];
            // RF units have no Bluetooth address, which reads back as DBNull.
            Assert.Equal(DBNull.Value, rf["Bluetooth Device Address"]);
            Assert.Equal("G5", rf["Unit Type"]);
            Assert.Equal(0L, rf["Data"]);
        }

        [Fact]
        public void UpdatesAndDeleteReportWhetherARowChanged()
        {
            VehiclesDAL.AddVehicleRF("01A2B3", "Van 3");
            VehiclesDAL.AddVehicleRF("0F0E0D");
            Assert.True(VehiclesDAL.UpdateLastDownloadedForVehicle("01A2B3", new DateTime(2026, 3, 4, 5, 6, 7)));
            Assert.False(VehiclesDAL.UpdateLastDownloadedForVehicle("NOSUCH", DateTime.Now));
            Assert.Equal(new DateTime(2026, 3, 4, 5, 6, 7), Db.Query("SELECT LastDownload FROM Vehicles WHERE Serial = @p0", "01A2B3").Rows[0][0]);
            // Renaming to the current name returns false, so the result means a row actually
            // changed.
            Assert.False(VehiclesDAL.UpdateVehicleName("Van 3", "01A2B3"));
            Assert.True(VehiclesDAL.UpdateVehicleName("Van 4", "01A2B3"));
            // The unit added through the single-argument overload reports false here.
            Assert.False(VehiclesDAL.UpdateVehicleName("Named", "0F0E0D"));

            int id = VehicleID("01A2B3");
            Assert.True(VehiclesDAL.DeleteVehicle(id));
            // The second delete of the same ID finds no row and returns false.
            Assert.False(VehiclesDAL.DeleteVehicle(id));
            Assert.False(VehiclesDAL.CheckVehicleExistsRFbyMAN("01A2B3"));
        }
    }
}
