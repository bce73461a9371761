/*
 * Plain data holder for one trace record. File is an Item name and value pair, while the other
 * descriptors are strings. No property raises change notification, so a bound view won't show
 * edits made after binding.
 */
using System;
using System.ComponentModel;

namespace GalviVia.UI.Modules.TraceTool.Model
{
    public class TraceEntry
    {
        public Guid ID { get; set; }

        public Item File { get; set; }

        public string Action { get; set; }

        public string Category { get; set; }

        public DateTime Date { get; set; }

        public string Details { get; set; }

        public string Level { get; set; }

        public string Method { get; set; }

        public string Organization { get; set; }

        public string Process { get; set; }

        public string Thread { get; set; }

        public string User { get; set; }
    }
}
