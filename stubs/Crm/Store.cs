// Stand-in for the CRM server's database: the organization's records and deployment settings, held in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Deployment;

namespace CrmServer
{
    public class Store
    {
        readonly Dictionary<string, Dictionary<Guid, Entity>> _records = new Dictionary<string, Dictionary<Guid, Entity>>();

        public Store(Metadata metadata) { Metadata = metadata; }

        public Metadata Metadata { get; private set; }

        /// <summary>The deployment's trace settings (Deployment.svc).</summary>
        public TraceSettings TraceSettings = new TraceSettings { Enabled = false, Categories = "*:Off", CallStack = true, FileSize = 10, Directory = string.Empty };

        /// <summary>The ParameterXml of every PublishXml request, in order.</summary>
        public readonly List<string> Published = new List<string>();

        /// <summary>Stores a record as it is (no plug-ins, no checks) and returns its id.</summary>
        public Guid Add(Entity entity)
        {
            EntityDef d = Metadata.Require(entity.LogicalName);
            Entity e = Copy(entity);
            if (e.Id == Guid.Empty) e.Id = e.Contains(d.Id) && e[d.Id] is Guid && (Guid)e[d.Id] != Guid.Empty ? (Guid)e[d.Id] : Guid.NewGuid();
            e[d.Id] = e.Id;
            if (d.Attribute("createdon") != null && !e.Contains("createdon")) e["createdon"] = DateTime.UtcNow;
            lock (_records)
            {
                if (!_records.ContainsKey(e.LogicalName)) _records[e.LogicalName] = new Dictionary<Guid, Entity>();
                if (_records[e.LogicalName].ContainsKey(e.Id)) throw Faults.Create(-2147220937, "Cannot insert duplicate key.");
                _records[e.LogicalName][e.Id] = e;
            }
            return e.Id;
        }

        /// <summary>A copy of the stored record, or null.</summary>
        public Entity Get(string entityName, Guid id)
        {
            lock (_records)
            {
                Dictionary<Guid, Entity> set;
                return _records.TryGetValue(entityName, out set) && set.ContainsKey(id) ? Copy(set[id]) : null;
            }
        }

        /// <summary>Copies of the stored records of an entity.</summary>
        public List<Entity> Records(string entityName)
        {
            lock (_records)
            {
                Dictionary<Guid, Entity> set;
                return _records.TryGetValue(entityName, out set) ? set.Values.Select(Copy).ToList() : new List<Entity>();
            }
        }

        internal void Put(Entity e) { lock (_records) _records[e.LogicalName][e.Id] = Copy(e); }

        internal bool Remove(string entityName, Guid id)
        {
            lock (_records)
            {
                Dictionary<Guid, Entity> set;
                return _records.TryGetValue(entityName, out set) && set.Remove(id);
            }
        }

        /// <summary>The primary name of a record, as CRM fills EntityReference.Name.</summary>
        internal string NameOf(EntityReference r)
        {
            EntityDef d = Metadata.Entity(r.LogicalName);
            Entity e = d == null ? null : Get(r.LogicalName, r.Id);
            return e != null && d.Primary != null && e.Contains(d.Primary) ? e[d.Primary] as string : null;
        }

        internal static Entity Copy(Entity source)
        {
            var e = new Entity(source.LogicalName) { Id = source.Id };
            foreach (var a in source.Attributes)
            {
                var r = a.Value as EntityReference;
                e[a.Key] = r != null ? new EntityReference(r.LogicalName, r.Id) { Name = r.Name } : a.Value;
            }
            return e;
        }
    }
}
