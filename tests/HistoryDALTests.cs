/*
 * Checks HistoryDAL against the database, which DbTest empties before each test. A History row's
 * CanUpload goes from 0 on an ordinary insert, or 1 on an RF insert, to -1 once marked uploaded,
 * and GetUploadableData hands out rows only at certain stages.
 */
using System;
using System.Data;
using System.Linq;
using G_EchoDownloader.App_Code;
using Xunit;

namespace G_EchoDownloader.Tests
{
    public class HistoryDALTests : DbTest
    {
        private const string Online = "261208195EA8091D";
        private const string Offline = "261208195EA8092E";

        /// <summary>
        /// MAX over the serial's rows, so 0 means none of them is uploadable yet.
        /// </summary>
        private static int CanUpload(string serial)
        {
            return Convert.ToInt32(Db.Query("SELECT MAX(CanUpload) FROM History WHERE Serial = @p0", serial).Rows[0][0]);
        }

        [Fact]
        public void InsertedRowsWaitUntilFlaggedAndOnlyOnlineUnitsUpload()
        {
            VehiclesDAL.AddVehicleRF(Online, "Truck 12");
            VehiclesDAL.AddVehicleRF(Offline);
            Assert.True(HistoryDAL.InsertData(Online, new DateTime(2026, 1, 2, 3, 4, 5), 33.755f, -84.39f, 3, 1, 270, 1.5m, 0, 45));
            Assert.True(HistoryDAL.InsertEvent(Online, new DateTime(2026, 1, 2, 3, 5, 0), 33.755f, -84.39f, 9, 1));
            Assert.True(HistoryDAL.InsertDataRF(Offline, DateTime.Now, 1, 2, 3, 0, 0, 0, 0, 0, 1, 0, 1, 0));
            // Offline's RF row is written ready to upload (see the next test), yet it never comes
            // back here, so GetUploadableData leaves that unit out.
            Assert.Equal(0, CanUpload(Online));
            Assert.Empty(HistoryDAL.GetUploadableData(10).Rows);

            // The first call flags Online's waiting rows; the second finds none left and returns
            // false.
            Assert.True(HistoryDAL.SetUploadFlags(Online));
            Assert.False(HistoryDAL.SetUploadFlags(Online));
            DataTable upload = HistoryDAL.GetUploadableData(10);
            Assert.Equal(2, upload.Rows.Count);
            Assert.All(upload.Rows.Cast<DataRow>(), row => Assert.Equal(Online, row["Serial1"]));
            // Each row carries the name the unit was given in AddVehicleRF.
            Assert.Equal("Truck 12", upload.Rows[0]["Name"]);
            Assert.Equal(270, upload.Rows[0]["Heading"]);
            // The argument caps the row count; 0 or a negative count gives none.
            Assert.Single(HistoryDAL.GetUploadableData(1).Rows);
            Assert.Empty(HistoryDAL.GetUploadableData(0).Rows);
            Assert.Empty(HistoryDAL.GetUploadableData(-1).Rows);

            int id = Convert.ToInt32(upload.Rows[0]["ID"]);
            // A marked row gets CanUpload -1 and drops out of the next fetch; an ID with no row
            // gives false.
            Assert.True(HistoryDAL.MarkDataUploaded(id));
            Assert.Single(HistoryDAL.GetUploadableData(10).Rows);
            Assert.Equal(-1, Convert.ToInt32(Db.Query("SELECT CanUpload FROM History WHERE ID = @p0", id).Rows[0][0]));
            Assert.False(HistoryDAL.MarkDataUploaded(id + 1000));
        }

        [Fact]
        public void RFInsertsAreReadyToUploadWithTheirFlags()
        {
            // RF inserts write CanUpload 1 at once; their last four arguments land in the four
            // flag columns in order.
            Assert.True(HistoryDAL.InsertDataRF(Online, DateTime.Now, 1, 2, 3, 0, 90, 0, 0, 30, 1, 0, 1, 0));
            Assert.True(HistoryDAL.InsertEventRF(Online, DateTime.Now, 1, 2, 9, 1, 0, 1, 0, 1));
            DataTable rows = Db.Query("SELECT CanUpload, FlagNoIgnition, FlagNoGPS, FlagNoANT, FlagWeakSig FROM History ORDER BY ID");
            Assert.Equal(new object[] { 1, 1, 0, 1, 0 }, rows.Rows[0].ItemArray);
            Assert.Equal(new object[] { 1, 0, 1, 0, 1 }, rows.Rows[1].ItemArray);
        }

        [Fact]
        public void FlagsOutsideTinyIntAreRefused()
        {
            // 256 and -1 lie outside a TinyInt's 0..255, so each insert returns false instead of
            // throwing and writes nothing.
            Assert.False(HistoryDAL.InsertDataRF(Online, DateTime.Now, 1, 2, 3, 0, 0, 0, 0, 0, 256, 0, 0, 0));
            Assert.False(HistoryDAL.InsertEventRF(Online, DateTime.Now, 1, 2, 9, 1, 0, 0, -1, 0));
            Assert.Empty(Db.Query("SELECT ID FROM History").Rows);
        }

        [Fact]
        public void MostRecentLocationIsTheLatestSample()
        {
            VehiclesDAL.AddVehicleRF(Online, "Truck 12");
            // Inserted out of order: June is latest by SampleTime though it was not inserted last.
            HistoryDAL.InsertData(Online, new DateTime(2026, 5, 1), 1, 1, 3, 0, 0, 0, 0, 0);
            HistoryDAL.InsertData(Online, new DateTime(2026, 6, 1), 2, 2, 3, 0, 0, 0, 0, 0);
            HistoryDAL.InsertData(Online, new DateTime(2026, 4, 1), 3, 3, 3, 0, 0, 0, 0, 0);
            DataTable latest = HistoryDAL.GetMostRecentLocationForVehicle(Online);
            Assert.Single(latest.Rows);
            Assert.Equal(new DateTime(2026, 6, 1), latest.Rows[0]["SampleTime"]);
            Assert.Empty(HistoryDAL.GetMostRecentLocationForVehicle(null).Rows);
        }
    }
}
