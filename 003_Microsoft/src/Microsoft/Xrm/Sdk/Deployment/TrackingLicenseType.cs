namespace Microsoft.Xrm.Sdk.Deployment
{
    [System.Runtime.Serialization.DataContractAttribute(Name="TrackingLicenseType", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Xrm.Sdk.Deployment")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum TrackingLicenseType
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FullCal = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AdministrativeCal = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LimitedCal = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WorkgroupServer = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProfessionalServer = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EnterpriseServer = 5,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SplaServer = 6,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnlineServer = 7,
    }
}
