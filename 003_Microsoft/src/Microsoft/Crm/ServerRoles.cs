namespace Microsoft.Crm
{
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerRoles", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Crm")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.FlagsAttribute()]
    public enum ServerRoles
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AppServer = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AsyncService = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SrsDataConnector = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DiscoveryService = 8,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailService = 16,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebService = 32,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SqlGovernor = 64,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WitnessServer = 128,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SqlServer = 256,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Portal = 512,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Provisioning = 1024,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LivePlatform = 2048,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Support = 4096,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AdminWebService = 8192,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dns = 16384,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApiServer = 32768,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConfigSqlServer = 65536,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConfigWitnessServer = 131072,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HelpServer = 262144,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StatsSqlServer = 524288,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TuningSqlServer = 1048576,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeploymentService = 2097152,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SrsSqlServer = 4194304,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ScaleGroupProvisioning = 8388608,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SandboxServer = 16777216,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeploymentManagementTools = 67108864,
    }
}
