// Stand-in for System.Data.OleDb.OleDbDataAdapter (Jet OLE DB exists only on Windows): Fill reads the
// SelectCommand's rows from SQLite into a table of the data set; Update runs the InsertCommand for each
// added row of the first table.
namespace System.Data.OleDb
{
    using System.Data.Common;
    using Mono.Data.Sqlite;

    public sealed class OleDbDataAdapter : DataAdapter
    {
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText) { Connection = selectConnection };
        }

        public OleDbCommand SelectCommand { get; private set; }

        public OleDbCommand InsertCommand { get; set; }

        public override int Fill(DataSet dataSet)
        {
            using (SqliteCommand command = SelectCommand.CreateSqliteCommand())
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                return Fill(dataSet, "Table", reader, 0, 0);
            }
        }

        public override int Update(DataSet dataSet)
        {
            int count = 0;
            foreach (DataRow row in dataSet.Tables[0].Select(null, null, DataViewRowState.Added))
            {
                using (SqliteCommand command = InsertCommand.CreateSqliteCommand())
                {
                    count += command.ExecuteNonQuery();
                }
                if (AcceptChangesDuringUpdate)
                    row.AcceptChanges();
            }
            return count;
        }
    }
}
