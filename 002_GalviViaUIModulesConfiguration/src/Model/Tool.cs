namespace GalviVia.UI.Modules.Configuration.Model
{
    /// <summary>
    /// Represents a tool available on the CRM server
    /// </summary>
    public class Tool
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// Always set to true when a tool is loaded from the server; nothing shown here reads it.
        /// </summary>
        public bool Enable { get; set; }
    }
}
