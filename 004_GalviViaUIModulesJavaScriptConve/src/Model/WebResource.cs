namespace GalviVia.UI.Modules.JavaScriptConverter.Model
{
    /// <summary>
    /// The web resource loaded from CRM; Content is the decoded script.
    /// </summary>
    public class WebResource
    {
        public string WebResourceId { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string Content { get; set; }
    }
}
