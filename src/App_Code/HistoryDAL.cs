/*
 * Reads and writes vehicle history rows in SQL Server: it inserts position samples and events,
 * fetches rows still waiting for upload, and marks single rows once they are handled. Every method
 * builds its own SqlCommand, opens a fresh connection from SQL.con, runs one statement or stored
 * procedure and closes the connection, so no state is shared between calls. GetUploadableData
 * returns rows with CanUpload = 1 whose vehicle has ExistsOnline = 1. MarkDataUploaded takes a
 * row's ID and sets CanUpload to -1, so later batches skip that row. Exceptions are caught inside
 * each method, which then returns an empty table or false.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace G_EchoDownloader.App_Code
{
    class HistoryDAL
    {
        #region SELECTS
        /// <summary>
        /// Returns at most limit history rows still flagged CanUpload = 1, each joined to its
        /// vehicle's Name and Serial, and only for vehicles marked ExistsOnline. Rows are sorted by
        /// Serial and then by ID, so one vehicle's rows arrive together in ascending ID order. A
        /// history row whose Serial has no match in Vehicles is dropped by the inner join.
        /// </summary>
        public static DataTable GetUploadableData(int limit)
        {
            DataTable dt = new DataTable();
            try
            {
               SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.Text;
                // limit is written straight into the text as the TOP count, so limit = 500 makes
                // the statement begin SELECT TOP 500. A limit of 0 gives a table with columns but
                // no rows. A value the server rejects, such as a negative one, throws here and the
                // caught exception leaves dt empty.
                cmd.CommandText = "SELECT TOP " + limit +
                    " History.*, Vehicles.Name, Vehicles.Serial " +
                    " FROM History INNER JOIN Vehicles ON History.Serial = Vehicles.Serial " +
                    " WHERE (History.CanUpload = 1) AND (Vehicles.ExistsOnline = 1) ORDER BY History.Serial, History.ID";
                using SqlConnection con = cmd.Connection = new SqlConnection(SQL.con);

                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                // The connection is opened here and closed after Fill; the using declaration above
                // also disposes it when the try block exits, including when Fill throws.
                sda.SelectCommand.Connection.Open();
                sda.Fill(dt);
                sda.SelectCommand.Connection.Close();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            // On failure dt is returned as it stood when the exception hit, normally with no rows,
            // which is the same shape as when nothing is pending.
            return dt;
        }

        /// <summary>
        /// Fetches the single newest history row for one vehicle, ordered by SampleTime descending,
        /// with the vehicle's Name and Serial joined in. Unlike GetUploadableData it ignores
        /// CanUpload and ExistsOnline, so rows already marked uploaded still count. An unknown
        /// serial gives an empty table.
        /// </summary>
        public static DataTable GetMostRecentLocationForVehicle(string serial)
        {
            DataTable dt = new DataTable();
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT TOP 1 History.*, Vehicles.Name, Vehicles.Serial " +
                    " FROM History INNER JOIN Vehicles ON History.Serial = Vehicles.Serial " +
                    " WHERE History.Serial = @Serial ORDER BY History.SampleTime DESC";
                // A null serial is sent as an empty string instead of DBNull, so the WHERE test
                // compares against '' rather than failing on the parameter.
                cmd.Parameters.Add("@Serial", SqlDbType.VarChar).Value = (object)serial ?? string.Empty;
                using SqlConnection con = cmd.Connection = new SqlConnection(SQL.con);

                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.SelectCommand.Connection.Open();
                sda.Fill(dt);
                sda.SelectCommand.Connection.Close();
            }
            catch (Exception ex)
            {

                ex.ToString();
            }
            return dt;
        }

       
        /// <summary>
        /// Stores one history sample through spInsertHistory, mapping each argument to a typed
        /// parameter. Returns true only when the procedure reports at least one affected row.
        /// </summary>
        public static bool InsertData(string Serial, DateTime dt, float lat, float lon, int EventType, int EventState, int Heading, decimal Miles, int StopIdle, int Speed)
        {
            bool retval = false;
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "spInsertHistory";
                cmd.Parameters.Add("@Serial", SqlDbType.VarChar).Value = Serial;
                cmd.Parameters.Add("@SampleTime", SqlDbType.DateTime).Value = dt;
                cmd.Parameters.Add("@Latitude", SqlDbType.Float).Value = lat;
                cmd.Parameters.Add("@Longitude", SqlDbType.Float).Value = lon;
                cmd.Parameters.Add("@EventType", SqlDbType.Int).Value = EventType;
                cmd.Parameters.Add("@EventState", SqlDbType.Int).Value = EventState;
                cmd.Parameters.Add("@Heading", SqlDbType.Int).Value = Heading;
                cmd.Parameters.Add("@Speed", SqlDbType.Int).Value = Speed;
                cmd.Parameters.Add("@Miles", SqlDbType.Decimal).Value = Miles;
                cmd.Parameters.Add("@StopIdle", SqlDbType.Int).Value = StopIdle;

                using SqlConnection con = cmd.Connection = new SqlConnection(SQL.con);
                cmd.Connection.Open();
                // ExecuteNonQuery gives the rows-affected count, or -1 when no count is reported,
                // so 0 or -1 both fall through to the final return of false.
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

        public static bool InsertDataRF(string Serial, DateTime dt, float lat, float lon, int EventType, int EventState, int Heading, decimal Miles, int StopIdle, int Speed, int flagNoIGN, int flagNoGPS, int flagNoANT, int flagWeakSig)
        {
            bool retval = false;
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "spInsertHistory";
                cmd.Parameters.Add("@Serial", SqlDbType.VarChar).Value = Serial;
                cmd.Parameters.Add("@SampleTime", SqlDbType.DateTime).Value = dt;
                cmd.Parameters.Add("@Latitude", SqlDbType.Float).Value = lat;
                cmd.Parameters.Add("@Longitude", SqlDbType.Float).Value = lon;
                cmd.Parameters.Add("@EventType", SqlDbType.Int).Value = EventType;
                cmd.Parameters.Add("@EventState", SqlDbType.Int).Value = EventState;
                cmd.Parameters.Add("@Heading", SqlDbType.Int).Value = Heading;
                cmd.Parameters.Add("@Speed", SqlDbType.Int).Value = Speed;
                cmd.Parameters.Add("@Miles", SqlDbType.Decimal).Value = Miles;
                cmd.Parameters.Add("@StopIdle", SqlDbType.Int).Value = StopIdle;
                cmd.Parameters.Add("@CanUpload", SqlDbType.TinyInt).Value = 1;
                cmd.Parameters.Add("@FlagNoIgnition", SqlDbType.TinyInt).Value = flagNoIGN;
                cmd.Parameters.Add("@FlagNoGPS", SqlDbType.TinyInt).Value = flagNoGPS;
                cmd.Parameters.Add("@FlagNoANT", SqlDbType.TinyInt).Value = flagNoANT;
                cmd.Parameters.Add("@FlagWeakSig", SqlDbType.TinyInt).Value = flagWeakSig;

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
        /// Records an event through spInsertEvent with only serial, time, position, type and state,
        /// without heading, speed or mileage. Returns true when at least one row is reported
        /// affected.
        /// </summary>
        public static bool InsertEvent(string Serial, DateTime dt, float lat, float lon, int EventType, int EventState)
        {
            bool retval = false;
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "spInsertEvent";
                cmd.Parameters.Add("@Serial", SqlDbType.VarChar).Value = Serial;
                cmd.Parameters.Add("@SampleTime", SqlDbType.DateTime).Value = dt;
                cmd.Parameters.Add("@Latitude", SqlDbType.Float).Value = lat;
                cmd.Parameters.Add("@Longitude", SqlDbType.Float).Value = lon;
                cmd.Parameters.Add("@EventType", SqlDbType.Int).Value = EventType;
                cmd.Parameters.Add("@EventState", SqlDbType.Int).Value = EventState;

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

        public static bool InsertEventRF(string Serial, DateTime dt, float lat, float lon, int EventType, int EventState, int flagNoIGN, int flagNoGPS, int flagNoANT, int flagWeakSig)
        {
            bool retval = false;
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "spInsertEvent";
                cmd.Parameters.Add("@Serial", SqlDbType.VarChar).Value = Serial;
                cmd.Parameters.Add("@SampleTime", SqlDbType.DateTime).Value = dt;
                cmd.Parameters.Add("@Latitude", SqlDbType.Float).Value = lat;
                cmd.Parameters.Add("@Longitude", SqlDbType.Float).Value = lon;
                cmd.Parameters.Add("@EventType", SqlDbType.Int).Value = EventType;
                cmd.Parameters.Add("@EventState", SqlDbType.Int).Value = EventState;
                cmd.Parameters.Add("@CanUpload", SqlDbType.TinyInt).Value = 1;
                cmd.Parameters.Add("@FlagNoIgnition", SqlDbType.TinyInt).Value = flagNoIGN;
                cmd.Parameters.Add("@FlagNoGPS", SqlDbType.TinyInt).Value = flagNoGPS;
                cmd.Parameters.Add("@FlagNoANT", SqlDbType.TinyInt).Value = flagNoANT;
                cmd.Parameters.Add("@FlagWeakSig", SqlDbType.TinyInt).Value = flagWeakSig;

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
        /// Takes one history row out of the upload queue by its ID. Returns false when no row has
        /// that ID, so a stale ID can be told apart from a row that was marked.
        /// </summary>
        public static bool MarkDataUploaded(int HistoryID)
        {
            bool retval = false;
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.Text;
                // Any value other than 1 removes the row from GetUploadableData and from the
                // [Data] count in VehiclesDAL.GetVehiclesForGrid; this statement writes -1.
                cmd.CommandText = "UPDATE History SET CanUpload = -1 WHERE ID=@HistoryID";
                cmd.Parameters.Add("@HistoryID", SqlDbType.Int).Value = HistoryID;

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
        /// Runs spSetUploadFlags for one vehicle serial and returns true when the procedure reports
        /// affected rows. Which rows change is decided inside the procedure, not by this method.
        /// </summary>
        public static bool SetUploadFlags(string Serial)
        {
            bool retval = false;
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "spSetUploadFlags";
                cmd.Parameters.Add("@Serial", SqlDbType.VarChar).Value = Serial;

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
        #endregion
    }
}
