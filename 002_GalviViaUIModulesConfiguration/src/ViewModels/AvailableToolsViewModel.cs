/*
 * Loads the CRM Silverlight web resources whose names contain the GalviVia UI module path as a
 * list of tools, and filters that list by display name for the view. The constructor wires the
 * close and search commands, subscribes to UpdateStatusEvent and starts the asynchronous
 * retrieval. The completion callback may run off the UI thread, so it hands the building of the
 * list to the view's dispatcher, which also sets ToolList, FilteredToolList and IsBusy. Search
 * reads ToolList and SearchText and replaces FilteredToolList with a new ordered sequence; before
 * loading finishes it only records the text.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using GalviVia.Core.Enum;

using GalviVia.UI.Core.DataProviders;
using GalviVia.UI.Core.ViewModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System.Collections.ObjectModel;
using GalviVia.UI.Modules.Configuration.Model;
using GalviVia.Core.CrmSdk;
using GalviVia.UI.Modules.Configuration.Events;

namespace GalviVia.UI.Modules.Configuration.ViewModels
{
    public class AvailableToolsViewModel : ViewModelBase
    {
        #region CONSTANTS     
        private const string HEADER_INFO = "Available Tools";    
        #endregion

        #region MEMBER VARIABLES
        private ICRMDataProvider crmDataProvider;
        private ObservableCollection<Tool> _toolList;
        /// <summary>
        /// Replaced as a whole by the load callback and by Search rather than edited in place, so
        /// each change raises its own notification.
        /// </summary>
        private IOrderedEnumerable<Tool> _filteredToolList;
        /// <summary>
        /// Search keeps this when called with an empty argument, so an empty argument reapplies the
        /// previous filter instead of clearing it.
        /// </summary>
        private string _searchText;

        public ObservableCollection<Tool> ToolList
        {
            get { return _toolList; }
            set
            {
                _toolList = value;
                RaisePropertyChanged("ToolList");
            }
        }

        public IOrderedEnumerable<Tool> FilteredToolList
        {
            get { return _filteredToolList; }
            set
            {
                _filteredToolList = value;
                RaisePropertyChanged("FilteredToolList");
            }
        }

        
        public string SearchText
        {
            get { return _searchText; }
            set 
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
            }
        }

        #endregion

        #region CONSTRUCTOR
        public AvailableToolsViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, IUnityContainer container)
            : base(regionManager, eventAggregator, container)
        {
            HeaderInfo = HEADER_INFO;

            // Setup the command Objects;         
            CloseViewCommand = new DelegateCommand<object>(this.CloseView, this.CanCloseView);
            SearchCommand = new DelegateCommand<object>(this.Search, this.CanSearch);

            // creating intance for CRM Data Provider;
            crmDataProvider = new CRMDataProvider();
           
            // Subscribe to events
            eventAggregator.GetEvent<UpdateStatusEvent>().Subscribe(UpdateToolsStatus);

            // Loading starts during construction, so the list fills without user action; IsBusy
            // stays true until the dispatched action finishes.
            RetrieveAvailableTools();
        }
        #endregion

        #region METHODS        

        private void RetrieveAvailableTools(){
            AsyncCallback callback = new AsyncCallback((result) =>
            {
                // The cast requires the provider to pass the organization service as the async
                // state, since EndRetrieveMultiple must complete the request on that service.
                var service = (IOrganizationService) result.AsyncState;

                EntityCollection response;
                try
                {
                    response = service.EndRetrieveMultiple(result);
                }
                catch (Exception ex)
                {
                    // The error is reported and the callback ends before ToolList or
                    // FilteredToolList is touched.
                    ShowServiceError("An error occurred while retrieving the available tools. ", ex);
                    return;
                }
           
                ObservableCollection<Tool> tools = new ObservableCollection<Tool>();
                
                // executing our creates on the main UI thread by dispatching the request
                Action selectAction = () =>
                {  
                    // Only entities with a name containing the module path become tools; a missing
                    // displayname becomes an empty string, so ordering and search still have a
                    // value.
                    foreach (var tool in response.Entities.ToList())
                    {
                        if (tool.Attributes.ContainsKey("name"))
                        {
                            string toolName = tool["name"] as string;
                            if(toolName.Contains("galvivia_/SL/GalviVia.UI.Modules")){
                                tools.Add(new Tool(){
                                                        Name = toolName,
                                                        DisplayName = tool.Attributes.ContainsKey("displayname") ? tool["displayname"] as string : string.Empty,
                                                        Enable = true
                                                    });
                            }
                        }
                    }
                    // These assignments raise change notifications for bound controls, which is
                    // why they run inside the dispatched action.
                    ToolList = tools;
                    FilteredToolList = tools.OrderBy(t => t.DisplayName);
                    IsBusy = false;
                };

                // The callback runs on whatever thread completes the request, so the work that
                // touches bound properties is posted to the view's dispatcher.
                this.View.Dispatcher.BeginInvoke(selectAction);
            });

            // Set before the request so the busy state is in place however soon the callback
            // completes.
            IsBusy = true;
            crmDataProvider.RetrieveWebResourceList(WebResourceType.SILVERLIGHT_CODE, callback);   
        }

        # region EVENT HANDLERS       

        private void CloseView(Object commandArg)
        {
            base.CloseView();
        }

        private Boolean CanCloseView(Object commandArg)
        {
            // The close command is always enabled.
            return true;
        }

        public DelegateCommand<object> SearchCommand { get; private set; }

        private bool CanSearch(object commandArg)
        {
            return true;
        }

        private void Search(object commandArg)
        {  
            // Convert.ToString turns a null argument into an empty string, so null and empty
            // behave alike.
            string searchtext = Convert.ToString(commandArg);
           
            if(!string.IsNullOrEmpty(searchtext)){
                SearchText = searchtext;
            }

            // ToolList is null until loading finishes; there is nothing to search yet.
            if (ToolList == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(SearchText))
            {
                // Matching ignores case and finds the text anywhere in the display name, e.g.
                // "conf" matches "Configuration".
                FilteredToolList = ToolList.Where(t => t.DisplayName.ToLowerInvariant().Contains(SearchText.ToLowerInvariant())).OrderBy(t => t.DisplayName);
            }
            else
            {
                // With no search text every loaded tool shows, ordered by display name as in the
                // filtered case.
                FilteredToolList = ToolList.OrderBy(t => t.DisplayName);
            }
        }
        #endregion

        #region EVENT METHODS

        /// <summary>
        /// Subscribed in the constructor; runs for each UpdateStatusEvent published through the
        /// aggregator, and its string payload is not read.
        /// </summary>
        public void UpdateToolsStatus(string eventArg)
        {
            MessageBox.Show("uooo");
        }

        #endregion

        #endregion

    }
}
