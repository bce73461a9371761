using GalviVia.UI.Core.ViewModel;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace GalviVia.UI.Modules.Configuration.ViewModels
{
    /// <summary>
    /// View model of the module's toolbar, which has no buttons.
    /// </summary>
    public class ToolbarViewModel : ViewModelBase
    {
        public ToolbarViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, IUnityContainer container)
            : base(regionManager, eventAggregator, container)
        {
        }
    }
}
