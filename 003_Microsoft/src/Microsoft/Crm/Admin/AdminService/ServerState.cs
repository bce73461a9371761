namespace Microsoft.Crm.Admin.AdminService
{
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerState", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Crm.Admin.AdminService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum ServerState
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = -1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disabled = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Enabled = 1,
    }
}
