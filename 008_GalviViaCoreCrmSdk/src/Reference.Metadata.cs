namespace GalviVia.Core.CrmSdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MetadataBase", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.EntityMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.AttributeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.RelationshipMetadataBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.LocalizedLabel))]
    public partial class MetadataBase : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<System.Guid> MetadataIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> MetadataId {
            get {
                return this.MetadataIdField;
            }
            set {
                if ((this.MetadataIdField.Equals(value) != true)) {
                    this.MetadataIdField = value;
                    this.RaisePropertyChanged("MetadataId");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public partial class EntityMetadata : GalviVia.Core.CrmSdk.MetadataBase {
        
        private System.Collections.ObjectModel.ObservableCollection<GalviVia.Core.CrmSdk.AttributeMetadata> AttributesField;
        
        private string LogicalNameField;
        
        private System.Collections.ObjectModel.ObservableCollection<GalviVia.Core.CrmSdk.ManyToManyRelationshipMetadata> ManyToManyRelationshipsField;
        
        private System.Collections.ObjectModel.ObservableCollection<GalviVia.Core.CrmSdk.OneToManyRelationshipMetadata> ManyToOneRelationshipsField;
        
        private System.Nullable<int> ObjectTypeCodeField;
        
        private System.Collections.ObjectModel.ObservableCollection<GalviVia.Core.CrmSdk.OneToManyRelationshipMetadata> OneToManyRelationshipsField;
        
        private string SchemaNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<GalviVia.Core.CrmSdk.AttributeMetadata> Attributes {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<GalviVia.Core.CrmSdk.ManyToManyRelationshipMetadata> ManyToManyRelationships {
            get {
                return this.ManyToManyRelationshipsField;
            }
            set {
                if ((object.ReferenceEquals(this.ManyToManyRelationshipsField, value) != true)) {
                    this.ManyToManyRelationshipsField = value;
                    this.RaisePropertyChanged("ManyToManyRelationships");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<GalviVia.Core.CrmSdk.OneToManyRelationshipMetadata> ManyToOneRelationships {
            get {
                return this.ManyToOneRelationshipsField;
            }
            set {
                if ((object.ReferenceEquals(this.ManyToOneRelationshipsField, value) != true)) {
                    this.ManyToOneRelationshipsField = value;
                    this.RaisePropertyChanged("ManyToOneRelationships");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ObjectTypeCode {
            get {
                return this.ObjectTypeCodeField;
            }
            set {
                if ((this.ObjectTypeCodeField.Equals(value) != true)) {
                    this.ObjectTypeCodeField = value;
                    this.RaisePropertyChanged("ObjectTypeCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<GalviVia.Core.CrmSdk.OneToManyRelationshipMetadata> OneToManyRelationships {
            get {
                return this.OneToManyRelationshipsField;
            }
            set {
                if ((object.ReferenceEquals(this.OneToManyRelationshipsField, value) != true)) {
                    this.OneToManyRelationshipsField = value;
                    this.RaisePropertyChanged("OneToManyRelationships");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SchemaName {
            get {
                return this.SchemaNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SchemaNameField, value) != true)) {
                    this.SchemaNameField = value;
                    this.RaisePropertyChanged("SchemaName");
                }
            }
        }
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AttributeMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.BooleanAttributeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.DateTimeAttributeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.DecimalAttributeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.DoubleAttributeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.IntegerAttributeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.BigIntAttributeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.LookupAttributeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.MemoAttributeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.MoneyAttributeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.StringAttributeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.ManagedPropertyAttributeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.EnumAttributeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.PicklistAttributeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.StateAttributeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.StatusAttributeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.EntityNameAttributeMetadata))]
    public partial class AttributeMetadata : GalviVia.Core.CrmSdk.MetadataBase {
        
        private string AttributeOfField;
        
        private System.Nullable<GalviVia.Core.CrmSdk.AttributeTypeCode> AttributeTypeField;
        
        private GalviVia.Core.CrmSdk.Label DisplayNameField;
        
        private string EntityLogicalNameField;
        
        private string LogicalNameField;
        
        private string SchemaNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AttributeOf {
            get {
                return this.AttributeOfField;
            }
            set {
                if ((object.ReferenceEquals(this.AttributeOfField, value) != true)) {
                    this.AttributeOfField = value;
                    this.RaisePropertyChanged("AttributeOf");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<GalviVia.Core.CrmSdk.AttributeTypeCode> AttributeType {
            get {
                return this.AttributeTypeField;
            }
            set {
                if ((this.AttributeTypeField.Equals(value) != true)) {
                    this.AttributeTypeField = value;
                    this.RaisePropertyChanged("AttributeType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GalviVia.Core.CrmSdk.Label DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayNameField, value) != true)) {
                    this.DisplayNameField = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EntityLogicalName {
            get {
                return this.EntityLogicalNameField;
            }
            set {
                if ((object.ReferenceEquals(this.EntityLogicalNameField, value) != true)) {
                    this.EntityLogicalNameField = value;
                    this.RaisePropertyChanged("EntityLogicalName");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SchemaName {
            get {
                return this.SchemaNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SchemaNameField, value) != true)) {
                    this.SchemaNameField = value;
                    this.RaisePropertyChanged("SchemaName");
                }
            }
        }
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BooleanAttributeMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public partial class BooleanAttributeMetadata : GalviVia.Core.CrmSdk.AttributeMetadata {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DateTimeAttributeMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public partial class DateTimeAttributeMetadata : GalviVia.Core.CrmSdk.AttributeMetadata {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DecimalAttributeMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public partial class DecimalAttributeMetadata : GalviVia.Core.CrmSdk.AttributeMetadata {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DoubleAttributeMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public partial class DoubleAttributeMetadata : GalviVia.Core.CrmSdk.AttributeMetadata {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IntegerAttributeMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public partial class IntegerAttributeMetadata : GalviVia.Core.CrmSdk.AttributeMetadata {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BigIntAttributeMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public partial class BigIntAttributeMetadata : GalviVia.Core.CrmSdk.AttributeMetadata {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LookupAttributeMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public partial class LookupAttributeMetadata : GalviVia.Core.CrmSdk.AttributeMetadata {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MemoAttributeMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public partial class MemoAttributeMetadata : GalviVia.Core.CrmSdk.AttributeMetadata {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MoneyAttributeMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public partial class MoneyAttributeMetadata : GalviVia.Core.CrmSdk.AttributeMetadata {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StringAttributeMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public partial class StringAttributeMetadata : GalviVia.Core.CrmSdk.AttributeMetadata {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ManagedPropertyAttributeMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public partial class ManagedPropertyAttributeMetadata : GalviVia.Core.CrmSdk.AttributeMetadata {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EnumAttributeMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public partial class EnumAttributeMetadata : GalviVia.Core.CrmSdk.AttributeMetadata {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PicklistAttributeMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public partial class PicklistAttributeMetadata : GalviVia.Core.CrmSdk.EnumAttributeMetadata {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StateAttributeMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public partial class StateAttributeMetadata : GalviVia.Core.CrmSdk.EnumAttributeMetadata {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StatusAttributeMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public partial class StatusAttributeMetadata : GalviVia.Core.CrmSdk.EnumAttributeMetadata {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityNameAttributeMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public partial class EntityNameAttributeMetadata : GalviVia.Core.CrmSdk.EnumAttributeMetadata {
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RelationshipMetadataBase", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.OneToManyRelationshipMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.ManyToManyRelationshipMetadata))]
    public partial class RelationshipMetadataBase : GalviVia.Core.CrmSdk.MetadataBase {
        
        private System.Nullable<bool> IsValidForAdvancedFindField;
        
        private string SchemaNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsValidForAdvancedFind {
            get {
                return this.IsValidForAdvancedFindField;
            }
            set {
                if ((this.IsValidForAdvancedFindField.Equals(value) != true)) {
                    this.IsValidForAdvancedFindField = value;
                    this.RaisePropertyChanged("IsValidForAdvancedFind");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SchemaName {
            get {
                return this.SchemaNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SchemaNameField, value) != true)) {
                    this.SchemaNameField = value;
                    this.RaisePropertyChanged("SchemaName");
                }
            }
        }
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OneToManyRelationshipMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public partial class OneToManyRelationshipMetadata : GalviVia.Core.CrmSdk.RelationshipMetadataBase {
        
        private string ReferencedEntityField;
        
        private string ReferencingAttributeField;
        
        private string ReferencingEntityField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReferencedEntity {
            get {
                return this.ReferencedEntityField;
            }
            set {
                if ((object.ReferenceEquals(this.ReferencedEntityField, value) != true)) {
                    this.ReferencedEntityField = value;
                    this.RaisePropertyChanged("ReferencedEntity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReferencingAttribute {
            get {
                return this.ReferencingAttributeField;
            }
            set {
                if ((object.ReferenceEquals(this.ReferencingAttributeField, value) != true)) {
                    this.ReferencingAttributeField = value;
                    this.RaisePropertyChanged("ReferencingAttribute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReferencingEntity {
            get {
                return this.ReferencingEntityField;
            }
            set {
                if ((object.ReferenceEquals(this.ReferencingEntityField, value) != true)) {
                    this.ReferencingEntityField = value;
                    this.RaisePropertyChanged("ReferencingEntity");
                }
            }
        }
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ManyToManyRelationshipMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public partial class ManyToManyRelationshipMetadata : GalviVia.Core.CrmSdk.RelationshipMetadataBase {
        
        private string Entity1LogicalNameField;
        
        private string Entity2LogicalNameField;
        
        private string IntersectEntityNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Entity1LogicalName {
            get {
                return this.Entity1LogicalNameField;
            }
            set {
                if ((object.ReferenceEquals(this.Entity1LogicalNameField, value) != true)) {
                    this.Entity1LogicalNameField = value;
                    this.RaisePropertyChanged("Entity1LogicalName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Entity2LogicalName {
            get {
                return this.Entity2LogicalNameField;
            }
            set {
                if ((object.ReferenceEquals(this.Entity2LogicalNameField, value) != true)) {
                    this.Entity2LogicalNameField = value;
                    this.RaisePropertyChanged("Entity2LogicalName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IntersectEntityName {
            get {
                return this.IntersectEntityNameField;
            }
            set {
                if ((object.ReferenceEquals(this.IntersectEntityNameField, value) != true)) {
                    this.IntersectEntityNameField = value;
                    this.RaisePropertyChanged("IntersectEntityName");
                }
            }
        }
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.FlagsAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityFilters", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public enum EntityFilters : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Entity = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Attributes = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Privileges = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Relationships = 8,
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AttributeTypeCode", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public enum AttributeTypeCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Boolean = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Customer = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DateTime = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Decimal = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Double = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Integer = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Lookup = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Memo = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Money = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Owner = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PartyList = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Picklist = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        State = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Status = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        String = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Uniqueidentifier = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CalendarRules = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Virtual = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BigInt = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManagedProperty = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EntityName = 20,
        
    }
}
