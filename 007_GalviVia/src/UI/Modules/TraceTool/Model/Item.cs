/*
 * Name/value pair used for list entries and selections. Equality and hashing use Value only, so
 * two items with the same Value but different Names are equal, and ToString gives the default type
 * name.
 */
namespace GalviVia.UI.Modules.TraceTool.Model
{
    public class Item
    {
        public Item() { }


        public Item(string Value, string Name)
        {
            this.Name = Name;
            this.Value = Value;
        }

        public string Name { get; set; }
        public string Value { get; set; }

        public override bool Equals(object obj)
        {
            Item other = obj as Item;
            return other != null && this.Value == other.Value;
        }

        public override int GetHashCode()
        {
            return this.Value == null ? 0 : this.Value.GetHashCode();
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }
}
