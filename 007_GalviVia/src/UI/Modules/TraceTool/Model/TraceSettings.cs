/*
 * Plain settings holder passed to SetTraceSettings. Its Level and Category Items have numeric
 * Value strings that are parsed when Enabled is true.
 */
using System.ComponentModel;
using GalviVia.UI.Modules.TraceTool.Model;
using GalviVia.UI.Modules.TraceTool;
using GalviVia.UI.Modules.TraceTool.DataProviders;

namespace GalviVia.UI.Modules.TraceTool.Model
{
    public class TraceSettings
    {
        public bool AccessAllowed { get; set; }
        public bool Enabled { get; set; }
        public Item Level { get; set; }
        public Item Category { get; set; }
    }
}
