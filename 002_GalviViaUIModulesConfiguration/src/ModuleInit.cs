/*
 * Prism module entry point. Unity supplies the container and region manager, which are stored.
 * Initialize registers the ToolbarView type with the region named "ToolbarRegion". Prism then
 * builds that view whenever the region is created.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;
using GalviVia.UI.Modules.Configuration.Views;

namespace GalviVia.UI.Modules.Configuration
{
    public class ModuleInit : IModule
    {
        readonly IRegionManager _regionManager;
        readonly IUnityContainer _container;

        public ModuleInit(IUnityContainer container, IRegionManager regionManager)
        {
            this._container = container;
            this._regionManager = regionManager;
        }

        public void Initialize()
        {
            this.RegisterViewsAndServices();
            this._regionManager.RegisterViewWithRegion("ToolbarRegion", typeof(ToolbarView));
        }

        protected void RegisterViewsAndServices()
        {
        }
    }
}
