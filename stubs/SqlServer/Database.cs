// Part of the SQL Server stand-in (see Program.cs): runs the project's T-SQL, CSDL.sql and the BLL's own
// text commands, on an in-memory SQLite database, translating only what SQLite lacks.
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>An error that reaches the client as a SqlException.</summary>
sealed class SqlError(int number, string message) : Exception(message)
{
    public int Number { get; } = number;
}

sealed record Parameter(string Name, string Type, bool Output);

sealed record Procedure(string Name, List<Parameter> Parameters, List<string> Statements);

/// <summary>What one statement gives back: a result set (Columns set) or a number of rows affected.</summary>
sealed class StatementResult
{
    public List<(string Name, string Type)> Columns;
    public List<object[]> Rows = new();
    public int RowsAffected;
}

sealed class Database
{
    const RegexOptions Ci = RegexOptions.IgnoreCase | RegexOptions.Singleline;
    const string TypePattern = @"\w+(?:\s*\([^)]*\))?";

    readonly SqliteConnection _connection = new("Data Source=:memory:");
    // "Table.Column" -> the SQL Server type that CSDL.sql declares, e.g. "decimal(18,2)"
    readonly Dictionary<string, string> _columnTypes = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, Procedure> _procedures = new(StringComparer.OrdinalIgnoreCase);

    public Database(string scriptPath)
    {
        _connection.Open();
        string script = Regex.Replace(File.ReadAllText(scriptPath), "--[^\n]*", "");
        foreach (string text in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
        {
            string batch = text.Trim();
            if (batch.Length == 0) continue;
            Match table = Regex.Match(batch, @"^CREATE\s+TABLE\s+(\w+)\s*\((.*)\)$", Ci);
            Match procedure = Regex.Match(batch, @"^CREATE\s+PROC(?:EDURE)?\s+(\w+)(.*?)\bAS\b(.*)$", Ci);
            if (table.Success)
                CreateTable(table.Groups[1].Value, table.Groups[2].Value);
            else if (procedure.Success)
                _procedures[procedure.Groups[1].Value] = new Procedure(procedure.Groups[1].Value,
                    SplitTopLevel(procedure.Groups[2].Value, ',').Select(ParseParameter).ToList(),
                    SplitTopLevel(procedure.Groups[3].Value, ';'));
            else
                throw new InvalidDataException("The stand-in does not run this batch: " + batch);
        }
    }

    /// <summary>Runs a stored procedure. Its parameters are bound from the arguments (a dictionary that
    /// ignores case, as SQL Server does), which hold their final values afterwards, output parameters included.
    /// The return status is the n of its RETURN n, else 0.</summary>
    public List<StatementResult> Call(string name, Dictionary<string, object> arguments, out Procedure procedure, out int returnStatus)
    {
        if (!_procedures.TryGetValue(name, out procedure))
            throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
        foreach (string argument in arguments.Keys)
            if (!procedure.Parameters.Any(p => p.Name.Equals(argument, StringComparison.OrdinalIgnoreCase)))
                throw new SqlError(8145, $"{argument} is not a parameter for procedure {procedure.Name}.");
        var variables = new Dictionary<string, object>();
        foreach (Parameter parameter in procedure.Parameters)
            variables[parameter.Name] = arguments.TryGetValue(parameter.Name, out object value) ? value
                : throw new SqlError(201, $"Procedure or function '{procedure.Name}' expects parameter '{parameter.Name}', which was not supplied.");
        List<StatementResult> results = Execute(procedure.Statements, variables, out returnStatus);
        foreach (Parameter parameter in procedure.Parameters)
            arguments[parameter.Name] = variables[parameter.Name];
        return results;
    }

    /// <summary>Runs a batch of statements separated by ';', with its parameters.</summary>
    public List<StatementResult> Execute(string batch, Dictionary<string, object> variables) =>
        Execute(SplitTopLevel(batch, ';'), variables, out _);

    List<StatementResult> Execute(List<string> statements, Dictionary<string, object> variables, out int returnStatus)
    {
        var results = new List<StatementResult>();
        returnStatus = 0;
        // All clients share one SQLite connection behind this lock, so statements from different
        // connections run one at a time, whereas SQL Server runs sessions side by side.
        lock (_connection)
        {
            foreach (string statement in statements)
            {
                string sql = Translate(statement);
                // SET @v = expression, or RETURN expression: the expression is a scalar
                Match scalar = Regex.Match(sql, @"^(?:SET\s+(@\w+)\s*=|RETURN\b)\s*(.*)$", Ci);
                using SqliteCommand command = _connection.CreateCommand();
                command.CommandText = scalar.Success ? "SELECT " + scalar.Groups[2].Value : sql;
                foreach (var variable in variables)
                    command.Parameters.AddWithValue(variable.Key, variable.Value ?? DBNull.Value);
                try
                {
                    if (scalar.Success)
                    {
                        object value = command.ExecuteScalar();
                        if (scalar.Groups[1].Success)
                        {
                            variables[scalar.Groups[1].Value] = value;
                            continue;
                        }
                        returnStatus = Convert.ToInt32(value); // RETURN n ends the procedure
                        break;
                    }
                    using SqliteDataReader reader = command.ExecuteReader();
                    results.Add(reader.FieldCount == 0
                        ? new StatementResult { RowsAffected = reader.RecordsAffected }
                        : ReadResult(reader, sql));
                }
                catch (SqliteException e)
                {
                    // Every SQLite failure reaches the client as error 50000 with SQLite's own
                    // message, whereas SQL Server reports each kind of failure with its own number
                    // and text.
                    throw new SqlError(50000, e.Message);
                }
            }
        }
        return results;
    }

    StatementResult ReadResult(SqliteDataReader reader, string sql)
    {
        // A computed column takes its type from "CAST(... AS type) AS Name"; any other from its value.
        var casts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (Match cast in Regex.Matches(sql, @"\bAS\s+(" + TypePattern + @")\s*\)\s*AS\s+(\w+)", Ci))
            casts[cast.Groups[2].Value] = Normalize(cast.Groups[1].Value);
        DataTable schema = reader.GetSchemaTable();
        var result = new StatementResult { Columns = new() };
        while (reader.Read())
        {
            var row = new object[reader.FieldCount];
            reader.GetValues(row);
            result.Rows.Add(row);
        }
        for (int i = 0; i < reader.FieldCount; i++)
        {
            string name = reader.GetName(i);
            // A computed column without a CAST is declared nvarchar(4000) if any row holds text,
            // and int or bigint otherwise; SQL Server instead types such a column from its
            // expression.
            string type = _columnTypes.GetValueOrDefault(schema.Rows[i]["BaseTableName"] + "." + schema.Rows[i]["BaseColumnName"])
                ?? casts.GetValueOrDefault(name)
                ?? (result.Rows.Any(r => r[i] is string) ? "nvarchar(4000)"
                    : result.Rows.Any(r => r[i] is long n && (n > int.MaxValue || n < int.MinValue)) ? "bigint" : "int");
            result.Columns.Add((name, type));
        }
        return result;
    }

    void CreateTable(string table, string body)
    {
        var columns = new List<string>();
        foreach (string definition in SplitTopLevel(body, ','))
        {
            Match column = Regex.Match(definition, @"^(\w+)\s+(" + TypePattern + ")(.*)$", Ci);
            string name = column.Groups[1].Value, type = Normalize(column.Groups[2].Value);
            _columnTypes[table + "." + name] = type;
            // IDENTITY becomes SQLite's AUTOINCREMENT key, so any seed and increment written with
            // it are ignored; SQL Server starts at the seed and steps by the increment.
            columns.Add(Regex.IsMatch(column.Groups[3].Value, @"\bIDENTITY\b", Ci)
                ? name + " INTEGER PRIMARY KEY AUTOINCREMENT"
                : name + " " + type.Replace("(max)", "") + Translate(column.Groups[3].Value));
        }
        using SqliteCommand command = _connection.CreateCommand();
        command.CommandText = $"CREATE TABLE {table} ({string.Join(", ", columns)})";
        command.ExecuteNonQuery();
    }

    static Parameter ParseParameter(string definition)
    {
        Match parameter = Regex.Match(definition, @"^(@\w+)\s+(" + TypePattern + @")\s*(OUT(?:PUT)?)?$", Ci);
        if (!parameter.Success) throw new InvalidDataException("The stand-in does not read this parameter: " + definition);
        return new Parameter(parameter.Groups[1].Value, Normalize(parameter.Groups[2].Value), parameter.Groups[3].Success);
    }

    /// <summary>T-SQL to SQLite: GETDATE(), SCOPE_IDENTITY(), DELETE without FROM, SELECT TOP n.</summary>
    static string Translate(string sql)
    {
        // GETDATE() becomes local time as text here, where SQL Server gives a datetime value;
        // WriteValue parses the text back only when the column's declared type is datetime.
        sql = Regex.Replace(sql.Trim(), @"\bGETDATE\(\)", "strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')", Ci);
        sql = Regex.Replace(sql, @"\bSCOPE_IDENTITY\(\)", "last_insert_rowid()", Ci);
        sql = Regex.Replace(sql, @"^DELETE\s+(?!FROM\b)", "DELETE FROM ", Ci);
        return Regex.Replace(sql, @"^SELECT\s+TOP\s+(\d+)\s+(.*)$", "SELECT $2 LIMIT $1", Ci);
    }

    static string Normalize(string type) => Regex.Replace(type, @"\s", "").ToLower(CultureInfo.InvariantCulture);

    /// <summary>Splits at each separator that stands outside parentheses and quotes.</summary>
    static List<string> SplitTopLevel(string text, char separator)
    {
        var parts = new List<string>();
        int depth = 0, start = 0;
        bool quoted = false;
        for (int i = 0; i <= text.Length; i++)
        {
            char c = i < text.Length ? text[i] : separator;
            if (c == '\'') quoted = !quoted;
            else if (!quoted && c == '(') depth++;
            else if (!quoted && c == ')') depth--;
            else if (!quoted && depth == 0 && c == separator)
            {
                string part = text[start..i].Trim();
                if (part.Length > 0) parts.Add(part);
                start = i + 1;
            }
        }
        return parts;
    }
}
