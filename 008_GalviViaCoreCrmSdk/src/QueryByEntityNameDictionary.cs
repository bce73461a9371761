namespace GalviVia.Core.CrmSdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="QueryByEntityNameDictionary", Namespace="http://schemas.microsoft.com/crm/2011/Contracts", ItemName="KeyValuePairOfstringQueryBasegUGIFE1S")]
    public class QueryByEntityNameDictionary : System.Collections.ObjectModel.ObservableCollection<System.Collections.Generic.KeyValuePair<string, QueryBase>> {
    }
}
