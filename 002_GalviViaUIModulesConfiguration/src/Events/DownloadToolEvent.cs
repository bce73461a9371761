/*
 * Declares a Prism aggregator event whose payload is one string.
 */
using Microsoft.Practices.Prism.Events;

namespace GalviVia.UI.Modules.Configuration.Events
{
    public class DownloadToolEvent : CompositePresentationEvent<string> { }
}
