/*
 * Loads one record type's metadata from CRM and exposes it as sorted lists for binding.
 * InitialiseView sends two asynchronous requests, one for attributes and one for relationships.
 * Each callback ends its request through EndRetrieveEntity, which takes the service from the async
 * state. It then sets its lists on the view's dispatcher, where the setters raise change
 * notifications. On success only the attribute callback clears IsBusy.
 */
using GalviVia.Core.CrmSdk;
using GalviVia.UI.Core.ViewModel;
using GalviVia.UI.Modules.MetadataBrowser.DataProviders;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace GalviVia.UI.Modules.MetadataBrowser.ViewModels
{
    /// <summary>
    /// Holds one record type's fields and its three kinds of relationships, each sorted by
    /// SchemaName, for the four grids of the entity view.
    /// </summary>
    public class EntityViewModel : ViewModelBase
    {
        /// <summary>
        /// Created in the constructor; both requests of InitialiseView go through it.
        /// </summary>
        private IDataProvider _dataProvider = null;

        /// <summary>
        /// OrderBy is deferred, so the sort runs again each time a binding enumerates this list.
        /// </summary>
        private IOrderedEnumerable<AttributeMetadata> _attributeList;

        public IOrderedEnumerable<AttributeMetadata> AttributeList
        {
            get { return _attributeList; }
            set
            {
                _attributeList = value;
                RaisePropertyChanged("AttributeList");
            }
        }

        /// <summary>
        /// Filled from ManyToOneRelationships, which uses the same metadata type as OneToManyList.
        /// </summary>
        private IOrderedEnumerable<OneToManyRelationshipMetadata> _manyToOneList;

        public IOrderedEnumerable<OneToManyRelationshipMetadata> ManyToOneList
        {
            get { return _manyToOneList; }
            set
            {
                _manyToOneList = value;
                RaisePropertyChanged("ManyToOneList");
            }
        }

        private IOrderedEnumerable<ManyToManyRelationshipMetadata> _manyToManyList;

        public IOrderedEnumerable<ManyToManyRelationshipMetadata> ManyToManyList
        {
            get { return _manyToManyList; }
            set
            {
                _manyToManyList = value;
                RaisePropertyChanged("ManyToManyList");
            }
        }

        private IOrderedEnumerable<OneToManyRelationshipMetadata> _oneToManyList;

        public IOrderedEnumerable<OneToManyRelationshipMetadata> OneToManyList
        {
            get { return _oneToManyList; }
            set
            {
                _oneToManyList = value;
                RaisePropertyChanged("OneToManyList");
            }
        }

        public EntityViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, IUnityContainer container) : base(regionManager, eventAggregator, container)
        {
            CloseViewCommand = new DelegateCommand<object>(CloseView, CanCloseView);

            _dataProvider = new CRMDataProvider();
        }

        private void CloseView(object commandArg)
        {
            CloseView();
        }

        private bool CanCloseView(object commandArg)
        {
            return true;
        }

        /// <summary>
        /// Names the view after the record type and starts both requests; each callback fills its
        /// lists through the view's dispatcher, so View must already be set.
        /// </summary>
        public void InitialiseView(string EntityName)
        {
            HeaderInfo = EntityName;
            // Set before either request, so the view stays busy until the attribute callback
            // clears it.
            IsBusy = true;

            // The bound properties are set only inside uiUpdate, which runs on the view's
            // dispatcher.
            _dataProvider.RetrieveEntityAttributes(EntityName, result =>
            {
                EntityMetadata data = EndRetrieveEntity(result);
                // On failure EndRetrieveEntity has already reported the error, so the lists keep
                // their old values.
                if (data == null) return;

                Action uiUpdate = () =>
                {
                    // When the reply has no attributes, the list becomes an empty ordered sequence
                    // rather than null.
                    AttributeList = (data.Attributes ?? new ObservableCollection<AttributeMetadata>()).OrderBy(q => q.SchemaName);
                    IsBusy = false;
                };

                View.Dispatcher.BeginInvoke(uiUpdate);
            });

            _dataProvider.RetrieveEntityRelationships(EntityName, result =>
            {
                EntityMetadata data = EndRetrieveEntity(result);
                if (data == null) return;

                Action uiUpdate = () =>
                {
                    // A null collection becomes an empty one, because OrderBy would throw on null.
                    // A record type with no many-to-many relationships therefore shows an empty
                    // grid.
                    ManyToOneList = (data.ManyToOneRelationships ?? new ObservableCollection<OneToManyRelationshipMetadata>()).OrderBy(q => q.SchemaName);
                    ManyToManyList = (data.ManyToManyRelationships ?? new ObservableCollection<ManyToManyRelationshipMetadata>()).OrderBy(q => q.SchemaName);
                    OneToManyList = (data.OneToManyRelationships ?? new ObservableCollection<OneToManyRelationshipMetadata>()).OrderBy(q => q.SchemaName);
                };

                // BeginInvoke queues the update without waiting, so the two callbacks may finish
                // in either order.
                View.Dispatcher.BeginInvoke(uiUpdate);
            });
        }

        /// <summary>
        /// The entity metadata of the reply; null when the request failed, after showing the error
        /// and leaving the busy state.
        /// </summary>
        private EntityMetadata EndRetrieveEntity(IAsyncResult result)
        {
            // The request was started with the service as its async state, which this cast
            // expects.
            IOrganizationService service = (IOrganizationService)result.AsyncState;
            try
            {
                // Any failure here, including a missing result or a reply of another type, is
                // caught below.
                return (EntityMetadata)service.EndExecute(result).Results[0].Value;
            }
            catch (Exception ex)
            {
                ShowServiceError("An error occurred while retrieving the entity. ", ex);
                return null;
            }
        }
    }
}
