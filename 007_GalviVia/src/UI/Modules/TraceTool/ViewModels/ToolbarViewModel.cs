/*
 * Provides two toolbar commands that put trace tool views into "BodyRegion". The trace command
 * resolves a TracesBodyView from the container, adds it without a name, activates it and announces
 * it through ViewAddedEvent. The status command looks up a StatusView registered under its type's
 * full name and reuses it, creating and announcing one only when none is found.
 */
using System.Windows.Controls;
using GalviVia.UI.Core.ViewModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using GalviVia.UI.Core.Events;
using GalviVia.UI.Modules.TraceTool.Views;

namespace GalviVia.UI.Modules.TraceTool.ViewModels
{
    public class ToolbarViewModel : ViewModelBase
    {
        public DelegateCommand<object> ViewTraceCommand { get; private set; }
        public DelegateCommand<object> ViewStatusCommand { get; private set; }
      
        public ToolbarViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, IUnityContainer container)
            : base(regionManager, eventAggregator, container)
        {
            HeaderInfo = "Trace Tool";
            ViewTraceCommand = new DelegateCommand<object>(ViewTrace, CanViewTrace);

            ViewStatusCommand = new DelegateCommand<object>(ViewStatus, CanViewStatus);
                  
        }

        #region View Trace

        private void ViewTrace(object commandArg)
        {
            // The view is added without a name, so unlike ViewStatus this method has no lookup
            // that reuses a view already in the region.
            TracesBodyView bodyView = UnityContainer.Resolve<TracesBodyView>();
            
            //add to body regions
            RegionManager.AddToRegion("BodyRegion", bodyView);

            RegionManager.Regions["BodyRegion"].Activate(bodyView); 
            //command links
            EventAggregator.GetEvent<ViewAddedEvent>().Publish(bodyView); 
        }

        private bool CanViewTrace(object commandArg)
        {
            return true;
        }

        #endregion

        #region View Status

        private void ViewStatus(object commandArg)
        {
            // The full type name serves as the view's name in the region, which lets GetView find
            // the instance added on an earlier call; GetView gives null when none exists.
            string viewName = typeof(StatusView).FullName;
            IRegion region = RegionManager.Regions["BodyRegion"];
            var view = region.GetView(viewName);

            if (view == null)
            {
                StatusView statusView = UnityContainer.Resolve<StatusView>();

                //add to body regions
                region.Add(statusView, viewName);

                region.Activate(statusView);
                //command links
                EventAggregator.GetEvent<ViewAddedEvent>().Publish(statusView);

            }
            else
            {
                region.Activate(view);
            }



        }

        private bool CanViewStatus(object commandArg)
        {
            return true;
        }

        #endregion

    }
}
