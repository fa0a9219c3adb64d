// Stand-in for System.Data.OleDb.OleDbCommand and its parameter collection (Jet OLE DB exists only on
// Windows): the SQL text is run by SQLite unchanged; '?' markers take the parameters in the order added.
namespace System.Data.OleDb
{
    using System.Collections.Generic;
    using Mono.Data.Sqlite;

    public sealed class OleDbCommand
    {
        private readonly string commandText;

        public OleDbCommand(string cmdText)
        {
            commandText = cmdText;
            Parameters = new OleDbParameterCollection();
        }

        public OleDbConnection Connection { get; set; }

        public OleDbParameterCollection Parameters { get; private set; }

        internal SqliteCommand CreateSqliteCommand()
        {
            SqliteCommand command = new SqliteCommand(commandText, Connection.sqliteConnection);
            // Unnamed SQLite parameters bind to the '?' markers by position, as OLE DB does.
            foreach (object value in Parameters.values)
                command.Parameters.Add(new SqliteParameter { Value = value });
            return command;
        }
    }

    public sealed class OleDbParameterCollection
    {
        internal readonly List<object> values = new List<object>();

        public void AddWithValue(string parameterName, object value)
        {
            values.Add(value);
        }
    }
}
