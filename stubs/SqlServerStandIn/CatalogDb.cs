// Stand-in for SQL Server, used because no SQL Server can be had here.
// One catalog (database) = one SQLite file; runs rewritten T-SQL on it and hands back plain results.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>What one statement gave: rows (Names != null), a row count, or an error.</summary>
    public sealed class StatementResult
    {
        public byte Command;
        public long Count = -1;
        public List<string> Names, DeclaredTypes;
        public List<object[]> Rows;
        public Exception Error;
    }

    public sealed class CatalogDb : IDisposable
    {
        /// <summary>The one text form of dates, for parameters, GETDATE() and reading back.</summary>
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        readonly SqliteConnection connection;
        public string Catalog { get; }
        public bool InTransaction { get; private set; }

        public CatalogDb(string dataFolder, string catalog)
        {
            Catalog = catalog;
            string file = System.IO.Path.Combine(dataFolder, SafeName(catalog) + ".db");
            // Journal Mode in the connection string: Open() itself sets it, and switching modes needs the file to itself.
            connection = new SqliteConnection("Data Source=" + file + ";Journal Mode=WAL;Default Timeout=30");
            connection.Open();
            Run("PRAGMA busy_timeout = 30000");
            Run("PRAGMA foreign_keys = ON");
        }

        public static string SafeName(string catalog) =>
            new string(catalog.Select(c => char.IsLetterOrDigit(c) || c == '_' || c == '-' ? c : '_').ToArray());

        void Run(string sql) { using (var cmd = new SqliteCommand(sql, connection)) cmd.ExecuteNonQuery(); }

        /// <summary>
        /// BEGIN IMMEDIATE takes SQLite's write lock on the whole catalog file at once, so other
        /// connections wait to write until Commit or Rollback, unlike SQL Server, which locks rows
        /// and pages as they are touched.
        /// </summary>
        public void Begin() { Run("BEGIN IMMEDIATE"); InTransaction = true; }
        public void Commit() { Run("COMMIT"); InTransaction = false; }
        public void Rollback() { InTransaction = false; Run("ROLLBACK"); }

        /// <summary>Runs one T-SQL batch; yields one result a statement and stops after the first error.</summary>
        public IEnumerable<StatementResult> Execute(string tsql, IDictionary<string, object> parameters)
        {
            List<Statement> statements;
            StatementResult failed = null;
            try { statements = SqlRewriter.Rewrite(tsql); }
            catch (Exception e) { statements = new List<Statement>(); failed = new StatementResult { Error = e }; }
            if (failed != null) { yield return failed; yield break; }
            var variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);   // the batch's DECLAREd @variables
            var types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var statement in statements)
            {
                var result = statement.Variable == null ? Execute(statement, parameters, variables) : Assign(statement, parameters, variables, types);
                yield return result;
                // After the first error the rest of the batch is skipped, unlike SQL Server, where
                // many errors such as a key violation end only their own statement and the batch
                // goes on.
                if (result.Error != null) yield break;
            }
        }

        /// <summary>DECLARE/SET/SELECT @v = ...: the value from SQLite (the last row's; a fold adds each row's in turn), kept in the declared type.</summary>
        StatementResult Assign(Statement statement, IDictionary<string, object> parameters, Dictionary<string, object> variables, Dictionary<string, string> types)
        {
            if (statement.VariableType != null) { types[statement.Variable] = statement.VariableType; variables[statement.Variable] = null; }
            if (statement.Sql == null) return new StatementResult();
            var result = Execute(statement, parameters, variables);
            if (result.Error != null) return result;
            bool text = types.TryGetValue(statement.Variable, out string type) && Regex.IsMatch(type, "char|text", RegexOptions.IgnoreCase);
            foreach (var row in result.Rows)
            {
                variables.TryGetValue(statement.Variable, out object current);
                object value = row[0];
                if (statement.Fold)
                    value = current == null || value == null ? null
                        : text || current is string || value is string ? Convert.ToString(current, CultureInfo.InvariantCulture) + Convert.ToString(value, CultureInfo.InvariantCulture)
                        : current is long && value is long ? (object)((long)current + (long)value) : Convert.ToDouble(current, CultureInfo.InvariantCulture) + Convert.ToDouble(value, CultureInfo.InvariantCulture);
                variables[statement.Variable] = text && value != null ? Convert.ToString(value, CultureInfo.InvariantCulture) : value;
            }
            return new StatementResult { Count = result.Rows.Count };
        }

        StatementResult Execute(Statement statement, IDictionary<string, object> parameters, IDictionary<string, object> variables)
        {
            var result = new StatementResult { Command = statement.Command };
            ErrorMap.Log(statement.Sql);
            try
            {
                using (var cmd = new SqliteCommand(statement.Sql, connection))
                {
                    foreach (string name in statement.Parameters)
                    {
                        object value = null;
                        if (variables.ContainsKey(name)) value = variables[name];
                        else if (parameters != null)
                            value = parameters.FirstOrDefault(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase)).Value;
                        cmd.Parameters.Add(new SqliteParameter(name, ToSqlite(value)));
                    }
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.FieldCount > 0)
                        {
                            result.Names = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToList();
                            result.DeclaredTypes = Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetDataTypeName(i) ?? "").ToList();
                            result.Rows = new List<object[]>();
                            while (reader.Read())
                            {
                                var row = new object[reader.FieldCount];
                                for (int i = 0; i < row.Length; i++) row[i] = ReadRaw(reader, i, result.DeclaredTypes[i]);
                                result.Rows.Add(row);
                            }
                            result.Count = result.Rows.Count;
                        }
                        else result.Count = reader.RecordsAffected;
                    }
                }
                string word = statement.Sql.TrimStart().Split(' ', '\t', '\r', '\n')[0].ToUpperInvariant();
                Match table = TableDefinition.Match(statement.Sql);
                if (table.Success) DateTriggers(table.Groups["t"].Value);
                if (word == "BEGIN") InTransaction = true;
                else if (word == "COMMIT" || word == "ROLLBACK" || word == "END") InTransaction = false;
            }
            catch (Exception e) { result.Error = e; }
            return result;
        }

        static readonly Regex TableDefinition = new Regex(@"^\s*(CREATE\s+TABLE(\s+IF\s+NOT\s+EXISTS)?|ALTER\s+TABLE)\s+(\[(?<t>[^\]]+)\]|""(?<t>[^""]+)""|(?<t>[\w#]+))", RegexOptions.IgnoreCase);

        /// <summary>
        /// SQL Server keeps a date, datetime, smalldatetime or datetime2 value in one form however it was written; here
        /// triggers put such a column's 'yyyy-MM-dd[ time]' text into DateFormat after each INSERT and UPDATE, so a literal
        /// equals the same date sent as a parameter (date columns drop the time). Made again after CREATE/ALTER TABLE.
        /// </summary>
        void DateTriggers(string table)
        {
            var columns = new List<(string Name, bool DateOnly)>();
            using (var cmd = new SqliteCommand("PRAGMA table_info(\"" + table + "\")", connection))
            using (var reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    string type = reader.GetString(2);
                    if (Regex.IsMatch(type, @"^\s*(date|datetime|datetime2|smalldatetime)\b", RegexOptions.IgnoreCase))
                        columns.Add((reader.GetString(1), Regex.IsMatch(type, @"^\s*date\b", RegexOptions.IgnoreCase)));
                }
            string name = "standin_dates_" + table.Replace("\"", "");
            Run($"DROP TRIGGER IF EXISTS \"{name}_insert\"");
            Run($"DROP TRIGGER IF EXISTS \"{name}_update\"");
            if (columns.Count == 0) return;
            string Form(string x, bool dateOnly) => $"strftime('{(dateOnly ? "%Y-%m-%d 00:00:00.000" : "%Y-%m-%d %H:%M:%f")}', {x})";
            string Needs(string x, bool dateOnly) => $"({x} GLOB '[0-9][0-9][0-9][0-9]-[0-9][0-9]-[0-9][0-9]*' AND {Form(x, dateOnly)} IS NOT NULL AND {x} <> {Form(x, dateOnly)})";
            string when = string.Join(" OR ", columns.Select(c => Needs("NEW.\"" + c.Name + "\"", c.DateOnly)));
            string set = string.Join(", ", columns.Select(c => $"\"{c.Name}\" = CASE WHEN {Needs("\"" + c.Name + "\"", c.DateOnly)} THEN {Form("\"" + c.Name + "\"", c.DateOnly)} ELSE \"{c.Name}\" END"));
            foreach (string action in new[] { "insert", "update" })
                Run($"CREATE TRIGGER \"{name}_{action}\" AFTER {action.ToUpperInvariant()} ON \"{table}\" WHEN {when} BEGIN UPDATE \"{table}\" SET {set} WHERE rowid = NEW.rowid; END");
        }

        /// <summary>The stored value as SQLite holds it (text for dates and guids), not as Mono.Data.Sqlite would convert it.</summary>
        static object ReadRaw(SqliteDataReader reader, int i, string declared)
        {
            if (reader.IsDBNull(i)) return null;
            if (declared.Length == 0) return reader.GetValue(i);
            string d = declared.ToLowerInvariant();
            if (new[] { "char", "text", "date", "time", "unique", "xml", "clob" }.Any(d.Contains))
                try { return reader.GetString(i); } catch (InvalidCastException) { }
            try { return reader.GetValue(i); }
            catch (FormatException) { return reader.GetString(i); }
        }

        /// <summary>Parameter values as stored: dates as text in DateFormat, bools as 0/1, guids as text.</summary>
        public static object ToSqlite(object value)
        {
            switch (value)
            {
                case null: return DBNull.Value;
                case DBNull _: return DBNull.Value;
                case DateTime d: return d.ToString(DateFormat, CultureInfo.InvariantCulture);
                // The value is turned into this machine's local clock time and the offset is
                // dropped, unlike SQL Server's datetimeoffset, which stores the offset too.
                case DateTimeOffset o: return o.LocalDateTime.ToString(DateFormat, CultureInfo.InvariantCulture);
                // Fractions of a second are dropped, unlike SQL Server's time type, which keeps up
                // to seven digits of them.
                case TimeSpan t: return t.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture);
                case bool b: return b ? 1L : 0L;
                // A decimal becomes a double here, so digits past a double's precision can be
                // lost, unlike SQL Server's decimal, which keeps the exact value.
                case decimal m: return (double)m;
                case float f: return (double)f;
                case Guid g: return g.ToString().ToUpperInvariant();
                case byte _: case short _: case int _: case long _: return Convert.ToInt64(value);
                default: return value;
            }
        }

        public void Dispose()
        {
            try { if (InTransaction) Rollback(); } catch (Exception) { }
            connection.Dispose();
        }
    }
}
