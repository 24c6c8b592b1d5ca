// Stand-in for the maker's common library (GarreDor.Common): settings, conversions and database access.
// The ERP's SQL Server is replaced by PostgreSQL; DatabaseUtil turns the few T-SQL forms of the given SQL into
// PostgreSQL and calls procedures (PostgreSQL functions) with their parameters by name.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace GarreDor.Common
{
    public static class GlobalVariables
    {
        public static int companyCode { get; set; }
        public static string TranYear { get; set; }
        public static string DateFormat { get; set; } = "dd/MM/yyyy";
        public static int VerticalId { get; set; }
        internal static Dictionary<string, string> Settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        // Reads PrjPrinter.ini next to the program: one "name=value" a line.
        public static void ReadINI()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrjPrinter.ini");
            foreach (string line in File.ReadAllLines(path))
            {
                int i = line.IndexOf('=');
                if (i > 0 && !line.StartsWith(";"))
                    Settings[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
            }
            if (Settings.ContainsKey("VerticalId"))
                VerticalId = CommonUtil.ConvertToInt(Settings["VerticalId"]);
        }

        internal static string Setting(string name, string defaultValue)
        {
            if (Settings.Count == 0)
                ReadINI();
            string value;
            return Settings.TryGetValue(name, out value) && value != "" ? value : defaultValue;
        }

        public static string GetConfiguration(string name)
        {
            object value = new DatabaseUtil().GetValue("select Conf_value from configuration where conf_name=@name",
                new List<KeyValuePair> { new KeyValuePair("@name", name) }, "");
            return value.ToString();
        }
    }

    public class KeyValuePair
    {
        public string Key { get; set; }
        public object Value { get; set; }
        public KeyValuePair(string key, object value) { Key = key; Value = value; }
    }

    public class KeyValues
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public KeyValues(string key, string value) { Key = key; Value = value; }
    }

    public static class CommonUtil
    {
        public static int ConvertToInt(string value)
        {
            decimal result = ConvertToDecimal(value);
            if (result == 0 && value != null && value.Trim().Equals("True", StringComparison.OrdinalIgnoreCase))
                return 1;
            return result > int.MaxValue || result < int.MinValue ? 0 : (int)result;
        }

        public static decimal ConvertToDecimal(string value)
        {
            decimal result;
            return decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        public static float ConvertTofloat(string value)
        {
            return (float)ConvertToDecimal(value);
        }

        public static long ConvertTolong(string value)
        {
            decimal result = ConvertToDecimal(value);
            return result > long.MaxValue || result < long.MinValue ? 0 : (long)result;
        }

        // A procedure's date parameter: the text in DateFormat, or DBNull when it is blank or not a date.
        public static object GetDate(string value)
        {
            DateTime date;
            if (DateTime.TryParseExact(value, GlobalVariables.DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return date;
            return DBNull.Value;
        }

        public static DateTime ParseDate(string value)
        {
            object date = GetDate(value);
            DateTime parsed;
            if (date is DateTime)
                return (DateTime)date;
            return DateTime.TryParse(value, out parsed) ? parsed : DateTime.MinValue;
        }

        public static void WriteErrorLog(string source, string message)
        {
            try
            {
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrorLog.txt"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + source + ": " + message + Environment.NewLine);
            }
            catch (IOException) { }
        }
    }

    public class DatabaseUtil
    {
        static string ConnectionString
        {
            get { return GlobalVariables.Setting("ConnectionString", "Host=127.0.0.1;Database=prjprinter;Username=prjprinter;Password=prjprinter"); }
        }

        // The T-SQL forms the given SQL uses, in PostgreSQL: [name], WITH(NOLOCK), TOP n, DELETE t WHERE, Exec proc 'x'.
        internal static string ToPostgres(string sql)
        {
            StringBuilder sb = new StringBuilder();
            bool quoted = false;
            foreach (char ch in sql)
            {
                if (ch == '\'')
                    quoted = !quoted;
                // Brackets are dropped only outside single quotes, so the T-SQL [name] becomes
                // name while a bracket inside a string literal stays; a doubled quote flips the
                // flag twice and leaves it unchanged.
                if (quoted || (ch != '[' && ch != ']'))
                    sb.Append(ch);
            }
            sql = Regex.Replace(sb.ToString(), @"with\s*\(\s*nolock\s*\)", "", RegexOptions.IgnoreCase);
            Match top = Regex.Match(sql, @"^\s*select\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);
            // Only a TOP right after the first SELECT is rewritten, with LIMIT appended at the
            // very end: "select top 5 a from t" becomes "select a from t limit 5".
            if (top.Success)
                sql = "select " + sql.Substring(top.Length) + " limit " + top.Groups[1].Value;
            sql = Regex.Replace(sql, @"^\s*delete\s+(?!from\b)(\w+)\s+where\b", "delete from $1 where", RegexOptions.IgnoreCase);
            Match exec = Regex.Match(sql, @"^\s*exec\s+(\w+)\s*(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // "Exec p 'x', 1" becomes "select * from p('x', 1)": the arguments pass on as written,
            // by position, unlike ProcedureCall, which names each one.
            if (exec.Success)
                sql = "select * from " + exec.Groups[1].Value + "(" + exec.Groups[2].Value + ")";
            return sql;
        }

        NpgsqlCommand Command(NpgsqlConnection connection, string sql, List<KeyValuePair> prms)
        {
            NpgsqlCommand command = new NpgsqlCommand(sql, connection);
            if (prms != null)
                foreach (KeyValuePair prm in prms)
                    command.Parameters.Add(Parameter(prm.Key.TrimStart('@'), prm.Value));
            return command;
        }

        // Values go as untyped text, so PostgreSQL takes each as the type its place asks for.
        static NpgsqlParameter Parameter(string name, object value)
        {
            if (value == null || value is DBNull)
                return new NpgsqlParameter(name, DBNull.Value);
            if (value is byte[])
                return new NpgsqlParameter(name, NpgsqlDbType.Bytea) { Value = value };
            string text = value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                : Convert.ToString(value, CultureInfo.InvariantCulture);
            return new NpgsqlParameter(name, NpgsqlDbType.Unknown) { Value = text };
        }

        public DataTable ExecuteQuery(string sql, bool showError = true)
        {
            return ExecuteQuery(ToPostgres(sql), null);
        }

        public DataTable ExecuteQuery(string sql, List<KeyValuePair> prms)
        {
            try
            {
                using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionString))
                using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(Command(connection, sql, prms)))
                {
                    DataTable dt = new DataTable();
                    adapter.Fill(dt);
                    return dt;
                }
            }
            catch (Exception ex)
            {
                CommonUtil.WriteErrorLog("ExecuteQuery", ex.Message + " | " + sql);
                return null;
            }
        }

        public object GetValue(string sql, object defaultValue = null, bool showError = true)
        {
            return GetValue(ToPostgres(sql), null, defaultValue);
        }

        public object GetValue(string sql, List<KeyValuePair> prms, object defaultValue)
        {
            try
            {
                using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionString))
                {
                    connection.Open();
                    object value = Command(connection, sql, prms).ExecuteScalar();
                    return value == null || value is DBNull ? defaultValue : value;
                }
            }
            catch (Exception ex)
            {
                CommonUtil.WriteErrorLog("GetValue", ex.Message + " | " + sql);
                return defaultValue;
            }
        }

        public int ExecuteStatement(string sql)
        {
            return ExecuteStatement(ToPostgres(sql), null);
        }

        public int ExecuteStatement(string sql, List<KeyValuePair> prms)
        {
            try
            {
                using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionString))
                {
                    connection.Open();
                    return Command(connection, sql, prms).ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                CommonUtil.WriteErrorLog("ExecuteStatement", ex.Message + " | " + sql);
                return -1;
            }
        }

        // A procedure is a function returning a table: select * from name(prm => value, ...).
        static string ProcedureCall(string procName, List<KeyValuePair> prms)
        {
            List<string> args = new List<string>();
            foreach (KeyValuePair prm in prms)
                args.Add(prm.Key.TrimStart('@') + " => @" + prm.Key.TrimStart('@'));
            return "select * from " + procName + "(" + string.Join(", ", args) + ")";
        }

        public DataSet ExecuteDataSetProcedure(string procName, List<KeyValuePair> prms)
        {
            DataTable dt = ExecuteQuery(ProcedureCall(procName, prms), prms);
            if (dt == null)
                return null;
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            return ds;
        }

        public object ExecuteNonQueryProcedure(string procName, List<KeyValuePair> prms)
        {
            object value = GetValue(ProcedureCall(procName, prms), prms, null);
            return value == null ? null : value.ToString();
        }
    }
}

namespace VarthagamSoft.Common
{
    public class DatabaseUtil : GarreDor.Common.DatabaseUtil { }

    public static class CommonUtil
    {
        public static void WriteErrorLog(string source, string message)
        {
            GarreDor.Common.CommonUtil.WriteErrorLog(source, message);
        }
    }
}
