// Stand-in for System.Data.OleDb.OleDbConnection (Jet OLE DB exists only on Windows; Mono's throws
// NotImplementedException): a SQLite connection to the file named by the connection string's Data Source.
namespace System.Data.OleDb
{
    using System.Data.Common;
    using Mono.Data.Sqlite;

    public sealed class OleDbConnection
    {
        internal readonly SqliteConnection sqliteConnection;

        public OleDbConnection(string connectionString)
        {
            // Only the file is taken; the provider and the Jet password have no meaning for SQLite.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            SqliteConnectionStringBuilder sqliteBuilder = new SqliteConnectionStringBuilder();
            sqliteBuilder.DataSource = (string)builder["Data Source"];
            sqliteBuilder.FailIfMissing = true;
            sqliteConnection = new SqliteConnection(sqliteBuilder.ConnectionString);
        }

        public ConnectionState State
        {
            get { return sqliteConnection.State; }
        }

        public void Open()
        {
            sqliteConnection.Open();
        }

        public void Close()
        {
            sqliteConnection.Close();
        }
    }
}
