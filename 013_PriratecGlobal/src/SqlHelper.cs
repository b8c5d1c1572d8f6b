/*
 * Runs one SQL Server command per call on a connection made from the given connection string and
 * disposed when the call ends. It can return a filled DataSet, a single scalar value, or fill
 * named tables of a DataSet the caller supplies.
 */
using System.Data;
using System.Data.SqlClient;

namespace Priratec.Global
{
    /// <summary>
    /// SQL helper for the offline database (ConnectionHelper.OffLineConnString): runs a command on
    /// a connection opened for the call.
    /// </summary>
    public static class SqlHelper
    {
        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText)
        {
            DataSet ds = new DataSet();
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = new SqlCommand(commandText, connection))
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                command.CommandType = commandType;
                // Fill opens the closed connection itself and closes it again afterwards, so no
                // explicit Open is needed here.
                adapter.Fill(ds);
            }
            return ds;
        }

        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = new SqlCommand(commandText, connection))
            {
                command.CommandType = commandType;
                // ExecuteScalar needs an open connection. It returns the first column of the first
                // row.
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>Fills the tables of dataSet named tableNames with the command's result sets, in order.</summary>
        public static void FillDataset(string connectionString, CommandType commandType, string commandText, DataSet dataSet, string[] tableNames)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = new SqlCommand(commandText, connection))
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                command.CommandType = commandType;
                // The adapter names its result sets "Table", "Table1", "Table2" and so on. For
                // example, tableNames ["Head","Line"] puts the first set into Head and the second
                // into Line.
                adapter.TableMappings.Add("Table", tableNames[0]);
                for (int i = 1; i < tableNames.Length; i++)
                    adapter.TableMappings.Add("Table" + i, tableNames[i]);
                // Rows are added to tables that already exist in dataSet under those names.
                adapter.Fill(dataSet);
            }
        }
    }
}
