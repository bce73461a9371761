using System;
using System.Windows;
using System.Windows.Controls;
using System.ServiceModel;
using System.Xml.Linq;
using System.IO;
using System.Text;
using System.Linq;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using GalviVia.UI.Core.ViewModel;
using GalviVia.UI.Modules.JavaScriptConverter.Views;
using GalviVia.UI.Modules.JavaScriptConverter.Events;
using GalviVia.UI.Modules.JavaScriptConverter.DataProviders;
using GalviVia.UI.Modules.JavaScriptConverter.Helpers;
using GalviVia.UI.Modules.JavaScriptConverter.Model;
using GalviVia.Core.CrmSdk;
using GalviVia.Core.Helpers;

namespace GalviVia.UI.Modules.JavaScriptConverter.ViewModels
{
    /// <summary>
    /// This is the view model for the JavaScript Converter View
    /// </summary>
    public class JSConverterViewModel : ViewModelBase
    {
        #region Private Instance Fields
        /// <summary>
        /// Shown as the tab header text through the base class's HeaderInfo.
        /// </summary>
        private const string HEADER_INFO = "JavaScript Converter View";
        private string _browseOriginalJSFile;
        private string _javaScriptCode;
        private string _javaScriptCodeConverted;
        private IDataProvider _dataProvider = null;
        private XDocument _conversionList;
        private Item _selectedWebResource;
        private Item _selectedWebResourceForUpdate;
        private ObservableCollection<Item> _webResources;
        private WebResource _webResource;

        #endregion

        #region DelegateCommand Properties
        /// <summary>
        /// DelegateCommand for BrowseOriginalJSFileCommand
        /// </summary>
        public DelegateCommand<object> BrowseOriginalJSFileCommand { get; private set; }

        /// <summary>
        /// DelegateCommand for SaveCRM2011JSFileCommand
        /// </summary>
        public DelegateCommand<object> SaveCRM2011JSFileCommand { get; private set; }

        /// <summary>
        /// DelegateCommand for LoadWebResourceCommand
        /// </summary>
        public DelegateCommand<object> LoadWebResourceCommand { get; private set; }

        /// <summary>
        /// DelegateCommand for SaveWebResourceCommand
        /// </summary>
        public DelegateCommand<object> SaveWebResourceCommand { get; private set; }

        #endregion

        #region COnstructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="regionManager">Injected Region Manager</param>
        /// <param name="eventAggregator">Injected Event Aggregator</param>
        /// <param name="container">Injected Unity Container</param>
        public JSConverterViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, IUnityContainer container)
            :
            base(regionManager, eventAggregator, container)
        {
            // Set up header info
            base.HeaderInfo = HEADER_INFO;

            // Set up DelegateCommands for the ViewModel
            base.CloseViewCommand = new DelegateCommand<object>(this.CloseView, this.CanCloseView);
            // Commands are created before any property is set, because the JavaScriptCodeConverted
            // and selection setters call RaiseCanExecuteChanged on them and would throw on a null
            // command.
            BrowseOriginalJSFileCommand = new DelegateCommand<object>(this.BrowseOriginalJSFiles, this.CanBrowseOriginalJSFile);
            SaveCRM2011JSFileCommand = new DelegateCommand<object>(this.SaveCRM2011JSFile, this.CanSaveCRM2011JSFile);
            LoadWebResourceCommand = new DelegateCommand<object>(this.LoadWebResource, this.CanLoadWebResource);
            SaveWebResourceCommand = new DelegateCommand<object>(this.SaveWebResource, this.CanSaveWebResource);

            // Set up the data provider for the ViewModel
            _dataProvider = new CRMDataProvider();

            // The list request starts from the constructor, so the web resource drop-down fills in
            // once the CRM replies; IsBusy stays true until that callback runs on the UI thread.
            LoadJavaScriptWebResourceList();

            // Subscribe to the event aggregator
            eventAggregator.GetEvent<JSConvertEvent>().Subscribe(Convert);
        }

        #endregion

        #region DelegateCommand Events
        /// <summary>
        /// Closes the View, but is inhertided and it calls the base classes CloseView() method
        /// </summary>
        /// <param name="commandArg">Command Parameter</param>
        private void CloseView(object commandArg)
        {
            base.CloseView();
        }

        /// <summary>
        /// Determines if the View can be closed
        /// </summary>
        /// <param name="commandArg">Command Parameter</param>
        private bool CanCloseView(object commandArg)
        {
            return true;
        }

        /// <summary>
        /// Determines if the BrowseOriginalJSFile command can be executed.
        /// </summary>
        /// <param name="commandArg">Command Parameter</param>
        private bool CanBrowseOriginalJSFile(object commandArg)
        {
            return true;
        }

        /// <summary>
        /// Determines if the user can save the converted file
        /// </summary>
        /// <param name="commandArg">Command Parameter</param>
        private bool CanSaveCRM2011JSFile(object commandArg)
        {
            // Saving locally is only allowed once a conversion has produced text; the
            // JavaScriptCodeConverted setter re-evaluates this.
            return !string.IsNullOrEmpty(JavaScriptCodeConverted);
        }

        /// <summary>
        /// Determines if a web resource from CRM can be loaded
        /// </summary>
        /// <param name="commandArg">Command Parameter</param>
        /// <returns></returns>
        private bool CanLoadWebResource(object commandArg)
        {
            // Loading needs a web resource picked in the source drop-down, since
            // LoadJavaScriptWebResource reads SelectedWebResource.Value.
            return !(SelectedWebResource == null);
        }

        /// <summary>
        /// Determines if a web resource from CRM can be saved
        /// </summary>
        /// <param name="commandArg">Command Parameter</param>
        /// <returns></returns>
        private bool CanSaveWebResource(object commandArg)
        {
            // Both a target web resource and converted text are required. The non-short-circuit &
            // evaluates both sides, which has no side effects here.
            return !(SelectedWebResourceForUpdate == null) & !string.IsNullOrEmpty(JavaScriptCodeConverted);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Property for the the browse original JS file.
        /// </summary>
        public string BrowseOriginalJSFile
        {
            get { return _browseOriginalJSFile; }
            set {
                // Check to see if we are loading a local file then set the selected source drop-down value back to Select
                // so we know to use the local file.
                if (value != null)
                {
                    // Choosing a local file clears any CRM source, so the view shows only one
                    // origin at a time.
                    WebResource = null;
                    // Setting SelectedWebResource to null calls back into this setter with null,
                    // which skips this block, so the two setters do not loop.
                    SelectedWebResource = null;
                }

                _browseOriginalJSFile = value;
                RaisePropertyChanged("BrowseOriginalJSFile");
            }
        }

        /// <summary>
        /// Property for the JavaScript that hasn't been converted
        /// </summary>
        public string JavaScriptCode
        {
            get { return _javaScriptCode; }
            set
            {
                _javaScriptCode = value;
                RaisePropertyChanged("JavaScriptCode");
            }
        }

        /// <summary>
        /// Property for the converted JavaScript
        /// </summary>
        public string JavaScriptCodeConverted
        {
            get { return _javaScriptCodeConverted; }
            set
            {
                _javaScriptCodeConverted = value;
                RaisePropertyChanged("JavaScriptCodeConverted");
                // Both save commands depend on converted text, so they are re-evaluated whenever
                // it changes.
                SaveCRM2011JSFileCommand.RaiseCanExecuteChanged();
                SaveWebResourceCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Property for the list of conversions
        /// </summary>
        public XDocument ConversionList
        {
            get { return _conversionList; }
            set {
                _conversionList = value;
                RaisePropertyChanged("ConversionList");
            }
        }

        /// <summary>
        /// Property for the selected web resource
        /// </summary>
        public Item SelectedWebResource
        {
            get { return _selectedWebResource; }
            set {
                _selectedWebResource = value;                
                // The update target follows the load source by default, so saving writes back to
                // the web resource that was loaded.
                SelectedWebResourceForUpdate = value;
                // Picking a CRM source clears the local file name. Passing null avoids the branch
                // in that setter that would clear this selection again.
                BrowseOriginalJSFile = null;                
                RaisePropertyChanged("SelectedWebResource");
                LoadWebResourceCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Property for the selected web resource when you are ready to update
        /// </summary>
        public Item SelectedWebResourceForUpdate
        {
            get { return _selectedWebResourceForUpdate; }
            set {
                _selectedWebResourceForUpdate = value;
                RaisePropertyChanged("SelectedWebResourceForUpdate");
                SaveWebResourceCommand.RaiseCanExecuteChanged();
            }
        }


        /// <summary>
        /// Property for web resources
        /// </summary>
        public ObservableCollection<Item> WebResources
        {
            get { return _webResources; }
            set {
                _webResources = value;
                RaisePropertyChanged("WebResources");
            }
        }

        /// <summary>
        /// Property for web resource
        /// </summary>
        public WebResource WebResource
        {
            get { return _webResource; }
            set {
                _webResource = value;
                RaisePropertyChanged("WebResource");
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Converts the orignal javascript into new CRM 2011 javascript
        /// </summary>
        /// <param name="eventArg"></param>
        public void Convert(string eventArg)
        {
            try
            {
                // Convert runs from the JSConvertEvent raised by the toolbar, not from a command
                // on this view.
                IsBusy = true;

                // Validate that we have some javascript that we need to convert
                if (string.IsNullOrEmpty(JavaScriptCode))
                {
                    MessageBox.Show("You have not provided any Javascript in the Original Script textbox.");
                    return;
                }

                // Load the conversion.xml file
                string WebResourceName = "galvivia_/JSConverter/ConversionList.xml";

                // Use an anonymous delegate to call a lambda function with an anonmyous method
                AsyncCallback CallBackRetrieveConversionList = delegate(IAsyncResult result)
                {
                    IOrganizationService service = (IOrganizationService)result.AsyncState;
                    // EndRetrieveMultiple runs on the callback thread, outside this method's try
                    // block, so its failure is caught and shown here.
                    EntityCollection response;
                    try
                    {
                        response = (EntityCollection)service.EndRetrieveMultiple(result);
                    }
                    catch (Exception ex)
                    {
                        ShowServiceError("An error occurred during the conversion process. ", ex);
                        return;
                    }

                    // Place all your code into the Dispatcher to update the UI thread
                    View.Dispatcher.BeginInvoke(delegate()
                    {
                        // If no web resource has that name, nothing is converted and the previous
                        // output is kept.
                        if (response.Entities.Count > 0)
                        {
                            Entity results = response.Entities[0];

                            // Covert the encoded content back into a string
                            byte[] data = System.Convert.FromBase64String((results.Attributes.ContainsKey("content") ? results["content"] as string : string.Empty));
                            string content = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);

                            // Save the ConversionList
                            ConversionList = XDocument.Load(new StringReader(content));

                            if (ConversionList != null)
                            {
                                // Get snippet conversions
                                var QuerySnippets = ConversionList.Elements().Where(x => x.Name.LocalName == "snippets");

                                // A list without snippets leaves the converted text unchanged.
                                if (QuerySnippets.Count() == 0)
                                {
                                    IsBusy = false;
                                    return;
                                }

                                JavaScriptCodeConverted = ConversionHelper.ConvertScript(JavaScriptCode, QuerySnippets);
                            }
                        }

                        IsBusy = false;
                    });
                };

                // The call returns at once and the result arrives in the callback, so the finally
                // block below clears IsBusy before conversion actually finishes.
                _dataProvider.RetrieveWebResourceByName(WebResourceName, CallBackRetrieveConversionList);
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error occurred during the conversion process. " + ex.Message);
            }
            finally
            {
                // Also runs on the early return for empty input above.
                IsBusy = false;
            }
        }
        #endregion

        #region [Private Methods]
        /// <summary>
        /// Allows the user to browse for a JS file.
        /// </summary>
        /// <param name="commandArg"></param>
        private void BrowseOriginalJSFiles(object commandArg)
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                // The first filter lists only .js files; the second allows any file.
                dialog.Filter = "JS Files (*.js)|*.js|All Files (*.*)|*.*";

                if (dialog.ShowDialog() == true)
                {
                    IsBusy = true;

                    // Set the BrowseForJavaScript text box
                    BrowseOriginalJSFile = dialog.File.Name;

                    // Read the uploaded JS File
                    JavaScriptCode = FileHelper.ReadFile(dialog.File.OpenRead());

                    // Old output is cleared, so it is never mistaken for a conversion of the new
                    // file, and the save commands are disabled.
                    JavaScriptCodeConverted = null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Allows the user to save the converted file locally
        /// </summary>
        /// <param name="commandArg">Command Parameter</param>
        private void SaveCRM2011JSFile(object commandArg)
        {
            try
            {                
                // Guards against a call made while the command cannot execute.
                if (string.IsNullOrEmpty(JavaScriptCodeConverted))
                {
                    IsBusy = false;
                    return;
                }

                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = "JS Files (*.js)|*.js|All Files (*.*)|*.*";

                if (dialog.ShowDialog() == true)
                {
                    IsBusy = true;
                    // Save file locally
                    FileHelper.SaveFile(JavaScriptCodeConverted, dialog.OpenFile());                                        
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Command handler; the selection is guaranteed by CanLoadWebResource.
        /// </summary>
        private void LoadWebResource(object commandArg)
        {
            LoadJavaScriptWebResource();
        }

        private void SaveWebResource(object commandArg)
        {
            SaveJavaScriptWebResource();
        }

        /// <summary>
        /// Loads a list of web resources
        /// </summary>
        private void LoadJavaScriptWebResourceList()
        {
            // Use an anonymous delegate to call a lambda function with an anonmyous method
            AsyncCallback CallBackRetrieveWebResourceList = delegate(IAsyncResult result)
            {
                IOrganizationService service = (IOrganizationService)result.AsyncState;
                EntityCollection response;
                try
                {
                    response = (EntityCollection)service.EndRetrieveMultiple(result);
                }
                catch (Exception ex)
                {
                    ShowServiceError("An error occurred while retrieving the web resources. ", ex);
                    return;
                }
                // Built off the UI thread but filled only inside the dispatcher call below.
                ObservableCollection<Item> webResources = new ObservableCollection<Item>();

                // Place all your code into the Dispatcher to update the UI thread
                View.Dispatcher.BeginInvoke(delegate()
                {
                    foreach (Entity data in response.Entities)
                    {
                        webResources.Add(new Item()
                        {
                            Value = (data.Attributes.ContainsKey("webresourceid") ? ((Guid)data["webresourceid"]).ToString() : string.Empty),
                            Name = (data.Attributes.ContainsKey("name") ? data["name"] as string : string.Empty)
                        });
                    }

                    // The whole collection is replaced, not merged, so the binding sees a single
                    // change.
                    WebResources = webResources;

                    IsBusy = false;
                });
            };

            IsBusy = true;
            _dataProvider.RetrieveWebResourceList(CallBackRetrieveWebResourceList);
        }

        /// <summary>
        /// Loads the web resource
        /// </summary>
        private void LoadJavaScriptWebResource()
        {
            // Use an anonymous delegate to call a lambda function with an anonmyous method
            AsyncCallback CallBackRetrieveWebResource = delegate(IAsyncResult result)
            {
                IOrganizationService service = (IOrganizationService)result.AsyncState;
                // Retrieve by id returns a single entity, not a collection.
                Entity data;
                try
                {
                    data = (Entity)service.EndRetrieve(result);
                }
                catch (Exception ex)
                {
                    ShowServiceError("An error occurred while loading the web resource. ", ex);
                    return;
                }

                // Place all your code into the Dispatcher to update the UI thread
                View.Dispatcher.BeginInvoke(delegate()
                {
                    WebResource webResource = new WebResource();
                    webResource.WebResourceId = (data.Attributes.ContainsKey("webresourceid") ? ((Guid)data["webresourceid"]).ToString() : string.Empty);
                    webResource.Name = (data.Attributes.ContainsKey("name") ? data["name"] as string : string.Empty);
                    webResource.DisplayName = (data.Attributes.ContainsKey("displayname") ? data["displayname"] as string : string.Empty);
                    webResource.Description = (data.Attributes.ContainsKey("description") ? data["description"] as string : string.Empty);

                    // Covert the encoded content back into a string
                    byte[] contentBytes = System.Convert.FromBase64String((data.Attributes.ContainsKey("content") ? data["content"] as string : string.Empty));
                    string content = System.Text.Encoding.UTF8.GetString(contentBytes, 0, contentBytes.Length);

                    webResource.Content = content;

                    WebResource = webResource;
                    // The loaded content becomes the input and old output is cleared, the same as
                    // for a local file.
                    JavaScriptCode = webResource.Content;
                    JavaScriptCodeConverted = null;

                    IsBusy = false;
                });
            };

            IsBusy = true;
            // Reads the selection when the request is made; a later change of selection does not
            // affect the reply.
            _dataProvider.RetrieveWebResource(SelectedWebResource.Value, CallBackRetrieveWebResource);
        }
        private void SaveJavaScriptWebResource()
        {
            // The resource that is updated is the one that is published, whatever is selected
            // when the update ends.
            string webResourceId = SelectedWebResourceForUpdate == null ? null : SelectedWebResourceForUpdate.Value;

            // Use an anonymous delegate to call a lambda function with an anonmyous method
            AsyncCallback CallBackUpdateWebResource = delegate(IAsyncResult result)
            {
                IOrganizationService service = (IOrganizationService)result.AsyncState;
                // Publishing starts only after the update has finished, so the published version
                // contains the new content.
                try
                {
                    service.EndUpdate(result);
                }
                catch (Exception ex)
                {
                    ShowServiceError("An error occurred while saving the web resource. ", ex);
                    return;
                }

                View.Dispatcher.BeginInvoke(delegate()
                {
                    PublishWebResource(webResourceId);
                });
            };
            
            // IsBusy is set before the guard and reset inside it, so an empty result leaves the
            // view not busy.
            IsBusy = true;
            // Nothing to save without converted code
            if (string.IsNullOrEmpty(JavaScriptCodeConverted))
            {
                IsBusy = false;
                return;
            }

            // Writes the converted text, not the original, to the target resource.
            _dataProvider.UpdateWebResource(webResourceId, JavaScriptCodeConverted, CallBackUpdateWebResource); 
        }

        private void PublishWebResource(string webResourceId)
        {
            // Use an anonymous delegate to call a lambda function with an anonmyous method
            AsyncCallback CallBackPublishWebResource = delegate(IAsyncResult result)
            {
                IOrganizationService service = (IOrganizationService)result.AsyncState;
                // The publish response is not inspected; the view only leaves its busy state.
                OrganizationResponse response;
                try
                {
                    response = service.EndExecute(result);
                }
                catch (Exception ex)
                {
                    ShowServiceError("An error occurred while publishing the web resource. ", ex);
                    return;
                }

                View.Dispatcher.BeginInvoke(delegate()
                {
                    IsBusy = false;                    
                });
            };


            IsBusy = true;

            // Uses the same target id as the update.
            _dataProvider.PublishWebResource(webResourceId, CallBackPublishWebResource);
        }
        #endregion
    }
}
