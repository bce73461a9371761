using System.Windows.Data;
using System.Windows.Controls.Primitives;


namespace GalviVia.UI.Modules.MetadataBrowser.Converters
{
	public partial class ObjectConverter : IValueConverter
    {
    }
}
