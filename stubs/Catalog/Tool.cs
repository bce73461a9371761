// Stands in for the data contract of the tool catalogue web service: one tool of the catalogue.
using System;
using System.Runtime.Serialization;

namespace CatalogService
{
    [DataContract(Name = "Tool", Namespace = "http://schemas.datacontract.org/2004/07/GalviVia.Service.Configuration")]
    public class Tool
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string Ref { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string DisplayName { get; set; }
        [DataMember] public string ModuleName { get; set; }
        [DataMember] public string ModuleType { get; set; }
        [DataMember] public string Version { get; set; }
        [DataMember] public bool AvailableOnline { get; set; }
        /// <summary>Base64 of the CRM solution zip that installs the tool; none when not downloadable.</summary>
        [DataMember(EmitDefaultValue = false)] public string SolutionFile { get; set; }
    }
}
