// Stand-in for System.Data.OleDb: the program reads an Access database through OLE DB, whose
// provider is Windows-only, and Mono's own System.Data.OleDb throws "OleDb is not implemented".
// These classes hold only the members the program calls and hand the work to SQLite through
// Mono.Data.Sqlite. The connection string's Data Source names the SQLite file; Provider is
// ignored. A missing file and every SQLite error come out as OleDbException.
extern alias systemdata;

using System.Runtime.InteropServices;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbException : ExternalException
    {
        internal OleDbException(SqliteException ex) : base(ex.Message.Replace("\r\n", ": "), ex)
        {
        }
    }

    public sealed class OleDbConnection
    {
        internal readonly SqliteConnection connection;

        public OleDbConnection(string connectionString)
        {
            systemdata::System.Data.Common.DbConnectionStringBuilder builder = new systemdata::System.Data.Common.DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            connection = new SqliteConnection("Data Source=" + builder["Data Source"] + ";FailIfMissing=True");
        }

        public void Open()
        {
            try
            {
                connection.Open();
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex);
            }
        }

        public void Close()
        {
            connection.Close();
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand(null, this);
        }
    }

    public sealed class OleDbCommand
    {
        private readonly OleDbConnection connection;

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            this.connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbDataReader ExecuteReader()
        {
            try
            {
                SqliteCommand command = connection.connection.CreateCommand();
                command.CommandText = CommandText;
                return new OleDbDataReader(command.ExecuteReader());
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex);
            }
        }
    }

    public sealed class OleDbDataReader
    {
        private readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read()
        {
            try
            {
                return reader.Read();
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex);
            }
        }

        public int GetOrdinal(string name)
        {
            return reader.GetOrdinal(name);
        }

        public int GetInt32(int ordinal)
        {
            return reader.GetInt32(ordinal);
        }

        public object GetValue(int ordinal)
        {
            return reader.GetValue(ordinal);
        }
    }
}
