using System.IO;
using System.Text;

namespace GalviVia.Core.Helpers
{
    /// <summary>
    /// Reads and writes the text of files that the user opened or chose through the file dialogs.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// The whole text of stream; the stream is closed.
        /// </summary>
        public static string ReadFile(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Writes content to stream as UTF-8 and closes the stream.
        /// </summary>
        public static void SaveFile(string content, Stream stream)
        {
            using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)))
            {
                writer.Write(content);
            }
        }
    }
}
