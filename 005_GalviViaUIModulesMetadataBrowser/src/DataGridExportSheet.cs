using System.Windows.Controls;

namespace GalviVia.UI.Modules.MetadataBrowser
{
    /// <summary>
    /// One grid to export and the name of the worksheet it becomes.
    /// </summary>
    public class DataGridExportSheet
    {
        public DataGrid Grid { get; set; }

        public string Name { get; set; }
    }
}
