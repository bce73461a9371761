namespace GalviVia.UI.Modules.ODataQueryDesigner.Model
{
    /// <summary>
    /// A relationship of the chosen entity: its schema name (the navigation property used in
    /// $expand), the logical name of the entity at its other end, and that entity's metadata once
    /// the relationship has been chosen.
    /// </summary>
    public class RelationshipClass
    {
        public RelationshipClass(string SchemaName, string EntityLogicalName)
        {
            this.SchemaName = SchemaName;
            this.EntityLogicalName = EntityLogicalName;
        }

        public string SchemaName { get; set; }

        public string EntityLogicalName { get; set; }

        public EntityClass Entity { get; set; }
    }
}
