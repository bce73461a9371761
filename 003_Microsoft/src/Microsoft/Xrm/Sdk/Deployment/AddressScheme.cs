namespace Microsoft.Xrm.Sdk.Deployment
{
    [System.Runtime.Serialization.DataContractAttribute(Name="AddressScheme", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Xrm.Sdk.Deployment")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum AddressScheme
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        http = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        https = 1,
    }
}
