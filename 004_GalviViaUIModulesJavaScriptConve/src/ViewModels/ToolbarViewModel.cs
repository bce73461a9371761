using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using System.Collections.Specialized;
using System.Linq;
using GalviVia.UI.Core.ViewModel;
using GalviVia.UI.Core.View;
using GalviVia.UI.Core.Events;
using GalviVia.UI.Modules.JavaScriptConverter.Views;
using GalviVia.UI.Modules.JavaScriptConverter.Events;

namespace GalviVia.UI.Modules.JavaScriptConverter.ViewModels
{
    /// <summary>
    /// This is the view model for the Toolbar View
    /// </summary>
    public class ToolbarViewModel : ViewModelBase
    {
        #region DelegateCommand Properties
        /// <summary>
        /// DelegateCommand for ViewConverterCommand
        /// </summary>
        public DelegateCommand<object> ViewConverterCommand { get; private set; }

        /// <summary>
        /// DelegateCommand for Convert
        /// </summary>
        public DelegateCommand<object> ConvertCommand { get; private set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="regionManager">Injected Region Manager</param>
        /// <param name="eventAggregator">Injected Event Aggregator</param>
        /// <param name="container">Injected Unity Container</param>
        public ToolbarViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, IUnityContainer container)
            :
            base(regionManager, eventAggregator, container)
        {
            // Set up header info
            base.HeaderInfo = "JavaScript Converter";

            // Set up DelegateCommands for the ViewModel
            ViewConverterCommand = new DelegateCommand<object>(this.ViewConverter, this.CanViewConverter);
            // CanConvert depends on which view is active, so it is re-evaluated whenever the
            // active views change.
            ConvertCommand = new DelegateCommand<object>(this.Convert, this.CanConvert);

            // Subscribe to the ActiveViews collection change event to know if someone switches tabs
            (base.RegionManager.Regions["BodyRegion"].ActiveViews).CollectionChanged += delegate(object sender, NotifyCollectionChangedEventArgs e)
            {
                // Only raise the Convert event if the Converter View is loaded; otherwise we disable the menu option
                ConvertCommand.RaiseCanExecuteChanged();
            };
        }

        #endregion

        #region DelegateCommand Event Methods
        /// <summary>
        /// Creates a new instance of the JavaScript Converter View
        /// </summary>
        /// <param name="commandArg">Command Parameter</param>
        private void ViewConverter(object commandArg)
        { 
            // Get the name of the view
            string viewName = typeof(JSConverterView).FullName;

            // Get the region
            IRegion region = base.RegionManager.Regions["BodyRegion"];

            // Check to see if the View exists in the region
            object existingView = region.GetView(viewName);

            // Doesn't exist, so go ahead and add a new view
            if (existingView == null)
            {
                // Resolve the user control from the container
                var view = base.UnityContainer.Resolve<JSConverterView>();

                // Add the new view to the region
                region.Add(view, viewName);

                // Activated the view
                region.Activate(view);

                // Raise ViewAddedEvent via the event aggregator
                base.EventAggregator.GetEvent<ViewAddedEvent>().Publish(view);
            }
            // Exists so just activate it
            else
            {
                // Activate the view
                region.Activate(existingView);
            }
        }

        /// <summary>
        /// Determines if you can use the ViewConverter DelegateCommand
        /// </summary>
        /// <param name="commandArg">Command Parameter</param>
        private bool CanViewConverter(object commandArg)
        {
            return true;
        }

        /// <summary>
        /// Converts the current javascript open in the JavaScript Converter View
        /// </summary>
        /// <param name="commandArg"></param>
        private void Convert(object commandArg)
        {
            // Get the active view
            object convertView = (from view in base.RegionManager.Regions["BodyRegion"].ActiveViews
                                  select view).FirstOrDefault();

            // Check to see if the Active view is the JavaScriptView (this is the only view that the Toolbar talks too)
            if (convertView != null)
            {
                // This cast assumes every active view in BodyRegion derives from ViewBase; any
                // other type throws here.
                ViewBase viewBase = (ViewBase)convertView;

                // Raise the JSConvertEvent to convert the javascript if the converter view is actually active
                if (viewBase.GetType() == typeof(JSConverterView))
                {
                    // The payload is ignored by the subscriber, so an empty string is sent.
                    base.EventAggregator.GetEvent<JSConvertEvent>().Publish("");
                }
            }
        }

        /// <summary>
        /// Determines if you can use the ConvertCommand DelegateCommand
        /// </summary>
        /// <param name="commandArg">Command Parameter</param>
        private bool CanConvert(object commandArg)
        {
            // False when no view is active or the active view is a different view.
            bool canExecute = false;
            // Get the active view
            object convertView = (from view in base.RegionManager.Regions["BodyRegion"].ActiveViews
                                  select view).FirstOrDefault();

            // Check to see if the Active view is the JavaScriptView (this is the only view that the Toolbar talks too)
            if (convertView != null)
            {
                ViewBase viewBase = (ViewBase)convertView;

                // If the converter view is active you can execute the convert command
                if (viewBase.GetType() == typeof(JSConverterView))
                {
                    canExecute = true;
                }
            }

            return canExecute;
        }
        #endregion
    }
}
