namespace Microsoft.Xrm.Sdk.Deployment {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeploymentObject", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.DeploymentConfigSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.SqmSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.ImportSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.ClaimsSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.ThrottleSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.TraceSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.CustomCodeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.DupSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.EtmSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.IfdSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.WebAddressSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.MarketplaceSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.DashboardSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.WorkflowSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.AsyncSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.DeploymentEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.Server))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.Organization))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.LicenseProperties))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.Certificate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.DeploymentAdministrator))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.DeferredOperationStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.ConfigurationEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.RequestCheckResult))]
    public class DeploymentObject : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RequestCheckResult", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Xrm.Sdk.Deployment")]
    public class RequestCheckResult : Microsoft.Xrm.Sdk.Deployment.DeploymentObject {
        
        private string DescriptionField;
        
        private Microsoft.Xrm.Sdk.Deployment.DeploymentErrorLevel LevelField;
        
        private string TagField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Microsoft.Xrm.Sdk.Deployment.DeploymentErrorLevel Level {
            get {
                return this.LevelField;
            }
            set {
                this.LevelField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityInstanceId", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class EntityInstanceId : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid IdField;
        
        private string NameField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeploymentConfigSettings", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.SqmSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.ImportSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.ClaimsSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.ThrottleSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.TraceSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.CustomCodeSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.DupSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.EtmSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.IfdSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.WebAddressSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.MarketplaceSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.DashboardSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.WorkflowSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.AsyncSettings))]
    public class DeploymentConfigSettings : Microsoft.Xrm.Sdk.Deployment.DeploymentObject {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SqmSettings", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class SqmSettings : Microsoft.Xrm.Sdk.Deployment.DeploymentConfigSettings {
        
        private bool SqmEnabledField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SqmEnabled {
            get {
                return this.SqmEnabledField;
            }
            set {
                this.SqmEnabledField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImportSettings", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class ImportSettings : Microsoft.Xrm.Sdk.Deployment.DeploymentConfigSettings {
        
        private int BatchSizeField;
        
        private int ContentBufferSizeField;
        
        private int CountUpdateBatchSizeField;
        
        private int MaxColumnsAllowedField;
        
        private int MaxDataTruncationRetryCountField;
        
        private int ParsedColumnDefaultSizeField;
        
        private int PickListBatchSizeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BatchSize {
            get {
                return this.BatchSizeField;
            }
            set {
                this.BatchSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ContentBufferSize {
            get {
                return this.ContentBufferSizeField;
            }
            set {
                this.ContentBufferSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CountUpdateBatchSize {
            get {
                return this.CountUpdateBatchSizeField;
            }
            set {
                this.CountUpdateBatchSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxColumnsAllowed {
            get {
                return this.MaxColumnsAllowedField;
            }
            set {
                this.MaxColumnsAllowedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxDataTruncationRetryCount {
            get {
                return this.MaxDataTruncationRetryCountField;
            }
            set {
                this.MaxDataTruncationRetryCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParsedColumnDefaultSize {
            get {
                return this.ParsedColumnDefaultSizeField;
            }
            set {
                this.ParsedColumnDefaultSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PickListBatchSize {
            get {
                return this.PickListBatchSizeField;
            }
            set {
                this.PickListBatchSizeField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClaimsSettings", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class ClaimsSettings : Microsoft.Xrm.Sdk.Deployment.DeploymentConfigSettings {
        
        private bool EnabledField;

        private string EncryptionCertificateField;

        private string FederationMetadataUrlField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Enabled {
            get {
                return this.EnabledField;
            }
            set {
                this.EnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EncryptionCertificate {
            get {
                return this.EncryptionCertificateField;
            }
            set {
                this.EncryptionCertificateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FederationMetadataUrl {
            get {
                return this.FederationMetadataUrlField;
            }
            set {
                this.FederationMetadataUrlField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ThrottleSettings", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class ThrottleSettings : Microsoft.Xrm.Sdk.Deployment.DeploymentConfigSettings {
        
        private int MapiSyncMaxConnectionsPerServerField;

        private int MapiSyncPerOrgMaxConnectionsPerServerField;

        private int OfflineSyncMaxConnectionsPerServerField;

        private int OfflineSyncPerOrgMaxConnectionsPerServerField;

        private int OutlookSyncMaxConnectionsPerServerField;

        private int OutlookSyncPerOrgMaxConnectionsPerServerField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MapiSyncMaxConnectionsPerServer {
            get {
                return this.MapiSyncMaxConnectionsPerServerField;
            }
            set {
                this.MapiSyncMaxConnectionsPerServerField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MapiSyncPerOrgMaxConnectionsPerServer {
            get {
                return this.MapiSyncPerOrgMaxConnectionsPerServerField;
            }
            set {
                this.MapiSyncPerOrgMaxConnectionsPerServerField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OfflineSyncMaxConnectionsPerServer {
            get {
                return this.OfflineSyncMaxConnectionsPerServerField;
            }
            set {
                this.OfflineSyncMaxConnectionsPerServerField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OfflineSyncPerOrgMaxConnectionsPerServer {
            get {
                return this.OfflineSyncPerOrgMaxConnectionsPerServerField;
            }
            set {
                this.OfflineSyncPerOrgMaxConnectionsPerServerField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OutlookSyncMaxConnectionsPerServer {
            get {
                return this.OutlookSyncMaxConnectionsPerServerField;
            }
            set {
                this.OutlookSyncMaxConnectionsPerServerField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OutlookSyncPerOrgMaxConnectionsPerServer {
            get {
                return this.OutlookSyncPerOrgMaxConnectionsPerServerField;
            }
            set {
                this.OutlookSyncPerOrgMaxConnectionsPerServerField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TraceSettings", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class TraceSettings : Microsoft.Xrm.Sdk.Deployment.DeploymentConfigSettings {
        
        private bool CallStackField;

        private string CategoriesField;

        private string DirectoryField;

        private bool EnabledField;

        private int FileSizeField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CallStack {
            get {
                return this.CallStackField;
            }
            set {
                this.CallStackField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Categories {
            get {
                return this.CategoriesField;
            }
            set {
                this.CategoriesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Directory {
            get {
                return this.DirectoryField;
            }
            set {
                this.DirectoryField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Enabled {
            get {
                return this.EnabledField;
            }
            set {
                this.EnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FileSize {
            get {
                return this.FileSizeField;
            }
            set {
                this.FileSizeField = value;
            }
        }
    }
}
