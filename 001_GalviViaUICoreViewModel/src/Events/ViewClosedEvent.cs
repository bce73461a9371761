using Microsoft.Practices.Prism.Events;
using GalviVia.UI.Core.View;

namespace GalviVia.UI.Core.Events
{
    /// <summary>
    /// Published with a view once it is removed from BodyRegion.
    /// </summary>
    public class ViewClosedEvent : CompositePresentationEvent<ViewBase>
    {
    }
}
