using Microsoft.Practices.Prism.Events;
using GalviVia.UI.Core.ViewModel;

namespace GalviVia.UI.Modules.Configuration.Events
{
    /// <summary>
    /// Class representing event for updating status
    /// </summary>
    public class UpdateStatusEvent : CompositePresentationEvent<string>
    {

    }
}
