// Stand-in for the CRM server's organization service (Organization.svc/web): Microsoft.Xrm.Sdk's
// IOrganizationService over the in-memory store, running the registered plug-ins as CRM does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;

namespace CrmServer
{
    /// <summary>
    /// Serves IOrganizationService calls against a shared in-memory Store, with Create, Retrieve,
    /// Update, Delete and queries checking entity and attribute names against the Store's Metadata.
    /// Create copies the record, runs any plug-in registered for its entity through RunPlugin,
    /// checks the attributes again after the plug-in and stores the copy. Retrieve and
    /// RetrieveMultiple return records through Project, which adds names to lookups.
    /// RetrieveMultiple filters with Matches, joins links with Join and sorts with Comparer, while
    /// Execute passes the few supported requests to Handle. Plug-ins get a new instance over the
    /// same Store with wire logging off.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
    public class OrganizationService : IOrganizationService, IOrganizationServiceFactory
    {
        readonly Store _store;
        readonly bool _wire;
        readonly Guid _userId;
        /// <summary>Plug-ins registered on Create, by entity (run pre-operation, in-process).</summary>
        public readonly Dictionary<string, Type> CreatePlugins;

        public OrganizationService(Store store, bool wire, Dictionary<string, Type> plugins, Guid userId)
        {
            _store = store; _wire = wire; CreatePlugins = plugins; _userId = userId;
        }

        Metadata Md { get { return _store.Metadata; } }

        void Log(string method, string entity) { if (_wire) Server.Log(method + " " + entity); }

        #region Create, Retrieve, Update, Delete
        public Guid Create(Entity entity)
        {
            Log("Create", entity.LogicalName);
            EntityDef d = Md.Require(entity.LogicalName);
            foreach (string a in entity.Attributes.Keys) Md.Require(d.Name, a);
            Entity target = Store.Copy(entity);
            Type plugin;
            if (CreatePlugins.TryGetValue(d.Name, out plugin)) RunPlugin(plugin, target);
            foreach (string a in target.Attributes.Keys) Md.Require(d.Name, a);
            return _store.Add(target);
        }

        public Entity Retrieve(string entityName, Guid id, ColumnSet columnSet)
        {
            Log("Retrieve", entityName);
            Entity e = Existing(entityName, id);
            return Project(e, columnSet);
        }

        public void Update(Entity entity)
        {
            Log("Update", entity.LogicalName);
            Entity e = Existing(entity.LogicalName, entity.Id);
            foreach (var a in entity.Attributes) { Md.Require(e.LogicalName, a.Key); e[a.Key] = a.Value; }
            if (Md.Entity(e.LogicalName).Attribute("modifiedon") != null) e["modifiedon"] = DateTime.UtcNow;
            _store.Put(e);
        }

        public void Delete(string entityName, Guid id)
        {
            Log("Delete", entityName);
            Existing(entityName, id);
            _store.Remove(entityName, id);
        }

        /// <summary>
        /// CRM links and unlinks records through the relationship here, but this stub always faults
        /// for both Associate and Disassociate.
        /// </summary>
        public void Associate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities) { throw Faults.Create(-2147220989, "Associate is not supported by this server."); }

        public void Disassociate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities) { throw Faults.Create(-2147220989, "Disassociate is not supported by this server."); }

        Entity Existing(string entityName, Guid id)
        {
            Md.Require(entityName);
            Entity e = _store.Get(entityName, id);
            if (e == null) throw Faults.Create(-2147220969, string.Format("{0} With Id = {1} Does Not Exist", entityName, id));
            return e;
        }

        /// <summary>The record with the asked columns (and its primary key), lookups named.</summary>
        Entity Project(Entity e, ColumnSet columns)
        {
            EntityDef d = Md.Entity(e.LogicalName);
            if (columns != null && !columns.AllColumns) foreach (string c in columns.Columns) Md.Require(d.Name, c);
            var r = new Entity(e.LogicalName) { Id = e.Id };
            foreach (var a in e.Attributes)
                if (a.Key == d.Id || (columns != null && (columns.AllColumns || columns.Columns.Contains(a.Key))))
                {
                    var er = a.Value as EntityReference;
                    r[a.Key] = er != null ? new EntityReference(er.LogicalName, er.Id) { Name = _store.NameOf(er) } : a.Value;
                }
            return r;
        }
        #endregion

        #region RetrieveMultiple
        /// <summary>
        /// CRM also accepts FetchExpression and QueryByAttribute and pages results with PageInfo
        /// and a paging cookie. This stub faults on anything but QueryExpression and ignores
        /// PageInfo. It also sets TotalRecordCount to the full row count, where CRM gives -1 unless
        /// the query asks for the count.
        /// </summary>
        public EntityCollection RetrieveMultiple(QueryBase query)
        {
            var q = query as QueryExpression;
            if (q == null) throw Faults.Create(-2147220989, "Only QueryExpression is supported by this server.");
            Log("RetrieveMultiple", q.EntityName);
            Check(q.EntityName, q.Criteria, q.LinkEntities);
            var rows = new List<Entity>();
            foreach (Entity e in _store.Records(q.EntityName))
            {
                if (!Matches(e, q.Criteria)) continue;
                Entity row = Project(e, q.ColumnSet);
                if (q.LinkEntities.All(l => Join(e, row, l))) rows.Add(row);
            }
            IEnumerable<Entity> sorted = rows;
            foreach (OrderExpression o in q.Orders.Reverse())
            {
                Md.Require(q.EntityName, o.AttributeName);
                Func<Entity, object> key = r => Value(r.Contains(o.AttributeName) ? r[o.AttributeName] : null);
                sorted = o.OrderType == OrderType.Ascending ? sorted.OrderBy(key, Comparer.Instance) : sorted.OrderByDescending(key, Comparer.Instance);
            }
            if (q.TopCount.HasValue) sorted = sorted.Take(q.TopCount.Value);
            var result = new EntityCollection(sorted.ToList()) { EntityName = q.EntityName };
            result.TotalRecordCount = result.Entities.Count;
            return result;
        }

        /// <summary>Checks every attribute a query names, as CRM does before running it.</summary>
        void Check(string entity, FilterExpression filter, IEnumerable<LinkEntity> links)
        {
            Md.Require(entity);
            if (filter != null)
            {
                foreach (ConditionExpression c in filter.Conditions) Md.Require(entity, c.AttributeName);
                foreach (FilterExpression f in filter.Filters) Check(entity, f, new LinkEntity[0]);
            }
            foreach (LinkEntity l in links)
            {
                Md.Require(l.LinkFromEntityName ?? entity, l.LinkFromAttributeName);
                Md.Require(l.LinkToEntityName, l.LinkToAttributeName);
                Check(l.LinkToEntityName, l.LinkCriteria, l.LinkEntities);
            }
        }

        /// <summary>Joins a linked record: false when an inner join finds none; its columns come back aliased.</summary>
        bool Join(Entity from, Entity row, LinkEntity link)
        {
            object key = Value(from.Contains(link.LinkFromAttributeName) ? from[link.LinkFromAttributeName] : null);
            // Only the first matching linked record is used, so a row is never repeated. CRM's SQL
            // join returns one row for each matching linked record.
            Entity linked = _store.Records(link.LinkToEntityName).FirstOrDefault(t => key != null && Equals(key, Value(t.Contains(link.LinkToAttributeName) ? t[link.LinkToAttributeName] : null)) && Matches(t, link.LinkCriteria) && link.LinkEntities.All(l => Join(t, new Entity(t.LogicalName), l)));
            if (linked == null) return link.JoinOperator != JoinOperator.Inner;
            string alias = link.EntityAlias ?? link.LinkToEntityName;
            if (link.Columns != null)
                foreach (var a in Project(linked, link.Columns).Attributes)
                    if (link.Columns.AllColumns || link.Columns.Columns.Contains(a.Key)) row[alias + "." + a.Key] = new AliasedValue(link.LinkToEntityName, a.Key, a.Value);
            return true;
        }

        bool Matches(Entity e, FilterExpression filter)
        {
            if (filter == null) return true;
            IEnumerable<bool> parts = filter.Conditions.Select(c => Matches(e, c)).Concat(filter.Filters.Select(f => Matches(e, f)));
            return filter.FilterOperator == LogicalOperator.Or ? !parts.Any() || parts.Any(p => p) : parts.All(p => p);
        }

        bool Matches(Entity e, ConditionExpression c)
        {
            AttributeDef a = Md.Require(e.LogicalName, c.AttributeName);
            object v = Value(e.Contains(a.Name) ? e[a.Name] : null);
            List<object> values = c.Values.Select(x => Convert(a, x)).ToList();
            Func<int, object> at = i =>
            {
                if (values.Count <= i) throw Faults.Create(-2147220989, string.Format("Condition for attribute '{0}': expected argument(s) of type '{1}' but received none.", a.Name, a.Type));
                return values[i];
            };
            Func<object, int> cmp = x => Comparer.Instance.Compare(v, x);
            switch (c.Operator)
            {
                case ConditionOperator.Null: return v == null;
                case ConditionOperator.NotNull: return v != null;
                case ConditionOperator.EqualUserId: return _userId.Equals(v);
                case ConditionOperator.NotEqualUserId: return v != null && !_userId.Equals(v);
            }
            if (v == null) return false;
            switch (c.Operator)
            {
                // On, NotOn, OnOrAfter and OnOrBefore compare the full date and time here, while
                // CRM compares only the date part.
                case ConditionOperator.Equal: case ConditionOperator.On: return cmp(at(0)) == 0;
                case ConditionOperator.NotEqual: case ConditionOperator.NotOn: return cmp(at(0)) != 0;
                case ConditionOperator.GreaterThan: return cmp(at(0)) > 0;
                case ConditionOperator.GreaterEqual: case ConditionOperator.OnOrAfter: return cmp(at(0)) >= 0;
                case ConditionOperator.LessThan: return cmp(at(0)) < 0;
                case ConditionOperator.LessEqual: case ConditionOperator.OnOrBefore: return cmp(at(0)) <= 0;
                case ConditionOperator.In: return values.Any(x => cmp(x) == 0);
                case ConditionOperator.NotIn: return values.All(x => cmp(x) != 0);
                case ConditionOperator.Between: return cmp(at(0)) >= 0 && cmp(at(1)) <= 0;
                case ConditionOperator.NotBetween: return cmp(at(0)) < 0 || cmp(at(1)) > 0;
                case ConditionOperator.Like: return Like(v, at(0));
                case ConditionOperator.NotLike: return !Like(v, at(0));
                case ConditionOperator.BeginsWith: return Like(v, at(0) + "%");
                case ConditionOperator.DoesNotBeginWith: return !Like(v, at(0) + "%");
                case ConditionOperator.EndsWith: return Like(v, "%" + at(0));
                case ConditionOperator.DoesNotEndWith: return !Like(v, "%" + at(0));
                case ConditionOperator.Contains: return Like(v, "%" + at(0) + "%");
                case ConditionOperator.DoesNotContain: return !Like(v, "%" + at(0) + "%");
            }
            throw Faults.Create(-2147220989, string.Format("The condition operator '{0}' is not supported by this server.", c.Operator));
        }

        static bool Like(object v, object pattern)
        {
            // Only % and _ act as wildcards here, and brackets are escaped to literals. SQL LIKE,
            // which CRM conditions go through, also reads bracketed character sets.
            string rx = "^" + Regex.Escape(System.Convert.ToString(pattern, CultureInfo.InvariantCulture)).Replace("%", ".*").Replace("_", ".") + "$";
            return Regex.IsMatch(System.Convert.ToString(v, CultureInfo.InvariantCulture), rx, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        /// <summary>A stored value as a plain comparable value (option and lookup by their value and id).</summary>
        internal static object Value(object v)
        {
            if (v is OptionSetValue) return ((OptionSetValue)v).Value;
            if (v is EntityReference) return ((EntityReference)v).Id;
            if (v is Money) return ((Money)v).Value;
            if (v is AliasedValue) return Value(((AliasedValue)v).Value);
            if (v is DateTime) return ((DateTime)v).Kind == DateTimeKind.Local ? ((DateTime)v).ToUniversalTime() : v;
            return v;
        }

        /// <summary>A condition value as the attribute's comparable type.</summary>
        static object Convert(AttributeDef a, object x)
        {
            x = Value(x);
            if (x == null) return null;
            string s = System.Convert.ToString(x, CultureInfo.InvariantCulture);
            switch (a.Type)
            {
                case AttributeTypeCode.Picklist: case AttributeTypeCode.State: case AttributeTypeCode.Status: case AttributeTypeCode.Integer: return int.Parse(s, CultureInfo.InvariantCulture);
                case AttributeTypeCode.Double: return double.Parse(s, CultureInfo.InvariantCulture);
                case AttributeTypeCode.Boolean: return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
                case AttributeTypeCode.Lookup: case AttributeTypeCode.Customer: case AttributeTypeCode.Owner: case AttributeTypeCode.Uniqueidentifier: return x is Guid ? x : new Guid(s);
                case AttributeTypeCode.DateTime: return x is DateTime ? x : DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
            }
            return x;
        }

        /// <summary>Orders values as SQL does: nulls first, text without case.</summary>
        internal class Comparer : IComparer<object>
        {
            public static readonly Comparer Instance = new Comparer();
            public int Compare(object x, object y)
            {
                if (x == null || y == null) return x == null ? (y == null ? 0 : -1) : 1;
                if (x is string || y is string) return string.Compare(System.Convert.ToString(x, CultureInfo.InvariantCulture), System.Convert.ToString(y, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
                if (x is DateTime && y is DateTime) return ((DateTime)x).Ticks.CompareTo(((DateTime)y).Ticks);
                if (x is IConvertible && y is IConvertible && !(x is DateTime) && !(y is DateTime) && !(x is bool && y is bool)) return System.Convert.ToDecimal(x).CompareTo(System.Convert.ToDecimal(y));
                return x.GetType() == y.GetType() && x is IComparable ? ((IComparable)x).CompareTo(y) : string.CompareOrdinal(x.ToString(), y.ToString());
            }
        }
        #endregion

        #region Execute
        public OrganizationResponse Execute(OrganizationRequest request)
        {
            Log("Execute", request.RequestName);
            OrganizationResponse response = Handle(request);
            response.ResponseName = request.RequestName;
            // On the wire the answer goes as the base type, as CRM's /web endpoint sends it.
            return _wire ? new OrganizationResponse { ResponseName = response.ResponseName, Results = response.Results } : response;
        }

        /// <summary>
        /// Only the requests below are handled, and any other request name faults, though CRM
        /// serves many more.
        /// </summary>
        OrganizationResponse Handle(OrganizationRequest request)
        {
            ParameterCollection p = request.Parameters;
            Func<string, object> arg = k => p.Contains(k) ? p[k] : null;
            switch (request.RequestName)
            {
                case "RetrieveAllEntities":
                    {
                        EntityFilters f = Filters(arg("EntityFilters"));
                        var r = new RetrieveAllEntitiesResponse();
                        r.Results["EntityMetadata"] = Md.Entities.Select(d => Md.ToMetadata(d, f)).ToArray();
                        return r;
                    }
                case "RetrieveEntity":
                    {
                        EntityDef d = EntityByNameOrId(arg("LogicalName") as string, arg("MetadataId"));
                        var r = new RetrieveEntityResponse();
                        r.Results["EntityMetadata"] = Md.ToMetadata(d, Filters(arg("EntityFilters")));
                        return r;
                    }
                case "RetrieveAttribute":
                    {
                        EntityDef d = Md.Require(arg("EntityLogicalName") as string);
                        AttributeDef a = Md.Require(d.Name, arg("LogicalName") as string);
                        var r = new RetrieveAttributeResponse();
                        r.Results["AttributeMetadata"] = Md.ToMetadata(d, a);
                        return r;
                    }
                case "PublishXml":
                case "PublishAllXml":
                    // Publishing only appends the XML to Store.Published. Nothing else changes,
                    // where CRM would make pending customizations live.
                    lock (_store.Published) _store.Published.Add(arg("ParameterXml") as string ?? "<publish><all /></publish>");
                    return request.RequestName == "PublishXml" ? (OrganizationResponse)new PublishXmlResponse() : new PublishAllXmlResponse();
                case "ImportSolution":
                    ImportSolution(arg("CustomizationFile") as byte[], arg("ImportJobId") is Guid ? (Guid)arg("ImportJobId") : Guid.NewGuid());
                    return new ImportSolutionResponse();
            }
            throw Faults.Create(-2147220989, string.Format("The request '{0}' is not supported by this server.", request.RequestName));
        }

        static EntityFilters Filters(object v)
        {
            return v == null ? EntityFilters.Default : (EntityFilters)Enum.Parse(typeof(EntityFilters), System.Convert.ToString(v, CultureInfo.InvariantCulture).Replace(' ', ',').Replace(",,", ","));
        }

        EntityDef EntityByNameOrId(string name, object id)
        {
            if (string.IsNullOrEmpty(name) && id is Guid && (Guid)id != Guid.Empty)
                name = Md.Entities.Select(d => Md.ToMetadata(d, EntityFilters.Entity)).Where(m => m.MetadataId == (Guid)id).Select(m => m.LogicalName).FirstOrDefault() ?? id.ToString();
            return Md.Require(name);
        }

        /// <summary>
        /// Imports a solution file (zip of solution.xml and customizations.xml): its web resources
        /// are created or updated and a solution record is kept. The import job's data reports it.
        /// </summary>
        void ImportSolution(byte[] file, Guid jobId)
        {
            DateTime start = DateTime.UtcNow;
            Func<int, bool, XElement, string> data = (progress, processed, result) => new XElement("importexportxml", new XAttribute("start", start.ToString("s")), new XAttribute("progress", progress), new XAttribute("processed", processed), new XElement("solutionManifests", new XElement("solutionManifest", new XAttribute("languagecode", 1033), new XAttribute("processed", processed), result))).ToString();
            _store.Add(new Entity("importjob", jobId) { ["name"] = "Customizations", ["data"] = data(0, false, null), ["progress"] = 0d, ["startedon"] = start });
            string error = null, uniqueName = null;
            try
            {
                using (var zip = new ZipArchive(new MemoryStream(file ?? new byte[0]), ZipArchiveMode.Read))
                {
                    Func<string, XDocument> doc = n => XDocument.Load(zip.Entries.First(z => z.FullName.Equals(n, StringComparison.OrdinalIgnoreCase)).Open());
                    XElement manifest = doc("solution.xml").Descendants("SolutionManifest").First();
                    uniqueName = (string)manifest.Element("UniqueName");
                    // Only web resources are taken from customizations.xml. CRM imports the
                    // solution's other component types too.
                    foreach (XElement w in doc("customizations.xml").Descendants("WebResource"))
                    {
                        ZipArchiveEntry content = zip.Entries.First(z => z.FullName == ((string)w.Element("FileName")).TrimStart('/'));
                        var ms = new MemoryStream();
                        using (Stream s = content.Open()) s.CopyTo(ms);
                        var wr = new Entity("webresource") { ["name"] = (string)w.Element("Name"), ["displayname"] = (string)w.Element("DisplayName"), ["webresourcetype"] = new OptionSetValue((int)w.Element("WebResourceType")), ["content"] = System.Convert.ToBase64String(ms.ToArray()) };
                        Entity old = _store.Records("webresource").FirstOrDefault(x => (string)x["name"] == (string)wr["name"]);
                        if (old != null) { foreach (var a in wr.Attributes) old[a.Key] = a.Value; _store.Put(old); }
                        else _store.Add(wr);
                    }
                    Entity solution = _store.Records("solution").FirstOrDefault(x => (string)x["uniquename"] == uniqueName) ?? new Entity("solution");
                    solution["uniquename"] = uniqueName;
                    solution["friendlyname"] = (string)manifest.Descendants("LocalizedName").Select(l => l.Attribute("description")).FirstOrDefault() ?? uniqueName;
                    solution["version"] = (string)manifest.Element("Version");
                    solution["ismanaged"] = (string)manifest.Element("Managed") == "1";
                    solution["installedon"] = DateTime.UtcNow;
                    if (solution.Id == Guid.Empty) _store.Add(solution); else _store.Put(solution);
                }
            }
            catch (Exception ex) when (ex is InvalidDataException || ex is InvalidOperationException || ex is System.Xml.XmlException || ex is NullReferenceException || ex is ArgumentException)
            {
                error = "The import file is invalid. " + ex.Message;
            }
            Entity job = _store.Get("importjob", jobId);
            job["solutionname"] = uniqueName;
            job["data"] = data(100, true, new XElement("result", new XAttribute("result", error == null ? "success" : "failure"), new XAttribute("errorcode", error == null ? "0" : "0x80048060"), new XAttribute("errortext", error ?? string.Empty), new XAttribute("datetime", DateTime.UtcNow.ToString("s"))));
            job["progress"] = 100d;
            job["completedon"] = DateTime.UtcNow;
            _store.Put(job);
            if (error != null) throw Faults.Create(-2147188640, error);
        }
        #endregion

        #region Plug-ins
        public IOrganizationService CreateOrganizationService(Guid? userId) { return new OrganizationService(_store, false, CreatePlugins, userId ?? _userId); }

        /// <summary>Runs a plug-in as CRM runs one registered pre-operation on Create.</summary>
        void RunPlugin(Type type, Entity target)
        {
            // Depth is always 1 here, and a Create made from inside the plug-in runs plug-ins
            // again at that same depth. CRM raises Depth on each nested call and stops loops at a
            // limit. The plug-in is also built with its parameterless constructor, whereas CRM
            // uses a constructor taking the unsecure and secure configuration strings when the
            // class has one.
            var context = new PluginContext { MessageName = "Create", PrimaryEntityName = target.LogicalName, PrimaryEntityId = target.Id, UserId = _userId, InitiatingUserId = _userId, Stage = 20, Mode = 0, Depth = 1, IsolationMode = 1 };
            context.InputParameters["Target"] = target;
            var services = new Dictionary<Type, object> { { typeof(IPluginExecutionContext), context }, { typeof(IExecutionContext), context }, { typeof(IOrganizationServiceFactory), new OrganizationService(_store, false, CreatePlugins, _userId) }, { typeof(ITracingService), new Tracing() } };
            try
            {
                ((IPlugin)Activator.CreateInstance(type)).Execute(new ServiceProvider(services));
            }
            catch (InvalidPluginExecutionException ex)
            {
                throw Faults.Create(-2147220891, ex.Message);
            }
            catch (FaultException<OrganizationServiceFault>) { throw; }
            catch (Exception ex)
            {
                throw Faults.Create(-2147220956, string.Format("Unexpected exception from plug-in (Execute): {0}: {1}", type.FullName, ex));
            }
        }

        class ServiceProvider : IServiceProvider
        {
            readonly Dictionary<Type, object> _services;
            public ServiceProvider(Dictionary<Type, object> services) { _services = services; }
            public object GetService(Type serviceType) { object s; return _services.TryGetValue(serviceType, out s) ? s : null; }
        }

        class Tracing : ITracingService
        {
            public void Trace(string format, params object[] args) { Server.Log("  trace: " + (args == null || args.Length == 0 ? format : string.Format(format, args))); }
        }

        class PluginContext : IPluginExecutionContext
        {
            public int Stage { get; set; }
            public IPluginExecutionContext ParentContext { get; set; }
            public int Mode { get; set; }
            public int IsolationMode { get; set; }
            public int Depth { get; set; }
            public string MessageName { get; set; }
            public string PrimaryEntityName { get; set; }
            public Guid? RequestId { get; set; }
            public string SecondaryEntityName { get; set; } = "none";
            public ParameterCollection InputParameters { get; } = new ParameterCollection();
            public ParameterCollection OutputParameters { get; } = new ParameterCollection();
            public ParameterCollection SharedVariables { get; } = new ParameterCollection();
            public Guid UserId { get; set; }
            public Guid InitiatingUserId { get; set; }
            public Guid BusinessUnitId { get; set; }
            public Guid OrganizationId { get; set; }
            public string OrganizationName { get; set; } = "Organization";
            public Guid PrimaryEntityId { get; set; }
            public EntityImageCollection PreEntityImages { get; } = new EntityImageCollection();
            public EntityImageCollection PostEntityImages { get; } = new EntityImageCollection();
            public EntityReference OwningExtension { get; set; }
            public Guid CorrelationId { get; set; } = Guid.NewGuid();
            public bool IsExecutingOffline { get; set; }
            public bool IsOfflinePlayback { get; set; }
            public bool IsInTransaction { get; set; } = true;
            public Guid OperationId { get; set; }
            public DateTime OperationCreatedOn { get; set; } = DateTime.UtcNow;
        }
        #endregion
    }
}
