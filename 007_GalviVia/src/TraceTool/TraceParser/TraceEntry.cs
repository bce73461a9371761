using System;
using System.Linq;


namespace GalviVia.TraceTool.TraceParser
{
    /// <summary>
    /// Class contains all the information for an individual entry in a trace log file.
    /// </summary>
    public class TraceEntry
    {
        /// <summary>
        /// Gets some allows for setting the action if the source is unknown.
        /// </summary>
        public string Action { get; private set; }
        /// <summary>
        /// Gets the trace category.
        /// </summary>
        public string Category { get; private set; }
        /// <summary>
        /// Gets the date that the trace was created.
        /// </summary>
        public DateTime Date { get; private set; }
        /// <summary>
        /// Gets the trace details for the trace entry.
        /// </summary>
        public string Details { get; private set; }
        /// <summary>
        /// Gets the level of the trace (error, warn, info etc).
        /// </summary>
        public string Level { get; private set; }
        /// <summary>
        /// Gets the trace caller (class and method).
        /// </summary>
        public string Method { get; private set; }
        /// <summary>
        /// Gets the CRM organization name (if associated with it).
        /// </summary>
        public string Organization { get; private set; }
        /// <summary>
        /// Gets the process ID of the trace.
        /// </summary>
        public string Process { get; private set; }
        /// <summary>
        /// Gets the thread ID of the trace.
        /// </summary>
        public string Thread { get; private set; }
        /// <summary>
        /// Gets the CRM user (UserGUID)
        /// </summary>
        public string User { get; private set; }

        /// <summary>
        /// Adds a line of data to the trace entry.  If the line is a new trace entry it
        /// will parse the header data.
        /// </summary>
        /// <param name="data">The trace entry data to add.</param>
        public void AddData(string data)
        {
            // If the data is a new log entry, parse the header.
            if (IsNewLogEntry(data))
            {
                // A header line also falls through to the Details append at the end of this
                // method, so Details always starts with the header line.
                this.ParseEntryHeader(data);
            }

            // The data could be stack trace and not have a source.
            else if (data.StartsWith(">") || this.Action != null)
            {
                // We don't already have a source so add or create it.
                if (this.Action == null)
                {
                    // If the line starts with ">" it is the first line of a source.   
                    if (data.StartsWith(">"))
                    {
                        // The leading ">" marker is removed only from the first Action line.
                        this.Action = data.Substring(1);
                    }
                    else
                    {
                        this.Action = data;
                    }
                }
                // We already have a source, add the data as a new line of the source.
                else
                {
                    this.Action += "\r\n" + data;
                }
            }

            // The data is just part of the details so add it on its own line.
            this.Details = this.Details == null ? data : this.Details + "\r\n" + data;
        }

        /// <summary>
        /// Checks if the line is a new trace entry and not just data from the previous entry.
        /// </summary>
        /// <param name="data">Trace entry line of data.</param>
        /// <returns>True if the data should start a new trace entry, false otherwise.</returns>
        public static bool IsNewLogEntry(string data)
        {
            // An entry starts only with a line whose first character is '['. Null and empty lines
            // never start one.
            return !string.IsNullOrEmpty(data) && data[0] == '[';
        }

        /// <summary>
        /// Check if the line is the first line of a stacktrace
        /// </summary>
        /// <param name="data">Trace entry line of data.</param>
        /// <returns>True if the data line seems to be stacktrace.</returns>
        public static bool IsStackTrace(string data)
        {
            return !string.IsNullOrEmpty(data) && data[0] == '\t';
        }

        /// <summary>
        /// Parses the trace entry header.  The header is the first line of the trace entry.
        /// </summary>
        /// <param name="data">The trace entry data to add.</param>
        private void ParseEntryHeader(string data)
        {
            // Find the end of the date part and remove.
            int dateLength = data.IndexOf(']');

            if (dateLength != -1)
            {
                DateTime parsedDate;

                // If the date cannot be parsed, Date keeps its default of DateTime.MinValue, and
                // the rest of the header is still parsed.
                if (DateTime.TryParse(data.Substring(1, dateLength - 1), out parsedDate))
                {
                    this.Date = parsedDate;
                }

                data = data.Substring(dateLength + 1).Trim();
            }

            // The next section is the method and is delimited by a pipe.
            foreach (string part in data.Split('|'))
            {
                int index = part.IndexOf(':');

                if (index == -1)
                {
                    this.Method = part;
                }
                else
                {
                    string key = part.Substring(0, index).Trim();
                    string value = part.Substring(index + 1).Trim();

                    // Keys are matched with case, and unknown keys are ignored.
                    switch (key)
                    {
                        case "Process":
                            this.Process = value;
                            break;

                        case "Organization":
                            this.Organization = value;
                            break;

                        case "Thread":
                            this.Thread = value;
                            break;

                        case "Category":
                            this.Category = value;
                            break;

                        case "User":
                            this.User = value;
                            break;

                        case "Level":
                            this.Level = value;
                            break;

                        case "Method":
                            this.Method = value;
                            break;
                    }
                }
            }
        }
    }
}
