/*
 * Writes messages to the Windows event log under a given source and entry type. WriteException
 * puts the message, a blank line and the exception's full text into one entry.
 */
using System;
using System.Diagnostics;

namespace LandaLin.Core.Logger
{
    public static class Logger
    {
        /// <summary>
        /// Writes to the system's Application event log.
        /// </summary>
        public static class SystemEventLog
        {
            public static void WriteMessage(string source, string message, EventLogEntryType entryType)
            {
                EventLog.WriteEntry(source, message, entryType);
            }

            public static void WriteException(string source, string message, Exception exception, EventLogEntryType entryType)
            {
                WriteMessage(source, string.Format("{0}\r\n\r\n{1}", message, exception), entryType);
            }
        }
    }
}
