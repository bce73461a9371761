/*
 * Loads entity metadata into a grid list that can be filtered by search text. The constructor sets
 * up the commands and a CRMDataProvider, then starts retrieval at once. The completion callback
 * ends the service call and queues an update on the view's dispatcher. That update stores the list
 * sorted by SchemaName and calls LoadEntityList, which builds FilteredEntityList from SearchText
 * and puts the match count in HeaderInfo. The callback dereferences View, so a view must be
 * attached before retrieval completes. Choosing an entity publishes LoadEntityEvent with its
 * logical name.
 */
using GalviVia.Core.CrmSdk;
using GalviVia.UI.Core.ViewModel;
using GalviVia.UI.Modules.MetadataBrowser.DataProviders;
using GalviVia.UI.Modules.MetadataBrowser.Events;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Linq;

namespace GalviVia.UI.Modules.MetadataBrowser.ViewModels
{
    public class EntitiesViewModel : ViewModelBase
    {
        private const string HEADER_INFO = "Entities View";

        /// <summary>
        /// Full retrieved list, sorted by SchemaName and replaced on each retrieval; LoadEntityList
        /// filters from it.
        /// </summary>
        private System.Linq.IOrderedEnumerable<EntityMetadata> _entityList;

        public System.Linq.IOrderedEnumerable<EntityMetadata> EntityList
        {
            get { return _entityList; }
            set
            {
                _entityList = value;
                RaisePropertyChanged("EntityList");
            }
        }

        /// <summary>
        /// Rows the grid shows; recomputed by LoadEntityList from EntityList and SearchText.
        /// </summary>
        private System.Linq.IOrderedEnumerable<EntityMetadata> _filteredEntityList;

        public System.Linq.IOrderedEnumerable<EntityMetadata> FilteredEntityList
        {
            get { return _filteredEntityList; }
            set
            {
                _filteredEntityList = value;
                RaisePropertyChanged("FilteredEntityList");
            }
        }

        /// <summary>
        /// Setting this does not refilter by itself; the filter only changes when LoadEntityList
        /// runs.
        /// </summary>
        private string _searchText;

        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
            }
        }

        public DelegateCommand<object> SearchCommand { get; private set; }

        private IDataProvider _dataProvider = null;

        public EntitiesViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, IUnityContainer container) : base(regionManager, eventAggregator, container)
        {
            HeaderInfo = HEADER_INFO;

            CloseViewCommand = new DelegateCommand<object>(CloseView, CanCloseView);
            LoadEntitiesCommand = new DelegateCommand<object>(LoadEntities, CanLoadEntities);
            LoadEntityCommand = new DelegateCommand<object>(LoadEntity, CanLoadEntity);
            SearchCommand = new DelegateCommand<object>(Search, CanSearch);

            // Retrieval starts during construction, so resolving this view model from the
            // container already begins the service call.
            _dataProvider = new CRMDataProvider();
            RetrieveEntities();
        }

        private void CloseView(object commandArg)
        {
            CloseView();
        }

        private bool CanCloseView(object commandArg)
        {
            return true;
        }

        private bool CanLoadEntities(object commandArg)
        {
            return true;
        }

        private bool CanLoadEntity(object commandArg)
        {
            return true;
        }

        private bool CanSearch(object commandArg)
        {
            return true;
        }


        public DelegateCommand<object> LoadEntitiesCommand { get; private set; }
        public DelegateCommand<object> LoadEntityCommand { get; private set; }

        /// <summary>
        /// A reload keeps SearchText, so the refreshed list is filtered with the same text.
        /// </summary>
        private void LoadEntities(object commandArg)
        {
            RetrieveEntities();
        }

        /// <summary>
        /// The argument is the grid's selected row; its logical name is announced so the module
        /// opens the entity view. With no row selected nothing happens.
        /// </summary>
        private void LoadEntity(object commandArg)
        {
            EntityMetadata entity = commandArg as EntityMetadata;
            if (entity != null)
                EventAggregator.GetEvent<LoadEntityEvent>().Publish(entity.LogicalName);
        }

        private void RetrieveEntities()
        {
            // IsBusy is cleared in the dispatched UI update below.
            IsBusy = true;

            AsyncCallback asyncCallback = new AsyncCallback(result =>
            {
                // AsyncState is expected to be the IOrganizationService that started the call, so
                // the same service ends it.
                IOrganizationService service = (IOrganizationService)result.AsyncState;
                OrganizationResponse response;
                try
                {
                    // EndExecute raises any service failure here; it is reported and the callback
                    // returns without touching the lists.
                    response = service.EndExecute(result);
                }
                catch (Exception ex)
                {
                    ShowServiceError("An error occurred while retrieving the entities. ", ex);
                    return;
                }

                // The entity metadata collection is read from the first result value.
                ObservableCollection<EntityMetadata> data = (ObservableCollection<EntityMetadata>)response.Results[0].Value;

                // Update UI from thread
                Action uiUpdate = () =>
                {
                    // OrderBy is deferred, so sorting happens when the list is enumerated, not at
                    // this assignment.
                    EntityList = data.OrderBy(q => q.SchemaName);

                    LoadEntityList();
                    IsBusy = false;
                };

                // The callback is not assumed to run on the UI thread, so bound properties are
                // only changed through the view's dispatcher.
                View.Dispatcher.BeginInvoke(uiUpdate);
            });

            _dataProvider.RetrieveEntities(asyncCallback);
        }

        private void Search(object commandArg)
        {
            // Convert.ToString turns a null argument into an empty string; empty text keeps the
            // previous SearchText, so the list is refiltered with the old text rather than
            // cleared.
            string text = Convert.ToString(commandArg);

            if (!string.IsNullOrEmpty(text))
                SearchText = text;

            LoadEntityList();
        }

        private void LoadEntityList()
        {
            // The filtering is queued on the dispatcher, so it runs after any update already
            // queued, such as a new EntityList.
            IsBusy = true;

            // Update UI from thread
            Action uiUpdate = () =>
            {
                // Before any list has loaded, the count stays 0 and the header reads "Entities
                // View (0)".
                int count = 0;

                if (EntityList != null)
                {
                    // With no search text the full list is shown, still ordered by SchemaName.
                    var SearchList = EntityList.OrderBy(q => q.SchemaName);

                    // Because both sides are lowercased, the text "acc" matches the SchemaName
                    // "Account".
                    if (!string.IsNullOrEmpty(SearchText))
                    {
                        // SchemaName, MetadataId and LogicalName are matched case-insensitively;
                        // ObjectTypeCode is a number and is matched against the text as typed.
                        SearchList =
                            EntityList.Where(q => (((q.SchemaName.ToLower()).Contains(SearchText.ToLower())) ||
                                                   ((q.MetadataId.Value.ToString().ToLower()).Contains(SearchText.ToLower())) ||
                                                   ((q.LogicalName.ToLower()).Contains(SearchText.ToLower())) ||
                                                   ((q.ObjectTypeCode.ToString()).Contains(SearchText)))
                                                  ).OrderBy(q => q.SchemaName);
                    }

                    FilteredEntityList = SearchList;
                    // Count() runs the deferred filter once here, and it runs again when the grid
                    // enumerates FilteredEntityList.
                    count = FilteredEntityList.Count();
                }

                // For example, 42 matches give the header "Entities View (42)".
                HeaderInfo = string.Format("{0} ({1})", HEADER_INFO, count);
                IsBusy = false;
            };

            View.Dispatcher.BeginInvoke(uiUpdate);
        }
    }
}
