using System;
using System.Data;
using System.Data.SqlClient;

namespace G_EchoDownloader.App_Code
{
    /// <summary>
    /// Static data access for the one-row Settings table. Each call opens its own connection from
    /// SQL.con. Failures are caught inside, so callers get false, an empty value or an empty table.
    /// </summary>
    class SettingsDAL
    {
        #region SELECTS
        /// <summary>
        /// Returns the whole settings row: ClientID, ClientName, GroupName and the values below.
        /// </summary>
        public static DataTable GetAllSettings()
        {
            DataTable dt = new DataTable();
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT * FROM Settings";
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

        /// <summary>
        /// type is "BT" for the G4 pincode and "RF" for the G5 one.
        /// </summary>
        public static string GetPinCode(string type)
        {
            return Convert.ToString(GetValue(PinCodeColumn(type)));
        }

        public static bool EnableDetailedLog()
        {
            return Convert.ToBoolean(GetValue("EnableDetailedLog"));
        }

        public static bool EnableBT()
        {
            return Convert.ToBoolean(GetValue("EnableBT"));
        }

        public static bool EnableRF()
        {
            return Convert.ToBoolean(GetValue("EnableRF"));
        }

        public static int GetUploadIntervalSeconds()
        {
            return Convert.ToInt32(GetValue("UploadIntervalSeconds"));
        }

        /// <summary>
        /// Null when the value is NULL, missing or the query fails.
        /// </summary>
        private static object GetValue(string column)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT " + column + " FROM Settings";
                using SqlConnection con = cmd.Connection = new SqlConnection(SQL.con);
                cmd.Connection.Open();
                object obj = cmd.ExecuteScalar();
                cmd.Connection.Close();
                if (obj != DBNull.Value) return obj;
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return null;
        }
        #endregion

        public static bool SetPinCode(string pin, string type)
        {
            return SetValue(PinCodeColumn(type), pin);
        }

        public static bool UpdateEnableDetailedLog(bool enable)
        {
            return SetValue("EnableDetailedLog", enable ? 1 : 0);
        }

        public static bool UpdateEnableBT(bool enable)
        {
            return SetValue("EnableBT", enable ? 1 : 0);
        }

        public static bool UpdateEnableRF(bool enable)
        {
            return SetValue("EnableRF", enable ? 1 : 0);
        }

        public static bool SetUploadIntervalSeconds(int seconds)
        {
            return SetValue("UploadIntervalSeconds", seconds);
        }

        /// <summary>
        /// The branch chosen in FormBranch.
        /// </summary>
        public static bool SetGroupName(string groupName)
        {
            return SetValue("GroupName", groupName);
        }

        private static string PinCodeColumn(string type)
        {
            return type == "BT" ? "PinCodeBT" : "PinCodeRF";
        }

        /// <summary>
        /// Returns true only when the settings row was found.
        /// </summary>
        private static bool SetValue(string column, object value)
        {
            bool retval = false;
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "UPDATE Settings SET " + column + " = @Value";
                cmd.Parameters.Add("@Value", value is string ? SqlDbType.VarChar : SqlDbType.Int).Value = value;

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
