namespace GalviVia.UI.Modules.JavaScriptConverter.Model
{
    /// <summary>
    /// A web resource in the drop-downs: Value holds its id, Name its name.
    /// </summary>
    public class Item
    {
        private string _Name;
        private string _Value;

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
    }
}
