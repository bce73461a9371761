[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Services", ConfigurationName="IDeploymentService")]
public interface IDeploymentService
{
    [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IDeploymentService/Retri" +
        "eve", ReplyAction="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IDeploymentService/Retri" +
        "eveResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.DeploymentServiceFault), Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IDeploymentService/Retri" +
        "eveDeploymentServiceFaultFault", Name="DeploymentServiceFault", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    Microsoft.Xrm.Sdk.Deployment.DeploymentObject Retrieve(Microsoft.Xrm.Sdk.Deployment.DeploymentEntityType entityType, Microsoft.Xrm.Sdk.Deployment.EntityInstanceId id);

    [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IDeploymentService/Updat" +
        "e", ReplyAction="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IDeploymentService/Updat" +
        "eResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.DeploymentServiceFault), Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IDeploymentService/Updat" +
        "eDeploymentServiceFaultFault", Name="DeploymentServiceFault", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    void Update(Microsoft.Xrm.Sdk.Deployment.DeploymentObject deploymentObject);

    [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IDeploymentService/Delet" +
        "e", ReplyAction="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IDeploymentService/Delet" +
        "eResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.DeploymentServiceFault), Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IDeploymentService/Delet" +
        "eDeploymentServiceFaultFault", Name="DeploymentServiceFault", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    void Delete(Microsoft.Xrm.Sdk.Deployment.DeploymentEntityType entityType, Microsoft.Xrm.Sdk.Deployment.EntityInstanceId id);

    [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IDeploymentService/Execu" +
        "te", ReplyAction="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IDeploymentService/Execu" +
        "teResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.DeploymentServiceFault), Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IDeploymentService/Execu" +
        "teDeploymentServiceFaultFault", Name="DeploymentServiceFault", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    Microsoft.Xrm.Sdk.Deployment.DeploymentServiceResponse Execute(Microsoft.Xrm.Sdk.Deployment.DeploymentServiceRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IDeploymentService/Retri" +
        "eveAll", ReplyAction="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IDeploymentService/Retri" +
        "eveAllResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Microsoft.Xrm.Sdk.Deployment.DeploymentServiceFault), Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IDeploymentService/Retri" +
        "eveAllDeploymentServiceFaultFault", Name="DeploymentServiceFault", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    Microsoft.Xrm.Sdk.Deployment.EntityInstanceId[] RetrieveAll(Microsoft.Xrm.Sdk.Deployment.DeploymentEntityType entityType);
}
