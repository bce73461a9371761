/*
 * Drives the JavaScript Converter module in the hosted shell against a local CRM server holding
 * new_/account.js, whose base64 content is Script. Each test begins with a restarted shell, the
 * converter open and the resource listed. Tests convert typed, file-loaded and server-loaded
 * script into Converted, then check the message text, the saved file, or the stored and published
 * web resource. Message boxes are read from console output, and file-dialog paths are fed through
 * console input, so both are swapped around the clicks that need them.
 */
using System;
using System.IO;
using System.Text;
using CrmServer;
using Microsoft.Xrm.Sdk;
using Silverlight.Hosting;
using Xunit;
using static GalviVia.Tests.ShellPage;

namespace GalviVia.Tests.JavaScriptConverter
{
    /// <summary>The stand-in CRM server with one JScript web resource besides the conversion list.</summary>
    public class JSConverterServer : IDisposable
    {
        public const string Url = "http://127.0.0.1:5565";
        /// <summary>
        /// Script and Converted are the input and output pair the shipped conversion list is
        /// expected to produce.
        /// </summary>
        public const string Script = "crmForm.all.name.DataValue = 'x';";
        public const string Converted = "Xrm.Page.getAttribute(\"name\").setValue('x');";
        readonly IDisposable _server = Server.Start(Url);
        /// <summary>
        /// Field initializers run in text order, so the server is started before this resource is
        /// added; the content is stored as base64 of the UTF-8 bytes.
        /// </summary>
        public readonly Guid Id = Server.Store.Add(new Entity("webresource") { ["name"] = "new_/account.js", ["webresourcetype"] = new OptionSetValue(3), ["content"] = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(Script)) });

        public void Dispose() { _server.Dispose(); }
    }

    [Collection("Host")]
    public class JavaScriptConverterJobTests : IClassFixture<JSConverterServer>
    {
        readonly JSConverterServer _crm;

        /// <summary>
        /// xUnit builds a new instance per test, so this restart and the wait for new_/account.js
        /// in the list happen before every test.
        /// </summary>
        public JavaScriptConverterJobTests(JSConverterServer crm)
        {
            _crm = crm;
            ShellPage.Start(JSConverterServer.Url);
            Assert.True(HostPage.Click("JavaScript Converter"));
            Shows("new_/account.js");
        }

        [Fact]
        public void OpenListsJScriptWebResources()
        {
            string shown = Shows("JSConverterView");
            // The conversion list itself must not be offered among the web resources.
            Assert.DoesNotContain("ConversionList.xml", shown);
        }

        [Fact]
        public void ConvertTypedScript()
        {
            TextWriter console = Console.Out;
            var output = new StringWriter();
            // Output is redirected only around the click and restored in finally, so a failed
            // assert leaves no redirect behind.
            Console.SetOut(output);
            try { Assert.True(HostPage.Click("Convert")); }
            finally { Console.SetOut(console); }
            // Convert with an empty source box gives this message box instead of a conversion.
            Assert.Contains("MessageBox: You have not provided any Javascript in the Original Script textbox.", output.ToString());

            HostPage.Type("uxJavaScriptCode", JSConverterServer.Script);
            HostPage.Click("Convert");
            Shows("TextBox uxJavaScriptCodeConverted: " + JSConverterServer.Converted);
        }

        [Fact]
        public void BrowseConvertAndSaveLocalFile()
        {
            // GetTempFileName creates both files; target stays empty until Save File writes it.
            string source = Path.GetTempFileName(), target = Path.GetTempFileName();
            File.WriteAllText(source, JSConverterServer.Script);
            TextReader console = Console.In;
            // Two answers in click order: the first line goes to Browse's open dialog, the second
            // to Save File's save dialog.
            Console.SetIn(new StringReader(source + "\n" + target + "\n"));
            try
            {
                HostPage.Click("Browse");
                Shows("TextBox uxJavaScriptCode: " + JSConverterServer.Script);
                HostPage.Click("Convert");
                Shows("TextBox uxJavaScriptCodeConverted: " + JSConverterServer.Converted);
                Assert.True(HostPage.Click("Save File"));
            }
            finally { Console.SetIn(console); }
            Assert.Equal(JSConverterServer.Converted, File.ReadAllText(target));
        }

        [Fact]
        public void LoadConvertAndSaveWebResource()
        {
            // The count before saving is the index of the first publish entry this save adds.
            int published = Server.Store.Published.Count;
            HostPage.Type("uxWebResources", "new_/account.js");
            HostPage.Click("Load Web Resource");
            Shows("TextBox uxJavaScriptCode: " + JSConverterServer.Script);
            HostPage.Click("Convert");
            Shows("TextBox uxJavaScriptCodeConverted: " + JSConverterServer.Converted);
            Assert.True(HostPage.Click("Save Web Resource"));

            Assert.True(HostPage.WaitFor(() => Server.Store.Published.Count > published, 15000));
            // That publish entry must name this resource's id.
            Assert.Contains(_crm.Id.ToString(), Server.Store.Published[published]);
            // The stored content is decoded from base64 and UTF-8 to compare it with the converted
            // text.
            byte[] content = System.Convert.FromBase64String((string)Server.Store.Get("webresource", _crm.Id)["content"]);
            Assert.Equal(JSConverterServer.Converted, Encoding.UTF8.GetString(content));
        }

        [Fact]
        public void LoadAndSaveReportAWebResourceDeletedOnTheServer()
        {
            Guid gone = Server.Store.Add(new Entity("webresource") { ["name"] = "new_/gone.js", ["webresourcetype"] = new OptionSetValue(3), ["content"] = "" });
            // The shell is restarted so the list includes new_/gone.js, which the constructor's
            // listing ran before.
            ShellPage.Start(JSConverterServer.Url);
            Assert.True(HostPage.Click("JavaScript Converter"));
            Shows("new_/gone.js");
            // Deleted on the server after it was listed, so the name can be picked but the record
            // is gone.
            Server.Service.Delete("webresource", gone);
            HostPage.Type("uxWebResources", "new_/gone.js");
            Says("An error occurred while loading the web resource.", () => Assert.True(HostPage.Click("Load Web Resource")));

            HostPage.Type("uxJavaScriptCode", JSConverterServer.Script);
            HostPage.Click("Convert");
            Shows("TextBox uxJavaScriptCodeConverted: " + JSConverterServer.Converted);
            // Saving over the deleted record fails as well.
            Says("An error occurred while saving the web resource.", () => Assert.True(HostPage.Click("Save Web Resource")));
        }
    }
}
