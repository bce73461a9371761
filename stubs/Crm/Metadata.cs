// Stand-in for the CRM server's metadata store: entities, attributes, option sets and
// relationships read from one data file (Metadata.xml) and handed out as Microsoft.Xrm.Sdk metadata.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Metadata;

namespace CrmServer
{
    public class AttributeDef
    {
        public string Name, Schema, Display, Entity;
        public AttributeTypeCode Type;
        public string[] Targets = new string[0];
        public List<KeyValuePair<int, string>> Options = new List<KeyValuePair<int, string>>();
    }

    public class EntityDef
    {
        public string Name, Schema, Display, Plural, Id, Primary;
        public int Code;
        public bool Custom;
        public List<AttributeDef> Attributes = new List<AttributeDef>();
        public AttributeDef Attribute(string name) { return Attributes.FirstOrDefault(a => a.Name == name); }
    }

    public class RelationshipDef
    {
        public string Name, Referenced, Referencing, Attribute, Entity1, Entity2, Intersect;
        public bool ManyToMany { get { return Entity1 != null; } }
    }

    /// <summary>The entity definitions of the organization.</summary>
    public class Metadata
    {
        public List<EntityDef> Entities = new List<EntityDef>();
        public List<RelationshipDef> Relationships = new List<RelationshipDef>();

        public static Metadata Load(string file)
        {
            var m = new Metadata();
            XElement root = XDocument.Load(file).Root;
            foreach (XElement e in root.Elements("entity"))
            {
                var d = new EntityDef { Name = (string)e.Attribute("name"), Display = (string)e.Attribute("display"), Plural = (string)e.Attribute("plural"), Id = (string)e.Attribute("id"), Primary = (string)e.Attribute("primary"), Code = (int)e.Attribute("code"), Custom = (bool?)e.Attribute("custom") ?? false };
                d.Schema = (string)e.Attribute("schema") ?? d.Name;
                foreach (XElement a in e.Elements("attribute"))
                {
                    var ad = new AttributeDef { Name = (string)a.Attribute("name"), Display = (string)a.Attribute("display"), Entity = d.Name, Type = (AttributeTypeCode)Enum.Parse(typeof(AttributeTypeCode), (string)a.Attribute("type")) };
                    ad.Schema = (string)a.Attribute("schema") ?? ad.Name;
                    if (a.Attribute("targets") != null) ad.Targets = ((string)a.Attribute("targets")).Split(' ');
                    ad.Options = a.Elements("option").Select(o => new KeyValuePair<int, string>((int)o.Attribute("value"), (string)o.Attribute("label"))).ToList();
                    d.Attributes.Add(ad);
                }
                m.Entities.Add(d);
            }
            foreach (XElement r in root.Elements().Where(x => x.Name == "onetomany" || x.Name == "manytomany"))
                m.Relationships.Add(new RelationshipDef { Name = (string)r.Attribute("name"), Referenced = (string)r.Attribute("referenced"), Referencing = (string)r.Attribute("referencing"), Attribute = (string)r.Attribute("attribute"), Entity1 = (string)r.Attribute("entity1"), Entity2 = (string)r.Attribute("entity2"), Intersect = (string)r.Attribute("intersect") });
            return m;
        }

        public EntityDef Entity(string name) { return Entities.FirstOrDefault(e => e.Name == name); }

        /// <summary>The entity, or the fault CRM gives for an unknown one.</summary>
        public EntityDef Require(string name)
        {
            EntityDef d = Entity(name);
            if (d == null) throw Faults.Create(-2147217150, string.Format("Could not find entity with name '{0}'.", name));
            return d;
        }

        /// <summary>The attribute, or the fault CRM gives for an unknown one.</summary>
        public AttributeDef Require(string entity, string attribute)
        {
            AttributeDef a = Require(entity).Attribute(attribute);
            if (a == null) throw Faults.Create(-2147217149, string.Format("'{0}' entity doesn't contain attribute with Name = '{1}'.", entity, attribute));
            return a;
        }

        #region To SDK metadata
        /// <summary>
        /// Every MetadataId is the MD5 hash of a name, so the same name always gives the same id on
        /// each load; CRM instead gives each metadata item its own stored id.
        /// </summary>
        static Guid IdOf(string name) { return new Guid(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(name))); }

        /// <summary>
        /// Each label holds a single localized label in language 1033, whatever the caller's
        /// language; CRM returns a label for each provisioned language.
        /// </summary>
        static Label Label(string text) { var l = new LocalizedLabel(text ?? string.Empty, 1033); return new Label(l, new[] { l }); }

        // Members the SDK only sets while reading the wire; set here as the server fills them.
        static void Set(object o, string property, object value)
        {
            o.GetType().GetProperty(property, BindingFlags.Public | BindingFlags.Instance).GetSetMethod(true).Invoke(o, new[] { value });
        }

        public EntityMetadata ToMetadata(EntityDef d, EntityFilters filters)
        {
            // IsActivity is always false here, and Description repeats the display name; in CRM,
            // activity entities report true and the description is its own text.
            var em = new EntityMetadata { LogicalName = d.Name, SchemaName = d.Schema, MetadataId = IdOf(d.Name), DisplayName = Label(d.Display), DisplayCollectionName = Label(d.Plural), Description = Label(d.Display), IsActivity = false, OwnershipType = d.Attribute("ownerid") != null ? OwnershipTypes.UserOwned : OwnershipTypes.OrganizationOwned };
            Set(em, "ObjectTypeCode", (int?)d.Code);
            Set(em, "PrimaryIdAttribute", d.Id);
            Set(em, "PrimaryNameAttribute", d.Primary);
            Set(em, "IsCustomEntity", (bool?)d.Custom);
            Set(em, "IsValidForAdvancedFind", (bool?)true);
            // IsValidForAdvancedFind is always true and IsIntersect always false; CRM reports true
            // for IsIntersect on the intersect entities of many-to-many relationships.
            Set(em, "IsIntersect", (bool?)false);
            if ((filters & EntityFilters.Attributes) != 0) Set(em, "Attributes", d.Attributes.Select(a => ToMetadata(d, a)).ToArray());
            if ((filters & EntityFilters.Relationships) != 0)
            {
                Set(em, "OneToManyRelationships", Relationships.Where(r => !r.ManyToMany && r.Referenced == d.Name).Select(ToMetadata).ToArray());
                Set(em, "ManyToOneRelationships", Relationships.Where(r => !r.ManyToMany && r.Referencing == d.Name).Select(ToMetadata).ToArray());
                Set(em, "ManyToManyRelationships", Relationships.Where(r => r.ManyToMany && (r.Entity1 == d.Name || r.Entity2 == d.Name)).Select(r => new ManyToManyRelationshipMetadata { SchemaName = r.Name, MetadataId = IdOf(r.Name), Entity1LogicalName = r.Entity1, Entity2LogicalName = r.Entity2, IntersectEntityName = r.Intersect, Entity1IntersectAttribute = Entity(r.Entity1).Id, Entity2IntersectAttribute = Entity(r.Entity2).Id, IsValidForAdvancedFind = true, IsCustomRelationship = r.Name.StartsWith("galvivia_") }).ToArray());
            }
            return em;
        }

        OneToManyRelationshipMetadata ToMetadata(RelationshipDef r)
        {
            return new OneToManyRelationshipMetadata { SchemaName = r.Name, MetadataId = IdOf(r.Name), ReferencedEntity = r.Referenced, ReferencedAttribute = Entity(r.Referenced).Id, ReferencingEntity = r.Referencing, ReferencingAttribute = r.Attribute, IsValidForAdvancedFind = true, IsCustomRelationship = r.Name.StartsWith("galvivia_") };
        }

        public AttributeMetadata ToMetadata(EntityDef d, AttributeDef a)
        {
            AttributeMetadata am;
            // Option sets here are always local to the attribute and named entity_attribute; CRM
            // picklists can instead use a global option set.
            OptionSetMetadata options = new OptionSetMetadata(new OptionMetadataCollection(a.Options.Select(o => new OptionMetadata(Label(o.Value), o.Key)).ToList())) { Name = d.Name + "_" + a.Name, IsGlobal = false, OptionSetType = OptionSetType.Picklist };
            switch (a.Type)
            {
                // String and memo lengths are fixed here; CRM reports each attribute's own maximum
                // length.
                case AttributeTypeCode.String: am = new StringAttributeMetadata { MaxLength = 100 }; break;
                case AttributeTypeCode.Memo: am = new MemoAttributeMetadata { MaxLength = 1048576 }; break;
                case AttributeTypeCode.Integer: am = new IntegerAttributeMetadata(); break;
                case AttributeTypeCode.Double: am = new DoubleAttributeMetadata(); break;
                case AttributeTypeCode.DateTime: am = new DateTimeAttributeMetadata(DateTimeFormat.DateAndTime); break;
                // Every Boolean attribute gets the labels Yes and No for 1 and 0; CRM gives each
                // Boolean attribute its own labels.
                case AttributeTypeCode.Boolean: am = new BooleanAttributeMetadata(new BooleanOptionSetMetadata(new OptionMetadata(Label("Yes"), 1), new OptionMetadata(Label("No"), 0))); break;
                case AttributeTypeCode.Picklist: am = new PicklistAttributeMetadata { OptionSet = options }; break;
                case AttributeTypeCode.State: options.OptionSetType = OptionSetType.State; am = new StateAttributeMetadata { OptionSet = options }; break;
                case AttributeTypeCode.Status: options.OptionSetType = OptionSetType.Status; am = new StatusAttributeMetadata { OptionSet = options }; break;
                case AttributeTypeCode.Lookup:
                case AttributeTypeCode.Customer:
                case AttributeTypeCode.Owner:
                    am = new LookupAttributeMetadata { Targets = a.Targets };
                    if (a.Type != AttributeTypeCode.Lookup) Set(am, "AttributeType", (AttributeTypeCode?)a.Type);
                    break;
                default: am = (AttributeMetadata)Activator.CreateInstance(typeof(AttributeMetadata), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { a.Type }, null); break;
            }
            am.LogicalName = a.Name;
            am.SchemaName = a.Schema;
            am.MetadataId = IdOf(d.Name + "." + a.Name);
            am.DisplayName = Label(a.Display);
            am.Description = Label(a.Display);
            am.IsValidForAdvancedFind = new BooleanManagedProperty(true);
            // Only the primary name attribute is required here; CRM reports each attribute's own
            // level, such as SystemRequired.
            am.RequiredLevel = new AttributeRequiredLevelManagedProperty(a.Name == d.Primary ? AttributeRequiredLevel.ApplicationRequired : AttributeRequiredLevel.None);
            Set(am, "EntityLogicalName", d.Name);
            Set(am, "IsPrimaryId", (bool?)(a.Name == d.Id));
            Set(am, "IsPrimaryName", (bool?)(a.Name == d.Primary));
            // Whether an attribute counts as custom comes only from its name prefix; CRM reports
            // the attribute's stored flag.
            Set(am, "IsCustomAttribute", (bool?)a.Name.StartsWith("galvivia_"));
            Set(am, "IsValidForRead", (bool?)true);
            am.IsValidForCreate = am.IsValidForUpdate = a.Name != d.Id;
            return am;
        }
        #endregion
    }

    static class Faults
    {
        public static System.ServiceModel.FaultException<OrganizationServiceFault> Create(int code, string message)
        {
            return new System.ServiceModel.FaultException<OrganizationServiceFault>(new OrganizationServiceFault { ErrorCode = code, Message = message, Timestamp = DateTime.UtcNow }, new System.ServiceModel.FaultReason(message));
        }
    }
}
