namespace GalviVia.Core.CrmSdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="KeyValuePairOf{0}{1}", Namespace="http://schemas.datacontract.org/2004/07/System.Collections.Generic")]
    public partial struct KeyValuePair<TKey, TValue> {
        
        private TKey keyField;
        
        private TValue valueField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="key", IsRequired=true)]
        public TKey Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="value", IsRequired=true)]
        public TValue Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="AttributeCollection", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts", ItemName="KeyValuePairOfstringanyType")]
    public partial class AttributeCollection : System.Collections.ObjectModel.ObservableCollection<GalviVia.Core.CrmSdk.KeyValuePair<string, object>> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ParameterCollection", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts", ItemName="KeyValuePairOfstringanyType")]
    public partial class ParameterCollection : System.Collections.ObjectModel.ObservableCollection<GalviVia.Core.CrmSdk.KeyValuePair<string, object>> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Entity", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class Entity : object, System.ComponentModel.INotifyPropertyChanged {
        
        private GalviVia.Core.CrmSdk.AttributeCollection AttributesField;
        
        private System.Guid IdField;
        
        private string LogicalNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GalviVia.Core.CrmSdk.AttributeCollection Attributes {
            get {
                return this.AttributesField;
            }
            set {
                if ((object.ReferenceEquals(this.AttributesField, value) != true)) {
                    this.AttributesField = value;
                    this.RaisePropertyChanged("Attributes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LogicalName {
            get {
                return this.LogicalNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LogicalNameField, value) != true)) {
                    this.LogicalNameField = value;
                    this.RaisePropertyChanged("LogicalName");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityCollection", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class EntityCollection : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.ObjectModel.ObservableCollection<GalviVia.Core.CrmSdk.Entity> EntitiesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<GalviVia.Core.CrmSdk.Entity> Entities {
            get {
                return this.EntitiesField;
            }
            set {
                if ((object.ReferenceEquals(this.EntitiesField, value) != true)) {
                    this.EntitiesField = value;
                    this.RaisePropertyChanged("Entities");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityReference", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class EntityReference : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Guid IdField;
        
        private string NameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="OptionSetValue", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class OptionSetValue : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int ValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Value {
            get {
                return this.ValueField;
            }
            set {
                if ((this.ValueField.Equals(value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="OrganizationRequest", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class OrganizationRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private GalviVia.Core.CrmSdk.ParameterCollection ParametersField;
        
        private string RequestNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GalviVia.Core.CrmSdk.ParameterCollection Parameters {
            get {
                return this.ParametersField;
            }
            set {
                if ((object.ReferenceEquals(this.ParametersField, value) != true)) {
                    this.ParametersField = value;
                    this.RaisePropertyChanged("Parameters");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestName {
            get {
                return this.RequestNameField;
            }
            set {
                if ((object.ReferenceEquals(this.RequestNameField, value) != true)) {
                    this.RequestNameField = value;
                    this.RaisePropertyChanged("RequestName");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="OrganizationResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.RetrieveAllEntitiesResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.RetrieveEntityResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.RetrieveAttributeResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.PublishXmlResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.ImportSolutionResponse))]
    public partial class OrganizationResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private GalviVia.Core.CrmSdk.ParameterCollection ResultsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GalviVia.Core.CrmSdk.ParameterCollection Results {
            get {
                return this.ResultsField;
            }
            set {
                if ((object.ReferenceEquals(this.ResultsField, value) != true)) {
                    this.ResultsField = value;
                    this.RaisePropertyChanged("Results");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="RetrieveAllEntitiesResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class RetrieveAllEntitiesResponse : GalviVia.Core.CrmSdk.OrganizationResponse {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RetrieveEntityResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class RetrieveEntityResponse : GalviVia.Core.CrmSdk.OrganizationResponse {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RetrieveAttributeResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class RetrieveAttributeResponse : GalviVia.Core.CrmSdk.OrganizationResponse {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PublishXmlResponse", Namespace="http://schemas.microsoft.com/crm/2011/Contracts")]
    public partial class PublishXmlResponse : GalviVia.Core.CrmSdk.OrganizationResponse {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImportSolutionResponse", Namespace="http://schemas.microsoft.com/crm/2011/Contracts")]
    public partial class ImportSolutionResponse : GalviVia.Core.CrmSdk.OrganizationResponse {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrganizationServiceFault", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class OrganizationServiceFault : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="Label", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class Label : object, System.ComponentModel.INotifyPropertyChanged {
        
        private GalviVia.Core.CrmSdk.LocalizedLabel UserLocalizedLabelField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GalviVia.Core.CrmSdk.LocalizedLabel UserLocalizedLabel {
            get {
                return this.UserLocalizedLabelField;
            }
            set {
                if ((object.ReferenceEquals(this.UserLocalizedLabelField, value) != true)) {
                    this.UserLocalizedLabelField = value;
                    this.RaisePropertyChanged("UserLocalizedLabel");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="LocalizedLabel", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class LocalizedLabel : GalviVia.Core.CrmSdk.MetadataBase {
        
        private string LabelField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Label {
            get {
                return this.LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.LabelField, value) != true)) {
                    this.LabelField = value;
                    this.RaisePropertyChanged("Label");
                }
            }
        }
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuditDetail", Namespace="http://schemas.microsoft.com/crm/2011/Contracts")]
    public partial class AuditDetail : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogicalOperator", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public enum LogicalOperator : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        And = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Or = 1,
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="JoinOperator", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public enum JoinOperator : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Inner = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LeftOuter = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Natural = 2,
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConditionOperator", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public enum ConditionOperator : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Equal = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotEqual = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GreaterThan = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LessThan = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GreaterEqual = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LessEqual = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Like = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotLike = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        In = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotIn = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Between = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotBetween = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Null = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotNull = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Yesterday = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Today = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tomorrow = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Last7Days = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Next7Days = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LastWeek = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ThisWeek = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NextWeek = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LastMonth = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ThisMonth = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NextMonth = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        On = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnOrBefore = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnOrAfter = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LastYear = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ThisYear = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NextYear = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LastXHours = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NextXHours = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LastXDays = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NextXDays = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LastXWeeks = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NextXWeeks = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LastXMonths = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NextXMonths = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LastXYears = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NextXYears = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EqualUserId = 41,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotEqualUserId = 42,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EqualBusinessId = 43,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotEqualBusinessId = 44,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ChildOf = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mask = 46,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotMask = 47,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MasksSelect = 48,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Contains = 49,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoesNotContain = 50,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EqualUserLanguage = 51,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotOn = 52,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OlderThanXMonths = 53,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BeginsWith = 54,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoesNotBeginWith = 55,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EndsWith = 56,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoesNotEndWith = 57,
        
    }
}
