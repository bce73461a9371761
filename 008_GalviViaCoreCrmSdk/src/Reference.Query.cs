namespace GalviVia.Core.CrmSdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryBase", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.QueryExpression))]
    public partial class QueryBase : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryExpression", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class QueryExpression : GalviVia.Core.CrmSdk.QueryBase {
        
        private GalviVia.Core.CrmSdk.ColumnSet ColumnSetField;
        
        private GalviVia.Core.CrmSdk.FilterExpression CriteriaField;
        
        private string EntityNameField;
        
        private System.Collections.ObjectModel.ObservableCollection<GalviVia.Core.CrmSdk.LinkEntity> LinkEntitiesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GalviVia.Core.CrmSdk.ColumnSet ColumnSet {
            get {
                return this.ColumnSetField;
            }
            set {
                if ((object.ReferenceEquals(this.ColumnSetField, value) != true)) {
                    this.ColumnSetField = value;
                    this.RaisePropertyChanged("ColumnSet");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GalviVia.Core.CrmSdk.FilterExpression Criteria {
            get {
                return this.CriteriaField;
            }
            set {
                if ((object.ReferenceEquals(this.CriteriaField, value) != true)) {
                    this.CriteriaField = value;
                    this.RaisePropertyChanged("Criteria");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EntityName {
            get {
                return this.EntityNameField;
            }
            set {
                if ((object.ReferenceEquals(this.EntityNameField, value) != true)) {
                    this.EntityNameField = value;
                    this.RaisePropertyChanged("EntityName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<GalviVia.Core.CrmSdk.LinkEntity> LinkEntities {
            get {
                return this.LinkEntitiesField;
            }
            set {
                if ((object.ReferenceEquals(this.LinkEntitiesField, value) != true)) {
                    this.LinkEntitiesField = value;
                    this.RaisePropertyChanged("LinkEntities");
                }
            }
        }
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ColumnSet", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class ColumnSet : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool AllColumnsField;
        
        private System.Collections.ObjectModel.ObservableCollection<string> ColumnsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllColumns {
            get {
                return this.AllColumnsField;
            }
            set {
                if ((this.AllColumnsField.Equals(value) != true)) {
                    this.AllColumnsField = value;
                    this.RaisePropertyChanged("AllColumns");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<string> Columns {
            get {
                return this.ColumnsField;
            }
            set {
                if ((object.ReferenceEquals(this.ColumnsField, value) != true)) {
                    this.ColumnsField = value;
                    this.RaisePropertyChanged("Columns");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FilterExpression", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class FilterExpression : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.ObjectModel.ObservableCollection<GalviVia.Core.CrmSdk.ConditionExpression> ConditionsField;
        
        private GalviVia.Core.CrmSdk.LogicalOperator FilterOperatorField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<GalviVia.Core.CrmSdk.ConditionExpression> Conditions {
            get {
                return this.ConditionsField;
            }
            set {
                if ((object.ReferenceEquals(this.ConditionsField, value) != true)) {
                    this.ConditionsField = value;
                    this.RaisePropertyChanged("Conditions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GalviVia.Core.CrmSdk.LogicalOperator FilterOperator {
            get {
                return this.FilterOperatorField;
            }
            set {
                if ((this.FilterOperatorField.Equals(value) != true)) {
                    this.FilterOperatorField = value;
                    this.RaisePropertyChanged("FilterOperator");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConditionExpression", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class ConditionExpression : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string AttributeNameField;
        
        private GalviVia.Core.CrmSdk.ConditionOperator OperatorField;
        
        private System.Collections.ObjectModel.ObservableCollection<object> ValuesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AttributeName {
            get {
                return this.AttributeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AttributeNameField, value) != true)) {
                    this.AttributeNameField = value;
                    this.RaisePropertyChanged("AttributeName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GalviVia.Core.CrmSdk.ConditionOperator Operator {
            get {
                return this.OperatorField;
            }
            set {
                if ((this.OperatorField.Equals(value) != true)) {
                    this.OperatorField = value;
                    this.RaisePropertyChanged("Operator");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<object> Values {
            get {
                return this.ValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.ValuesField, value) != true)) {
                    this.ValuesField = value;
                    this.RaisePropertyChanged("Values");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LinkEntity", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class LinkEntity : object, System.ComponentModel.INotifyPropertyChanged {
        
        private GalviVia.Core.CrmSdk.JoinOperator JoinOperatorField;
        
        private GalviVia.Core.CrmSdk.FilterExpression LinkCriteriaField;
        
        private string LinkFromAttributeNameField;
        
        private string LinkFromEntityNameField;
        
        private string LinkToAttributeNameField;
        
        private string LinkToEntityNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GalviVia.Core.CrmSdk.JoinOperator JoinOperator {
            get {
                return this.JoinOperatorField;
            }
            set {
                if ((this.JoinOperatorField.Equals(value) != true)) {
                    this.JoinOperatorField = value;
                    this.RaisePropertyChanged("JoinOperator");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GalviVia.Core.CrmSdk.FilterExpression LinkCriteria {
            get {
                return this.LinkCriteriaField;
            }
            set {
                if ((object.ReferenceEquals(this.LinkCriteriaField, value) != true)) {
                    this.LinkCriteriaField = value;
                    this.RaisePropertyChanged("LinkCriteria");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LinkFromAttributeName {
            get {
                return this.LinkFromAttributeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LinkFromAttributeNameField, value) != true)) {
                    this.LinkFromAttributeNameField = value;
                    this.RaisePropertyChanged("LinkFromAttributeName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LinkFromEntityName {
            get {
                return this.LinkFromEntityNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LinkFromEntityNameField, value) != true)) {
                    this.LinkFromEntityNameField = value;
                    this.RaisePropertyChanged("LinkFromEntityName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LinkToAttributeName {
            get {
                return this.LinkToAttributeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LinkToAttributeNameField, value) != true)) {
                    this.LinkToAttributeNameField = value;
                    this.RaisePropertyChanged("LinkToAttributeName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LinkToEntityName {
            get {
                return this.LinkToEntityNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LinkToEntityNameField, value) != true)) {
                    this.LinkToEntityNameField = value;
                    this.RaisePropertyChanged("LinkToEntityName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
