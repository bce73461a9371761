namespace Microsoft.Xrm.Sdk.Deployment {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeploymentServiceRequest", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class DeploymentServiceRequest : object, System.Runtime.Serialization.IExtensibleDataObject {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeploymentServiceResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class DeploymentServiceResponse : object, System.Runtime.Serialization.IExtensibleDataObject {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeferredOperationRequest", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class DeferredOperationRequest : DeploymentServiceRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeferredOperationResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class DeferredOperationResponse : DeploymentServiceResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddDeploymentAdministratorRequest", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class AddDeploymentAdministratorRequest : DeploymentServiceRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddDeploymentAdministratorResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class AddDeploymentAdministratorResponse : DeploymentServiceResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BeginCreateOrganizationRequest", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class BeginCreateOrganizationRequest : DeferredOperationRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BeginCreateOrganizationResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class BeginCreateOrganizationResponse : DeferredOperationResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BeginImportOrganizationRequest", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class BeginImportOrganizationRequest : DeferredOperationRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BeginImportOrganizationResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class BeginImportOrganizationResponse : DeferredOperationResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BeginUpdateOrganizationRequest", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class BeginUpdateOrganizationRequest : DeferredOperationRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BeginUpdateOrganizationResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class BeginUpdateOrganizationResponse : DeferredOperationResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BeginUpgradeOrganizationRequest", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class BeginUpgradeOrganizationRequest : DeferredOperationRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BeginUpgradeOrganizationResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class BeginUpgradeOrganizationResponse : DeferredOperationResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteRequest", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class DeleteRequest : DeploymentServiceRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class DeleteResponse : DeploymentServiceResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RetrieveRequest", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class RetrieveRequest : DeploymentServiceRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RetrieveResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class RetrieveResponse : DeploymentServiceResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RetrieveAllRequest", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class RetrieveAllRequest : DeploymentServiceRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RetrieveAllResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class RetrieveAllResponse : DeploymentServiceResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RetrieveAdvancedSettingsRequest", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class RetrieveAdvancedSettingsRequest : DeploymentServiceRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RetrieveAdvancedSettingsResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class RetrieveAdvancedSettingsResponse : DeploymentServiceResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TrackLicenseRequest", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class TrackLicenseRequest : DeploymentServiceRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TrackLicenseResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class TrackLicenseResponse : DeploymentServiceResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateRequest", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class UpdateRequest : DeploymentServiceRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class UpdateResponse : DeploymentServiceResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateAdvancedSettingsRequest", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class UpdateAdvancedSettingsRequest : DeploymentServiceRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateAdvancedSettingsResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class UpdateAdvancedSettingsResponse : DeploymentServiceResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateProductKeyRequest", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class UpdateProductKeyRequest : DeploymentServiceRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateProductKeyResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public class UpdateProductKeyResponse : DeploymentServiceResponse {
    }
}
