namespace Microsoft.Crm
{
    [System.Runtime.Serialization.DataContractAttribute(Name="OrganizationState", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Crm")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum OrganizationState
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disabled = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Enabled = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pending = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Maintenance = 4,
    }
}
