// Schlichter Stellvertreter für den Microsoft-SQL-Server und seinen Client (Microsoft.Data.SqlClient),
// Client und Server in einem: die Tabellen liegen in einer SQLite-Datei "<Initial Catalog>.sqlite"
// im Arbeitsordner, die Arbeit macht Mono.Data.Sqlite. Nur die Teile, die das Programm aufruft.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace Microsoft.Data.SqlClient
{
    public class SqlConnection : DbConnection
    {
        private string verbindungsText = "";
        private string datenbank = "";

        internal SqliteConnection Sqlite { get; } = new SqliteConnection();

        public SqlConnection()
        {
        }

        public SqlConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// Aus "Initial Catalog" wird der Name der SQLite-Datei; Server, Instanz und Anmeldung
        /// spielen hier keine Rolle.
        /// </summary>
        public override string ConnectionString
        {
            get => verbindungsText;
            set
            {
                verbindungsText = value;
                DbConnectionStringBuilder builder = new() { ConnectionString = value };
                datenbank = builder.TryGetValue("Initial Catalog", out object katalog) ? katalog.ToString() : "";
                Sqlite.ConnectionString = "Data Source=" + Path.Combine(Directory.GetCurrentDirectory(), datenbank + ".sqlite");
            }
        }

        public override string Database => datenbank;
        public override string DataSource => Sqlite.DataSource;
        public override string ServerVersion => Sqlite.ServerVersion;
        public override ConnectionState State => Sqlite.State;

        public override void Open() => Sqlite.Open();
        public override void Close() => Sqlite.Close();
        public override DataTable GetSchema(string collectionName) => Sqlite.GetSchema(collectionName);
        /// <summary>
        /// Here ChangeDatabase, BeginTransaction and CreateCommand throw NotSupportedException,
        /// whereas SqlClient switches the database, starts a transaction and returns a SqlCommand.
        /// </summary>
        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => throw new NotSupportedException();
        protected override DbCommand CreateDbCommand() => throw new NotSupportedException();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Sqlite.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class SqlCommand
    {
        public SqlConnection Connection { get; set; }
        public string CommandText { get; set; }
        public int CommandTimeout { get; set; } = 30;
        /// <summary>
        /// Here Parameters is a plain list rather than SqlParameterCollection, so helpers that
        /// SqlClient offers, such as AddWithValue, are not available.
        /// </summary>
        public List<DbParameter> Parameters { get; } = new();

        public int ExecuteNonQuery()
        {
            using SqliteCommand cmd = SqliteBefehl();
            return cmd.ExecuteNonQuery();
        }

        public SqlDataReader ExecuteReader()
        {
            return new SqlDataReader(SqliteBefehl().ExecuteReader());
        }

        private SqliteCommand SqliteBefehl()
        {
            // SQLite kennt INT IDENTITY(1,1) nicht; dort zählt INTEGER PRIMARY KEY selbst hoch.
            SqliteCommand cmd = new(CommandText.Replace("INT IDENTITY(1,1)", "INTEGER"), Connection.Sqlite);
            cmd.CommandTimeout = CommandTimeout;
            foreach (DbParameter p in Parameters)
            {
                cmd.Parameters.Add(new SqliteParameter(p.ParameterName, p.DbType) { Value = p.Value });
            }
            return cmd;
        }
    }

    public class SqlParameter : DbParameter
    {
        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }

        public override void ResetDbType()
        {
            DbType = DbType.String;
        }
    }

    /// <summary>
    /// This reader offers only Read and a column-name indexer and is not disposable, whereas the
    /// SqlClient reader is a DbDataReader with typed getters and Dispose.
    /// </summary>
    public class SqlDataReader
    {
        private readonly SqliteDataReader leser;

        internal SqlDataReader(SqliteDataReader leser)
        {
            this.leser = leser;
        }

        public bool Read() => leser.Read();

        public object this[string name] => leser[name];
    }
}
