/*
 * Holds one entity's bindable query-designer state: its names, its attribute lists, its filter
 * rows, its filter groups and its three relationship collections. Both constructors create every
 * collection and then call InitialiseEvents. InitialiseEvents watches Attributes and Filters so
 * that each item added later has its events routed to this entity's handlers. Attribute events
 * toggle IsSelectAllAttributes and re-raise entity-level events. Filter events append a new filter
 * row, delete a row, or dissolve a group in FilterGroups. FilterGroups is not created here and
 * must be assigned before UngroupFilters runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using GalviVia.Core;
using GalviVia.UI.Core.ViewModel;

namespace GalviVia.UI.Modules.ODataQueryDesigner.Model
{
    public class EntityClass : ViewModelBase
    {
        /// <summary>
        /// Changed only through IsSelectAllAttributes, whose setter raises the change notification.
        /// </summary>
        private bool _isSelectAllAttributes;
        private ObservableCollection<AttributeClass> _attributes;
        private ObservableCollection<AttributeClass> _sortByAttributes;
        private ObservableCollection<AttributeClass> _filterAttributes;
        private ObservableCollection<RelationshipClass> _relationships_OneToMany;
        private ObservableCollection<RelationshipClass> _relationships_ManyToOne;
        private ObservableCollection<RelationshipClass> _relationships_ManyToMany;
        private ObservableCollection<FilterClass> _filters;

        /// <summary>
        /// These events are invoked directly, without null checks, so subscribers must be attached
        /// before any attribute raises its selection events.
        /// </summary>
        public event EventHandler AllAttributesSelectedEvent;
        public event EventHandler AllAttributesUnSelectedEvent;
        public event EventHandler AnyAttributeUnSelectedEvent;

        string _schemaNameSet;
        string _logicalName;

        /// <summary>
        /// Each inner list is one group, and UngroupFilters identifies a group by its first
        /// element. Neither constructor assigns this field, so it stays null until set.
        /// </summary>
        List<List<FilterClass>> _filterGroups;
        
        /// <summary>
        /// The collections must exist before InitialiseEvents runs, because it subscribes to
        /// _attributes and _filters directly and would throw on null fields.
        /// </summary>
        public EntityClass()
        {
            Attributes = new ObservableCollection<AttributeClass>();
            SortByAttributes = new ObservableCollection<AttributeClass>();
            FilterAttributes = new ObservableCollection<AttributeClass>();
            Filters = new ObservableCollection<FilterClass>();
            Relationships_OneToMany = new ObservableCollection<RelationshipClass>();
            Relationships_ManyToOne = new ObservableCollection<RelationshipClass>();
            Relationships_ManyToMany = new ObservableCollection<RelationshipClass>();

            InitialiseEvents();
        }

        public EntityClass(string SchemaNameSet, string LogicalName)
        {
            this.SchemaNameSet = SchemaNameSet;
            this.LogicalName = LogicalName;

            Attributes = new ObservableCollection<AttributeClass>();
            SortByAttributes = new ObservableCollection<AttributeClass>();
            FilterAttributes = new ObservableCollection<AttributeClass>();
            Filters = new ObservableCollection<FilterClass>();
            Relationships_OneToMany = new ObservableCollection<RelationshipClass>();
            Relationships_ManyToOne = new ObservableCollection<RelationshipClass>();
            Relationships_ManyToMany = new ObservableCollection<RelationshipClass>();

            InitialiseEvents();
        }

        public string SchemaNameSet
        {
            get { return _schemaNameSet; }
            set 
            {
                    _schemaNameSet = value;
            }
        }

        public string LogicalName
        {
            get { return _logicalName; }
            set 
            {
                    _logicalName = value;
            }
        }

        public List<List<FilterClass>> FilterGroups
        {
            get { return _filterGroups; }
            set 
            {
                    _filterGroups = value;
            }
        }

        /// <summary>
        /// Subscriptions are made on the collection instances present at this moment. Only items
        /// added afterwards are wired, and removed items are never unsubscribed.
        /// </summary>
        void InitialiseEvents()
        {
            _attributes.CollectionChanged += (o, a) =>
            {
                NotifyCollectionChangedEventArgs ne = (NotifyCollectionChangedEventArgs)a;

                if (ne.Action == NotifyCollectionChangedAction.Add)
                {
                    // ObservableCollection.Add reports one item per event, so reading NewItems[0]
                    // covers each single Add.
                    AttributeClass attr = (AttributeClass)ne.NewItems[0];

                    attr.IsAnyUnSelectedEvent += new EventHandler(UnSelectAnyAttribute);
                    attr.IsSelectAllEvent += new EventHandler(SelectAllAttributes);
                    // Both the select-all and unselect-all events go to SelectAllAttributes, which
                    // decides the direction from the current IsSelectAllAttributes state.
                    attr.IsUnSelectAllEvent += new EventHandler(SelectAllAttributes);
                }
            };

            _filters.CollectionChanged += (o, a) =>
            {
                NotifyCollectionChangedEventArgs ne = (NotifyCollectionChangedEventArgs)a;

                if (ne.Action == NotifyCollectionChangedAction.Add)
                {
                    FilterClass filter = (FilterClass)ne.NewItems[0];

                    filter.FilterAttributeSelectedEvent += new EventHandler(FilterAttributeSelected);
                    filter.DeleteFilterEvent += new EventHandler(DeleteFilterRow);
                    filter.UnGroupFiltersEvent += new EventHandler(UngroupFilters);
                }
            };
        }

        /// <summary>
        /// Adds a fresh filter row only when three things hold: the row that raised the event is
        /// the last one, filter attributes exist, and fewer than six rows exist. With 5 rows,
        /// choosing an attribute on row 5 adds row 6. With 6 rows, or on an earlier row, nothing is
        /// added, so the list stops growing at six.
        /// </summary>
        public void FilterAttributeSelected(object source, EventArgs args)
        {
            if (source != null)
            {
                FilterClass filter = (FilterClass)source;

                if (_filterAttributes.Count > 0 && Filters.Count <6 && filter == _filters[_filters.Count - 1])
                {
                    FilterClass newFilter = new FilterClass();
                    // The new row gets its own array snapshot of FilterAttributes, so later
                    // changes to that collection do not reach existing rows.
                    newFilter.Attributes = new AttributeClass[_filterAttributes.Count];
                    _filterAttributes.CopyTo(newFilter.Attributes, 0);     
                    
                    Filters.Add(newFilter);
                    RaisePropertyChanged("Filters");
                }
            }
        }

        public void DeleteFilterRow(object source, EventArgs args)
        {
            if (source != null)
            {
                FilterClass filter = (FilterClass)source;

                // Removing a filter that is not in the list changes nothing, but the notification
                // below is still raised.
                Filters.Remove(filter);
                RaisePropertyChanged("Filters");
            }
        }

        /// <summary>
        /// Looks for the group whose first filter is the source. It clears the grouping flags and
        /// operator on every member, then drops the group. A source that does not start any group
        /// leaves everything unchanged. An empty inner list makes group[0] throw.
        /// </summary>
        public void UngroupFilters(object source, EventArgs args)
        {
            if (source != null)
            {
                FilterClass filter = (FilterClass)source;

                List<FilterClass> itemToRemove = null;

                foreach (List<FilterClass> group in FilterGroups)
                {
                    if (group[0] == filter)
                    {
                        foreach (FilterClass val in group)
                        {
                            val.IsPrimaryGroupAttribute = false;
                            val.IsFinalGroupAttribute = false;
                            val.GroupLogicalOperator = null;
                        }

                        itemToRemove = group;
                        break;
                    }
                }

                // The removal happens after the loop, because changing FilterGroups while
                // enumerating it would throw InvalidOperationException.
                if (itemToRemove != null)
                {
                    FilterGroups.Remove(itemToRemove);
                    RaisePropertyChanged("Filters");
                }
            }
        }

        /// <summary>
        /// Acts only while select-all is on. It turns select-all off and tells listeners that some
        /// attribute was deselected. When select-all is already off, nothing happens.
        /// </summary>
        public void UnSelectAnyAttribute(object source, EventArgs args)
        {
            if (IsSelectAllAttributes)
            {
                IsSelectAllAttributes = false;

                AnyAttributeUnSelectedEvent(this, null);
            }
        }

        /// <summary>
        /// Toggles the flag. False becomes true and raises AllAttributesSelectedEvent, while true
        /// becomes false and raises AllAttributesUnSelectedEvent.
        /// </summary>
        public void SelectAllAttributes(object source, EventArgs args)
        {
            if (!IsSelectAllAttributes)
            {
                IsSelectAllAttributes = true;

                AllAttributesSelectedEvent(this, null);
            }
            else
            {
                IsSelectAllAttributes = false;

                AllAttributesUnSelectedEvent(this, null);
            }
        }

        public bool IsSelectAllAttributes
        {
            get { return _isSelectAllAttributes; }
            set
            {
                // The equality guard avoids raising a notification when the value does not change.
                if (_isSelectAllAttributes != value)
                {
                    _isSelectAllAttributes = value;

                    RaisePropertyChanged("IsSelectAllAttributes");
                }
            }
        }

        /// <summary>
        /// Assigning a new collection does not move the CollectionChanged subscription made in
        /// InitialiseEvents, so items added to the replacement are not wired to this entity's
        /// handlers.
        /// </summary>
        public ObservableCollection<AttributeClass> Attributes
        {
            get { return _attributes; }
            set 
            {
                if (_attributes != value)
                {
                    _attributes = value;

                    RaisePropertyChanged("Attributes");
                }
            }
        }

        public ObservableCollection<AttributeClass> SortByAttributes
        {
            get { return _sortByAttributes; }
            set 
            {
                if (_sortByAttributes != value)
                {
                    _sortByAttributes = value;
                    
                    RaisePropertyChanged("SortByAttributes");
                }
            }
        }

        public ObservableCollection<AttributeClass> FilterAttributes
        {
            get { return _filterAttributes; }
            set
            {
                if (_filterAttributes != value)
                {
                    _filterAttributes = value;

                    RaisePropertyChanged("FilterAttributes");
                }
            }
        }

        /// <summary>
        /// Same as Attributes: a replacement collection is not watched, so its new rows do not
        /// trigger FilterAttributeSelected, DeleteFilterRow or UngroupFilters.
        /// </summary>
        public ObservableCollection<FilterClass> Filters
        {
            get { return _filters; }
            set
            {
                if (_filters != value)
                {
                    _filters = value;

                    RaisePropertyChanged("Filters");
                }
            }
        }

        public ObservableCollection<RelationshipClass> Relationships_OneToMany
        {
            get { return _relationships_OneToMany; }
            set
            {
                if (_relationships_OneToMany != value)
                {
                    _relationships_OneToMany = value;

                    RaisePropertyChanged("Relationships_OneToMany");
                }
            }
        }

        public ObservableCollection<RelationshipClass> Relationships_ManyToOne
        {
            get { return _relationships_ManyToOne; }
            set
            {
                if (_relationships_ManyToOne != value)
                {
                    _relationships_ManyToOne = value;

                    RaisePropertyChanged("Relationships_ManyToOne");
                }
            }
        }

        public ObservableCollection<RelationshipClass> Relationships_ManyToMany
        {
            get { return _relationships_ManyToMany; }
            set
            {
                if (_relationships_ManyToMany != value)
                {
                    _relationships_ManyToMany = value;

                    RaisePropertyChanged("Relationships_ManyToMany");
                }
            }
        }
    }
}
