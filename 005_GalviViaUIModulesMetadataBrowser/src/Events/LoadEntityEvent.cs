/*
 * Prism event whose string payload is the entity name that ModuleInit opens a view for.
 */
using Microsoft.Practices.Prism.Events;


namespace GalviVia.UI.Modules.MetadataBrowser.Events
{
    public class LoadEntityEvent : CompositePresentationEvent<string>
    {
        public LoadEntityEvent()
        {
        
        }

     

       
    }
}
