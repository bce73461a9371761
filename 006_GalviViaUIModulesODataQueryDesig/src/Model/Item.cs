namespace GalviVia.UI.Modules.ODataQueryDesigner.Model
{
    /// <summary>
    /// A choice shown by its Name; AttributeTextValueConverter hands back its Value.
    /// </summary>
    public class Item
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
