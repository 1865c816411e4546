// Stand-in for SQL Server's System.Data.SqlClient, which has no server here. Only the members that
// the program calls. It hands each command on to MariaDB through MySqlConnector, adapting the
// program's T-SQL as it goes: TOP n becomes LIMIT n, [name] a quoted name, and dbo. is dropped.
// A stored procedure's parameters that the caller leaves out are sent as NULL, so that the
// procedure applies its default.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public class SqlConnection : IDisposable
    {
        internal readonly MySqlConnection Inner;

        public SqlConnection(string connectionString)
        {
            Inner = new MySqlConnection(connectionString);
        }

        public void Open() { Inner.Open(); }

        public void Close() { Inner.Close(); }

        public void Dispose() { Inner.Dispose(); }
    }

    public class SqlParameter
    {
        public string ParameterName { get; set; }
        public SqlDbType SqlDbType { get; set; }
        public int Size { get; set; }
        public object Value { get; set; }

        /// <summary>
        /// The value as SQL Server would take it: TinyInt only holds 0..255, Float is a double,
        /// and a string longer than Size is cut. A null Value counts as not supplied.
        /// </summary>
        internal object Converted()
        {
            if (Value == null || Value == DBNull.Value) return DBNull.Value;
            switch (SqlDbType)
            {
                case SqlDbType.TinyInt: return Convert.ToByte(Value);
                case SqlDbType.Float: return Convert.ToDouble(Value);
            }
            string text = Value as string;
            if (text != null && Size > 0 && text.Length > Size) return text.Substring(0, Size);
            return Value;
        }
    }

    public class SqlParameterCollection : List<SqlParameter>
    {
        public SqlParameter Add(string parameterName, SqlDbType sqlDbType)
        {
            return Add(parameterName, sqlDbType, 0);
        }

        public SqlParameter Add(string parameterName, SqlDbType sqlDbType, int size)
        {
            SqlParameter parameter = new SqlParameter { ParameterName = parameterName, SqlDbType = sqlDbType, Size = size };
            Add(parameter);
            return parameter;
        }
    }

    public class SqlCommand
    {
        public string CommandText { get; set; }
        public CommandType CommandType { get; set; }
        public SqlConnection Connection { get; set; }
        public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

        public int ExecuteNonQuery() { return Build().ExecuteNonQuery(); }

        public object ExecuteScalar() { return Build().ExecuteScalar(); }

        /// <summary>The MariaDB command that does this command's work on the same connection.</summary>
        internal MySqlCommand Build()
        {
            MySqlCommand cmd = new MySqlCommand { Connection = Connection.Inner };
            if (CommandType == CommandType.StoredProcedure)
            {
                List<string> names = ProcedureParameters();
                cmd.CommandText = "CALL " + CommandText + "(" + string.Join(", ", names.ConvertAll(n => "@" + n)) + ")";
                foreach (string name in names)
                {
                    SqlParameter given = Parameters.Find(p => string.Equals(p.ParameterName.TrimStart('@'), name, StringComparison.OrdinalIgnoreCase));
                    cmd.Parameters.AddWithValue("@" + name, given == null ? DBNull.Value : given.Converted());
                }
                return cmd;
            }
            cmd.CommandText = Adapt(CommandText);
            foreach (SqlParameter p in Parameters)
            {
                if (p.Value == null) throw new InvalidOperationException("The parameter " + p.ParameterName + " was not supplied.");
                cmd.Parameters.AddWithValue(p.ParameterName, p.Converted());
            }
            return cmd;
        }

        private List<string> ProcedureParameters()
        {
            MySqlCommand query = new MySqlCommand("SELECT PARAMETER_NAME FROM information_schema.PARAMETERS " +
                "WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @name AND PARAMETER_NAME IS NOT NULL ORDER BY ORDINAL_POSITION", Connection.Inner);
            query.Parameters.AddWithValue("@name", CommandText);
            List<string> names = new List<string>();
            using (MySqlDataReader reader = query.ExecuteReader())
            {
                while (reader.Read()) names.Add(reader.GetString(0));
            }
            return names;
        }

        internal static string Adapt(string sql)
        {
            sql = Regex.Replace(sql, @"\bdbo\.", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\[([^\]]*)\]", "`$1`");
            Match top = Regex.Match(sql, @"\bTOP\s+(-?\d+)\s", RegexOptions.IgnoreCase);
            if (top.Success) sql = sql.Remove(top.Index, top.Length) + " LIMIT " + top.Groups[1].Value;
            return sql;
        }
    }

    public class SqlDataAdapter
    {
        public SqlCommand SelectCommand { get; set; }

        /// <summary>Opens and closes the connection itself when it is not open yet.</summary>
        public int Fill(DataTable dataTable)
        {
            return new MySqlDataAdapter(SelectCommand.Build()).Fill(dataTable);
        }
    }
}
