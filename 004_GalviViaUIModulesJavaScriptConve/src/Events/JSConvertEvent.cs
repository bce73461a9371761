using Microsoft.Practices.Prism.Events;

namespace GalviVia.UI.Modules.JavaScriptConverter.Events
{
    /// <summary>
    /// Raised by the toolbar's Convert command; the converter view model converts its script.
    /// </summary>
    public class JSConvertEvent : CompositePresentationEvent<string>
    {
    }
}
