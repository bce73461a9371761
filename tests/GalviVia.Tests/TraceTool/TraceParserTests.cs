/*
 * Reads the sample log with TraceFile and checks what the parser fills in: the header fields from
 * the lines at the top, then one entry for each bracketed entry header. Parse must be called
 * before Header or Entries are read. The last test adds a line before the first entry header to
 * show that such text becomes an entry of its own.
 */
using System;
using System.IO;
using System.Linq;
using GalviVia.TraceTool.TraceParser;
using Xunit;

namespace GalviVia.Tests.TraceTool
{
    public class TraceParserTests
    {
        /// <summary>
        /// The sample is read from a TraceTool folder beside the test assembly; TraceServer copies
        /// the same file into the server's trace folder.
        /// </summary>
        internal static string SamplePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TraceTool", "CRMAPP01-CRMWeb-20260302-1.log"); }
        }

        private static TraceFile Parse(string path = null)
        {
            // A null path falls back to the sample, so most tests parse the unchanged log.
            var trace = new TraceFile(path ?? SamplePath);
            trace.Parse();
            return trace;
        }

        [Fact]
        public void HeaderLinesFillTheHeader()
        {
            TraceHeader h = Parse().Header;
            Assert.Equal("CRM Tracing Version 2.0", h.TraceVersion);
            Assert.Equal(new DateTime(2026, 3, 2, 10, 15, 0), h.LocalTime);
            // Values are trimmed before comparison, so the parser may keep padding around them.
            Assert.Equal("CRMAPP01", h.ComputerName.Trim());
            Assert.Equal("5.0.9690.1992", h.CrmVersion.Trim());
            Assert.Equal("*:Verbose", h.Categories.Trim());
        }

        [Fact]
        public void EntryHeaderGivesItsFields()
        {
            TraceEntry e = Parse().Entries[0];
            Assert.Equal(new DateTime(2026, 3, 2, 10, 15, 1, 250), e.Date);
            Assert.Equal("w3wp", e.Process);
            Assert.Equal("12", e.Thread);
            Assert.Equal("Platform.Sdk", e.Category);
            Assert.Equal("Error", e.Level);
            Assert.Equal("00000000-0000-0000-0000-000000000002", e.User);
            Assert.Equal("SdkTypeProxy.Execute  ilOffset = 0x23", e.Method.Trim());
        }

        [Fact]
        public void MultiLineActionKeepsEveryLine()
        {
            TraceEntry e = Parse().Entries[0];
            // The continuation lines of an entry stay in Action, joined with CRLF in file order.
            Assert.Equal("Crm Exception: Message: The plug-in failed, ErrorCode: -2147220891\r\n"
                + "at PluginProxy.Execute(IServiceProvider serviceProvider)\r\n"
                + "at SdkTypeProxy.Execute(Request request)", e.Action);
            // Details keeps the raw text of the entry, starting with its bracketed timestamp.
            Assert.StartsWith("[2026-03-02 10:15:01.250]", e.Details);
            // The second sample entry has a single-line action with no trailing line break.
            Assert.Equal("Polling for jobs", Parse().Entries[1].Action);
        }

        [Fact]
        public void LinesBeforeTheFirstEntryMakeAnEntryOfTheirOwn()
        {
            // A copy in a temporary file puts one line ahead of the sample's first entry header.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "Stray line\r\n" + File.ReadAllText(SamplePath));
            TraceFile trace = Parse(path);
            File.Delete(path);
            // The stray line adds one entry to the sample's two, giving 3.
            Assert.Equal(3, trace.Entries.Count);
            Assert.Equal("Stray line", trace.Entries[0].Details);
            // Text without an entry header fills only Details; Action stays null.
            Assert.Null(trace.Entries[0].Action);
            // The first sample entry moves to index 1, and only the first line of its action is
            // compared.
            Assert.Equal("Crm Exception: Message: The plug-in failed, ErrorCode: -2147220891", trace.Entries[1].Action.Split('\r')[0]);
        }
    }
}
