/*
 * Builds text for the generated query script: a function header whose parameters come from the
 * entity's filters, and the script body read from a resource in this assembly. The two results are
 * separate strings and are not combined here.
 */
using System;
using GalviVia.UI.Modules.ODataQueryDesigner.Model;
using System.Windows.Resources;
using System.Windows;
using System.IO;

namespace GalviVia.UI.Modules.ODataQueryDesigner
{
    public class CodeGenerator
    {
        public CodeGenerator()
        {
        }

        /// <summary>
        /// Only the operators listed first add a parameter; "Contains Data", "Does Not Contain
        /// Data" and any other operator add none. For example, filters Name "Equals" and
        /// AccountNumber "Contains" give "RetrieveRecords : function(Name, AccountNumber)". An
        /// attribute used by two filters appears twice, and with no qualifying filters the result
        /// is "RetrieveRecords : function()".
        /// </summary>
        public string BuildFunctionStub(EntityClass entity)
        {
            string result = "RetrieveRecords : function(@Parameters)";
            string StdParams = "";

            //Use the filters to create the base parameters relevant to the code stub
            foreach (FilterClass fc in entity.Filters)
            {
                switch (fc.FilterOperator)
                {
                    case "Equals":
                    case "Does Not Equal":
                    case "Contains":
                    case "Does Not Contain":
                    case "Begins With":
                    case "Does Not Begin With":
                    case "Ends With":
                    case "Does Not End With":
                    case "Is Greater Than":
                    case "Is Greater That or Equal To":
                    case "On Or After":
                    case "Is Less Than":
                    case "Is Less Than or Equal To":
                    case "On Or Before":
                        // The first name is taken as is so the list has no leading separator.
                        if (string.IsNullOrEmpty(StdParams))
                        {
                            StdParams = fc.SelectedAttribute.SchemaName;
                        }
                        else
                        {
                            StdParams = StdParams + ", " + fc.SelectedAttribute.SchemaName;
                        }
                        break;

                    case "Contains Data":
                    case "Does Not Contain Data":
                        break;
                }
            }

            result = result.Replace("@Parameters",StdParams);

            return result;
        }

         public string GetAJAXRESTScriptFunctionAsText()
        {
            string result = string.Empty;

            // The component URI resolves the script as a resource inside this assembly, so the
            // file must be built into it as a resource.
            System.Windows.Resources.StreamResourceInfo sri = Application.GetResourceStream(new Uri("/GalviVia.UI.Modules.ODataQueryDesigner;component/Resources/RESTQueryScriptJSON.js", UriKind.Relative));
            Stream s = sri.Stream;

            // Disposing the reader also closes the resource stream.
            using (StreamReader sr = new StreamReader(s))
            {
               result = sr.ReadToEnd();
            }

            return result;
        }
    }
}
