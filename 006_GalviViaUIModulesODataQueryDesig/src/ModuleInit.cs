/*
 * Prism module entry point: when the module loads, ToolbarView is registered with the region named
 * ToolbarRegion, so the region manager shows it once that region exists.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using GalviVia.UI.Modules.ODataQueryDesigner.Views;

namespace GalviVia.UI.Modules.ODataQueryDesigner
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
            // The name must match the region the shell declares, or the toolbar never appears.
            _regionManager.RegisterViewWithRegion("ToolbarRegion", typeof(ToolbarView));
        }
    }
}
