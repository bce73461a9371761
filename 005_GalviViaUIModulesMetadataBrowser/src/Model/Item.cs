/*
 * A name and value pair whose identity is the Value alone. Two items with the same Value and
 * different names are equal. GetHashCode follows the same rule, so hashed collections treat them
 * as one entry.
 */
namespace GalviVia.UI.Modules.MetadataBrowser.Model
{
    public class Item
    {
        private string _Name;
        private string _Value;

        public Item()
        {
            
        }

        /// <summary>
        /// Value comes first and Name second, the reverse of the property order.
        /// </summary>
        public Item(string Value, string Name)
        {
            _Name = Name;
            _Value = Value;
        }

        public string Name
        {
            
            get
            { return _Name; }
            set
            { _Name = value; }
        }

        public string Value
        {
            get
            { return _Value; }
            set
            { _Value = value; }
        }

        public override bool Equals(object obj)
        {
            Item other = obj as Item;
            if (other != null)
            {
                return (Value == other.Value);
            }
            return false;
        }
        public override int GetHashCode()
        {
            // Equal items share a Value, so the hash comes from it.
            return Value == null ? 0 : Value.GetHashCode();
        }
        /// <summary>
        /// This gives the type name, not Name or Value, so a bound display shows the class name.
        /// </summary>
        public override string ToString()
        {
            return base.ToString();
        }
    }
}
