namespace VellaNo.Business.Logic
{
    using System;
    using System.Data;
    using System.Linq;
    using Npgsql;
    using VellaNo.Global;

    /// <summary>
    /// The database transaction and bulk writes. While a transaction is open, every business call
    /// runs in it; otherwise each call runs in a transaction of its own.
    /// </summary>
    public static class BLLDatabaseFunctions
    {
        private static NpgsqlConnection transactionConnection;
        private static NpgsqlTransaction transaction;

        /// <summary>
        /// Opens the transaction that the following business calls join.
        /// </summary>
        public static void BeginTransaction()
        {
            transactionConnection = Open();
            transaction = transactionConnection.BeginTransaction();
        }

        /// <summary>
        /// Commits the open transaction.
        /// </summary>
        public static void CommitTransaction()
        {
            transaction.Commit();
            EndTransaction();
        }

        /// <summary>
        /// Rolls back the open transaction; does nothing when none is open.
        /// </summary>
        public static void RollbackTransaction()
        {
            if (transaction != null)
            {
                transaction.Rollback();
                EndTransaction();
            }
        }

        /// <summary>
        /// Inserts every row of the table into the database table of that name. The database
        /// numbers the key column, whatever the rows hold in it.
        /// </summary>
        /// <param name="tableName">The database table.</param>
        /// <param name="table">The rows, in columns named as the database table's.</param>
        public static void SqlBulkCopy(GlobalRepository.DatabaseSqlTableName tableName, DataTable table)
        {
            Run(command =>
            {
                command.CommandText = "SELECT column_name FROM information_schema.columns WHERE table_name = @TableName AND column_default LIKE 'nextval%'";
                command.Parameters.AddWithValue("TableName", tableName.ToString());
                string keyColumn = (string)command.ExecuteScalar();

                DataColumn[] columns = table.Columns.Cast<DataColumn>().Where(c => c.ColumnName != keyColumn).ToArray();
                command.CommandText = "INSERT INTO \"" + tableName + "\" (" + string.Join(", ", columns.Select(c => "\"" + c.ColumnName + "\"")) +
                    ") VALUES (" + string.Join(", ", columns.Select(c => "@" + c.ColumnName)) + ")";
                foreach (DataRow row in table.Rows)
                {
                    command.Parameters.Clear();
                    foreach (DataColumn column in columns)
                    {
                        command.Parameters.AddWithValue(column.ColumnName, row[column]);
                    }

                    command.ExecuteNonQuery();
                }

                return 0;
            });
        }

        /// <summary>
        /// Runs the work with a command in the open transaction, or else in a transaction of its
        /// own that is committed when the work ends.
        /// </summary>
        /// <typeparam name="T">What the work returns.</typeparam>
        /// <param name="work">The work.</param>
        /// <returns>What the work returned.</returns>
        internal static T Run<T>(Func<NpgsqlCommand, T> work)
        {
            if (transaction != null)
            {
                using (NpgsqlCommand command = new NpgsqlCommand(null, transactionConnection, transaction))
                {
                    return work(command);
                }
            }

            using (NpgsqlConnection connection = Open())
            using (NpgsqlTransaction ownTransaction = connection.BeginTransaction())
            using (NpgsqlCommand command = new NpgsqlCommand(null, connection, ownTransaction))
            {
                T result = work(command);
                ownTransaction.Commit();
                return result;
            }
        }

        /// <summary>
        /// Reads the rows that the query selects, with one parameter.
        /// </summary>
        /// <param name="sql">The query.</param>
        /// <param name="parameterName">The name of its parameter.</param>
        /// <param name="value">The value of its parameter.</param>
        /// <returns>The rows.</returns>
        internal static DataTable Get(string sql, string parameterName, object value)
        {
            return Run(command =>
            {
                command.CommandText = sql;
                command.Parameters.AddWithValue(parameterName, value);
                DataTable table = new DataTable();
                new NpgsqlDataAdapter(command).Fill(table);
                return table;
            });
        }

        private static NpgsqlConnection Open()
        {
            NpgsqlConnection connection = new NpgsqlConnection(CommonParams.ConnectionString);
            connection.Open();
            return connection;
        }

        private static void EndTransaction()
        {
            transactionConnection.Dispose();
            transaction = null;
            transactionConnection = null;
        }
    }
}
