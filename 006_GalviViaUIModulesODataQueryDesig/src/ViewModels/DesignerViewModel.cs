/*
 * Backs the query designer view. The constructor asks the data provider for entity metadata and
 * fills the entity list. Picking an entity fetches its detail into Entity, and picking a
 * relationship fetches the related entity's attributes. Each reply is applied to the view model
 * through View.Dispatcher.BeginInvoke, with IsBusy set before the request and cleared inside that
 * UI action. ODataBuilder turns the loaded Entity, the two sort choices and the filters into query
 * text, which goes into ODataQuery; that setter re-evaluates the Execute and OpenBrowser commands.
 * Execute sends the query as an ATOM and a JSON GET into separate buffers, Generate also builds a
 * script around a second query form, and selected filters can be grouped with AND or OR.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

//Prism
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

//Unity
using Microsoft.Practices.Unity;

using GalviVia.UI.Core.ViewModel;
using GalviVia.UI.Modules.ODataQueryDesigner.DataProviders;
using GalviVia.UI.Modules.ODataQueryDesigner.Helpers;
using GalviVia.UI.Modules.ODataQueryDesigner.Model;
using GalviVia.UI.Modules.ODataQueryDesigner.Views;
using System.Text;
using System.Net;
using System.IO;
using System.Windows.Browser;
using GalviVia.Core;
using GalviVia.Core.CrmSdk;



#endregion

namespace GalviVia.UI.Modules.ODataQueryDesigner.ViewModels
{
    /// <summary>
    /// Its commands are created in the constructor with the Can* predicates below as their
    /// enablers, and several property setters start metadata requests or rebuild the query text, so
    /// setting a property can trigger network traffic.
    /// </summary>
    public class DesignerViewModel : ViewModelBase
    {
        #region Constants
        /// <summary>
        /// Assigned to HeaderInfo in the constructor.
        /// </summary>
        private const string HEADER_INFO = "Designer";
        #endregion

        #region Properties and Variables

        /// <summary>
        /// Filled once by the constructor's metadata callback; the view binds to it through
        /// EntityList.
        /// </summary>
        private ObservableCollection<EntityClass> _entities;
        /// <summary>
        /// Every metadata request in this class goes through this provider, created in the
        /// constructor before any request is started.
        /// </summary>
        IDataProvider _dataProvider = null;
        /// <summary>
        /// Detail of the chosen entity, replaced when a RetrieveEntity reply arrives. It starts as
        /// an empty EntityClass so the list properties that read through it have an object before
        /// any entity is chosen.
        /// </summary>
        private EntityClass _entity;
        /// <summary>
        /// The item picked from EntityList; its SchemaNameSet forms the query path, while _entity
        /// holds the fetched detail.
        /// </summary>
        private EntityClass _selectedEntity;
        /// <summary>
        /// Each of the three selected relationships triggers a fetch of its related entity when set
        /// to a non-null value.
        /// </summary>
        private RelationshipClass _selectedOneToManyRelationship;
        private RelationshipClass _selectedManyToOneRelationship;
        private RelationshipClass _selectedManyToManyRelationship;

        /// <summary>
        /// The two sort keys and their directions are passed to ProcessOrderByAttributes in this
        /// order.
        /// </summary>
        private AttributeClass _selectedSortBy1Attribute;
        private AttributeClass _selectedSortBy2Attribute;
        private SortDirection _sortBy1Direction;
        private SortDirection _sortBy2Direction;

        private int? _skipNext;
        private int? _top;

        /// <summary>
        /// Both request creators are replaced with new instances on each execution.
        /// </summary>
        private AtomRequestCreator RequestCreatorATOM;
        private JSONRequestCreator RequestCreatorJSON;

        /// <summary>
        /// GenerateCommand is enabled only while an entity is selected; Execute and OpenBrowser
        /// need a query of 1 to 2048 characters.
        /// </summary>
        public DelegateCommand<object> GenerateCommand { get; private set; }
        public DelegateCommand<object> ExecuteCommand { get; private set; }
        public DelegateCommand<object> OpenBrowserCommand { get; private set; }
        public DelegateCommand<object> AddGroupANDCommand { get; private set; }
        public DelegateCommand<object> AddGroupORCommand { get; private set; }

        /// <summary>
        /// Starting empty keeps ExecuteCommand and OpenBrowserCommand disabled until a query has
        /// been built.
        /// </summary>
        private String _ODataQuery = string.Empty;
        private String _ODataQueryWithVariables = string.Empty;

        /// <summary>
        /// Holds "Successful" or "Unsuccessful" after a request, and is reset to empty whenever the
        /// query is regenerated.
        /// </summary>
        public string ResultXml { get; set; }

        /// <summary>
        /// Both buffers are cleared at the start of Execute and appended to by the response
        /// callbacks, so each holds one run's output.
        /// </summary>
        public StringBuilder JSONResultXml { get; set; }
        public StringBuilder ATOMResultXml { get; set; }

        /// <summary>
        /// Cleared and refilled by GenerateCodeGeneratorScript.
        /// </summary>
        public StringBuilder CodeGeneratorScript { get; set; }

        /// <summary>
        /// Display text such as "Length: 150/2048", rewritten by the ODataQuery setter.
        /// </summary>
        public string QueryLength { get; set; }
        #endregion
        #region Constructors
        /// <summary>
        /// Order matters: commands and buffers exist before anything can raise them, and _entities
        /// is created before the metadata request starts, because the callback adds to it.
        /// </summary>
        public DesignerViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, IUnityContainer container)
            : base(regionManager, eventAggregator, container)
        {

            this.HeaderInfo = HEADER_INFO;

            base.CloseViewCommand = new DelegateCommand<object>(this.CloseView, this.CanCloseView);
            GenerateCommand = new DelegateCommand<object>(this.Generate, this.CanGenerate);
            ExecuteCommand = new DelegateCommand<object>(this.Execute, this.CanExecute);
            OpenBrowserCommand = new DelegateCommand<object>(this.OpenBrowserWithQuery, this.CanOpenBrowser);
            AddGroupANDCommand = new DelegateCommand<object>(this.AddGroupAND, this.CanAddGroupAND);
            AddGroupORCommand = new DelegateCommand<object>(this.AddGroupOR, this.CanAddGroupOR);

            _dataProvider = new CRMDataProvider();

            ATOMResultXml = new StringBuilder();
            JSONResultXml = new StringBuilder();
            CodeGeneratorScript = new StringBuilder();

            _entities = new ObservableCollection<EntityClass>();
            _entity = new EntityClass();
            // The reply is ended with EndExecute on the IOrganizationService passed as the async
            // state, then UI changes run through the view's dispatcher.
            AsyncCallback BackFromRetrieveEntities = delegate(IAsyncResult result)
            {
                IOrganizationService proxy = (IOrganizationService)result.AsyncState;

                // The first result of the executed request is cast to a list of entity metadata.
                // A failed request is shown, and the progress indicator stopped.
                ObservableCollection<EntityMetadata> MetadataEntityList;
                try
                {
                    // Only the first result of the response is read.
                    MetadataEntityList = (ObservableCollection<EntityMetadata>)proxy.EndExecute(result).Results[0].Value;
                }
                catch (Exception ex)
                {
                    ShowServiceError("An error occurred while retrieving the entities. ", ex);
                    return;
                }

                // Action to update the UI
                Action updateui = delegate
                {
                    // Entities are listed by SchemaName; each name gets "Set" appended, so a
                    // SchemaName of Account is listed as AccountSet next to its logical name.
                    foreach (var entity in from entity in MetadataEntityList orderby entity.SchemaName select entity)
                    {
                        _entities.Add(new EntityClass(entity.SchemaName + "Set", entity.LogicalName));
                    }
                    // Stop progress indicator
                    IsBusy = false;

                };

                // Run an update of the UI
                View.Dispatcher.BeginInvoke(updateui);

            };

            // Start the progress indicator
            IsBusy = true;

            //Ask data provider for Entities
            _dataProvider.RetrieveEntities(BackFromRetrieveEntities);
        }
        #endregion

        #region View Operation Methods

        /// <summary>
        /// Command handler that forwards to the base class close.
        /// </summary>
        private void CloseView(object commandArg)
        {
            base.CloseView();
        }

        private bool CanCloseView(object commandArg)
        {
            return true;
        }

        /// <summary>
        /// Re-evaluated by the SelectedEntity setter through RaiseCanExecuteChanged.
        /// </summary>
        private bool CanGenerate(object commandArg)
        {
            return SelectedEntity != null;
        }

        /// <summary>
        /// Enabled only for a query length from 1 to 2048: a length of 0 or 2049 disables it, 2048
        /// enables it. The ODataQuery setter re-evaluates it.
        /// </summary>
        private bool CanExecute(object commandArg)
        {
            bool rval = false;

            if ((_ODataQuery.Length == 0) | (_ODataQuery.Length > 2048))
            {
                rval = false;
            }
            else
            {
                rval = true;
            }
            return rval;
        }

        /// <summary>
        /// Same length rule as CanExecute, re-evaluated at the same point.
        /// </summary>
        private bool CanOpenBrowser(object commandArg)
        {
            bool rval = false;

            if ((_ODataQuery.Length == 0) | (_ODataQuery.Length > 2048))
            {
                rval = false;
            }
            else
            {
                rval = true;
            }
            return rval;
        }

        /// <summary>
        /// Always enabled; CreateFilterGroupFromSelectedFilters itself does nothing unless at least
        /// two filters are selected.
        /// </summary>
        private bool CanAddGroupAND(object commandArg)
        {
            return true;
        }

        private bool CanAddGroupOR(object commandArg)
        {
            return true;
        }

        /// <summary>
        /// Requests detail for the given logical name with the second argument true (the
        /// relationship setters pass false). The reply is assigned to Entity on the UI thread,
        /// whose setter wires events, raises notifications and rebuilds the query.
        /// </summary>
        private void ProcessSelectedEntityMetaData(string EntityLogicalName)
        {
            // Callback function called with the result of the query
            AsyncCallback RetrieveEntityCallback = delegate(System.IAsyncResult result)
            {

                // Action to update the UI
                Action updateui = delegate
                {


                    // RetrieveEntityAsyncCallback is called inside the dispatcher action, so the
                    // Entity setter and everything it raises run on the UI thread.
                    this.Entity = _dataProvider.RetrieveEntityAsyncCallback(result);

                    // Stop progress indicator
                    IsBusy = false;

                };

                // Run an update of the UI
                View.Dispatcher.BeginInvoke(updateui);

            };

            // Start the progress indicator
            IsBusy = true;

            _dataProvider.RetrieveEntity(EntityLogicalName, true, RetrieveEntityCallback);
        }
        #endregion

        #region Data Properties
        /// <summary>
        /// The list properties below have no fields of their own and read through this object, so
        /// replacing it is what refreshes them.
        /// </summary>
        public EntityClass Entity
        {
            get
            {
                return _entity;
            }

            // Only the metadata reply sets this, via ProcessSelectedEntityMetaData.
            private set
            {
                _entity = value;

                if (_entity != null)
                {
                    // The handlers treat the attribute named "(Select All)" as a toggle row:
                    // selecting all sets every other attribute, unselecting all clears them, and
                    // unselecting any single one clears Attributes[0], so the toggle row must sit
                    // first in the list.
                    _entity.AllAttributesSelectedEvent += delegate
                    {
                        foreach (AttributeClass a in _entity.Attributes)
                        {
                            if (a.SchemaName != "(Select All)")
                                a.UpdateSelected = true;
                        }
                    };

                    _entity.AllAttributesUnSelectedEvent += delegate
                    {
                        foreach (AttributeClass a in _entity.Attributes)
                        {
                            if (a.SchemaName != "(Select All)")
                                a.UpdateSelected = false;
                        }
                    };

                    _entity.AnyAttributeUnSelectedEvent += delegate
                    {
                        _entity.Attributes[0].UpdateSelected = false;
                    };
                }

                // Every property that reads through _entity is raised here, since their getters
                // change only when the entity object changes.
                RaisePropertyChanged("Entity");

                RaisePropertyChanged("AttributeList");
                RaisePropertyChanged("SortByAttributesList");

                RaisePropertyChanged("FiltersList");

                RaisePropertyChanged("OneToMany_RelationshipList");
                RaisePropertyChanged("ManyToOne_RelationshipList");
                RaisePropertyChanged("ManyToMany_RelationshipList");
                // Rebuilds the query text from the newly loaded metadata.
                GenerateODataQuery();
            }
        }
        /// <summary>
        /// The setter reads _selectedEntity.LogicalName at once, so the value must be non-null. The
        /// query rebuilt here pairs the new set name with the previously loaded Entity; the reply
        /// rebuilds it again once Entity is replaced.
        /// </summary>
        public EntityClass SelectedEntity
        {

            get
            {
                return _selectedEntity;
            }
            set
            {
                _selectedEntity = value;
                ProcessSelectedEntityMetaData(_selectedEntity.LogicalName);

                GenerateODataQuery();
                this.GenerateCommand.RaiseCanExecuteChanged();

                RaisePropertyChanged("SelectedEntity");
            }
        }
        /// <summary>
        /// Items are added by the constructor callback; the setter is never called.
        /// </summary>
        public ObservableCollection<EntityClass> EntityList
        {
            get
            {
                return _entities;
            }
            private set
            {
                _entities = value;
                RaisePropertyChanged("EntityList");
            }
        }

        /// <summary>
        /// Reads through _entity; change notification for it comes from the Entity setter.
        /// </summary>
        public ObservableCollection<AttributeClass> AttributeList
        {
            get
            {


                return _entity.Attributes;
            }
            private set
            {
                _entity.Attributes = value;
                RaisePropertyChanged("AttributeList");

            }
        }


        /// <summary>
        /// Reads through _entity, like AttributeList.
        /// </summary>
        public ObservableCollection<AttributeClass> SortByAttributesList
        {
            get
            {


                return _entity.SortByAttributes;
            }
            private set
            {
                _entity.SortByAttributes = value;
                RaisePropertyChanged("SortByAttributesList");

            }
        }

        /// <summary>
        /// The same collection that CreateFilterGroupFromSelectedFilters reorders in place when
        /// grouping.
        /// </summary>
        public ObservableCollection<FilterClass> FiltersList
        {
            get
            {
                return _entity.Filters;
            }
            private set
            {
                _entity.Filters = value;
                RaisePropertyChanged("FiltersList");
            }
        }

        /// <summary>
        /// Reads through _entity; refreshed by the Entity setter.
        /// </summary>
        public ObservableCollection<RelationshipClass> OneToMany_RelationshipList
        {
            get
            {
                return _entity.Relationships_OneToMany;
            }
            private set
            {
                _entity.Relationships_OneToMany = value;
                RaisePropertyChanged("OneToMany_RelationshipList");
            }
        }

        public ObservableCollection<RelationshipClass> ManyToOne_RelationshipList
        {
            get
            {
                return _entity.Relationships_ManyToOne;
            }
            private set
            {
                _entity.Relationships_ManyToOne = value;
                RaisePropertyChanged("ManyToOne_RelationshipList");

            }
        }

        public ObservableCollection<RelationshipClass> ManyToMany_RelationshipList
        {
            get
            {
                return _entity.Relationships_ManyToMany;
            }
            private set
            {
                _entity.Relationships_ManyToMany = value;
                RaisePropertyChanged("ManyToMany_RelationshipList");
            }
        }


        /// <summary>
        /// Setting null only stores the value. A non-null value starts a fetch of the related
        /// entity by EntityLogicalName with the second argument false. The reply sets that
        /// relationship's Entity, wires the same select-all handlers as the Entity setter, and only
        /// then raises the change notifications.
        /// </summary>
        public RelationshipClass SelectedOneToManyRelationship
        {
            get
            {
                return _selectedOneToManyRelationship;
            }
            set
            {
                _selectedOneToManyRelationship = value;

                if (_selectedOneToManyRelationship != null)
                {

                    // The reply belongs to the relationship selected now, whatever is selected when it
                    // arrives.
                    RelationshipClass relationship = _selectedOneToManyRelationship;

                    // Callback function called with the result of the query
                    AsyncCallback RetrieveEntityCallback = delegate(System.IAsyncResult result)
                    {

                        // Action to update the UI
                        Action updateui = delegate
                        {


                            // The reply can yield a null entity; the guard below then skips the
                            // handlers, but the notifications are still raised.
                            relationship.Entity = _dataProvider.RetrieveEntityAsyncCallback(result);
                            if (relationship.Entity != null)
                            {
                                relationship.Entity.AllAttributesSelectedEvent += delegate
                                {
                                    foreach (AttributeClass a in relationship.Entity.Attributes)
                                    {
                                        if (a.SchemaName != "(Select All)")
                                            a.UpdateSelected = true;
                                    }
                                };

                                relationship.Entity.AllAttributesUnSelectedEvent += delegate
                                {
                                    foreach (AttributeClass a in relationship.Entity.Attributes)
                                    {
                                        if (a.SchemaName != "(Select All)")
                                            a.UpdateSelected = false;
                                    }
                                };

                                relationship.Entity.AnyAttributeUnSelectedEvent += delegate
                                {
                                    // Assumes the "(Select All)" row is the first attribute, as in
                                    // the Entity setter.
                                    relationship.Entity.Attributes[0].UpdateSelected = false;
                                };
                            }

                            // The selection is announced only after the reply, so bindings see the
                            // relationship together with its loaded attributes.
                            RaisePropertyChanged("SelectedOneToManyRelationship");
                            RaisePropertyChanged("OneToMany_RelationshipAttributeList");
                        };

                        // Run an update of the UI
                        View.Dispatcher.BeginInvoke(updateui);

                    };


                    _dataProvider.RetrieveEntity(_selectedOneToManyRelationship.EntityLogicalName, false, RetrieveEntityCallback);
                }
            }
        }

        /// <summary>
        /// Null while nothing is selected or while the selected relationship's entity has not
        /// arrived yet.
        /// </summary>
        public ObservableCollection<AttributeClass> OneToMany_RelationshipAttributeList
        {
            get
            {
                if (_selectedOneToManyRelationship != null)
                {
                    if (_selectedOneToManyRelationship.Entity != null)
                        return _selectedOneToManyRelationship.Entity.Attributes;
                    else
                        return null;
                }
                else
                    return null;
            }
            set
            {
                _selectedOneToManyRelationship.Entity.Attributes = value;
                RaisePropertyChanged("OneToMany_RelationshipAttributeList");

            }
        }

        /// <summary>
        /// Same flow as SelectedOneToManyRelationship, for the many-to-one list.
        /// </summary>
        public RelationshipClass SelectedManyToOneRelationship
        {
            get
            {
                return _selectedManyToOneRelationship;
            }
            set
            {
                _selectedManyToOneRelationship = value;

                if (_selectedManyToOneRelationship != null)
                {

                    // The reply belongs to the relationship selected now, whatever is selected when it
                    // arrives.
                    RelationshipClass relationship = _selectedManyToOneRelationship;

                    // Callback function called with the result of the query
                    AsyncCallback RetrieveEntityCallback = delegate(System.IAsyncResult result)
                    {

                        // Action to update the UI
                        Action updateui = delegate
                        {


                            relationship.Entity = _dataProvider.RetrieveEntityAsyncCallback(result);
                            if (relationship.Entity != null)
                            {
                                relationship.Entity.AllAttributesSelectedEvent += delegate
                                {
                                    foreach (AttributeClass a in relationship.Entity.Attributes)
                                    {
                                        if (a.SchemaName != "(Select All)")
                                            a.UpdateSelected = true;
                                    }
                                };

                                relationship.Entity.AllAttributesUnSelectedEvent += delegate
                                {
                                    foreach (AttributeClass a in relationship.Entity.Attributes)
                                    {
                                        if (a.SchemaName != "(Select All)")
                                            a.UpdateSelected = false;
                                    }
                                };

                                relationship.Entity.AnyAttributeUnSelectedEvent += delegate
                                {
                                    relationship.Entity.Attributes[0].UpdateSelected = false;
                                };
                            }

                            RaisePropertyChanged("SelectedManyToOneRelationship");
                            RaisePropertyChanged("ManyToOne_RelationshipAttributeList");
                        };

                        // Run an update of the UI
                        View.Dispatcher.BeginInvoke(updateui);

                    };


                    _dataProvider.RetrieveEntity(_selectedManyToOneRelationship.EntityLogicalName, false, RetrieveEntityCallback);
                }
            }
        }

        /// <summary>
        /// Null until a many-to-one relationship is selected and its entity has arrived.
        /// </summary>
        public ObservableCollection<AttributeClass> ManyToOne_RelationshipAttributeList
        {
            get
            {
                if (_selectedManyToOneRelationship != null)
                {
                    if (_selectedManyToOneRelationship.Entity != null)
                        return _selectedManyToOneRelationship.Entity.Attributes;
                    else
                        return null;
                }
                else
                    return null;
            }
            set
            {
                _selectedManyToOneRelationship.Entity.Attributes = value;
                RaisePropertyChanged("ManyToOne_RelationshipAttributeList");

            }
        }


        /// <summary>
        /// Same flow as SelectedOneToManyRelationship, for the many-to-many list.
        /// </summary>
        public RelationshipClass SelectedManyToManyRelationship
        {
            get
            {
                return _selectedManyToManyRelationship;
            }
            set
            {
                _selectedManyToManyRelationship = value;

                if (_selectedManyToManyRelationship != null)
                {

                    // The reply belongs to the relationship selected now, whatever is selected when it
                    // arrives.
                    RelationshipClass relationship = _selectedManyToManyRelationship;

                    // Callback function called with the result of the query
                    AsyncCallback RetrieveEntityCallback = delegate(System.IAsyncResult result)
                    {

                        // Action to update the UI
                        Action updateui = delegate
                        {


                            relationship.Entity = _dataProvider.RetrieveEntityAsyncCallback(result);
                            if (relationship.Entity != null)
                            {
                                relationship.Entity.AllAttributesSelectedEvent += delegate
                                {
                                    foreach (AttributeClass a in relationship.Entity.Attributes)
                                    {
                                        if (a.SchemaName != "(Select All)")
                                            a.UpdateSelected = true;
                                    }
                                };

                                relationship.Entity.AllAttributesUnSelectedEvent += delegate
                                {
                                    foreach (AttributeClass a in relationship.Entity.Attributes)
                                    {
                                        if (a.SchemaName != "(Select All)")
                                            a.UpdateSelected = false;
                                    }
                                };

                                relationship.Entity.AnyAttributeUnSelectedEvent += delegate
                                {
                                    relationship.Entity.Attributes[0].UpdateSelected = false;
                                };
                            }

                            RaisePropertyChanged("SelectedManyToManyRelationship");
                            RaisePropertyChanged("ManyToMany_RelationshipAttributeList");
                        };

                        // Run an update of the UI
                        View.Dispatcher.BeginInvoke(updateui);

                    };


                    _dataProvider.RetrieveEntity(_selectedManyToManyRelationship.EntityLogicalName, false, RetrieveEntityCallback);
                }
            }
        }

        /// <summary>
        /// Null until a many-to-many relationship is selected and its entity has arrived.
        /// </summary>
        public ObservableCollection<AttributeClass> ManyToMany_RelationshipAttributeList
        {
            get
            {
                if (_selectedManyToManyRelationship != null)
                {
                    if (_selectedManyToManyRelationship.Entity != null)
                        return _selectedManyToManyRelationship.Entity.Attributes;
                    else
                        return null;
                }
                else
                    return null;
            }
            set
            {
                _selectedManyToManyRelationship.Entity.Attributes = value;
                RaisePropertyChanged("ManyToMany_RelationshipAttributeList");

            }
        }


        /// <summary>
        /// Raises only on an actual change and does not rebuild the query; a new sort choice takes
        /// effect at the next Generate or Entity change.
        /// </summary>
        public AttributeClass SelectedSortBy1Attribute
        {
            get
            {
                return _selectedSortBy1Attribute;
            }
            set
            {
                if (_selectedSortBy1Attribute != value)
                {
                    _selectedSortBy1Attribute = value;
                    RaisePropertyChanged("SelectedSortBy1Attribute");

                }
            }
        }

        /// <summary>
        /// Same rule as SelectedSortBy1Attribute, for the second sort key.
        /// </summary>
        public AttributeClass SelectedSortBy2Attribute
        {
            get
            {
                return _selectedSortBy2Attribute;
            }
            set
            {
                if (_selectedSortBy2Attribute != value)
                {
                    _selectedSortBy2Attribute = value;
                    RaisePropertyChanged("SelectedSortBy2Attribute");

                }
            }
        }

        /// <summary>
        /// Like the sort attributes, a direction change waits for the next rebuild.
        /// </summary>
        public SortDirection SortBy1Direction
        {
            get
            {
                return _sortBy1Direction;
            }
            set
            {
                if (_sortBy1Direction != value)
                {
                    _sortBy1Direction = value;
                    RaisePropertyChanged("SortBy1Direction");
                }
            }
        }

        /// <summary>
        /// Same rule as SortBy1Direction.
        /// </summary>
        public SortDirection SortBy2Direction
        {
            get
            {
                return _sortBy2Direction;
            }
            set
            {
                if (_sortBy2Direction != value)
                {
                    _sortBy2Direction = value;
                    RaisePropertyChanged("SortBy2Direction");
                }
            }
        }

        #endregion

        /// <summary>
        /// On change it rewrites QueryLength and re-evaluates both length-dependent commands before
        /// notifying. The equality check means assigning the same text raises nothing.
        /// </summary>
        public string ODataQuery
        {
            get
            {
                return _ODataQuery;
            }
            set
            {
                if (_ODataQuery != value)
                {
                    _ODataQuery = value;
                    this.QueryLength = String.Format("Length: {0}/2048", _ODataQuery.Length);
                    ExecuteCommand.RaiseCanExecuteChanged();
                    OpenBrowserCommand.RaiseCanExecuteChanged();
                    RaisePropertyChanged("QueryLength");
                    RaisePropertyChanged("ODataQuery");
                }
            }
        }

        /// <summary>
        /// Set by GenerateCodeGeneratorScript from the with-variables build.
        /// </summary>
        public string ODataQueryWithVariables
        {
            get
            {
                return _ODataQueryWithVariables;
            }
            set
            {
                if (_ODataQueryWithVariables != value)
                {
                    _ODataQueryWithVariables = value;
                    RaisePropertyChanged("QueryLength");
                    RaisePropertyChanged("ODataQueryWithVariables");
                }
            }
        }

        public int? Top
        {
            get
            {
                return _top;
            }
            set
            {
                _top = value;
            }

        }

        public int? SkipNext
        {
            get
            {
                return _skipNext;
            }
            set
            {
                _skipNext = value;
            }
        }

        /// <summary>
        /// Query is turned into a Uri and sent as a GET. On-premise hosts use CreateGET, other
        /// hosts CreateGETFWithBrowserHttp. The callback moves all work to the dispatcher, so
        /// EndGetResponse runs there and a WebException from it is caught in the same block. The
        /// body or the error text is appended to ATOMResultXml.
        /// </summary>
        private void DownloadRawContentATOM(string ServiceURL, string Query)
        {
            this.RequestCreatorATOM = new AtomRequestCreator();
            // The query from GenerateODataQuery starts with the server URL, so this is normally an
            // absolute address.
            Uri RequestUri = new Uri(Query, UriKind.RelativeOrAbsolute);

            WebRequest GETRequest = null;

            if (ClientScript.IsOnPremise())
            {
                GETRequest = this.RequestCreatorATOM.CreateGET(RequestUri);
            }
            else
            {
                GETRequest = this.RequestCreatorATOM.CreateGETFWithBrowserHttp(RequestUri);
            }

            AsyncCallback respCallBackForAtom = delegate(System.IAsyncResult result)
            {
                Action UpdateUIForAtom = delegate
                {
                    try
                    {
                        WebResponse response = GETRequest.EndGetResponse(result);
                        StreamReader sr = new StreamReader(response.GetResponseStream());

                        this.ATOMResultXml.Append(sr.ReadToEnd());
                        response.Close();
                        this.ResultXml = "Successful";

                        RaisePropertyChanged("ResultXml");
                        RaisePropertyChanged("ATOMResultXml");
                    }
                    catch (WebException ex)
                    {
                        this.ATOMResultXml.Append(ex.Message + "\r\n");
                        this.ResultXml = "Unsuccessful";

                        RaisePropertyChanged("ResultXml");
                        RaisePropertyChanged("ATOMResultXml");
                    }
                    // Stop progress indicator
                    IsBusy = false;
                };
                View.Dispatcher.BeginInvoke(UpdateUIForAtom);
            };
            // The callback reaches GETRequest through its closure, so no async state is passed.
            GETRequest.BeginGetResponse(respCallBackForAtom, null);
        }

        /// <summary>
        /// Off-premise hosts get a message in JSONResultXml and no request. In that branch IsBusy
        /// is left for the ATOM callback to clear. On-premise, the flow matches the ATOM method,
        /// except that any Exception is caught rather than only WebException.
        /// </summary>
        private void DownloadRawContentJSON(string ServiceURL, string Query)
        {
            if (!ClientScript.IsOnPremise())
            {
                this.JSONResultXml.Append("The JSON execution test is not supported by this tool when hosted in an IFD or CRM Online environment.");

                RaisePropertyChanged("JSONResultXml");
            }
            else
            {
                this.RequestCreatorJSON = new JSONRequestCreator();
                Uri RequestUri = new Uri(Query, UriKind.RelativeOrAbsolute);

                WebRequest GETRequest = null;
                GETRequest = this.RequestCreatorJSON.CreateGET(RequestUri);

                AsyncCallback respCallBackForJson = delegate(System.IAsyncResult result)
                {
                    Action UpdateUIForJson = delegate
                    {
                        try
                        {
                            WebResponse response = GETRequest.EndGetResponse(result);
                            StreamReader sr = new StreamReader(response.GetResponseStream());

                            this.JSONResultXml.Append(sr.ReadToEnd());
                            response.Close();
                            this.ResultXml = "Successful";

                            RaisePropertyChanged("ResultXml");
                            RaisePropertyChanged("JSONResultXml");
                        }
                        catch (Exception ex)
                        {
                            this.JSONResultXml.Append(ex.Message + "\r\n");
                            this.ResultXml = "Unsuccessful";

                            RaisePropertyChanged("ResultXml");
                            RaisePropertyChanged("JSONResultXml");
                        }

                        IsBusy = false;
                    };

                    View.Dispatcher.BeginInvoke(UpdateUIForJson);
                };

                GETRequest.BeginGetResponse(respCallBackForJson, null);
            }
        }

        /// <summary>
        /// Execute passes the full ODataQuery, which already contains the server URL.
        /// </summary>
        public void ExecuteRESTServiceATOM(string Query)
        {
            DownloadRawContentATOM(ClientScript.GetServerUrl() + "xrmservices/2011/OrganizationData.svc", Query);
        }

        /// <summary>
        /// Same call shape as ExecuteRESTServiceATOM, for the JSON request.
        /// </summary>
        public void ExecuteRESTServiceJSON(string Query)
        {
            DownloadRawContentJSON(ClientScript.GetServerUrl() + "xrmservices/2011/OrganizationData.svc", Query);
        }


        /// <summary>
        /// SelectedEntity must be non-null; both callers check it. The path is "/" plus the set
        /// name, then the builder processes selects and expands, the two sort keys and the filters,
        /// all from the loaded Entity, e.g. "/AccountSet?" followed by the builder's output.
        /// </summary>
        private string BuildODataQuery()
        {
            ODataBuilder b = new ODataBuilder();
            string rval = "/" + SelectedEntity.SchemaNameSet;

            b.ProcessSelectAttributesAndExpands(Entity);
            b.ProcessOrderByAttributes(SelectedSortBy1Attribute, SortBy1Direction, SelectedSortBy2Attribute, SortBy2Direction);
            b.ProcessFilters(Entity);

            rval = rval + "?" + b.BuildQuery();

            return rval;
        }

        #region Build Query
        /// <summary>
        /// Clears the result status even when no entity is selected. Otherwise the query is the
        /// server URL, then the service path, then BuildODataQuery's "/AccountSet?..." part.
        /// </summary>
        private void GenerateODataQuery()
        {
            ResultXml = "";
            RaisePropertyChanged("ResultXml");

            if (SelectedEntity != null)
            {
                ODataQuery = String.Format("{0}{1}{2}", ClientScript.GetServerUrl(), "/xrmservices/2011/OrganizationData.svc", BuildODataQuery());
            }
        }
        #endregion

        #region Build Query With Variables
        /// <summary>
        /// Same steps as BuildODataQuery, except filters go through ProcessFiltersWithVariables,
        /// and no server prefix is added.
        /// </summary>
        private string BuildODataQueryWithVariables()
        {
            ODataBuilder b = new ODataBuilder();
            string rval = "/" + SelectedEntity.SchemaNameSet;

            b.ProcessSelectAttributesAndExpands(Entity);
            b.ProcessOrderByAttributes(SelectedSortBy1Attribute, SortBy1Direction, SelectedSortBy2Attribute, SortBy2Direction);
            b.ProcessFiltersWithVariables(Entity);

            rval = rval + "?" + b.BuildQuery();

            return rval;
        }
        #endregion

        #region Generate Code Generator Script
        /// <summary>
        /// The script is the function stub from BuildFunctionStub, a body that stores the
        /// with-variables query in a JavaScript string and calls ExecuteQuery, a closing brace and
        /// blank line, then the text from GetAJAXRESTScriptFunctionAsText. Lines end in CRLF. The
        /// notification is raised even without an entity, so the view shows the cleared text.
        /// </summary>
        private void GenerateCodeGeneratorScript()
        {
            //Clear out the string builder
            CodeGeneratorScript.Clear();

            if (SelectedEntity != null)
            {
                ODataQueryWithVariables = BuildODataQueryWithVariables();

                CodeGenerator c = new CodeGenerator();

                StringBuilder cgBuilder = new StringBuilder();

                cgBuilder.Append(c.BuildFunctionStub(Entity) + "{" + '\r' + '\n');

                // The query text is inserted between double quotes as it stands.
                cgBuilder.Append("var query = \"" + ODataQueryWithVariables + "\";" + '\r' + '\n');

                cgBuilder.Append("ExecuteQuery(query);" + '\r' + '\n');

                cgBuilder.Append("}" + '\r' + '\n' + '\r' + '\n');

                cgBuilder.Append(c.GetAJAXRESTScriptFunctionAsText());

                CodeGeneratorScript.Append(cgBuilder);

            }

            RaisePropertyChanged("CodeGeneratorScript");
        }
        #endregion

        #region Execute Methods
        //Build the ODataQuery and then the code script
        private void Generate(object commandArg)
        {
            // The query is rebuilt first so sort and filter changes made since the last rebuild
            // reach both outputs.
            GenerateODataQuery();
            GenerateCodeGeneratorScript();

        }

        /// <summary>
        /// Buffers are cleared before either request starts; both GETs then run at once, and each
        /// callback clears IsBusy on its own.
        /// </summary>
        private void Execute(object commandArg)
        {
            IsBusy = true;
            ATOMResultXml.Clear();
            JSONResultXml.Clear();
            ExecuteRESTServiceATOM(ODataQuery);
            ExecuteRESTServiceJSON(ODataQuery);
        }
        #endregion

        #region Browser Navigator Method
        private void OpenBrowserWithQuery(object commandArg)
        {
            // new Uri(string) needs an absolute address, which GenerateODataQuery supplies by
            // prefixing the server URL.
            HtmlPage.Window.Navigate(new Uri(ODataQuery), "_blank");
        }
        #endregion

        #region Filter Groups

        void AddGroupAND(object commandArg)
        {
            CreateFilterGroupFromSelectedFilters("AND");
        }

        void AddGroupOR(object commandArg)
        {
            CreateFilterGroupFromSelectedFilters("OR");
        }
        /// <summary>
        /// Groups the selected filters and moves them next to each other. Example: filters A, B, C,
        /// D with B and D selected: B becomes primary and D final, D is moved to just after B
        /// giving A, B, D, C, and the group B, D is appended to FilterGroups. With one or no filter
        /// selected nothing changes and selections stay.
        /// </summary>
        void CreateFilterGroupFromSelectedFilters(string GroupType)
        {
            List<FilterClass> _group = null;

            int SelectedCount = 0;

            foreach (FilterClass f in FiltersList)
            {
                if (f.IsSelected)
                    SelectedCount++;
            }
            if (SelectedCount > 1)
            {
                List<FilterClass> l = new List<FilterClass>();
                // The loop walks this copy because FiltersList is reordered inside it.
                l.AddRange(FiltersList);

                foreach (FilterClass f in l)
                {
                    if (f.IsSelected)
                    {
                        // Clearing the selection lets the next grouping start from a clean state.
                        f.IsSelected = false;

                        if (_group == null)
                        {
                            f.IsPrimaryGroupAttribute = true;
                            _group = new List<FilterClass>();
                        }
                        // True exactly for the last selected filter, since the group has not yet
                        // had it added.
                        if (SelectedCount == _group.Count + 1)
                        {
                            f.IsFinalGroupAttribute = true;
                        }

                        f.GroupLogicalOperator = GroupType;
                        _group.Add(f);

                        if (!f.IsPrimaryGroupAttribute)
                        {
                            // f is already added, so Count - 2 is the previous member, whose
                            // current position has to be looked up after earlier moves.
                            int index = this.FiltersList.IndexOf(_group[_group.Count - 2]);

                            if (this.FiltersList.IndexOf(f) != index + 1)
                            {
                                this.FiltersList.Remove(f);

                                this.FiltersList.Insert(index + 1, f);
                            }
                        }
                    }
                }
                // The group list is created on first use.
                if (_entity.FilterGroups == null)
                    _entity.FilterGroups = new List<List<FilterClass>>();

                _entity.FilterGroups.Add(_group);

                RaisePropertyChanged("FiltersList");
            }
        }
        #endregion

    }
}
