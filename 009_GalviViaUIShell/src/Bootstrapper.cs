/*
 * Builds a Unity container that holds itself, one region manager and one event aggregator, and
 * points the Prism service locator at that container. It then resolves the shell, attaches the
 * region manager to it and sets it as the application's root visual. Last, it resolves and
 * initializes each module type, so regions exist before any module fills them.
 */
using System;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.UnityExtensions;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;

namespace GalviVia.UI.Shell
{
    /// <summary>
    /// Makes the container, the region manager and the event aggregator, shows the shell with its
    /// regions, then initializes each module, whose toolbar goes into ToolbarRegion.
    /// </summary>
    public class Bootstrapper
    {
        #region Modules
        private static readonly Type[] ModuleTypes =
        {
            typeof(GalviVia.UI.Modules.Configuration.ModuleInit),
            typeof(GalviVia.UI.Modules.JavaScriptConverter.ModuleInit),
            typeof(GalviVia.UI.Modules.MetadataBrowser.ModuleInit),
            typeof(GalviVia.UI.Modules.ODataQueryDesigner.ModuleInit),
            typeof(GalviVia.UI.Modules.TraceTool.ModuleInit)
        };
        #endregion

        public void Run()
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IUnityContainer>(container);
            container.RegisterInstance<IRegionManager>(new RegionManager());
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            // Set before anything is resolved, so code that reads ServiceLocator.Current during
            // construction gets this same container.
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocatorAdapter(container));

            Shell shell = container.Resolve<Shell>();
            RegionManager.SetRegionManager(shell, container.Resolve<IRegionManager>());
            // Makes the regions declared in the shell's markup known to the region manager now,
            // before the modules add their views.
            RegionManager.UpdateRegions();
            Application.Current.RootVisual = shell;

            // Modules run in array order, one at a time, on the startup thread.
            foreach (Type moduleType in ModuleTypes)
            {
                ((IModule)container.Resolve(moduleType)).Initialize();
            }
        }
    }
}
