using System.Collections.Generic;
using System.IO;
using System.Windows.Controls;
using System.Xml;

namespace GalviVia.UI.Modules.MetadataBrowser
{
    /// <summary>
    /// Writes grids to an Excel XML (SpreadsheetML) workbook: one worksheet a grid, its column
    /// headers first, then one row for each item the grid shows.
    /// </summary>
    public static class DataGridExtensions
    {
        private const string SpreadsheetNamespace = "urn:schemas-microsoft-com:office:spreadsheet";

        /// <summary>
        /// Asks for the file with a SaveFileDialog and exports the one grid to it.
        /// </summary>
        public static void ExportDataGrid(this DataGrid dGrid)
        {
            var objSFD = new SaveFileDialog();
            objSFD.DefaultExt = "xml";
            objSFD.Filter = "Excel XML (*.xml)|*.xml";
            objSFD.FilterIndex = 1;

            if (objSFD.ShowDialog() == true)
            {
                string strFormat = objSFD.SafeFileName.Substring(objSFD.SafeFileName.LastIndexOf('.') + 1).ToUpper();
                List<DataGridExportSheet> dataGrids = new List<DataGridExportSheet>();
                dataGrids.Add(new DataGridExportSheet() { Grid = dGrid, Name = "Sheet1" });

                ExportDataGrids(dataGrids, objSFD.OpenFile(), strFormat);
            }
        }

        /// <summary>
        /// Writes the sheets to the stream and closes it. The only format offered is Excel XML,
        /// so the workbook is written in SpreadsheetML whatever the format. A cell holds the text
        /// its column shows for the item.
        /// </summary>
        public static void ExportDataGrids(List<DataGridExportSheet> dataGrids, Stream stream, string format)
        {
            using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings() { Indent = true }))
            {
                writer.WriteStartDocument();
                writer.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                writer.WriteStartElement("", "Workbook", SpreadsheetNamespace);
                writer.WriteAttributeString("xmlns", "ss", null, SpreadsheetNamespace);

                foreach (DataGridExportSheet sheet in dataGrids)
                {
                    writer.WriteStartElement("", "Worksheet", SpreadsheetNamespace);
                    writer.WriteAttributeString("ss", "Name", SpreadsheetNamespace, sheet.Name);
                    writer.WriteStartElement("", "Table", SpreadsheetNamespace);

                    List<string> headers = new List<string>();
                    foreach (DataGridColumn column in sheet.Grid.Columns)
                        headers.Add(System.Convert.ToString(column.Header));
                    WriteRow(writer, headers);

                    // A grid that has not been loaded yet gives its header row only.
                    if (sheet.Grid.ItemsSource != null)
                    {
                        foreach (object item in sheet.Grid.ItemsSource)
                        {
                            List<string> cells = new List<string>();
                            foreach (DataGridColumn column in sheet.Grid.Columns)
                            {
                                TextBlock cell = column.GetCellContent(item) as TextBlock;
                                cells.Add(cell != null ? cell.Text : string.Empty);
                            }
                            WriteRow(writer, cells);
                        }
                    }

                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
            stream.Close();
        }

        private static void WriteRow(XmlWriter writer, List<string> values)
        {
            writer.WriteStartElement("", "Row", SpreadsheetNamespace);
            foreach (string value in values)
            {
                writer.WriteStartElement("", "Cell", SpreadsheetNamespace);
                writer.WriteStartElement("", "Data", SpreadsheetNamespace);
                writer.WriteAttributeString("ss", "Type", SpreadsheetNamespace, "String");
                writer.WriteString(value);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }
}
