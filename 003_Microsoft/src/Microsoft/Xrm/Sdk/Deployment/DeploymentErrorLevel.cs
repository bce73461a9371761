namespace Microsoft.Xrm.Sdk.Deployment
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeploymentErrorLevel", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Deployment")]
    public enum DeploymentErrorLevel
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Info = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Skipped = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Warning = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 4,
    }
}
