/*
 * Builds a single exception whose message merges every exception collected during a parallel tick
 * with the recent-task logs of each worker thread. From numbers each exception and labels it with
 * the thread whose log reports throwing it, then appends all logs sorted by thread name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Globalization;
using System.Linq;
using Timberborn.Multithreading;
namespace Timberborn.TickSystem
{
    class ParallelTickException : Exception
    {
        public ParallelTickException()
        {
        }
        public ParallelTickException(string message) : base(message)
        {
        }
        public ParallelTickException(string message, Exception innerException) : base(message, innerException)
        {
        }
        public static ParallelTickException From(ImmutableArray<Exception> exceptions, ImmutableArray<ParallelizerLog> parallelizerLogs)
        {
            int length = exceptions.Length;
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            for (int i = 0; i < length; i++)
            {
                stringBuilder.AppendLine();
                stringBuilder.AppendLine();
                // Each exception triggers a fresh scan of all logs, so cost grows with exceptions
                // times threads.
                var throwingThread = GetThrowingThread(exceptions[i], parallelizerLogs);
                // Numbering is one-based, so the second of three exceptions reads "Exception 2/3".
                stringBuilder.AppendLine(string.Format("Exception {0}/{1} (thrown by {2}):", i + 1, length, throwingThread));
                stringBuilder.AppendLine(exceptions[i].ToString());
            }
            stringBuilder.AppendLine();
            // Passed to every log so numbers in task lines use a dot as the group separator and no
            // decimal places.
            var numberFormat = new NumberFormatInfo { NumberGroupSeparator = ".", NumberDecimalDigits = 0 };
            // Sorting by thread name keeps the log section in a stable order, whatever order the
            // array holds.
            foreach (var parallelizerLog in parallelizerLogs.OrderBy(log => log.ThreadName))
            {
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("Thread " + parallelizerLog.ThreadName + " recent tasks:");
                foreach (var logLine in parallelizerLog.GetLogs(numberFormat))
                {
                    stringBuilder.AppendLine(logLine);
                }
            }
            stringBuilder.AppendLine();
            return new ParallelTickException(stringBuilder.ToString());
        }
        /// <summary>
        /// The first log that reports the exception wins; the ImmutableArray passed in satisfies
        /// IList directly.
        /// </summary>
        private static string GetThrowingThread(Exception exception, IList<ParallelizerLog> parallelizerLogs)
        {
            foreach (var parallelizerLog in parallelizerLogs)
            {
                if (parallelizerLog.HasThrownException(exception))
                {
                    return parallelizerLog.ThreadName;
                }
            }
            // Returned when no log claims the exception, including when the log array is empty.
            return "Unknown thread";
        }
    }
}
