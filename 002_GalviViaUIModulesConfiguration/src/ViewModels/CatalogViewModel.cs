/*
 * Loads a tool catalog from the configuration service and hides tools not available on CRM Online.
 * It exposes the rest as a list sorted by display name, which can be searched. For a chosen tool
 * it downloads the full record, imports its solution file into CRM under a client-made job Id, and
 * polls that job until it reports an outcome. Service callbacks post their work through the view's
 * Dispatcher before touching bound properties or the dialog. IsBusy is shared state: the failure
 * branches and the final job report clear it, and the polling loop only continues while it is
 * true.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using GalviVia.Core.Service;
using System.Xml.Linq;
using System.Net;
using System.IO;
using GalviVia.UI.Core.ViewModel;
using GalviVia.Core;
using GalviVia.UI.Core.Dialogs;
using GalviVia.Core.CrmSdk;
using GalviVia.UI.Core.DataProviders;
using GalviVia.UI.Modules.Configuration.Model;


namespace GalviVia.UI.Modules.Configuration.ViewModels
{
    public class CatalogViewModel : ViewModelBase
    {
        const string HEADER_INFO = "Catalog";
        /// <summary>
        /// Created in the constructor; it submits the solution import and the import-job lookups
        /// whose callbacks drive the install flow.
        /// </summary>
        ICRMDataProvider crmDataProvider;

        /// <summary>
        /// The commands are built before RetrieveCatalog sends its request. The catalog arrives
        /// later, so ToolList stays null until then, which Search checks for.
        /// </summary>
        public CatalogViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, IUnityContainer container)
                : base(regionManager, eventAggregator, container)
        {
            //Set Header
            HeaderInfo = HEADER_INFO;

            CloseViewCommand = new DelegateCommand<object>(this.CloseView, this.CanCloseView);
            SearchCommand = new DelegateCommand<object>(this.Search, this.CanSearch);
            DownloadToolCommand = new DelegateCommand<object>(DownloadTool, CanDownloadTool);
            crmDataProvider = new CRMDataProvider();
            //Get Catalog 
            RetrieveCatalog();
        }

        /// <summary>
        /// The callback reads the captured GETRequest to call EndGetResponse. Posting through the
        /// Dispatcher defers that read past this assignment.
        /// </summary>
        void RetrieveCatalog()
        {
            WebRequest GETRequest = null;
            GETRequest = ConfigService.RetrieveModules(result =>
               {
                   base.View.Dispatcher.BeginInvoke(() =>
                       {
                           ObservableCollection<Tool> tList = new ObservableCollection<Tool>();

                           WebResponse response = GETRequest.EndGetResponse(result);
                           // Child elements are in this data-contract namespace, so every lookup
                           // uses XName.Get with it; an element in another namespace reads as
                           // missing.
                           string ns = "http://schemas.datacontract.org/2004/07/GalviVia.Service.Configuration";
                           var xmlList = XDocument.Load(response.GetResponseStream(), LoadOptions.SetBaseUri);
                           response.Close();
                           bool runningOnline = ClientScript.IsCRMOnline();
                           foreach (var item in xmlList.Root.Elements())
                           {
                               // A missing AvailableOnline element counts as true; a present one
                               // must hold a boolean literal or Boolean.Parse throws.
                               bool Availableonline = item.Element(XName.Get("AvailableOnline", ns)) != null ? Boolean.Parse(item.Element(XName.Get("AvailableOnline", ns)).Value) : true;
                               bool Show = false;

                               // A tool is hidden only when the client runs on CRM Online and the
                               // tool is not available online. For example, runningOnline=true
                               // with AvailableOnline=false gives Show=false, and every other
                               // combination shows the tool.
                               if (runningOnline && (!Availableonline))
                               {
                                   Show = false;
                               }
                               else
                               {
                                   Show = true;
                               }
                               if (Show)
                               {
                                   // Every field is optional: missing strings become null and a
                                   // missing Id becomes Guid.Empty. A present Id that is not a
                                   // GUID makes Guid.Parse throw.
                                   tList.Add(new Tool
                                   {
                                       Id = item.Element(XName.Get("Id", ns)) != null ? Guid.Parse(item.Element(XName.Get("Id", ns)).Value) : Guid.Empty,
                                       Ref = item.Element(XName.Get("Ref", ns)) != null ? item.Element(XName.Get("Ref", ns)).Value : null,
                                       Name = item.Element(XName.Get("Name", ns)) != null ? item.Element(XName.Get("Name", ns)).Value : null,
                                       DisplayName = item.Element(XName.Get("DisplayName", ns)) != null ? item.Element(XName.Get("DisplayName", ns)).Value : null,
                                       ModuleName = item.Element(XName.Get("ModuleName", ns)) != null ? item.Element(XName.Get("ModuleName", ns)).Value : null,
                                       ModuleType = item.Element(XName.Get("ModuleType", ns)) != null ? item.Element(XName.Get("ModuleType", ns)).Value : null,
                                       Version = item.Element(XName.Get("Version", ns)) != null ? item.Element(XName.Get("Version", ns)).Value : null,
                                       AvailableOnline = Availableonline,
                                       Enable = true

                                   });
                               }
                           }

                           // ToolList keeps the filtered, unsorted list that Search works from.
                           // FilteredToolList is a deferred OrderBy query over it, so it is
                           // re-evaluated each time it is enumerated. Null display names sort
                           // first.
                           ToolList = tList;
                           FilteredToolList = ToolList.OrderBy(t => t.DisplayName);
                           IsBusy = false;
                       });
               });
        }

        #region Commands
        #region CloseViewCommand
        void CloseView(object commandArg)
        {
            base.CloseView();
        }

        bool CanCloseView(object commandArg)
        {
            return true;
        }


        #endregion
        #region Search Command
        public DelegateCommand<object> SearchCommand { get; private set; }
        bool CanSearch(object commandArg)
        {
            return true;
        }

        /// <summary>
        /// Convert.ToString turns a null argument into an empty string. An empty argument leaves
        /// SearchText unchanged, so the search reruns with the current bound text.
        /// </summary>
        void Search(object commandArg)
        {
            string parameter = Convert.ToString(commandArg);

            if (!string.IsNullOrEmpty(parameter))
                SearchText = parameter;

            // Nothing to search until the catalog has loaded.
            if (ToolList == null)
                return;

            // Matching is a case-insensitive substring test, e.g. "exp" matches "Data Export".
            // Tools with a null DisplayName drop out while filtering but stay in the unfiltered
            // list.
            if (!string.IsNullOrEmpty(SearchText))

                FilteredToolList = ToolList
                    .Where(t => t.DisplayName != null && t.DisplayName.ToLowerInvariant().Contains(SearchText.ToLowerInvariant()))
                    .OrderBy(t => t.DisplayName);
            else
                FilteredToolList = ToolList.OrderBy(t => t.DisplayName);
        }
        #endregion

        #region Download Tool Command
        public DelegateCommand<object> DownloadToolCommand { get; private set; }
        bool CanDownloadTool(object commandArg)
        {
            return true;
        }

        void DownloadTool(object commandArg)
        {
            // Only a Tool argument starts a download; any other value, including null, is ignored
            // without feedback.
            if (commandArg != null && commandArg is Tool)
            {
                Tool t = (Tool)commandArg;
                DownloadAndInstallTool(t);
            }
        }
        #endregion
        #endregion

        #region Props
        private ObservableCollection<Tool> _toolList;
        public ObservableCollection<Tool> ToolList
        {
            get { return _toolList; }
            set
            {
                _toolList = value;
                RaisePropertyChanged("ToolList");
            }
        }

        /// <summary>
        /// Holds a query, not a materialized collection; each enumeration by the binding reruns the
        /// Where/OrderBy against ToolList.
        /// </summary>
        private IOrderedEnumerable<Tool> _filteredToolList;
        public IOrderedEnumerable<Tool> FilteredToolList
        {
            get { return _filteredToolList; }
            set
            {
                _filteredToolList = value;
                RaisePropertyChanged("FilteredToolList");
            }
        }

        private string _searchText;
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Runs the install as a chain of callbacks. It fetches the tool record by Id, imports its
        /// SolutionFile under a new import job Id, and then polls that job through
        /// ShowImportProgress. IsBusy is set here and cleared on each reported ending, which also
        /// stops the polling.
        /// </summary>
        private void DownloadAndInstallTool(Tool tool)
        {
            WebRequest GETRequest = null;
            base.IsBusy = true;
            ProgressDialog dialog = new ProgressDialog();
            dialog.Message = "Downloading - " + tool.DisplayName;
            // A fixed 50 shows the download has started; the response sets 100, and the import
            // step resets the bar to 0.
            dialog.ProgressValue = 50;
            dialog.CanClose = false;
            dialog.ShowDialog();
            GETRequest = ConfigService.RetrieveModule(tool.Id.ToString(), result =>
            {
                base.View.Dispatcher.BeginInvoke(() =>
                {
                    #region Success
                    // Set to 100 before EndGetResponse, so the bar reads full even when the
                    // download then fails.
                    UpdateProgressDialog(dialog, null, 100, false);
                    WebResponse response;
                    try
                    {
                        // A failed request surfaces here as an exception; the dialog shows its
                        // message, becomes closable, and the chain stops.
                        response = GETRequest.EndGetResponse(result);
                    }
                    catch (Exception ex)
                    {
                        UpdateProgressDialog(dialog, "Download of Tool " + tool.DisplayName + " failed. " + ex.Message, 100, true);
                        IsBusy = false;
                        return;
                    }
                    string ns = "http://schemas.datacontract.org/2004/07/GalviVia.Service.Configuration";
                    var xmlTool = XDocument.Load(response.GetResponseStream(), LoadOptions.SetBaseUri);
                    response.Close();
                    XElement toolElement = xmlTool.Root;
                    // Same optional-element rules as the catalog parse, plus SolutionFile, whose
                    // text is passed to ImportSolution.
                    Tool retrievedTool = new Tool
                                   {
                                       Id = toolElement.Element(XName.Get("Id", ns)) != null ? Guid.Parse(toolElement.Element(XName.Get("Id", ns)).Value) : Guid.Empty,
                                       Ref = toolElement.Element(XName.Get("Ref", ns)) != null ? toolElement.Element(XName.Get("Ref", ns)).Value : null,
                                       Name = toolElement.Element(XName.Get("Name", ns)) != null ? toolElement.Element(XName.Get("Name", ns)).Value : null,
                                       DisplayName = toolElement.Element(XName.Get("DisplayName", ns)) != null ? toolElement.Element(XName.Get("DisplayName", ns)).Value : null,
                                       ModuleName = toolElement.Element(XName.Get("ModuleName", ns)) != null ? toolElement.Element(XName.Get("ModuleName", ns)).Value : null,
                                       ModuleType = toolElement.Element(XName.Get("ModuleType", ns)) != null ? toolElement.Element(XName.Get("ModuleType", ns)).Value : null,
                                       Version = toolElement.Element(XName.Get("Version", ns)) != null ? toolElement.Element(XName.Get("Version", ns)).Value : null,
                                       AvailableOnline = toolElement.Element(XName.Get("AvailableOnline", ns)) != null ? Boolean.Parse(toolElement.Element(XName.Get("AvailableOnline", ns)).Value) : true,
                                       SolutionFile = toolElement.Element(XName.Get("SolutionFile", ns)) != null ? toolElement.Element(XName.Get("SolutionFile", ns)).Value : null,
                                       Enable = true
                                   };
                    //Perform solution Import
                    Guid importJobId = Guid.NewGuid();

                    //BEGIN SOLUTION UPLOAD

                    if (!string.IsNullOrEmpty(retrievedTool.SolutionFile))
                    {
                        #region Callback Block
                        // This callback only reports failures. Success is reported by the job
                        // polling, which uses the import job Id made above, so polling need not
                        // wait for this callback.
                        AsyncCallback callback = new AsyncCallback(resultImport =>
                        {
                            base.View.Dispatcher.BeginInvoke(() =>
                            {
                                try
                                {
                                    // Relies on ImportSolution passing the IOrganizationService as
                                    // the async state, because EndExecute must run on that
                                    // instance.
                                    IOrganizationService orgServiceAsync = (IOrganizationService)resultImport.AsyncState;
                                    OrganizationResponse importResponse = orgServiceAsync.EndExecute(resultImport);
                                    // A null response counts as failure; a non-null response does
                                    // nothing here.
                                    if (importResponse == null)
                                    {
                                        UpdateProgressDialog(dialog, "Import of Tool " + tool.DisplayName + " failed. Solution Import Failed", 100, true);
                                        IsBusy = false;
                                    }


                                }
                                catch (Exception ex)
                                {
                                    // The import request failed: clearing IsBusy also ends the job polling.
                                    UpdateProgressDialog(dialog, "Import of Tool " + tool.DisplayName + " failed. " + ex.Message, 100, true);
                                    IsBusy = false;
                                }

                            });//View.Dispatcher.
                        });
                        #endregion //callback block

                        // The bar restarts at 0 because the import job's progress values drive it
                        // from here on.
                        UpdateProgressDialog(dialog, "Importing - " + tool.DisplayName, 0, false);
                        crmDataProvider.ImportSolution(tool, importJobId, retrievedTool.SolutionFile, callback);
                        // Polling starts straight after the import is submitted and runs alongside
                        // it; early lookups may find no job record, and ShowImportProgress retries
                        // then.
                        ShowImportProgress(tool.DisplayName, importJobId, dialog);
                        
                    }
                    else
                    {
                        // With no solution content there is nothing to import, so the flow ends as
                        // a failure with a closable dialog.
                        UpdateProgressDialog(dialog, "Import of Tool " + tool.DisplayName + " failed. Solution File not available.", 100, true);
                        IsBusy = false;
                    }

                    #endregion //Success Block
                });//View.Dispatcher.
            });
        }

        /// <summary>
        /// Each call issues one job lookup. Its callback either calls this method again, when the
        /// lookup fails or the job is not yet processed, or reports the outcome and clears IsBusy.
        /// The next lookup is sent as soon as the previous answer is handled, and the loop ends
        /// only through IsBusy.
        /// </summary>
        private void ShowImportProgress(string ToolName, Guid importJobId, ProgressDialog dialog)
        {
            //Check for import to be successful
            #region callback Block
            AsyncCallback callbackValidateImport = new AsyncCallback(resultValidateImport =>
            {
                base.View.Dispatcher.BeginInvoke(() =>
                {
                    //Get ImportJob data
                    IOrganizationService orgServiceAsync = (IOrganizationService)resultValidateImport.AsyncState;
                    Entity importJob = null;
                    try
                    {
                        importJob = orgServiceAsync.EndRetrieve(resultValidateImport);
                    }
                    catch (Exception ex)
                    {
                        //continue to check while the import runs: the job record may not exist yet,
                        //and a failed import clears IsBusy, which ends the checks
                        ShowImportProgress(ToolName, importJobId, dialog);
                        return;
                    }
                    //Parse Import Job data into custom class
                    ImportJob importJobRecord = ParseImportJobData(importJob);
                    // Progress comes straight from the job data, e.g. progress="42.5" moves the
                    // bar to 42.5.
                    if (!importJobRecord.Processed)  // not processed yet, show progress
                    {
                        UpdateProgressDialog(dialog, null, importJobRecord.Progress, false);
                        ShowImportProgress(ToolName, importJobId, dialog);
                    }
                    else
                    {
                        //Check Status Code in Data
                        if (importJobRecord.ImportSuccessful)
                        {
                            // The success text is shown with a full bar and a closable dialog
                            // before the post-install step runs.
                            UpdateProgressDialog(dialog, ToolName + " Installation Successful.", 100, true);
                            PerformPostInstallationActions();
                        }
                        else
                        {
                            UpdateProgressDialog(dialog, ToolName + " Installation Failed.", 100, true);
                        }

                        // Cleared after either outcome, so the guard in the next call would send
                        // no further lookup.
                        IsBusy = false;
                    }

                }); // .View<BeginInvoke
            });//callback
            #endregion //Callback block
            // Checked before every lookup: once any branch has cleared IsBusy, this call sends
            // nothing and the chain stops.
            if (IsBusy)
            {
                // Guid.Empty means there is no job to look up, so the flow fails out instead of
                // polling.
                if (importJobId != Guid.Empty)
                {
                    crmDataProvider.RetrieveImportJob(importJobId, callbackValidateImport);
                }
                else
                {
                    UpdateProgressDialog(dialog, "Import of " + ToolName + " failed. No Import Job Id found.", 100, true);
                    IsBusy = false;
                }
            }

        }

        /// <summary>
        /// Root attributes progress and processed default to 0 and false when missing or
        /// unparsable. Only a processed job has its result elements scanned. Any element whose
        /// result attribute equals "failure" leaves ImportSuccessful false and copies its errortext
        /// and errorcode, so with several failures the last one's text is kept. Example:
        /// processed="true" plus one result="failure" errortext="x" gives Processed=true,
        /// ImportSuccessful=false, ErrorText="x".
        /// </summary>
        private ImportJob ParseImportJobData(Entity ImportJobRecord)
        {
            // Parsing the "data" value happens outside the try below, so data that is not XML
            // throws to the caller.
            XDocument xmlDefn = XDocument.Parse(Convert.ToString(ImportJobRecord["data"]));
            XElement xmlRoot = xmlDefn.Root;
            ImportJob ret = new ImportJob();

            double progress = 0;
            bool processed = false;

            if (xmlRoot.Attribute("progress") != null)
                double.TryParse(xmlRoot.Attribute("progress").Value, out progress);

            if (xmlRoot.Attribute("processed") != null)
                Boolean.TryParse(xmlRoot.Attribute("processed").Value, out processed);

            ret.Progress = progress;
            ret.Processed = processed;
            ret.ImportSuccessful = false;
            bool success = false;
            try
            {
                if (ret.Processed)
                {
                    // Descendants("result") matches only names without a namespace.
                    foreach (var rst in xmlDefn.Descendants("result"))
                    {
                        if (rst.Attribute("result") != null)
                        {
                            string result = Convert.ToString(rst.Attribute("result").Value);
                            if (result == "failure")
                            {
                                ret.ErrorText = (rst.Attribute("errortext") != null) ? Convert.ToString(rst.Attribute("errortext").Value) : string.Empty;
                                ret.ErrorCode = (rst.Attribute("errorcode") != null) ? Convert.ToString(rst.Attribute("errorcode").Value) : string.Empty;
                                success = true;
                            }
                        }

                    }

                    // No failure result among the scanned elements, including the case with no
                    // result elements at all, counts as success.
                    if (!success)
                    {
                        //no errors
                        ret.ImportSuccessful = true;
                    }
                }
            }
            catch
            {
                // An error while scanning still marks the job processed, with ImportSuccessful
                // false, so the poller reports failure instead of polling again.
                ret.Processed = true;
            }


            return ret;
        }

        /// <summary>
        /// Every change is posted through the Dispatcher, so it may be called from any thread. A
        /// null Message keeps the current text while progress and closability still update.
        /// </summary>
        private void UpdateProgressDialog(ProgressDialog dialog, string Message, double ProgressValue, bool CanClose)
        {

            View.Dispatcher.BeginInvoke(() =>
            {
                dialog.ProgressValue = ProgressValue;
                if (Message != null)
                    dialog.Message = Message;
                dialog.CanClose = CanClose;
                // Forces a layout pass so the new values show at once.
                dialog.UpdateLayout();
            });
        }

        private void PerformPostInstallationActions()
        {

        }
        #endregion

    }
}
