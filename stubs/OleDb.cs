// Stand-in for the Jet OLE DB provider behind System.Data.OleDb (Mono has none): the members the
// program calls. An Access data source is a SQLite file opened through Mono.Data.Sqlite; an Excel
// data source ("Extended Properties=Excel 8.0") is the workbook read with NPOI into an in-memory
// SQLite database, one table per sheet named as Jet names it ("Sheet1$"), header row = column names.
// The program's SQL runs unchanged; "?" parameters bind by position, Jet's Long comes back as Int32.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection
    {
        internal SqliteConnection sqlite;
        string source;
        bool excel;

        public OleDbConnection(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                string[] kv = part.Split(new[] { '=' }, 2);
                string key = kv[0].Trim().ToLowerInvariant();
                if (key == "data source") source = kv[1].Trim().Replace('\\', Path.DirectorySeparatorChar);
                else if (key == "extended properties") excel = kv[1].IndexOf("Excel", StringComparison.OrdinalIgnoreCase) >= 0;
            }
        }

        public void Open()
        {
            sqlite = new SqliteConnection("Data Source=" + (excel ? ":memory:" : source));
            sqlite.Open();
            if (excel) LoadWorkbook();
        }

        public void Close()
        {
            if (sqlite != null) sqlite.Dispose();
            sqlite = null;
        }

        // Jet types a sheet column from its cells (here: the first data row): numbers give Double,
        // anything else text; a cell of the other kind reads as NULL.
        void LoadWorkbook()
        {
            IWorkbook book;
            using (FileStream fs = File.OpenRead(source)) book = WorkbookFactory.Create(fs);
            DataFormatter text = new DataFormatter();
            for (int s = 0; s < book.NumberOfSheets; s++)
            {
                ISheet sheet = book.GetSheetAt(s);
                IRow head = sheet.GetRow(sheet.FirstRowNum), first = sheet.GetRow(sheet.FirstRowNum + 1);
                if (head == null) continue;
                string table = Quote(sheet.SheetName + "$");
                List<string> cols = new List<string>();
                List<bool> number = new List<bool>();
                for (int c = 0; c < head.LastCellNum; c++)
                {
                    string name = head.GetCell(c) == null ? "" : text.FormatCellValue(head.GetCell(c));
                    number.Add(first != null && IsNumber(first.GetCell(c)));
                    cols.Add(Quote(name.Length > 0 ? name : "F" + (c + 1)) + (number[c] ? " DOUBLE" : " TEXT"));
                }
                Exec("CREATE TABLE " + table + " (" + string.Join(",", cols) + ")");
                for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    if (row == null) continue;
                    using (SqliteCommand cmd = sqlite.CreateCommand())
                    {
                        cmd.CommandText = "INSERT INTO " + table + " VALUES (" + string.Join(",", new string('?', cols.Count).ToCharArray()) + ")";
                        for (int c = 0; c < cols.Count; c++)
                        {
                            ICell cell = row.GetCell(c);
                            object v = DBNull.Value;
                            if (number[c] && IsNumber(cell)) v = cell.NumericCellValue;
                            else if (!number[c] && cell != null && cell.CellType != CellType.Blank)
                                v = cell.CellType == CellType.Formula && cell.CachedFormulaResultType == CellType.String ? cell.StringCellValue : text.FormatCellValue(cell);
                            cmd.Parameters.Add(new SqliteParameter { Value = v });
                        }
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        static bool IsNumber(ICell cell)
        {
            return cell != null && (cell.CellType == CellType.Numeric || cell.CellType == CellType.Formula && cell.CachedFormulaResultType == CellType.Numeric);
        }

        void Exec(string sql)
        {
            using (SqliteCommand cmd = sqlite.CreateCommand()) { cmd.CommandText = sql; cmd.ExecuteNonQuery(); }
        }

        static string Quote(string name) { return "\"" + name.Replace("\"", "\"\"") + "\""; }
    }

    public sealed class OleDbParameterCollection
    {
        internal List<object> values = new List<object>();
        public void AddWithValue(string parameterName, object value) { values.Add(value ?? DBNull.Value); }
    }

    public sealed class OleDbCommand
    {
        readonly string commandText;
        readonly OleDbConnection connection;
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            commandText = cmdText;
            this.connection = connection;
        }

        // Jet reads "1and" as the number 1 followed by AND; SQLite needs the space.
        internal SqliteCommand Build()
        {
            // On a connection that was never opened, connection.sqlite is null, so this fails with
            // NullReferenceException, whereas System.Data.OleDb throws InvalidOperationException.
            SqliteCommand cmd = connection.sqlite.CreateCommand();
            cmd.CommandText = Regex.Replace(commandText, @"(?<=\b\d+)(?=(and|or)\b)", " ", RegexOptions.IgnoreCase);
            foreach (object v in Parameters.values) cmd.Parameters.Add(new SqliteParameter { Value = v });
            return cmd;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Build()) return cmd.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = Build()) return cmd.ExecuteScalar();
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new OleDbDataReader(Build().ExecuteReader(behavior));
        }
    }

    public sealed class OleDbDataReader : IDisposable
    {
        readonly SqliteDataReader reader;
        internal OleDbDataReader(SqliteDataReader reader) { this.reader = reader; }
        public int FieldCount { get { return reader.FieldCount; } }
        public bool Read() { return reader.Read(); }
        public string GetName(int i) { return reader.GetName(i); }
        public bool IsDBNull(int i) { return reader.IsDBNull(i); }
        public object GetValue(int i) { return reader.GetValue(i); }
        /// <summary>
        /// GetInt32 and GetFloat convert whatever value is stored, unlike System.Data.OleDb, whose
        /// typed getters throw InvalidCastException when the column is of another type.
        /// </summary>
        public int GetInt32(int i) { return Convert.ToInt32(reader.GetValue(i)); }
        public float GetFloat(int i) { return Convert.ToSingle(reader.GetValue(i)); }
        public string GetString(int i) { return (string)reader.GetValue(i); }
        // Jet's Long is Int32; SQLite gives Int64 for INTEGER keys and count/max.
        public Type GetFieldType(int i) { Type t = reader.GetFieldType(i); return t == typeof(long) ? typeof(int) : t; }
        public void Close() { reader.Close(); }
        public void Dispose() { Close(); }
    }

    public sealed class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand { get; }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public int Fill(DataSet dataSet) { return Fill(dataSet, "Table"); }

        public int Fill(DataSet dataSet, string srcTable)
        {
            // Fill always builds a new DataTable and adds it, so if the DataSet already holds
            // srcTable, Tables.Add throws. The library's Fill instead appends the rows to the
            // existing table.
            DataTable table = new DataTable(srcTable);
            using (OleDbDataReader r = SelectCommand.ExecuteReader(CommandBehavior.Default))
            {
                for (int i = 0; i < r.FieldCount; i++)
                    table.Columns.Add(r.GetName(i), r.GetFieldType(i) == typeof(object) ? typeof(string) : r.GetFieldType(i));
                object[] values = new object[r.FieldCount];
                while (r.Read())
                {
                    for (int i = 0; i < values.Length; i++)
                        values[i] = r.IsDBNull(i) ? DBNull.Value : Convert.ChangeType(r.GetValue(i), table.Columns[i].DataType);
                    table.Rows.Add(values);
                }
            }
            dataSet.Tables.Add(table);
            return table.Rows.Count;
        }
    }
}
