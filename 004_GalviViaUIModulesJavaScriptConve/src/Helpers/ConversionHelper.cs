using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace GalviVia.UI.Modules.JavaScriptConverter.Helpers
{
    /// <summary>
    /// Applies the conversion list to a script.
    /// </summary>
    public static class ConversionHelper
    {
        /// <summary>
        /// Each snippet's crm4 element is a regular expression, its crm2011 element the replacement
        /// ($1 for the first group). Snippets run in list order, each on every match in the script.
        /// </summary>
        /// <param name="script">The CRM 4 script</param>
        /// <param name="snippets">The snippets elements of the conversion list</param>
        public static string ConvertScript(string script, IEnumerable<XElement> snippets)
        {
            foreach (XElement list in snippets)
            {
                foreach (XElement snippet in list.Elements("snippet"))
                {
                    script = Regex.Replace(script, (string)snippet.Element("crm4"), (string)snippet.Element("crm2011"));
                }
            }

            return script;
        }
    }
}
