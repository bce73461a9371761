/*
 * Adds the constructors and string-keyed access that the generated data-contract proxies lack.
 * Entity's indexer passes to AttributeCollection's indexer, which scans its key/value pairs one by
 * one. The query constructors start their child collections empty.
 */
namespace GalviVia.Core.CrmSdk {
    using System.Collections.ObjectModel;
    
    // Hand-written parts of the generated proxy classes: the constructors, indexers and look-ups
    // that the SDK's own classes offer and the proxy does not generate.
    
    public partial struct KeyValuePair<TKey, TValue> {
        
        public KeyValuePair(TKey key, TValue value) {
            this.keyField = key;
            this.valueField = value;
        }
    }
    
    public partial class AttributeCollection {
        
        /// <summary>
        /// Compares keys with ordinal string equality and stops at the first match, so a null key
        /// matches only a null key.
        /// </summary>
        public bool ContainsKey(string key) {
            foreach (KeyValuePair<string, object> item in this) {
                if (item.Key == key) return true;
            }
            return false;
        }
        
        /// <summary>
        /// The value stored under key; setting it replaces that entry or adds one.
        /// </summary>
        public object this[string key] {
            get {
                foreach (KeyValuePair<string, object> item in this) {
                    if (item.Key == key) return item.Value;
                }
                // An absent key throws instead of returning null, so check ContainsKey first for
                // optional attributes.
                throw new System.Collections.Generic.KeyNotFoundException(key);
            }
            set {
                // The pair is a struct, so the first matching entry is replaced by a new pair; an
                // unknown key is appended.
                for (int i = 0; i < this.Count; i++) {
                    if (this[i].Key == key) {
                        this[i] = new KeyValuePair<string, object>(key, value);
                        return;
                    }
                }
                this.Add(new KeyValuePair<string, object>(key, value));
            }
        }
    }
    
    public partial class Entity {
        
        /// <summary>
        /// Gives Entity the same rules: reading an absent name throws, and writing adds or
        /// replaces.
        /// </summary>
        public object this[string attributeName] {
            get {
                return this.Attributes[attributeName];
            }
            set {
                this.Attributes[attributeName] = value;
            }
        }
    }
    
    public partial class QueryExpression {
        
        /// <summary>
        /// ColumnSet and Criteria are left null.
        /// </summary>
        public QueryExpression() {
            this.LinkEntities = new ObservableCollection<LinkEntity>();
        }
    }
    
    public partial class FilterExpression {
        
        public FilterExpression() {
            this.Conditions = new ObservableCollection<ConditionExpression>();
        }
    }
    
    public partial class ConditionExpression {
        
        public ConditionExpression() {
            this.Values = new ObservableCollection<object>();
        }
    }
}
