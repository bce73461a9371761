/*
 * A view model that forwards its region manager, event aggregator and container to ViewModelBase
 * and exposes a ViewTraceCommand property that only this class can assign.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using GalviVia.UI.Core.Events;
using GalviVia.UI.Core.ViewModel;

namespace GalviVia.UI.Modules.TraceTool.ViewModels
{
    public class DialogViewModel : ViewModelBase
    {
        #region Commands

        public DelegateCommand<object> ViewTraceCommand { get; private set; }
        #endregion
        #region Ctor

        public DialogViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, IUnityContainer container)
            : base(regionManager, eventAggregator, container)
        {

        }
        #endregion
    }
}
