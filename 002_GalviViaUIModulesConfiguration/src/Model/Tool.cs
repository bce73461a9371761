using System;

namespace GalviVia.UI.Modules.Configuration.Model
{
    /// <summary>
    /// Represents a tool available on the CRM server
    /// </summary>
    public class Tool
    {
        public Guid Id { get; set; }
        public string Ref { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// Always set to true when a tool is loaded from the server; nothing shown here reads it.
        /// </summary>
        public bool Enable { get; set; }
        public string ModuleName { get; set; }
        public string ModuleType { get; set; }
        public string Version { get; set; }
        public bool AvailableOnline { get; set; }
        /// <summary>
        /// Base64 of the solution zip; only a tool retrieved by id carries it.
        /// </summary>
        public string SolutionFile { get; set; }
    }
}
