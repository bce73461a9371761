namespace Microsoft.Xrm.Sdk.Deployment {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomCodeSettings", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class CustomCodeSettings : DeploymentConfigSettings {
        private bool AllowDeclarativeWorkflowsField;
        
        private bool AllowExternalCodeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowDeclarativeWorkflows {
            get {
                return this.AllowDeclarativeWorkflowsField;
            }
            set {
                this.AllowDeclarativeWorkflowsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowExternalCode {
            get {
                return this.AllowExternalCodeField;
            }
            set {
                this.AllowExternalCodeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DupSettings", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class DupSettings : DeploymentConfigSettings {
        private int BulkDetectBatchSizeField;
        
        private int MatchcodeLengthField;
        
        private int MatchcodePersistenceIntervalField;
        
        private int MaxPublishedRulesField;
        
        private int PublishAsyncPollingIntervalField;
        
        private int PublishPageSizeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BulkDetectBatchSize {
            get {
                return this.BulkDetectBatchSizeField;
            }
            set {
                this.BulkDetectBatchSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MatchcodeLength {
            get {
                return this.MatchcodeLengthField;
            }
            set {
                this.MatchcodeLengthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MatchcodePersistenceInterval {
            get {
                return this.MatchcodePersistenceIntervalField;
            }
            set {
                this.MatchcodePersistenceIntervalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxPublishedRules {
            get {
                return this.MaxPublishedRulesField;
            }
            set {
                this.MaxPublishedRulesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PublishAsyncPollingInterval {
            get {
                return this.PublishAsyncPollingIntervalField;
            }
            set {
                this.PublishAsyncPollingIntervalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PublishPageSize {
            get {
                return this.PublishPageSizeField;
            }
            set {
                this.PublishPageSizeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EtmSettings", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class EtmSettings : DeploymentConfigSettings {
        private bool EnabledField;
        
        private bool ThrottlingEnabledField;
        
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
        public bool ThrottlingEnabled {
            get {
                return this.ThrottlingEnabledField;
            }
            set {
                this.ThrottlingEnabledField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="IfdSettings", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class IfdSettings : DeploymentConfigSettings {
        private string DiscoveryWebServiceRootDomainField;
        
        private bool EnabledField;
        
        private string ExternalDomainField;
        
        private bool IntranetAccessEnabledField;
        
        private string OrganizationWebServiceRootDomainField;
        
        private string WebApplicationRootDomainField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DiscoveryWebServiceRootDomain {
            get {
                return this.DiscoveryWebServiceRootDomainField;
            }
            set {
                this.DiscoveryWebServiceRootDomainField = value;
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
        public string ExternalDomain {
            get {
                return this.ExternalDomainField;
            }
            set {
                this.ExternalDomainField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IntranetAccessEnabled {
            get {
                return this.IntranetAccessEnabledField;
            }
            set {
                this.IntranetAccessEnabledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OrganizationWebServiceRootDomain {
            get {
                return this.OrganizationWebServiceRootDomainField;
            }
            set {
                this.OrganizationWebServiceRootDomainField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WebApplicationRootDomain {
            get {
                return this.WebApplicationRootDomainField;
            }
            set {
                this.WebApplicationRootDomainField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebAddressSettings", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class WebAddressSettings : DeploymentConfigSettings {
        private string DeploymentSdkRootDomainField;
        
        private string DiscoveryRootDomainField;
        
        private string HelpServerUrlField;
        
        private bool NlbEnabledField;
        
        private AddressScheme RootDomainSchemeField;
        
        private string SdkRootDomainField;
        
        private string SslHeaderField;
        
        private string WebAppRootDomainField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeploymentSdkRootDomain {
            get {
                return this.DeploymentSdkRootDomainField;
            }
            set {
                this.DeploymentSdkRootDomainField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DiscoveryRootDomain {
            get {
                return this.DiscoveryRootDomainField;
            }
            set {
                this.DiscoveryRootDomainField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HelpServerUrl {
            get {
                return this.HelpServerUrlField;
            }
            set {
                this.HelpServerUrlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NlbEnabled {
            get {
                return this.NlbEnabledField;
            }
            set {
                this.NlbEnabledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AddressScheme RootDomainScheme {
            get {
                return this.RootDomainSchemeField;
            }
            set {
                this.RootDomainSchemeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SdkRootDomain {
            get {
                return this.SdkRootDomainField;
            }
            set {
                this.SdkRootDomainField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SslHeader {
            get {
                return this.SslHeaderField;
            }
            set {
                this.SslHeaderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WebAppRootDomain {
            get {
                return this.WebAppRootDomainField;
            }
            set {
                this.WebAppRootDomainField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MarketplaceSettings", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class MarketplaceSettings : DeploymentConfigSettings {
        private string InternetConnectionProxyEndpointField;
        
        private bool SolutionsMarketplaceEnabledField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InternetConnectionProxyEndpoint {
            get {
                return this.InternetConnectionProxyEndpointField;
            }
            set {
                this.InternetConnectionProxyEndpointField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SolutionsMarketplaceEnabled {
            get {
                return this.SolutionsMarketplaceEnabledField;
            }
            set {
                this.SolutionsMarketplaceEnabledField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DashboardSettings", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class DashboardSettings : DeploymentConfigSettings {
        private int MaximumControlsLimitField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaximumControlsLimit {
            get {
                return this.MaximumControlsLimitField;
            }
            set {
                this.MaximumControlsLimitField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowSettings", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class WorkflowSettings : DeploymentConfigSettings {
        private int MaxDepthField;
        
        private int MinInactiveSecondsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxDepth {
            get {
                return this.MaxDepthField;
            }
            set {
                this.MaxDepthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MinInactiveSeconds {
            get {
                return this.MinInactiveSecondsField;
            }
            set {
                this.MinInactiveSecondsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AsyncSettings", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class AsyncSettings : DeploymentConfigSettings {
        private int JobTimeoutLockedIntervalField;
        
        private int MaxJobExecutionTimeField;
        
        private int MaxRetriesField;
        
        private int MaxStateStatusUpdateMaxRetryCountField;
        
        private int OrgDatabaseMaintenanceJobIntervalField;
        
        private int RetryIntervalField;
        
        private string SdkRootDomainField;
        
        private int SelectIntervalField;
        
        private string ThrottlingConfigurationField;
        
        private int TimeoutLockedIntervalField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int JobTimeoutLockedInterval {
            get {
                return this.JobTimeoutLockedIntervalField;
            }
            set {
                this.JobTimeoutLockedIntervalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxJobExecutionTime {
            get {
                return this.MaxJobExecutionTimeField;
            }
            set {
                this.MaxJobExecutionTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxRetries {
            get {
                return this.MaxRetriesField;
            }
            set {
                this.MaxRetriesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxStateStatusUpdateMaxRetryCount {
            get {
                return this.MaxStateStatusUpdateMaxRetryCountField;
            }
            set {
                this.MaxStateStatusUpdateMaxRetryCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OrgDatabaseMaintenanceJobInterval {
            get {
                return this.OrgDatabaseMaintenanceJobIntervalField;
            }
            set {
                this.OrgDatabaseMaintenanceJobIntervalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RetryInterval {
            get {
                return this.RetryIntervalField;
            }
            set {
                this.RetryIntervalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SdkRootDomain {
            get {
                return this.SdkRootDomainField;
            }
            set {
                this.SdkRootDomainField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SelectInterval {
            get {
                return this.SelectIntervalField;
            }
            set {
                this.SelectIntervalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ThrottlingConfiguration {
            get {
                return this.ThrottlingConfigurationField;
            }
            set {
                this.ThrottlingConfigurationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TimeoutLockedInterval {
            get {
                return this.TimeoutLockedIntervalField;
            }
            set {
                this.TimeoutLockedIntervalField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeploymentEntity", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Server))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Organization))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LicenseProperties))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Certificate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DeploymentAdministrator))]
    public class DeploymentEntity : DeploymentObject {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Server", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class Server : DeploymentEntity {
        private System.Guid IdField;
        
        private string NameField;
        
        private Microsoft.Crm.ServerRoles RolesField;
        
        private Microsoft.Crm.Admin.AdminService.ServerState StateField;
        
        private string VersionField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Microsoft.Crm.ServerRoles Roles {
            get {
                return this.RolesField;
            }
            set {
                this.RolesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Microsoft.Crm.Admin.AdminService.ServerState State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Organization", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class Organization : DeploymentEntity {
        private string BaseCurrencyCodeField;
        
        private string BaseCurrencyNameField;
        
        private int BaseCurrencyPrecisionField;
        
        private string BaseCurrencySymbolField;
        
        private int BaseLanguageCodeField;
        
        private string DatabaseNameField;
        
        private string FriendlyNameField;
        
        private System.Guid IdField;
        
        private string SqlCollationField;
        
        private string SqlServerNameField;
        
        private bool SqmIsEnabledField;
        
        private string SrsUrlField;
        
        private Microsoft.Crm.OrganizationState StateField;
        
        private string UniqueNameField;
        
        private string VersionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BaseCurrencyCode {
            get {
                return this.BaseCurrencyCodeField;
            }
            set {
                this.BaseCurrencyCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BaseCurrencyName {
            get {
                return this.BaseCurrencyNameField;
            }
            set {
                this.BaseCurrencyNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BaseCurrencyPrecision {
            get {
                return this.BaseCurrencyPrecisionField;
            }
            set {
                this.BaseCurrencyPrecisionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BaseCurrencySymbol {
            get {
                return this.BaseCurrencySymbolField;
            }
            set {
                this.BaseCurrencySymbolField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BaseLanguageCode {
            get {
                return this.BaseLanguageCodeField;
            }
            set {
                this.BaseLanguageCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DatabaseName {
            get {
                return this.DatabaseNameField;
            }
            set {
                this.DatabaseNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FriendlyName {
            get {
                return this.FriendlyNameField;
            }
            set {
                this.FriendlyNameField = value;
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
        public string SqlCollation {
            get {
                return this.SqlCollationField;
            }
            set {
                this.SqlCollationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SqlServerName {
            get {
                return this.SqlServerNameField;
            }
            set {
                this.SqlServerNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SqmIsEnabled {
            get {
                return this.SqmIsEnabledField;
            }
            set {
                this.SqmIsEnabledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SrsUrl {
            get {
                return this.SrsUrlField;
            }
            set {
                this.SrsUrlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Microsoft.Crm.OrganizationState State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UniqueName {
            get {
                return this.UniqueNameField;
            }
            set {
                this.UniqueNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseProperties", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class LicenseProperties : DeploymentEntity {
        private Microsoft.Crm.Admin.AdminService.LicenseType EditionField;
        
        private string ProductIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Microsoft.Crm.Admin.AdminService.LicenseType Edition {
            get {
                return this.EditionField;
            }
            set {
                this.EditionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductId {
            get {
                return this.ProductIdField;
            }
            set {
                this.ProductIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Certificate", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class Certificate : DeploymentEntity {
        private string CertificateTypeField;
        
        private string DataField;
        
        private System.Guid IdField;
        
        private string NameField;
        
        private string StoreFindTypeField;
        
        private string StoreLocationField;
        
        private string StoreNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CertificateType {
            get {
                return this.CertificateTypeField;
            }
            set {
                this.CertificateTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Data {
            get {
                return this.DataField;
            }
            set {
                this.DataField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StoreFindType {
            get {
                return this.StoreFindTypeField;
            }
            set {
                this.StoreFindTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StoreLocation {
            get {
                return this.StoreLocationField;
            }
            set {
                this.StoreLocationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StoreName {
            get {
                return this.StoreNameField;
            }
            set {
                this.StoreNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeploymentAdministrator", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class DeploymentAdministrator : DeploymentEntity {
        private System.Guid IdField;
        
        private string NameField;
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeferredOperationStatus", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class DeferredOperationStatus : DeploymentObject {
        private EntityInstanceId AssociatedEntityInstanceField;
        
        private System.DateTime ProcessingCompletedTimeField;
        
        private DeferredOperationError ProcessingErrorField;
        
        private System.DateTime ProcessingStartTimeField;
        
        private DeferredOperationState StateField;
        
        private System.DateTime SubmissionTimeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EntityInstanceId AssociatedEntityInstance {
            get {
                return this.AssociatedEntityInstanceField;
            }
            set {
                this.AssociatedEntityInstanceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ProcessingCompletedTime {
            get {
                return this.ProcessingCompletedTimeField;
            }
            set {
                this.ProcessingCompletedTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DeferredOperationError ProcessingError {
            get {
                return this.ProcessingErrorField;
            }
            set {
                this.ProcessingErrorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ProcessingStartTime {
            get {
                return this.ProcessingStartTimeField;
            }
            set {
                this.ProcessingStartTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DeferredOperationState State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime SubmissionTime {
            get {
                return this.SubmissionTimeField;
            }
            set {
                this.SubmissionTimeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfigurationEntity", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class ConfigurationEntity : DeploymentObject {
        private AttributeCollection AttributesField;
        
        private System.Guid IdField;
        
        private string LogicalNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public AttributeCollection Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string LogicalName {
            get {
                return this.LogicalNameField;
            }
            set {
                this.LogicalNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeferredOperationError", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class DeferredOperationError : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int ErrorCodeField;
        
        private schemas.microsoft.com.xrm._2011.Contracts.ErrorDetailCollection ErrorDetailsField;
        
        private string MessageField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                this.ErrorCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public schemas.microsoft.com.xrm._2011.Contracts.ErrorDetailCollection ErrorDetails {
            get {
                return this.ErrorDetailsField;
            }
            set {
                this.ErrorDetailsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="AttributeCollection", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment", ItemName="KeyValuePairOfstringanyType")]
    public class AttributeCollection : System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeploymentServiceFault", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class DeploymentServiceFault : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int ErrorCodeField;
        
        private schemas.microsoft.com.xrm._2011.Contracts.ErrorDetailCollection ErrorDetailsField;
        
        private DeploymentServiceFault InnerFaultField;
        
        private string MessageField;
        
        private System.DateTime TimestampField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                this.ErrorCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public schemas.microsoft.com.xrm._2011.Contracts.ErrorDetailCollection ErrorDetails {
            get {
                return this.ErrorDetailsField;
            }
            set {
                this.ErrorDetailsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DeploymentServiceFault InnerFault {
            get {
                return this.InnerFaultField;
            }
            set {
                this.InnerFaultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                this.TimestampField = value;
            }
        }
    }
}
