/*
 * Opens connections through the ADO.NET provider factory named in configuration, and builds
 * commands whose positional values become parameters. ExecuteNonQuery joins the two for one
 * statement and opens and disposes its own connection each time. Callers that read rows use
 * OpenConnection and CreateCommand themselves and dispose both.
 */
using System;
using System.Data.Common;
using LandaLin.Core.Utility;

namespace LandaLin.Core.DataAccessServices
{
    /// <summary>
    /// Connections and commands of the provider that Pilot.Values names ("DataProvider", "ConnectionString");
    /// the values of a command are its parameters @p0, @p1, ...
    /// </summary>
    internal static class Database
    {
        public static DbConnection OpenConnection()
        {
            DbProviderFactory factory = DbProviderFactories.GetFactory(Pilot.Values["DataProvider"]);
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = Pilot.Values["ConnectionString"];
            connection.Open();
            return connection;
        }

        public static DbCommand CreateCommand(DbConnection connection, string sql, params object[] values)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                // A null is bound as DBNull.Value, which makes it SQL NULL. For example, values
                // ("RPI", null) give @p0 = RPI and @p1 = NULL, so the SQL must name its parameters
                // in the same order as the values.
                parameter.Value = values[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        public static int ExecuteNonQuery(string sql, params object[] values)
        {
            using (DbConnection connection = OpenConnection())
            using (DbCommand command = CreateCommand(connection, sql, values))
            {
                return command.ExecuteNonQuery();
            }
        }
    }
}
