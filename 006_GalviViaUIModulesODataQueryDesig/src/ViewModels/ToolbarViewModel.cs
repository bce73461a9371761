/*
 * Backs the toolbar: its one command opens the designer view in BodyRegion. The first time, it
 * resolves the view from the Unity container and announces it through ViewAddedEvent. Later clicks
 * only reactivate the view already there.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using GalviVia.UI.Core.ViewModel;
using GalviVia.UI.Core.Events;
using GalviVia.UI.Modules.ODataQueryDesigner.Views;

namespace GalviVia.UI.Modules.ODataQueryDesigner.ViewModels
{
    /// <summary>
    /// This is the view model for the Toolbar View
    /// </summary>
    public class ToolbarViewModel : ViewModelBase
    {
        /// <summary>
        /// DelegateCommand for ViewDesignerCommand
        /// </summary>
        public DelegateCommand<object> ViewDesignerCommand { get; private set; }

        public ToolbarViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, IUnityContainer container)
            : base(regionManager, eventAggregator, container)
        {
            base.HeaderInfo = "OData Query Designer";

            // The can-execute predicate always returns true, so the command is never disabled.
            ViewDesignerCommand = new DelegateCommand<object>(this.ViewDesigner, o => true);
        }

        /// <summary>
        /// Opens the Designer View in BodyRegion, or activates it when it is already there
        /// </summary>
        private void ViewDesigner(object commandArg)
        {
            // The type's full name is the view's key in the region, used both to look it up and to
            // add it, so the two must stay equal.
            string viewName = typeof(DesignerView).FullName;
            IRegion region = base.RegionManager.Regions["BodyRegion"];
            object existingView = region.GetView(viewName);

            if (existingView == null)
            {
                var view = base.UnityContainer.Resolve<DesignerView>();
                region.Add(view, viewName);
                region.Activate(view);
                // This is published only when a new view is added, not on reactivation.
                base.EventAggregator.GetEvent<ViewAddedEvent>().Publish(view);
            }
            else
            {
                region.Activate(existingView);
            }
        }
    }
}
