// Stand-in for SQL Server, used because no SQL Server can be had here.
// Rewrites the T-SQL the program sends into SQLite statements. String literals are masked first,
// so every rule below only ever sees code. Add new rewrites to TextRules or Functions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    /// <summary>One SQLite statement made from T-SQL.</summary>
    public sealed class Statement
    {
        /// <summary>
        /// Turns T-SQL batches into SQLite statements. It masks comments and literals, splits at
        /// ';' and at line breaks before statement keywords, and pulls out batch-variable
        /// assignments. It then applies the regex rules, function rewrites and TOP-to-LIMIT in that
        /// order before restoring the literals. Unlike SQL Server it parses no grammar, since every
        /// rewrite is textual. A batch holding CREATE FUNCTION yields no statements instead of
        /// defining a function.
        /// </summary>
        public string Sql;
        public byte Command;                 // TDS DONE command code: 0xC1 select, 0xC3 insert, 0xC4 delete, 0xC5 update
        public List<string> Parameters;      // @names as written in Sql
        public string Variable;              // DECLARE/SET/SELECT @v = ...: the batch variable it sets; Sql then gives its value
        public string VariableType;          // DECLARE: the declared type
        public bool Fold;                    // SELECT @v = @v + e FROM ...: Sql gives e per row, added to @v in row order
        public override string ToString() => Sql;
    }

    public static class SqlRewriter
    {
        const RegexOptions Opt = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
        const string Now = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
        const string DateFormat = "'%Y-%m-%d %H:%M:%f'";
        static readonly string SqlTypes = "bigint|int|smallint|tinyint|bit|decimal|numeric|money|smallmoney|float|real|datetime|datetime2|date|time|smalldatetime|datetimeoffset|nvarchar|varchar|nchar|char|ntext|text|uniqueidentifier|varbinary|binary|image|xml";

        /// <summary>Statements that SQLite has no use for: dropped, answered with a bare DONE.</summary>
        static readonly Regex Dropped = new Regex(@"^(SET\s+(IDENTITY_INSERT|NOCOUNT|ANSI_\w+|QUOTED_IDENTIFIER|XACT_ABORT|ARITHABORT|CONCAT_NULL_YIELDS_NULL|NUMERIC_ROUNDABORT|DATEFORMAT|DATEFIRST|LANGUAGE|DEADLOCK_PRIORITY|LOCK_TIMEOUT|TEXTSIZE|TRANSACTION\s+ISOLATION)\b|USE\b|PRINT\b|GO$)", Opt);

        /// <summary>SET IDENTITY_INSERT written on one line with the INSERT it brackets: cut out before the Dropped check.</summary>
        static readonly Regex IdentityInsert = new Regex(@"\bSET\s+IDENTITY_INSERT\s+\S+\s+(ON|OFF)\b", Opt);

        /// <summary>Plain regex rewrites, applied in order to each statement (literals masked as \u0001n\u0002).</summary>
        static readonly List<(Regex Pattern, string Replacement)> TextRules = new List<(string, string)>
        {
            (@"\[dbo\]\.|(?<![\w\]])dbo\.", ""),
            (@"@@IDENTITY\b", "last_insert_rowid()"),
            (@"@@ROWCOUNT\b", "changes()"),
            (@"\bCURRENT_TIMESTAMP\b", Now),
            (@"\bWITH\s*\(\s*NOLOCK\s*\)", ""),
            (@"^INSERT\s+(?!INTO\b)", "INSERT INTO "),
            (@"^DELETE\s+(?!FROM\b)", "DELETE FROM "),
            (@"^BEGIN\s+TRAN(SACTION)?\b.*$", "BEGIN IMMEDIATE"),
            (@"^COMMIT(\s+TRAN(SACTION)?)?\b.*$", "COMMIT"),
            (@"^ROLLBACK(\s+TRAN(SACTION)?)?\b.*$", "ROLLBACK"),
            (@"\bOFFSET\s+(\S+)\s+ROWS\s+FETCH\s+NEXT\s+(\S+)\s+ROWS\s+ONLY\b", "LIMIT $2 OFFSET $1"),
            // string concatenation next to a literal: + -> ||
            (@"(\u0001\d+\u0002)\s*\+", "$1 ||"),
            (@"\+\s*(\u0001\d+\u0002)", "|| $1"),
            // DDL
            (@"(?<type>\[?\w+\]?(\s*\(\s*\d+\s*(,\s*\d+\s*)?\))?)\s+IDENTITY\b\s*(\(\s*-?\d+\s*,\s*-?\d+\s*\))?(?<null>(\s+(NOT\s+)?NULL)?)(\s+(CONSTRAINT\s+\S+\s+)?PRIMARY\s+KEY(\s+(NON)?CLUSTERED)?)?",
                "INTEGER PRIMARY KEY AUTOINCREMENT${null}"),
            (@"\bCOLLATE\s+\w+", ""),
            (@"\bTEXTIMAGE_ON\s+\[?\w+\]?|\bON\s*\[PRIMARY\]", ""),
            (@"\bWITH\s*\(\s*(PAD_INDEX|STATISTICS_NORECOMPUTE|IGNORE_DUP_KEY|ALLOW_ROW_LOCKS|ALLOW_PAGE_LOCKS|FILLFACTOR|OPTIMIZE_FOR_SEQUENTIAL_KEY|DATA_COMPRESSION)[^)]*\)", ""),
            (@"\b(NON)?CLUSTERED\b", ""),
            (@"\(\s*MAX\s*\)", "(2147483647)"),
            // the type may follow the bracketed name without a space: [Period][tinyint]
            (@"(?<=[\]\w]\s*)\[(" + SqlTypes + @")\]", "$1"),
        }.Select(r => (new Regex(r.Item1, Opt), r.Item2)).ToList();

        /// <summary>Function rewrites: name -> (arguments already rewritten) -> SQLite expression.</summary>
        static readonly Dictionary<string, Func<List<string>, string>> Functions = new Dictionary<string, Func<List<string>, string>>(StringComparer.OrdinalIgnoreCase)
        {
            ["ISNULL"] = a => $"IFNULL({a[0]}, {a[1]})",
            ["LEN"] = a => $"LENGTH(RTRIM({a[0]}))",
            ["GETDATE"] = a => Now,
            ["SYSDATETIME"] = a => Now,
            ["GETUTCDATE"] = a => $"strftime({DateFormat},'now')",
            ["SCOPE_IDENTITY"] = a => "last_insert_rowid()",
            ["CAST"] = a => { var m = Regex.Match(a[0], @"^(?<x>.*)\s+AS\s+(?<t>[\w\[\]]+(\s*\([^)]*\))?)\s*$", Opt | RegexOptions.Singleline);
                              // Among these rewrites, CHARINDEX's optional start position and
                              // CONVERT's style argument are dropped, so both act as their
                              // two-argument forms, unlike SQL Server.
                              return m.Success ? CastTo(m.Groups["x"].Value, m.Groups["t"].Value) : $"CAST({a[0]})"; },
            ["CONVERT"] = a => CastTo(a[1], a[0]),
            ["YEAR"] = a => $"CAST(strftime('%Y', {a[0]}) AS INTEGER)",
            ["MONTH"] = a => $"CAST(strftime('%m', {a[0]}) AS INTEGER)",
            ["DAY"] = a => $"CAST(strftime('%d', {a[0]}) AS INTEGER)",
            ["DATEADD"] = a => $"strftime({DateFormat}, {a[2]}, ({a[1]}) || ' {DatePart(a[0])}')",
            ["DATEDIFF"] = a => DateDiff(DatePart(a[0]), a[1], a[2]),
            ["CHARINDEX"] = a => $"INSTR({a[1]}, {a[0]})",
            // T-SQL counts the positions before 1 into the length (SUBSTRING(x, 0, n) gives n-1 characters); SQLite's negative start counts from the end.
            ["SUBSTRING"] = a => $"SUBSTR({a[0]}, MAX({a[1]}, 1), MAX({a[2]} + MIN({a[1]}, 1) - 1, 0))",
            // f_split(text, delimiter): the payroll database's table function (Script.txt), as a table of (seq, val) from 1.
            ["f_split"] = a => $"(WITH RECURSIVE f_split(seq, val, rest) AS (SELECT 0, NULL, {a[0]} || {a[1]} UNION ALL SELECT seq + 1, substr(rest, 1, instr(rest, {a[1]}) - 1), substr(rest, instr(rest, {a[1]}) + length({a[1]})) FROM f_split WHERE rest <> '') SELECT seq, val FROM f_split WHERE seq > 0)",
            ["NEWID"] = a => "(SELECT upper(substr(h,1,8)||'-'||substr(h,9,4)||'-'||substr(h,13,4)||'-'||substr(h,17,4)||'-'||substr(h,21)) FROM (SELECT hex(randomblob(16)) AS h))",
        };

        static string CastTo(string x, string type)
        {
            string t = type.Trim().Trim('[', ']').ToLowerInvariant();
            string baseType = Regex.Match(t, @"^\w+").Value;
            switch (baseType)
            {
                case "datetime": case "datetime2": case "smalldatetime": case "datetimeoffset":
                    return $"strftime({DateFormat}, {x})";
                case "date": return $"strftime('%Y-%m-%d 00:00:00.000', {x})";
                case "int": case "bigint": case "smallint": case "tinyint": case "bit": return $"CAST({x} AS INTEGER)";
                case "float": case "real": return $"CAST({x} AS REAL)";
                case "decimal": case "numeric": case "money": case "smallmoney": return $"CAST({x} AS NUMERIC)";
                // The value passes through unchanged, where SQL Server would convert it and reject
                // text that is not a GUID.
                case "uniqueidentifier": return x;
                default: return $"CAST({x} AS TEXT)";
            }
        }

        /// <summary>
        /// Any other part, such as week, quarter, weekday or millisecond, is treated as days, where
        /// SQL Server gives each its own unit. DATEADD(week, 1, d) therefore adds one day here.
        /// </summary>
        static string DatePart(string part)
        {
            switch (part.Trim().ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return "years";
                case "month": case "mm": case "m": return "months";
                case "hour": case "hh": return "hours";
                case "minute": case "mi": case "n": return "minutes";
                case "second": case "ss": case "s": return "seconds";
                default: return "days";
            }
        }

        /// <summary>
        /// Years, months and days count boundaries crossed, as SQL Server does. Hours, minutes and
        /// seconds instead round the elapsed time: from 10:59 to 11:01 SQL Server gives 1 hour,
        /// while this gives round(2/60) = 0.
        /// </summary>
        static string DateDiff(string unit, string a, string b)
        {
            switch (unit)
            {
                case "years": return $"(CAST(strftime('%Y',{b}) AS INTEGER) - CAST(strftime('%Y',{a}) AS INTEGER))";
                case "months": return $"((CAST(strftime('%Y',{b}) AS INTEGER) - CAST(strftime('%Y',{a}) AS INTEGER)) * 12 + CAST(strftime('%m',{b}) AS INTEGER) - CAST(strftime('%m',{a}) AS INTEGER))";
                case "hours": return $"CAST(round((julianday({b}) - julianday({a})) * 24) AS INTEGER)";
                case "minutes": return $"CAST(round((julianday({b}) - julianday({a})) * 1440) AS INTEGER)";
                case "seconds": return $"CAST(round((julianday({b}) - julianday({a})) * 86400) AS INTEGER)";
                default: return $"CAST(julianday(date({b})) - julianday(date({a})) AS INTEGER)";
            }
        }

        static readonly Regex FunctionCall = new Regex(@"(?<![\w.\[@])(?<name>[A-Za-z_]+)\s*\(", Opt);
        /// <summary>
        /// PERCENT is matched and then dropped, so TOP 10 PERCENT returns 10 rows, where SQL Server
        /// would return a tenth of the rows.
        /// </summary>
        static readonly Regex TopClause = new Regex(@"\bSELECT(?<distinct>\s+DISTINCT)?\s+TOP\s*(\(\s*(?<n>[^()]+?)\s*\)|(?<n>\d+|@\w+))(\s+PERCENT)?", Opt);
        static readonly Regex TablePrimaryKey = new Regex(@",\s*(CONSTRAINT\s*(\[[^\]]*\]|\S+)\s*)?PRIMARY\s+KEY\s*((NON)?CLUSTERED\s*)?\([^)]*\)", Opt);
        static readonly Regex ParameterName = new Regex(@"(?<![@\w])@\w+", Opt);
        static readonly Regex WordAfter = new Regex(@"\G\s*(\w+)");
        static readonly Regex Literal = new Regex(@"\u0001(\d+)\u0002");
        static readonly string[] StatementWords = { "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "DROP", "ALTER", "SET", "DECLARE", "EXEC", "EXECUTE", "TRUNCATE", "USE", "PRINT", "BEGIN", "COMMIT", "ROLLBACK", "WITH", "MERGE" };

        /// <summary>Turns one T-SQL batch into SQLite statements (dropped statements are left out).</summary>
        public static List<Statement> Rewrite(string tsql)
        {
            var literals = new List<string>();
            string masked = Mask(tsql, literals);
            var result = new List<Statement>();
            // SQLite cannot define functions in SQL: the ones the program calls are rewritten (Functions).
            if (CreateFunction.IsMatch(masked)) return result;
            foreach (string raw in Split(masked))
            {
                string s = IdentityInsert.Replace(raw, "").Trim();
                // Dropped statements such as SET NOCOUNT, SET XACT_ABORT, SET TRANSACTION
                // ISOLATION or USE have no effect here, whereas SQL Server applies them to the
                // session.
                if (s.Length == 0 || Dropped.IsMatch(s)) continue;
                var variables = VariableStatements(s);
                if (variables != null)
                {
                    foreach (var v in variables) { var st = v.Sql == null ? v : Rewrite(v.Sql, literals); v.Sql = st.Sql; v.Parameters = st.Parameters ?? new List<string>(); result.Add(v); }
                    continue;
                }
                result.Add(Rewrite(s, literals));
            }
            return result;
        }

        static readonly Regex CreateFunction = new Regex(@"^\s*CREATE\s+(OR\s+ALTER\s+)?FUNCTION\b", Opt);
        static readonly Regex Declare = new Regex(@"^DECLARE\s+(?<list>@\w+\s+.*)$", Opt | RegexOptions.Singleline);
        static readonly Regex DeclareOne = new Regex(@"^(?<v>@\w+)\s+(AS\s+)?(?<t>\w+(\s*\([^)]*\))?)(\s*=\s*(?<e>.*))?$", Opt | RegexOptions.Singleline);
        static readonly Regex SetVariable = new Regex(@"^SET\s+(?<v>@\w+)\s*=\s*(?<e>.*)$", Opt | RegexOptions.Singleline);
        static readonly Regex SelectVariable = new Regex(@"^SELECT\s+(?<v>@\w+)\s*=\s*(?<e>.*)$", Opt | RegexOptions.Singleline);

        /// <summary>
        /// Batch-local variables: DECLARE @v type [= e][, ...], SET @v = e and SELECT @v = e [FROM ...] (a statement
        /// in brackets too) become statements whose Sql (still T-SQL, rewritten by the caller) gives the value;
        /// SELECT @v = @v + e FROM ... folds e over the rows. Null when s is none of them.
        /// </summary>
        static List<Statement> VariableStatements(string s)
        {
            while (s.StartsWith("(") && MatchingParen(s, 0) == s.Length - 1) s = s.Substring(1, s.Length - 2).Trim();
            Match m = Declare.Match(s);
            if (m.Success)
            {
                var list = new List<Statement>();
                foreach (string one in SplitArgs(m.Groups["list"].Value))
                {
                    Match d = DeclareOne.Match(one);
                    if (!d.Success) return null;
                    list.Add(new Statement { Variable = d.Groups["v"].Value, VariableType = d.Groups["t"].Value, Sql = d.Groups["e"].Success ? "SELECT " + d.Groups["e"].Value : null });
                }
                return list;
            }
            m = SetVariable.Match(s);
            if (m.Success) return new List<Statement> { new Statement { Variable = m.Groups["v"].Value, Sql = "SELECT " + m.Groups["e"].Value } };
            m = SelectVariable.Match(s);
            if (!m.Success) return null;
            string v = m.Groups["v"].Value, e = m.Groups["e"].Value;
            Match fold = Regex.Match(e, @"^" + Regex.Escape(v) + @"\s*\+\s*(?<e>.*)$", Opt | RegexOptions.Singleline);
            if (fold.Success) e = fold.Groups["e"].Value;
            return new List<Statement> { new Statement { Variable = v, Fold = fold.Success, Sql = "SELECT " + e } };
        }

        /// <summary>One masked T-SQL statement as SQLite.</summary>
        static Statement Rewrite(string s, List<string> literals)
        {
            bool identity = false;
            // In these rules, ROLLBACK TRAN name loses its name, so a rollback to a savepoint ends
            // the whole transaction here, where SQL Server undoes only back to that savepoint. The
            // + becomes || only beside a literal, so SQLite adds two text columns joined with + as
            // numbers.
            foreach (var (pattern, replacement) in TextRules)
            {
                // An IDENTITY column becomes INTEGER PRIMARY KEY AUTOINCREMENT whatever its seed
                // and step, so IDENTITY(100, 5) starts at 1 and counts by 1, unlike SQL Server. A
                // table-level PRIMARY KEY constraint is then cut from that CREATE TABLE.
                if (replacement.StartsWith("INTEGER PRIMARY KEY") && pattern.IsMatch(s)) identity = true;
                s = pattern.Replace(s, replacement);
            }
            if (identity && Regex.IsMatch(s, @"^CREATE\s+TABLE", Opt)) s = TablePrimaryKey.Replace(s, "");
            s = RewriteFunctions(s);
            s = RewriteTop(s);
            var names = ParameterName.Matches(s).Cast<Match>().Select(m => m.Value).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            string sql = Literal.Replace(s, m => literals[int.Parse(m.Groups[1].Value)]);
            return new Statement { Sql = sql, Command = CommandOf(sql), Parameters = names };
        }

        static byte CommandOf(string sql)
        {
            string word = Regex.Match(sql, @"^\w+").Value.ToUpperInvariant();
            switch (word)
            {
                case "SELECT": case "WITH": case "VALUES": return 0xC1;
                case "INSERT": return 0xC3;
                case "DELETE": return 0xC4;
                case "UPDATE": return 0xC5;
                default: return 0;
            }
        }

        /// <summary>Removes comments, drops the N of N'..', and swaps each literal for \u0001index\u0002.</summary>
        static string Mask(string sql, List<string> literals)
        {
            var sb = new StringBuilder(sql.Length);
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    sb.Append('\n');
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? sql.Length : end + 1;
                    sb.Append(' ');
                }
                else if (c == '\'')
                {
                    int j = i + 1;
                    while (j < sql.Length && !(sql[j] == '\'' && (j + 1 >= sql.Length || sql[j + 1] != '\''))) j += sql[j] == '\'' ? 2 : 1;
                    if (sb.Length > 0 && (sb[sb.Length - 1] == 'N' || sb[sb.Length - 1] == 'n')
                        && (sb.Length == 1 || !char.IsLetterOrDigit(sb[sb.Length - 2]) && sb[sb.Length - 2] != '_'))
                        sb.Length--;
                    literals.Add(sql.Substring(i, Math.Min(j, sql.Length - 1) - i + 1));
                    sb.Append('\u0001').Append(literals.Count - 1).Append('\u0002');
                    i = j;
                }
                else if (c == '[')
                {
                    int end = sql.IndexOf(']', i);
                    if (end < 0) end = sql.Length - 1;
                    sb.Append(sql, i, end - i + 1);
                    i = end;
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>Cuts at ';' and at a newline before a statement keyword, both at bracket depth 0.</summary>
        static IEnumerable<string> Split(string s)
        {
            int depth = 0, start = 0;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '[') { int e = s.IndexOf(']', i); i = e < 0 ? s.Length : e; continue; }
                if (c == '(') depth++;
                else if (c == ')') depth--;
                else if (c == ';' && depth <= 0) { yield return s.Substring(start, i - start); start = i + 1; depth = 0; }
                else if (c == '\n' && depth <= 0)
                {
                    string current = s.Substring(start, i - start).Trim();
                    string next = WordAfter.Match(s, i).Groups[1].Value.ToUpperInvariant();
                    if (current.Length > 0 && StatementWords.Contains(next) && StartsNewStatement(current, next))
                    { yield return s.Substring(start, i - start); start = i + 1; }
                }
            }
            yield return s.Substring(start);
        }

        static bool StartsNewStatement(string current, string next)
        {
            string first = Regex.Match(current, @"^\w+").Value.ToUpperInvariant();
            string last = Regex.Match(current, @"(\w+)\W*$").Groups[1].Value.ToUpperInvariant();
            if (last == "UNION" || last == "ALL" || last == "EXCEPT" || last == "INTERSECT" || last == "AS") return false;
            if (next == "SELECT" && first == "INSERT" && !Regex.IsMatch(current, @"\bVALUES\b", Opt)) return false;
            if (next == "SET" && first == "UPDATE" && !Regex.IsMatch(current, @"\bSET\b", Opt)) return false;
            if (first == "WITH" && (next == "SELECT" || next == "INSERT" || next == "UPDATE" || next == "DELETE"))
                return Regex.IsMatch(StripParens(current), @"\b(SELECT|INSERT|UPDATE|DELETE)\b", Opt);
            return true;
        }

        static string StripParens(string s)
        {
            var sb = new StringBuilder(); int depth = 0;
            foreach (char c in s) { if (c == '(') depth++; else if (c == ')') depth--; else if (depth == 0) sb.Append(c); }
            return sb.ToString();
        }

        static int MatchingParen(string s, int open)
        {
            int depth = 0;
            for (int i = open; i < s.Length; i++)
            {
                if (s[i] == '(') depth++;
                else if (s[i] == ')' && --depth == 0) return i;
            }
            return -1;
        }

        static List<string> SplitArgs(string s)
        {
            var args = new List<string>(); int depth = 0, start = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '(') depth++;
                else if (s[i] == ')') depth--;
                else if (s[i] == ',' && depth == 0) { args.Add(s.Substring(start, i - start).Trim()); start = i + 1; }
            }
            args.Add(s.Substring(start).Trim());
            return args;
        }

        static string RewriteFunctions(string s)
        {
            var sb = new StringBuilder(); int pos = 0;
            for (var m = FunctionCall.Match(s); m.Success; m = FunctionCall.Match(s, Math.Max(pos, m.Index + 1)))
            {
                if (m.Index < pos || !Functions.TryGetValue(m.Groups["name"].Value, out var rule)) continue;
                int open = m.Index + m.Length - 1, close = MatchingParen(s, open);
                if (close < 0) continue;
                string inner = s.Substring(open + 1, close - open - 1);
                var args = inner.Trim().Length == 0 ? new List<string>() : SplitArgs(inner).Select(RewriteFunctions).ToList();
                sb.Append(s, pos, m.Index - pos).Append(rule(args));
                pos = close + 1;
            }
            return sb.Append(s.Substring(pos)).ToString();
        }

        /// <summary>SELECT [DISTINCT] TOP n ... -> SELECT ... LIMIT n at the end of the enclosing query.</summary>
        static string RewriteTop(string s)
        {
            for (var m = TopClause.Match(s); m.Success; m = TopClause.Match(s))
            {
                int depth = 0, end = s.Length;
                for (int i = m.Index + m.Length; i < s.Length; i++)
                {
                    if (s[i] == '(') depth++;
                    else if (s[i] == ')' && --depth < 0) { end = i; break; }
                }
                string limit = " LIMIT " + m.Groups["n"].Value;
                s = s.Substring(0, end) + limit + s.Substring(end);
                s = s.Substring(0, m.Index) + "SELECT" + m.Groups["distinct"].Value + s.Substring(m.Index + m.Length);
            }
            return s;
        }

        /// <summary>Splits a script into batches at lines holding only GO.</summary>
        public static IEnumerable<string> SplitBatches(string script)
        {
            var batch = new StringBuilder();
            foreach (string line in script.Replace("\r\n", "\n").Split('\n'))
            {
                if (Regex.IsMatch(line, @"^\s*GO\s*$", Opt)) { yield return batch.ToString(); batch.Clear(); }
                else batch.Append(line).Append('\n');
            }
            if (batch.ToString().Trim().Length > 0) yield return batch.ToString();
        }
    }
}
