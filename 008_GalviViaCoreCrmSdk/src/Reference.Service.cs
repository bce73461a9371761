namespace GalviVia.Core.CrmSdk {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Services", ConfigurationName="CrmSdk.IOrganizationService")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.EntityFilters))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.OptionSetValue))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.EntityReference))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.Entity))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.EntityCollection))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.EntityMetadata))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<GalviVia.Core.CrmSdk.EntityMetadata>))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GalviVia.Core.CrmSdk.AttributeMetadata))]
    public interface IOrganizationService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/Create", ReplyAction="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/CreateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalviVia.Core.CrmSdk.OrganizationServiceFault), Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/CreateOrganizationServiceFaultFault", Name="OrganizationServiceFault", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
        System.IAsyncResult BeginCreate(GalviVia.Core.CrmSdk.Entity entity, System.AsyncCallback callback, object asyncState);
        
        System.Guid EndCreate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/Retrieve", ReplyAction="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/RetrieveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalviVia.Core.CrmSdk.OrganizationServiceFault), Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/RetrieveOrganizationServiceFaultFault", Name="OrganizationServiceFault", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
        System.IAsyncResult BeginRetrieve(string entityName, System.Guid id, GalviVia.Core.CrmSdk.ColumnSet columnSet, System.AsyncCallback callback, object asyncState);
        
        GalviVia.Core.CrmSdk.Entity EndRetrieve(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/Update", ReplyAction="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/UpdateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalviVia.Core.CrmSdk.OrganizationServiceFault), Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/UpdateOrganizationServiceFaultFault", Name="OrganizationServiceFault", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
        System.IAsyncResult BeginUpdate(GalviVia.Core.CrmSdk.Entity entity, System.AsyncCallback callback, object asyncState);
        
        void EndUpdate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/Execute", ReplyAction="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/ExecuteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalviVia.Core.CrmSdk.OrganizationServiceFault), Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/ExecuteOrganizationServiceFaultFault", Name="OrganizationServiceFault", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
        System.IAsyncResult BeginExecute(GalviVia.Core.CrmSdk.OrganizationRequest request, System.AsyncCallback callback, object asyncState);
        
        GalviVia.Core.CrmSdk.OrganizationResponse EndExecute(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/RetrieveMultiple", ReplyAction="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/RetrieveMultipleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalviVia.Core.CrmSdk.OrganizationServiceFault), Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/RetrieveMultipleOrganizationServiceFaultFault", Name="OrganizationServiceFault", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
        System.IAsyncResult BeginRetrieveMultiple(GalviVia.Core.CrmSdk.QueryBase query, System.AsyncCallback callback, object asyncState);
        
        GalviVia.Core.CrmSdk.EntityCollection EndRetrieveMultiple(System.IAsyncResult result);
    }
}
