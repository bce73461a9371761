namespace Microsoft.Xrm.Sdk.Deployment
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImportUserMappingMethod", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public enum ImportUserMappingMethod
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KeepExisting = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ByAccount = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ByMappingXml = 2,
    }
}
