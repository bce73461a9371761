namespace Microsoft.Xrm.Sdk.Deployment
{
    [System.Runtime.Serialization.DataContractAttribute(Name="DeferredOperationState", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum DeferredOperationState
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Queued = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Processing = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Completed = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 4,
    }
}
