/*
 * Opens a SQL Server connection from the conRaldeVia connection string as soon as it is
 * constructed, and closes and disposes it on Dispose, so each instance belongs in a using block.
 */
using System;
using System.Data.SqlClient;
using System.Configuration;

namespace Raldevia.DataAccessObjects
{
    internal class ConnectionDao : IDisposable
    {
     

        internal SqlConnection sqlConnection { get; set; }

        string connectionString = string.Empty;

        /// <summary>
        /// A failed configuration lookup or Open propagates out of the constructor, so the caller
        /// never receives an instance without an open connection.
        /// </summary>
        internal ConnectionDao()
        {
            try
            {
                connectionString = ConfigurationManager.ConnectionStrings["conRaldeVia"].ConnectionString;

                sqlConnection = new SqlConnection(connectionString);
                sqlConnection.Open();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Dispose()
        {
            try
            {
                // Close and Dispose run only while the connection state is Open.
                if (sqlConnection != null && sqlConnection.State == System.Data.ConnectionState.Open)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
