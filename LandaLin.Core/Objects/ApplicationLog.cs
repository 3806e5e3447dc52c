/*
 * Adds one row to the ApplicationLog table on each call, stamped with the server's local time,
 * over a new connection from Database.
 */
using System;
using LandaLin.Core.DataAccessServices;

namespace LandaLin.Core.Objects
{
    public static class ApplicationLog
    {
        public static void LogMessage(string source, string category, string message)
        {
            Database.ExecuteNonQuery(
                "INSERT INTO ApplicationLog (LogDateTime, Source, Category, Message) VALUES (@p0, @p1, @p2, @p3)",
                DateTime.Now, source, category, message);
        }
    }
}
