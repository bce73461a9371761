using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;


namespace GalviVia.TraceTool.TraceParser
{
    /// <summary>
    /// Class reads a trace log file and splits it into its header and its entries.
    /// </summary>
    public class TraceFile
    {
        /// <summary>
        /// Gets the trace entries read from the file.
        /// </summary>
        public List<TraceEntry> Entries { get; private set; }
        /// <summary>
        /// Gets the name of the trace file.
        /// </summary>
        public string Filename { get; private set; }
        /// <summary>
        /// Gets the header information of the trace file.
        /// </summary>
        public TraceHeader Header { get; private set; }
        /// <summary>
        /// Gets the entry that lines are currently added to.
        /// </summary>
        internal TraceEntry LastTraceEntry { get; private set; }

        public TraceFile(string filename)
        {
            this.Filename = filename;
            this.Header = new TraceHeader();
            this.Entries = new List<TraceEntry>();
        }

        /// <summary>
        /// Reads the trace file from its file name.
        /// </summary>
        public void Parse()
        {
            // FileShare.ReadWrite lets the file be read while another process is still writing to
            // it.
            using (FileStream fileStream = new FileStream(this.Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (StreamReader reader = new StreamReader(fileStream))
                {
                    while (!reader.EndOfStream)
                    {
                        // Every line is trimmed before parsing, so lines indented with a tab never
                        // reach IsStackTrace as tab-started lines.
                        string line = reader.ReadLine().Trim();

                        if (line.Length > 0)
                        {
                            this.ParseLine(line);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the trace file from an open stream.
        /// </summary>
        /// <param name="Stream">The stream of the trace file.</param>
        public void Parse(FileStream Stream)
        {
            // Disposing the reader also closes the stream the caller passed in.
            using (StreamReader reader = new StreamReader(Stream))
            {
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine().Trim();

                    if (line.Length > 0)
                    {
                        this.ParseLine(line);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a line either to the header or to the current trace entry.
        /// </summary>
        /// <param name="data">A line of the trace file.</param>
        private void ParseLine(string data)
        {
            // Header lines start with the # character.
            if (data.StartsWith("#"))
            {
                // '#' lines go to the header at any point in the file, even between entry lines.
                this.Header.AddHeader(data);
                return;
            }

            // Lines that come before the first '[' line still start an entry, so the list is never
            // without an entry to add to.
            if (this.LastTraceEntry == null || TraceEntry.IsNewLogEntry(data))
            {
                this.LastTraceEntry = new TraceEntry();
                this.Entries.Add(this.LastTraceEntry);
            }

            this.LastTraceEntry.AddData(data);
        }
    }
}
