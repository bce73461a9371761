using System;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using GalviVia.Core.CrmSdk;
using GalviVia.UI.Core.ViewModel;

namespace GalviVia.UI.Modules.ODataQueryDesigner.Model
{
    /// <summary>
    /// One filter row: the attribute, the operator and the value, the row's grouping marks, and the
    /// events EntityClass handles when the attribute is picked, the row is deleted or its group is
    /// undone.
    /// </summary>
    public class FilterClass : ViewModelBase
    {
        #region Events

        public event EventHandler FilterAttributeSelectedEvent;
        public event EventHandler DeleteFilterEvent;
        public event EventHandler UnGroupFiltersEvent;

        #endregion

        #region Attributes

        private static readonly string[] EQUALITY = { "Equals", "Does Not Equal" };
        private static readonly string[] TEXT = { "Contains", "Does Not Contain", "Begins With", "Does Not Begin With", "Ends With", "Does Not End With" };
        private static readonly string[] RANGE = { "Is Greater Than", "Is Greater That or Equal To", "Is Less Than", "Is Less Than or Equal To" };
        private static readonly string[] DATE = { "On Or After", "On Or Before" };
        private static readonly string[] DATA = { "Contains Data", "Does Not Contain Data" };

        private AttributeClass _selectedAttribute;
        private string[] _filterOperators = new string[0];
        private string _filterOperator;
        private string _value;
        private bool _isSelected;
        private bool _isPrimaryGroupAttribute;
        private bool _isFinalGroupAttribute;
        private string _groupLogicalOperator;

        #endregion

        #region Constructors

        public FilterClass()
        {
            DeleteFilterCommand = new DelegateCommand<object>(o => DeleteFilterEvent?.Invoke(this, null), o => true);
            // Only the first row of a group undoes it, as EntityClass matches a group by that row.
            UnGroupFiltersCommand = new DelegateCommand<object>(o => UnGroupFiltersEvent?.Invoke(this, null), o => IsPrimaryGroupAttribute);
        }

        #endregion

        #region Properties

        public DelegateCommand<object> DeleteFilterCommand { get; private set; }
        public DelegateCommand<object> UnGroupFiltersCommand { get; private set; }

        public AttributeClass[] Attributes { get; set; }

        /// <summary>
        /// Picking an attribute offers the operators that its type takes and tells EntityClass,
        /// which adds a new empty row after the last one.
        /// </summary>
        public AttributeClass SelectedAttribute
        {
            get { return _selectedAttribute; }
            set
            {
                _selectedAttribute = value;
                RaisePropertyChanged("SelectedAttribute");

                FilterOperators = OperatorsFor(value == null ? null : value.AttributeType);
                if (!FilterOperators.Contains(FilterOperator))
                    FilterOperator = null;

                if (value != null)
                    FilterAttributeSelectedEvent?.Invoke(this, null);
            }
        }

        public string[] FilterOperators
        {
            get { return _filterOperators; }
            private set { _filterOperators = value; RaisePropertyChanged("FilterOperators"); }
        }

        public string FilterOperator
        {
            get { return _filterOperator; }
            set { _filterOperator = value; RaisePropertyChanged("FilterOperator"); }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; RaisePropertyChanged("Value"); }
        }

        /// <summary>
        /// Marks the row for the next AND or OR group.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; RaisePropertyChanged("IsSelected"); }
        }

        public bool IsPrimaryGroupAttribute
        {
            get { return _isPrimaryGroupAttribute; }
            set
            {
                _isPrimaryGroupAttribute = value;
                RaisePropertyChanged("IsPrimaryGroupAttribute");
                UnGroupFiltersCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsFinalGroupAttribute
        {
            get { return _isFinalGroupAttribute; }
            set { _isFinalGroupAttribute = value; RaisePropertyChanged("IsFinalGroupAttribute"); }
        }

        /// <summary>
        /// "AND" or "OR" while the row is in a group, otherwise null.
        /// </summary>
        public string GroupLogicalOperator
        {
            get { return _groupLogicalOperator; }
            set { _groupLogicalOperator = value; RaisePropertyChanged("GroupLogicalOperator"); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Text takes the text operators, numbers the ranges, dates on or after/before; every type
        /// takes equality and the data tests.
        /// </summary>
        private static string[] OperatorsFor(AttributeTypeCode? type)
        {
            if (type == null)
                return new string[0];

            switch (type.Value)
            {
                case AttributeTypeCode.String:
                case AttributeTypeCode.Memo:
                    return EQUALITY.Concat(TEXT).Concat(DATA).ToArray();
                case AttributeTypeCode.Integer:
                case AttributeTypeCode.BigInt:
                case AttributeTypeCode.Decimal:
                case AttributeTypeCode.Double:
                case AttributeTypeCode.Money:
                    return EQUALITY.Concat(RANGE).Concat(DATA).ToArray();
                case AttributeTypeCode.DateTime:
                    return EQUALITY.Concat(DATE).Concat(DATA).ToArray();
                default:
                    return EQUALITY.Concat(DATA).ToArray();
            }
        }

        #endregion
    }
}
