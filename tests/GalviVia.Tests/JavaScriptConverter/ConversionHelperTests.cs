/*
 * Tests ConversionHelper.ConvertScript, which rewrites script text with snippet lists. Each
 * snippet pairs a crm4 regular expression with a crm2011 replacement. One test uses an inline
 * two-snippet list. The other finds the ConversionList.xml shipped with the converter and checks
 * real form-script rewrites.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GalviVia.UI.Modules.JavaScriptConverter.Helpers;
using Xunit;

namespace GalviVia.Tests.JavaScriptConverter
{
    public class ConversionHelperTests
    {
        static string Convert(string script, XElement snippets)
        {
            // ConvertScript takes a sequence of lists, so the single list is wrapped in an array.
            return ConversionHelper.ConvertScript(script, new[] { snippets });
        }

        [Fact]
        public void SnippetsRunInListOrderOnEveryMatch()
        {
            var list = XElement.Parse("<snippets><snippet><crm4>a(\\d)</crm4><crm2011>b$1</crm2011></snippet>"
                + "<snippet><crm4>b</crm4><crm2011>c</crm2011></snippet></snippets>");

            // Worked: "a1 b2 x" → first snippet turns a1 into b1, giving "b1 b2 x" → second turns
            // every b into c, giving "c1 c2 x". A later snippet sees the output of the earlier
            // ones.
            Assert.Equal("c1 c2 x", Convert("a1 b2 x", list));
        }

        [Fact]
        public void ShippedListConvertsFormScript()
        {
            // Climbs parent directories from the output folder until one holds the list; if none
            // does, the loop fails once it passes the root.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "004_GalviViaUIModulesJavaScriptConve", "ConversionList.xml"))) dir = Path.GetDirectoryName(dir);
            var list = XDocument.Load(Path.Combine(dir, "004_GalviViaUIModulesJavaScriptConve", "ConversionList.xml")).Root;

            // An assignment becomes setValue, a comparison stays a read.
            Assert.Equal("if (Xrm.Page.getAttribute(\"name\").getValue() == null) Xrm.Page.getAttribute(\"name\").setValue('x');",
                Convert("if (crmForm.all.name.DataValue == null) crmForm.all.name.DataValue = 'x';", list));
            // Covers Disabled, style.display 'none', FormType and SaveAndClose, all in one script.
            Assert.Equal("Xrm.Page.getControl(\"fax\").setDisabled(true); Xrm.Page.getControl(\"fax\").setVisible(false); if (Xrm.Page.ui.getFormType() == 1) Xrm.Page.data.entity.save(\"saveandclose\");",
                Convert("crmForm.all.fax.Disabled = true; crmForm.all.fax.style.display = 'none'; if (crmForm.FormType == 1) crmForm.SaveAndClose();", list));
        }
    }
}
