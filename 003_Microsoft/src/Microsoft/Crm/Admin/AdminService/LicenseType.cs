namespace Microsoft.Crm.Admin.AdminService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseType", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Crm.Admin.AdminService")]
    public enum LicenseType
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmallBusiness = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Professional = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Enterprise = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Spla = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Live = 4,
    }
}
