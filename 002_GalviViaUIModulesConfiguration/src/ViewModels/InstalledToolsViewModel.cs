using GalviVia.UI.Core.ViewModel;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace GalviVia.UI.Modules.Configuration.ViewModels
{
    /// <summary>
    /// View model of the installed tools view, whose markup binds nothing.
    /// </summary>
    public class InstalledToolsViewModel : ViewModelBase
    {
        public InstalledToolsViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, IUnityContainer container)
            : base(regionManager, eventAggregator, container)
        {
        }
    }
}
