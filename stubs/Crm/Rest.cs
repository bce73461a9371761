// Stand-in for the CRM server's REST endpoint (OrganizationData.svc, OData v2): the stored records of
// an entity set as an ATOM feed or JSON, with $select, $filter, $orderby, $top, $skip and a shallow $expand.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Metadata;

namespace CrmServer
{
    static class Rest
    {
        const string Sdk = "Microsoft.Crm.Sdk.Data.Services.";
        static readonly XNamespace A = "http://www.w3.org/2005/Atom", D = "http://schemas.microsoft.com/ado/2007/08/dataservices", M = "http://schemas.microsoft.com/ado/2007/08/dataservices/metadata";

        class ODataException : Exception { public int Status; public ODataException(int status, string message) : base(message) { Status = status; } }

        public static void Handle(HttpListenerContext context, Store store, string baseUrl)
        {
            HttpListenerRequest request = context.Request;
            string path = Regex.Replace(Uri.UnescapeDataString(request.Url.AbsolutePath), "/+", "/");
            bool json = (request.Headers["Accept"] ?? string.Empty).Contains("application/json");
            // Only an entity set with an optional key is matched. The real endpoint also answers
            // $metadata, $count, $value and navigation segments after a key, but here those paths
            // fall to the 404 branch.
            Match m = Regex.Match(path, @"/xrmservices/2011/organizationdata\.svc/(\w+)Set(?:\(guid'([0-9a-fA-F-]+)'\))?/?$", RegexOptions.IgnoreCase);
            int status = 200;
            string body;
            string service = baseUrl + "/XRMServices/2011/OrganizationData.svc/";
            try
            {
                if (!m.Success) throw new ODataException(404, "Resource not found for the segment '" + path + "'.");
                EntityDef d = store.Metadata.Entities.FirstOrDefault(e => e.Schema.Equals(m.Groups[1].Value, StringComparison.OrdinalIgnoreCase));
                Server.Log(request.HttpMethod + " REST " + (d != null ? d.Name : m.Groups[1].Value + "Set") + (json ? " (json)" : " (atom)"));
                if (d == null) throw new ODataException(404, "Resource not found for the segment '" + m.Groups[1].Value + "Set'.");
                // Only reads are served here. The real endpoint also takes POST to create, MERGE
                // or PUT to update and DELETE to remove records; in this stub those methods get a
                // 405 error.
                if (request.HttpMethod != "GET") throw new ODataException(405, "Only GET is supported by this server.");
                var q = request.QueryString;
                List<Entity> rows = store.Records(d.Name);
                if (m.Groups[2].Success) rows = rows.Where(r => r.Id == new Guid(m.Groups[2].Value)).ToList();
                if (m.Groups[2].Success && rows.Count == 0) throw new ODataException(404, "Resource not found for the segment '" + d.Schema + "Set'.");
                if (q["$filter"] != null) { Func<Entity, object> f = new Filter(q["$filter"], d, store).Parse(); rows = rows.Where(r => true.Equals(f(r))).ToList(); }
                if (q["$orderby"] != null)
                {
                    IOrderedEnumerable<Entity> sorted = null;
                    foreach (string part in q["$orderby"].Split(','))
                    {
                        string[] w = part.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        Func<Entity, object> key = Path(d, store, w[0], 0);
                        bool desc = w.Length > 1 && w[1] == "desc";
                        sorted = sorted == null ? (desc ? rows.OrderByDescending(key, OrganizationService.Comparer.Instance) : rows.OrderBy(key, OrganizationService.Comparer.Instance)) : (desc ? sorted.ThenByDescending(key, OrganizationService.Comparer.Instance) : sorted.ThenBy(key, OrganizationService.Comparer.Instance));
                    }
                    rows = sorted.ToList();
                }
                if (q["$skip"] != null) rows = rows.Skip(int.Parse(q["$skip"])).ToList();
                if (q["$top"] != null) rows = rows.Take(int.Parse(q["$top"])).ToList();
                string[] select = (q["$select"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray();
                string[] expand = (q["$expand"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray();
                var writer = new Writer { Store = store, Service = service };
                // All matching rows come back in one response. The real endpoint returns at most
                // 50 records per page with a next link, which this stub never writes.
                List<Record> records = rows.Select(r => writer.Shape(d, r, select, expand)).ToList();
                body = json ? "{\"d\":" + (m.Groups[2].Success ? writer.Json(records[0]) : "{\"results\":[" + string.Join(",", records.Select(writer.Json)) + "]}") + "}"
                            : "<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>" + (m.Groups[2].Success ? writer.Atom(records[0], true) : writer.Feed(d, records)).ToString(SaveOptions.DisableFormatting);
            }
            catch (ODataException ex)
            {
                status = ex.Status;
                body = json ? "{\"error\":{\"code\":\"\",\"message\":{\"lang\":\"en-US\",\"value\":" + Writer.Text(ex.Message) + "}}}"
                            : "<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>" + new XElement(M + "error", new XElement(M + "code"), new XElement(M + "message", new XAttribute(XNamespace.Xml + "lang", "en-US"), ex.Message)).ToString(SaveOptions.DisableFormatting);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = json ? "application/json;charset=utf-8" : (status == 200 ? "application/atom+xml;charset=utf-8" : "application/xml;charset=utf-8");
            context.Response.AddHeader("DataServiceVersion", "1.0;");
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>The value at a property path ("Name", "PrimaryContactId/Id", "StatusCode/Value").</summary>
        static Func<Entity, object> Path(EntityDef d, Store store, string path, int position)
        {
            string[] segs = path.Split('/');
            AttributeDef a = d.Attributes.FirstOrDefault(x => x.Schema == segs[0]);
            if (a == null) throw new ODataException(400, string.Format("No property '{0}' exists in type '{1}' at position {2}.", segs[0], Sdk + d.Schema, position));
            string sub = segs.Length > 1 ? segs[1] : null;
            return r =>
            {
                object v = r.Contains(a.Name) ? r[a.Name] : null;
                var er = v as EntityReference;
                if (sub == null) return v is OptionSetValue || er != null ? v : OrganizationService.Value(v);
                if (v == null) return null;
                if (er != null) return sub == "Id" ? (object)er.Id : sub == "LogicalName" ? er.LogicalName : sub == "Name" ? store.NameOf(er) : Fail(sub, a);
                if (v is OptionSetValue || v is Money) return sub == "Value" ? OrganizationService.Value(v) : Fail(sub, a);
                return Fail(sub, a);
            };
        }

        static object Fail(string sub, AttributeDef a) { throw new ODataException(400, string.Format("No property '{0}' exists in type '{1}'.", sub, a.Schema)); }

        #region $filter
        /// <summary>Parses an OData $filter into a predicate over stored records.</summary>
        class Filter
        {
            readonly List<KeyValuePair<string, int>> _tokens = new List<KeyValuePair<string, int>>();
            readonly EntityDef _d; readonly Store _store; int _i;

            public Filter(string text, EntityDef d, Store store)
            {
                _d = d; _store = store;
                foreach (Match t in Regex.Matches(text, @"\s*((?:guid|datetime)?'(?:[^']|'')*'|[A-Za-z_][\w]*(?:/[A-Za-z_]\w*)*|-?\d+(?:\.\d+)?[mMlLdDfF]?|[(),])"))
                    _tokens.Add(new KeyValuePair<string, int>(t.Groups[1].Value, t.Groups[1].Index));
            }

            string Peek { get { return _i < _tokens.Count ? _tokens[_i].Key : null; } }
            string Next() { if (_i >= _tokens.Count) throw new ODataException(400, "Syntax error at the end of the $filter."); return _tokens[_i++].Key; }
            void Expect(string t) { if (Next() != t) throw new ODataException(400, string.Format("Syntax error: '{0}' expected at position {1}.", t, _tokens[_i - 1].Value)); }

            public Func<Entity, object> Parse()
            {
                Func<Entity, object> f = Or();
                if (Peek != null) throw new ODataException(400, string.Format("Syntax error at position {0}.", _tokens[_i].Value));
                return f;
            }

            Func<Entity, object> Or()
            {
                Func<Entity, object> l = And();
                while (Peek == "or") { _i++; var a = l; var b = And(); l = r => true.Equals(a(r)) || true.Equals(b(r)); }
                return l;
            }

            Func<Entity, object> And()
            {
                Func<Entity, object> l = Unary();
                while (Peek == "and") { _i++; var a = l; var b = Unary(); l = r => true.Equals(a(r)) && true.Equals(b(r)); }
                return l;
            }

            Func<Entity, object> Unary()
            {
                if (Peek == "not") { _i++; var a = Unary(); return r => !true.Equals(a(r)); }
                Func<Entity, object> l = Primary();
                string op = Peek;
                if (op == "eq" || op == "ne" || op == "gt" || op == "ge" || op == "lt" || op == "le")
                {
                    _i++;
                    Func<Entity, object> rhs = Primary();
                    return r =>
                    {
                        object x = Plain(l(r)), y = Plain(rhs(r));
                        if (op == "eq") return Eq(x, y);
                        if (op == "ne") return !Eq(x, y);
                        if (x == null || y == null) return false;
                        int c = OrganizationService.Comparer.Instance.Compare(x, y);
                        return op == "gt" ? c > 0 : op == "ge" ? c >= 0 : op == "lt" ? c < 0 : c <= 0;
                    };
                }
                return l;
            }

            static object Plain(object v) { return v is OptionSetValue || v is EntityReference ? OrganizationService.Value(v) : v; }
            static bool Eq(object x, object y) { return x == null || y == null ? x == y : OrganizationService.Comparer.Instance.Compare(x, y) == 0; }

            Func<Entity, object> Primary()
            {
                int position = _i < _tokens.Count ? _tokens[_i].Value : 0;
                string t = Next();
                if (t == "(") { var e = Or(); Expect(")"); return e; }
                if (t == "null") return r => null;
                if (t == "true" || t == "false") { bool b = t == "true"; return r => b; }
                if (t.EndsWith("'"))
                {
                    string s = t.Substring(t.IndexOf('\'') + 1, t.Length - t.IndexOf('\'') - 2).Replace("''", "'");
                    object v = t.StartsWith("guid") ? (object)new Guid(s) : t.StartsWith("datetime") ? (object)DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal) : s;
                    return r => v;
                }
                if (char.IsDigit(t[0]) || t[0] == '-') { decimal n = decimal.Parse(t.TrimEnd('m', 'M', 'l', 'L', 'd', 'D', 'f', 'F'), CultureInfo.InvariantCulture); return r => n; }
                if (Peek == "(")
                {
                    _i++;
                    var args = new List<Func<Entity, object>> { Or() };
                    while (Peek == ",") { _i++; args.Add(Or()); }
                    Expect(")");
                    Func<Entity, int, string> s = (r, i) => args.Count > i ? (string)Plain(args[i](r)) : null;
                    switch (t)
                    {
                        case "substringof": return r => s(r, 0) != null && s(r, 1) != null && s(r, 1).IndexOf(s(r, 0), StringComparison.OrdinalIgnoreCase) >= 0;
                        case "startswith": return r => s(r, 0) != null && s(r, 1) != null && s(r, 0).StartsWith(s(r, 1), StringComparison.OrdinalIgnoreCase);
                        case "endswith": return r => s(r, 0) != null && s(r, 1) != null && s(r, 0).EndsWith(s(r, 1), StringComparison.OrdinalIgnoreCase);
                        case "tolower": return r => s(r, 0) == null ? null : s(r, 0).ToLowerInvariant();
                        case "toupper": return r => s(r, 0) == null ? null : s(r, 0).ToUpperInvariant();
                    }
                    throw new ODataException(400, string.Format("Unknown function '{0}' at position {1}.", t, position));
                }
                return Path(_d, _store, t, position);
            }
        }
        #endregion

        #region Output
        /// <summary>A record as the endpoint shows it: its properties and expanded relationships.</summary>
        class Record
        {
            public EntityDef Def; public Guid Id;
            public List<KeyValuePair<AttributeDef, object>> Properties = new List<KeyValuePair<AttributeDef, object>>();
            public List<KeyValuePair<string, object>> Links = new List<KeyValuePair<string, object>>(); // Record, List<Record> or null
        }

        class Writer
        {
            public Store Store; public string Service;

            public Record Shape(EntityDef d, Entity e, string[] select, string[] expand)
            {
                var rec = new Record { Def = d, Id = e.Id };
                string[] own = select.Where(s => !s.Contains("/") && s != "*").ToArray();
                foreach (string s in own) if (d.Attributes.All(a => a.Schema != s) && !expand.Contains(s)) throw new ODataException(400, string.Format("No property '{0}' exists in type '{1}'.", s, Sdk + d.Schema));
                foreach (AttributeDef a in d.Attributes.Where(a => own.Length == 0 || own.Contains(a.Schema)))
                    rec.Properties.Add(new KeyValuePair<AttributeDef, object>(a, e.Contains(a.Name) ? e[a.Name] : null));
                foreach (string x in expand)
                {
                    RelationshipDef r = Store.Metadata.Relationships.FirstOrDefault(y => y.Name == x && (y.Referenced == d.Name || y.Referencing == d.Name || y.Entity1 == d.Name || y.Entity2 == d.Name));
                    if (r == null) throw new ODataException(400, string.Format("No property '{0}' exists in type '{1}'.", x, Sdk + d.Schema));
                    string[] sub = select.Where(s => s.StartsWith(x + "/")).Select(s => s.Substring(x.Length + 1)).ToArray();
                    if (!r.ManyToMany && r.Referencing == d.Name)
                    {
                        var er = e.Contains(r.Attribute) ? e[r.Attribute] as EntityReference : null;
                        Entity related = er == null ? null : Store.Get(er.LogicalName, er.Id);
                        rec.Links.Add(new KeyValuePair<string, object>(x, related == null ? null : Shape(Store.Metadata.Entity(related.LogicalName), related, sub, new string[0])));
                    }
                    else
                    {
                        EntityDef other = Store.Metadata.Entity(r.ManyToMany ? (r.Entity1 == d.Name ? r.Entity2 : r.Entity1) : r.Referencing);
                        // In this stub a many-to-many relationship expands to an empty list. The
                        // real endpoint returns the records linked through the relationship's
                        // intersect entity.
                        IEnumerable<Entity> related = r.ManyToMany ? new Entity[0] : Store.Records(other.Name).Where(o => o.Contains(r.Attribute) && o[r.Attribute] is EntityReference && ((EntityReference)o[r.Attribute]).Id == e.Id);
                        rec.Links.Add(new KeyValuePair<string, object>(x, related.Select(o => Shape(other, o, sub, new string[0])).ToList()));
                    }
                }
                return rec;
            }

            string Uri(Record r) { return Service + r.Def.Schema + "Set(guid'" + r.Id + "')"; }

            public XElement Feed(EntityDef d, List<Record> records)
            {
                return new XElement(A + "feed", new XAttribute(XNamespace.Xml + "base", Service), new XAttribute(XNamespace.Xmlns + "d", D), new XAttribute(XNamespace.Xmlns + "m", M),
                    new XElement(A + "title", new XAttribute("type", "text"), d.Schema + "Set"), new XElement(A + "id", Service + d.Schema + "Set"), new XElement(A + "updated", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ")),
                    new XElement(A + "link", new XAttribute("rel", "self"), new XAttribute("title", d.Schema + "Set"), new XAttribute("href", d.Schema + "Set")),
                    records.Select(r => Atom(r, false)));
            }

            public XElement Atom(Record r, bool root)
            {
                string name = r.Def.Primary != null ? r.Properties.Where(p => p.Key.Name == r.Def.Primary).Select(p => p.Value as string).FirstOrDefault() : null;
                var entry = new XElement(A + "entry", new XElement(A + "id", Uri(r)), new XElement(A + "title", new XAttribute("type", "text"), name ?? string.Empty), new XElement(A + "updated", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ")), new XElement(A + "author", new XElement(A + "name")),
                    new XElement(A + "link", new XAttribute("rel", "edit"), new XAttribute("title", r.Def.Schema), new XAttribute("href", r.Def.Schema + "Set(guid'" + r.Id + "')")),
                    r.Links.Select(l => new XElement(A + "link", new XAttribute("rel", "http://schemas.microsoft.com/ado/2007/08/dataservices/related/" + l.Key), new XAttribute("type", "application/atom+xml;type=" + ((l.Value is Record || l.Value == null) ? "entry" : "feed")), new XAttribute("title", l.Key), new XAttribute("href", r.Def.Schema + "Set(guid'" + r.Id + "')/" + l.Key),
                        new XElement(M + "inline", (l.Value is Record) ? Atom((Record)l.Value, false) : l.Value == null ? null : (object)new XElement(A + "feed", ((List<Record>)l.Value).Select(x => Atom(x, false)))))),
                    new XElement(A + "category", new XAttribute("term", Sdk + r.Def.Schema), new XAttribute("scheme", "http://schemas.microsoft.com/ado/2007/08/dataservices/scheme")),
                    new XElement(A + "content", new XAttribute("type", "application/xml"), new XElement(M + "properties", r.Properties.Select(p => Property(p.Key, p.Value)))));
                if (root) { entry.Add(new XAttribute(XNamespace.Xml + "base", Service), new XAttribute(XNamespace.Xmlns + "d", D), new XAttribute(XNamespace.Xmlns + "m", M)); }
                return entry;
            }

            XElement Property(AttributeDef a, object v)
            {
                var x = new XElement(D + a.Schema);
                switch (a.Type)
                {
                    case AttributeTypeCode.Lookup: case AttributeTypeCode.Customer: case AttributeTypeCode.Owner:
                        var er = v as EntityReference;
                        x.Add(new XAttribute(M + "type", Sdk + "EntityReference"), Primitive("Id", er == null ? null : (object)er.Id, "Edm.Guid"), Primitive("LogicalName", er == null ? null : er.LogicalName), Primitive("Name", er == null ? null : Store.NameOf(er)));
                        return x;
                    case AttributeTypeCode.Picklist: case AttributeTypeCode.State: case AttributeTypeCode.Status:
                        x.Add(new XAttribute(M + "type", Sdk + "OptionSetValue"), Primitive("Value", v == null ? null : (object)((OptionSetValue)v).Value, "Edm.Int32"));
                        return x;
                }
                // Money attributes fall through to a plain element with no m:type. The real
                // endpoint writes Money as a complex Money type with a Value element.
                return Primitive(a.Schema, v, Edm(a.Type));
            }

            static string Edm(AttributeTypeCode t)
            {
                return t == AttributeTypeCode.Uniqueidentifier ? "Edm.Guid" : t == AttributeTypeCode.Integer ? "Edm.Int32" : t == AttributeTypeCode.Double ? "Edm.Double" : t == AttributeTypeCode.Boolean ? "Edm.Boolean" : t == AttributeTypeCode.DateTime ? "Edm.DateTime" : null;
            }

            static XElement Primitive(string name, object v, string edm = null)
            {
                edm = edm ?? (v is Guid ? "Edm.Guid" : null);
                var x = new XElement(D + name);
                if (edm != null) x.Add(new XAttribute(M + "type", edm));
                if (v == null) x.Add(new XAttribute(M + "null", "true"));
                else x.Value = v is DateTime ? ((DateTime)v).ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ") : v is bool ? ((bool)v ? "true" : "false") : Convert.ToString(v, CultureInfo.InvariantCulture);
                return x;
            }

            public string Json(Record r)
            {
                var parts = new List<string> { "\"__metadata\":{\"uri\":" + Text(Uri(r)) + ",\"type\":" + Text(Sdk + r.Def.Schema) + "}" };
                foreach (var p in r.Properties) parts.Add(Text(p.Key.Schema) + ":" + JsonValue(p.Key, p.Value));
                foreach (var l in r.Links) parts.Add(Text(l.Key) + ":" + (l.Value == null ? "null" : (l.Value is Record) ? Json((Record)l.Value) : "{\"results\":[" + string.Join(",", ((List<Record>)l.Value).Select(Json)) + "]}"));
                return "{" + string.Join(",", parts) + "}";
            }

            string JsonValue(AttributeDef a, object v)
            {
                switch (a.Type)
                {
                    case AttributeTypeCode.Lookup: case AttributeTypeCode.Customer: case AttributeTypeCode.Owner:
                        var er = v as EntityReference;
                        return "{\"__metadata\":{\"type\":\"" + Sdk + "EntityReference\"},\"Id\":" + (er == null ? "null" : Text(er.Id.ToString())) + ",\"LogicalName\":" + (er == null ? "null" : Text(er.LogicalName)) + ",\"Name\":" + (er == null ? "null" : Text(Store.NameOf(er))) + "}";
                    case AttributeTypeCode.Picklist: case AttributeTypeCode.State: case AttributeTypeCode.Status:
                        return "{\"__metadata\":{\"type\":\"" + Sdk + "OptionSetValue\"},\"Value\":" + (v == null ? "null" : ((OptionSetValue)v).Value.ToString(CultureInfo.InvariantCulture)) + "}";
                }
                if (v == null) return "null";
                if (v is bool) return (bool)v ? "true" : "false";
                if (v is DateTime) return "\"\\/Date(" + (long)(((DateTime)v).ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds + ")\\/\"";
                if (v is int || v is double || v is decimal || v is long) return Convert.ToString(v, CultureInfo.InvariantCulture);
                return Text(Convert.ToString(v, CultureInfo.InvariantCulture));
            }

            public static string Text(string s)
            {
                if (s == null) return "null";
                var b = new StringBuilder("\"");
                foreach (char c in s)
                    b.Append(c == '"' ? "\\\"" : c == '\\' ? "\\\\" : c == '\n' ? "\\n" : c == '\r' ? "\\r" : c == '\t' ? "\\t" : c < ' ' ? "\\u" + ((int)c).ToString("x4") : c.ToString());
                return b.Append('"').ToString();
            }
        }
        #endregion
    }
}
