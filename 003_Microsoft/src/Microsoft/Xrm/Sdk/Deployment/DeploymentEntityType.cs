namespace Microsoft.Xrm.Sdk.Deployment
{
    [System.Runtime.Serialization.DataContractAttribute(Name="DeploymentEntityType", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Xrm.Sdk.Deployment")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum DeploymentEntityType
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AsyncSettings = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClaimsSettings = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DashboardSettings = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DupSettings = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EtmSettings = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IfdSettings = 5,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImportSettings = 6,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ThrottleSettings = 7,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TraceSettings = 8,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebAddressSettings = 9,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WorkflowSettings = 10,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SqmSettings = 11,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MarketplaceSettings = 12,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CustomCodeSettings = 13,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Certificate = 14,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeploymentAdministrator = 15,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Server = 16,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Organization = 17,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LicenseProperties = 18,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeferredOperationStatus = 19,
    }
}
