using Microsoft.Practices.Prism.Events;
using GalviVia.UI.Core.View;

namespace GalviVia.UI.Core.Events
{
    /// <summary>
    /// Published with a view once it is added to a region.
    /// </summary>
    public class ViewAddedEvent : CompositePresentationEvent<ViewBase>
    {
    }
}
