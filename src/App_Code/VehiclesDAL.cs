/*
 * Maintains the Vehicles table: it registers Bluetooth and RF units, checks whether a unit is
 * already known, renames and deletes vehicles, records the last download time and builds a vehicle
 * list for a grid. ExistsOnline drives a sync cycle: GetVehiclesToAddToWeb returns rows still at
 * 0, MarkVehicleAsOnline sets a row to 1, and only vehicles at 1 feed
 * HistoryDAL.GetUploadableData. RF units are stored both as a compact Serial and as a spaced
 * RFAddress, and the two AddVehicleRF overloads derive one form from the other. Exceptions raised
 * inside each method's try block become false, an empty string or an empty table.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace G_EchoDownloader.App_Code
{
    class VehiclesDAL
    {

        /// <summary>
        /// Registers a Bluetooth unit through spAddVehicleBT, passing the three address parts as
        /// ints. The procedure's scalar result is parsed as a number, and only exactly 1 counts as
        /// success; any other value, a null result or an exception yields false.
        /// </summary>
        public static bool AddVehicleBT(string BTSerial, int Lap, int Uap, int Nap)
        {
            string sql = "spAddVehicleBT";
            int status = 0;
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = sql;
                cmd.Parameters.Add("@BTSerialNumber", SqlDbType.VarChar).Value = BTSerial;
                cmd.Parameters.Add("@LAP", SqlDbType.Int).Value = Lap;
                cmd.Parameters.Add("@UAP", SqlDbType.Int).Value = Uap;
                cmd.Parameters.Add("@NAP", SqlDbType.Int).Value = Nap;

                using SqlConnection con = cmd.Connection = new SqlConnection(SQL.con);
                cmd.Connection.Open();
                object obj = cmd.ExecuteScalar();
                // A null result makes obj.ToString() throw, a DBNull result becomes an empty
                // string that Convert.ToInt16 cannot parse, and a number outside the Int16 range
                // overflows; each case is caught and leaves status at 0.
                status = Convert.ToInt16(obj.ToString());
                cmd.Connection.Close();
            }
            catch (Exception)
            {
                status = 0;
            }
            if (status == 1) return true;
            return false;
        }

        /// <summary>
        /// Registers an RF unit from its spaced address: Serial becomes the text with every space
        /// removed, while RFAddress keeps it as given. For example, "A1 B2 C3" is stored as Serial
        /// "A1B2C3" and RFAddress "A1 B2 C3". A null argument throws at Replace, before the try
        /// block, so the exception reaches the caller. Success requires spAddVehicleRF to return
        /// exactly 1.
        /// </summary>
        public static bool AddVehicleRF(string Serial)
        {
            string sql = "spAddVehicleRF";
            string rfAddress = Serial;
            // Must run before the parameters are added, since rfAddress already holds the
            // unstripped text.
            Serial = Serial.Replace(" ", "");
            int status = 0;
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = sql;
                cmd.Parameters.Add("@Serial", SqlDbType.VarChar).Value = Serial;
                cmd.Parameters.Add("@RFAddress", SqlDbType.VarChar).Value = rfAddress;

                using SqlConnection con = cmd.Connection = new SqlConnection(SQL.con);
                cmd.Connection.Open();
                object obj = cmd.ExecuteScalar();
                status = Convert.ToInt16(obj.ToString());
                cmd.Connection.Close();
            }
            catch (Exception)
            {
                status = 0;
            }
            if (status == 1) return true;
            return false;
        }

        /// <summary>
        /// Registers an RF unit from its compact serial, the reverse of the single-argument
        /// overload: it builds the spaced RFAddress and inserts the row directly with ExistsOnline
        /// already 1 and VehicleType 8, so GetVehiclesToAddToWeb never returns this row.
        /// </summary>
        public static bool AddVehicleRF(string Serial, string name)
        {
            string sql = "INSERT INTO Vehicles (Name, Serial, RFAddress, ExistsOnline, VehicleType)VALUES (" +
                "@Name, @Serial, @RFAddress, 1, 8)";

            string rfAddress = Serial;
            int spaceIndex = -1;
            // A space goes in after every two characters, once per pair. For "A1B2C3" (length 6,
            // three passes) spaceIndex runs 2, 5, 8, giving "A1 B2C3", then "A1 B2 C3", then "A1
            // B2 C3 " with the last space appended at the end. For "A1B2C" (length 5, two passes)
            // the result is "A1 B2 C". A null Serial throws here, outside the try.
            for (int i = 0; i < (Serial.Length / 2); i++)
            {
                spaceIndex += 3;
                rfAddress = rfAddress.Insert(spaceIndex, " ");
            }

            int status = 0;
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                cmd.Parameters.Add("@Name", SqlDbType.VarChar).Value = name;
                cmd.Parameters.Add("@Serial", SqlDbType.VarChar).Value = Serial;
                cmd.Parameters.Add("@RFAddress", SqlDbType.VarChar).Value = rfAddress;
                using SqlConnection con = cmd.Connection = new SqlConnection(SQL.con);
                cmd.Connection.Open();
                // Success here is the insert's affected-row count, not a procedure status as in
                // the other overload; an insert the server rejects throws and is caught as 0.
                status = cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            catch (Exception)
            {
                status = 0;
            }
            if (status > 0) 
                return true;
            return false;
        }

        /// <summary>
        /// Looks up a vehicle's RF address by ID through spGetVehicleRFAddress. A null result
        /// throws inside the try and comes back as "", and a DBNull result also prints as "", so an
        /// empty string covers both a missing address and a failed lookup.
        /// </summary>
        public static string GetVehicleRFAddress(int VehicleID)
        {
            string sql = "spGetVehicleRFAddress";
            string retval = "";
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = sql;
                cmd.Parameters.Add("@VehicleID", SqlDbType.VarChar).Value = VehicleID;
                using SqlConnection con = cmd.Connection = new SqlConnection(SQL.con);
                cmd.Connection.Open();
                object obj = cmd.ExecuteScalar();
                retval = obj.ToString();
                cmd.Connection.Close();
            }
            catch (Exception)
            {
                retval = "";
            }
            return retval;
        }

        /// <summary>
        /// Builds the vehicle list for a grid, with aliased column names that serve as headers. The
        /// Bluetooth column formats the three BD_ADDR parts through the database function
        /// tmi_fmt_BD_ADDR and trims trailing spaces. Unit Type is looked up from LU_Vehicletype,
        /// and Data counts the vehicle's history rows still at CanUpload = 1.
        /// </summary>
        public static DataTable GetVehiclesForGrid()
        {
            DataTable dt = new DataTable();
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT v.VehicleID, v.Serial as [Vehicle Serial Number], " +
                " \tv.Name as [Vehicle Description], \tv.LastDownload as [Latest Download] " +
                "\t, RTRIM(GEcho.dbo.tmi_fmt_BD_ADDR(v.BD_ADDR_LAP, v.BD_ADDR_UAP, v.BD_ADDR_NAP)) as [Bluetooth Device Address], " +
                "\t(Select VehicleType from LU_Vehicletype where Vehicletypeid = v.vehicletype) AS [Unit Type], " +
                " (SELECT Count(*) FROM History WHERE History.Serial=v.Serial AND CanUpload=1) AS [Data] " +
                " FROM Vehicles v ";

                // The connection is left closed because SqlDataAdapter.Fill opens a closed
                // connection itself and closes it again when filling ends.
                cmd.Connection = new SqlConnection(SQL.con);

                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return dt;
        }

        #region SELECTS

        /// <summary>
        /// Stamps LastDownload on every Vehicles row with the given serial. The serial parameter is
        /// sized at 200 characters. False means no row matched or the update failed.
        /// </summary>
        public static bool UpdateLastDownloadedForVehicle(string serial, DateTime dt)
        {
            bool retval = false;
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "UPDATE Vehicles SET LastDownload = @LastDownload WHERE Serial=@Serial";
                cmd.Parameters.Add("@LastDownload", SqlDbType.DateTime).Value = dt;
                cmd.Parameters.Add("@Serial", SqlDbType.VarChar,200).Value = serial;

                using SqlConnection con = cmd.Connection = new SqlConnection(SQL.con);
                cmd.Connection.Open();
                if (cmd.ExecuteNonQuery() > 0)
                {
                    cmd.Connection.Close();
                    return true;
                }
                cmd.Connection.Close();
            }
            catch (Exception ex)
            {

                ex.ToString();
            }
            return retval;
        }

        public static bool UpdateVehicleName(string name, string serial)
        {
            bool retval = false;
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "UPDATE Vehicles SET Name = @Name WHERE Serial=@Serial AND Name <> @Name";
                cmd.Parameters.Add("@Name", SqlDbType.VarChar, 200).Value = name;
                cmd.Parameters.Add("@Serial", SqlDbType.VarChar, 200).Value = serial;

                using SqlConnection con = cmd.Connection = new SqlConnection(SQL.con);
                cmd.Connection.Open();
                if (cmd.ExecuteNonQuery() > 0)
                {
                    cmd.Connection.Close();
                    return true;
                }
                cmd.Connection.Close();
            }
            catch (Exception ex)
            {

                ex.ToString();
            }
            return retval;
        }

        /// <summary>
        /// Returns every column of the vehicles whose ExistsOnline is still 0, the rows that
        /// MarkVehicleAsOnline later moves to 1. As in GetVehiclesForGrid, Fill opens and closes
        /// the connection.
        /// </summary>
        public static DataTable GetVehiclesToAddToWeb()
        {
            DataTable dt = new DataTable();
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT *  FROM Vehicles WHERE ExistsOnline = 0";

                cmd.Connection = new SqlConnection(SQL.con);

                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
            }
            catch (Exception ex)
            {

                ex.ToString();
            }
            return dt;
        }

        #endregion

        /// <summary>
        /// Sets ExistsOnline to 1 for one VehicleID. This removes the vehicle from
        /// GetVehiclesToAddToWeb and lets its history rows appear in HistoryDAL.GetUploadableData.
        /// Returns false when no row has that ID.
        /// </summary>
        public static bool MarkVehicleAsOnline(int vehicleID)
        {
            bool retval = false;
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "UPDATE Vehicles SET ExistsOnline = 1 WHERE VehicleID=@VehicleID";
                cmd.Parameters.Add("@VehicleID", SqlDbType.Int).Value = vehicleID;

                using SqlConnection con = cmd.Connection = new SqlConnection(SQL.con);
                cmd.Connection.Open();
                if (cmd.ExecuteNonQuery() > 0)
                {
                    cmd.Connection.Close();
                    return true;
                }
                cmd.Connection.Close();
            }
            catch (Exception ex)
            {

                ex.ToString();
            }
            return retval;
        }

        /// <summary>
        /// Asks spCheckVehicleExistsBT whether a Bluetooth unit with these address parts exists.
        /// Only a result of exactly 1 counts as yes; any failure or unparsable result counts as no.
        /// </summary>
        public static bool CheckVehicleExistsBT(int Lap, int Uap, int Nap)
        {
            string sql = "spCheckVehicleExistsBT";
            int isExists = 0;
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = sql;
                cmd.Parameters.Add("@LAP", SqlDbType.Int).Value = Lap;
                cmd.Parameters.Add("@UAP", SqlDbType.Int).Value = Uap;
                cmd.Parameters.Add("@NAP", SqlDbType.Int).Value = Nap;

                using SqlConnection con = cmd.Connection = new SqlConnection(SQL.con);
                cmd.Connection.Open();
                object obj = cmd.ExecuteScalar();
                isExists = Convert.ToInt16(obj.ToString());
                cmd.Connection.Close();
            }
            catch (Exception)
            {
                isExists = 0;
            }
            if (isExists == 1) return true;
            return false;
        }

        /// <summary>
        /// Counts vehicles whose RFAddress equals the given text, so the spaced form must match
        /// exactly: "A1 B2 C3" matches, "A1B2C3" does not. Any count above zero means yes, and a
        /// failed query means no.
        /// </summary>
        public static bool CheckVehicleExistsRF(string RFAddress)
        {
            string sql = "SELECT COUNT(*) FROM Vehicles WHERE RFAddress = @addy";
            int isExists = 0;
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                cmd.Parameters.Add("@addy", SqlDbType.VarChar).Value = RFAddress;
                using SqlConnection con = cmd.Connection = new SqlConnection(SQL.con);
                cmd.Connection.Open();
                object obj = cmd.ExecuteScalar();
                isExists = Convert.ToInt16(obj.ToString());
                cmd.Connection.Close();
            }
            catch (Exception)
            {
                isExists = 0;
            }
            if (isExists > 0) return true;
            return false;
        }

        /// <summary>
        /// Same count check as CheckVehicleExistsRF, but it tests the Serial column, so it expects
        /// the compact form without spaces.
        /// </summary>
        public static bool CheckVehicleExistsRFbyMAN(string man)
        {
            string sql = "SELECT COUNT(*) FROM Vehicles WHERE Serial = @man";
            int isExists = 0;
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                cmd.Parameters.Add("@man", SqlDbType.VarChar).Value = man;
                using SqlConnection con = cmd.Connection = new SqlConnection(SQL.con);
                cmd.Connection.Open();
                object obj = cmd.ExecuteScalar();
                isExists = Convert.ToInt16(obj.ToString());
                cmd.Connection.Close();
            }
            catch (Exception)
            {
                isExists = 0;
            }
            if (isExists > 0) return true;
            return false;
        }
       
        /// <summary>
        /// Deletes one vehicle row by ID and returns true when a row was removed. This statement
        /// names only Vehicles. Any History rows left for that serial drop out of HistoryDAL's
        /// queries, because those queries join History to Vehicles on Serial.
        /// </summary>
        public static bool DeleteVehicle(int vehicleID)
        {
            bool retval = false;
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "Delete From Vehicles WHERE VehicleID=@VehicleID";
                cmd.Parameters.Add("@VehicleID", SqlDbType.Int).Value = vehicleID;

                using SqlConnection con = cmd.Connection = new SqlConnection(SQL.con);
                cmd.Connection.Open();
                if (cmd.ExecuteNonQuery() > 0)
                {
                    cmd.Connection.Close();
                    return true;
                }
                cmd.Connection.Close();
            }
            catch (Exception ex)
            {

                ex.ToString();
            }
            return retval;
        }
    }
}
