/*
 * Prism module that places the toolbar in ToolbarRegion at startup. It then opens a new entity
 * view in BodyRegion each time LoadEntityEvent is published. The container and region manager
 * arrive through the constructor and serve both steps.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using GalviVia.UI.Modules.MetadataBrowser.Views;
using GalviVia.UI.Modules.MetadataBrowser.DataProviders;
using GalviVia.UI.Modules.MetadataBrowser.Events;

namespace GalviVia.UI.Modules.MetadataBrowser
{
    public class ModuleInit : IModule
    {
        readonly IRegionManager _regionManager;
        readonly IUnityContainer _container;

        public ModuleInit(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
         }
        public void Initialize()
        {
            _regionManager.RegisterViewWithRegion("ToolbarRegion", typeof(ToolbarView));

            // By default Prism keeps only a weak reference to this subscriber and calls it on the
            // publisher's thread.
            _container.Resolve<IEventAggregator>().GetEvent<LoadEntityEvent>().Subscribe(LoadEntity);
        }

        /// <summary>
        /// Opens a new entity view in BodyRegion for the record type chosen in the entities list.
        /// </summary>
        private void LoadEntity(string EntityName)
        {
            // Unity builds a new instance of an unregistered concrete type on each Resolve, so
            // views from earlier events stay in the region.
            EntityView view = _container.Resolve<EntityView>();
            IRegion region = _regionManager.Regions["BodyRegion"];

            region.Add(view);
            region.Activate(view);
            // The name is set only after the view is added and active.
            view.SetEntityName(EntityName);
        }
    }

}
