/*
 * Prism calls Initialize, which runs RegisterViewsAndServices, empty here, and then registers
 * ToolbarView with the "ToolbarRegion" region, so the region manager creates the toolbar when that
 * region is shown.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using GalviVia.UI.Modules.TraceTool.Views;

namespace GalviVia.UI.Modules.TraceTool
{
    public class ModuleInit : IModule
    {
        #region Privates Vars
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;
        #endregion

        #region Ctor
        public ModuleInit(IUnityContainer container, IRegionManager regionManager)
        {
            this._container = container;
            this._regionManager = regionManager;
        }
        #endregion

        #region IModule Members

        public void Initialize()
        {
            this.RegisterViewsAndServices();
            // Registration follows RegisterViewsAndServices so any services added there exist
            // before the view is built.
            this._regionManager.RegisterViewWithRegion("ToolbarRegion", typeof(ToolbarView));
        }
        #endregion

        #region Methods
        protected void RegisterViewsAndServices()
        {
        }
        #endregion
    }
}
