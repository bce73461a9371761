/*
 * Shows trace entries in a list, fetched either from CRM through an IDataProvider or from a local
 * .log file parsed by TraceFile. CRM requests are asynchronous: each provider call takes a
 * callback that ends the RetrieveMultiple on the IOrganizationService carried in the result's
 * AsyncState, then queues an action on the view's Dispatcher that builds an ObservableCollection,
 * assigns it to a bound property and clears IsBusy. LoadTraces may first ask the server to refresh
 * tracing and then chains into the same CRM read. The Selected* properties and the From/To window
 * are the shared filter state for every load.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using GalviVia.UI.Core.Events;
using GalviVia.UI.Core.ViewModel;
using GalviVia.UI.Core.View;
using GalviVia.Core.CrmSdk;
using TraceFile = GalviVia.TraceTool.TraceParser.TraceFile;
using ParsedTraceEntry = GalviVia.TraceTool.TraceParser.TraceEntry;
using GalviVia.UI.Modules.TraceTool.Model;
using GalviVia.UI.Modules.TraceTool.DataProviders;


namespace GalviVia.UI.Modules.TraceTool.ViewModels
{
    public class TracesBodyViewModel : ViewModelBase
    {
        #region Ctor

        /// <summary>
        /// Base title for HeaderInfo; each completed load appends the entry count, so 42 results
        /// give "Traces Viewer (42)".
        /// </summary>
        private const string HEADER_INFO = "Traces Viewer";

        public TracesBodyViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, IUnityContainer container)
            : base(regionManager, eventAggregator, container)
        {
            HeaderInfo = HEADER_INFO;
            this.CloseViewCommand = new DelegateCommand<object>(this.CloseView, this.CanCloseView);
            this.LoadTracesCommand = new DelegateCommand<object>(this.LoadTraces, this.CanLoadTraces);
            this.BrowseFilesCommand = new DelegateCommand<object>(this.BrowseFiles, this.CanBrowseFiles);
            // The provider is created before RetrieveTraceFileNames is called, because that call
            // and the lazily loaded Level, Category and FileType lists all go through
            // _dataProvider.
            _dataProvider = new CRMDataProvider();

            // The default window is the last hour: if To is 10:30, From is 9:30. DateTime.Now is
            // read twice, so the two ends can differ by a few ticks beyond the hour.
            To = DateTime.Now;
            From = DateTime.Now.Subtract(new TimeSpan(0, 60, 0));

            // Starts the asynchronous load of the trace file list; TraceFileList stays null until
            // the callback's dispatcher action assigns it.
            this.RetrieveTraceFileNames();
        }
        #endregion

        #region Private Vars

        /// <summary>
        /// Set once in the constructor; every CRM read in this class goes through it.
        /// </summary>
        private IDataProvider _dataProvider;
        #endregion

        #region Properties

        private bool _forceTracing;
        /// <summary>
        /// When true, LoadTraces asks the server to refresh tracing before reading entries from
        /// CRM.
        /// </summary>
        public bool ForceTracing
        {
            get
            {
                return this._forceTracing;
            }
            set
            {
                this._forceTracing = value;
                RaisePropertyChanged("ForceTracing");
            }
        }

        private ObservableCollection<Item> _traceFileList;
        /// <summary>
        /// Trace files known to CRM; replaced as a whole, with change notification, when
        /// RetrieveTraceFileNames completes.
        /// </summary>
        public ObservableCollection<Item> TraceFileList
        {
            get
            {
                return this._traceFileList;
            }
            set
            {
                this._traceFileList = value;
                RaisePropertyChanged("TraceFileList");
            }
        }

        private Item _selectedTraceFile;
        /// <summary>
        /// Passed to both provider calls as the file filter; it plays no part when filtering a
        /// browsed local file.
        /// </summary>
        public Item SelectedTraceFile
        {
            get
            {
                return this._selectedTraceFile;
            }
            set
            {
                this._selectedTraceFile = value;
                RaisePropertyChanged("SelectedTraceFile");
            }
        }

        private ObservableCollection<TraceEntry> _traceList;
        /// <summary>
        /// Bound list of displayed entries. Each load assigns a new collection through this setter
        /// so the view is notified, while BrowseFiles also clears the current collection in place
        /// through the backing field.
        /// </summary>
        public ObservableCollection<TraceEntry> TracesList
        {
            get
            {
                return this._traceList;
            }
            set
            {
                this._traceList = value;
                RaisePropertyChanged("TracesList");
            }
        }

        private Item _selectedLevel;
        /// <summary>
        /// Compared by Name against each parsed entry's Level in BrowseFiles, and passed unchanged
        /// to the CRM queries.
        /// </summary>
        public Item SelectedLevel
        {
            get
            {
                return this._selectedLevel;
            }
            set
            {
                this._selectedLevel = value;
                RaisePropertyChanged("SelectedLevel");
            }
        }

        private ObservableCollection<Item> _level;
        /// <summary>
        /// Loaded from the provider on first read and cached; there is no setter or change
        /// notification, so the list is not refreshed during this view model's life.
        /// </summary>
        public ObservableCollection<Item> Level
        {
            get
            {
                if (_level == null)
                {
                    _level = _dataProvider.RetrieveLevels();
                }

                return _level;
            }
        }

        private Item _selectedCategory;
        /// <summary>
        /// In BrowseFiles its Name is matched against entry categories, and the name "All
        /// Categories" turns that filter off.
        /// </summary>
        public Item SelectedCategory
        {
            get
            {
                return this._selectedCategory;
            }
            set
            {
                this._selectedCategory = value;
                RaisePropertyChanged("SelectedCategory");
            }
        }

        private ObservableCollection<Item> _category;
        /// <summary>
        /// Same one-time lazy load as Level, using the provider's category list.
        /// </summary>
        public ObservableCollection<Item> Category
        {
            get
            {
                if (_category == null)
                {
                    _category = _dataProvider.RetrieveCategories();
                }

                return _category;
            }
        }

        private Item _selectedFileType;
        /// <summary>
        /// Used only as a filter argument to the CRM provider calls.
        /// </summary>
        public Item SelectedFileType
        {
            get
            {
                return this._selectedFileType;
            }
            set
            {
                this._selectedFileType = value;
                RaisePropertyChanged("SelectedFileType");
            }
        }

        private string _browseFile;
        /// <summary>
        /// Name of the last file picked in BrowseFiles; it is set before parsing, so it shows even
        /// when parsing then fails.
        /// </summary>
        public string BrowseFile
        {
            get
            {
                return this._browseFile;
            }
            set
            {
                this._browseFile = value;
                RaisePropertyChanged("BrowseFile");
            }
        }
        private ObservableCollection<Item> _fileType;
        /// <summary>
        /// Same one-time lazy load as Level, using the provider's file type list.
        /// </summary>
        public ObservableCollection<Item> FileType
        {
            get
            {
                if (_fileType == null)
                {
                    _fileType = _dataProvider.RetrieveFileTypes();
                }

                return _fileType;
            }
        }

        private DateTime _to;
        /// <summary>
        /// Upper end of the date window passed to the CRM queries; From is the lower end.
        /// </summary>
        public DateTime To
        {
            get
            {
                return this._to;
            }
            set
            {
                this._to = value;
                RaisePropertyChanged("To");
            }
        }

        private DateTime _from;
        public DateTime From
        {
            get
            {
                return this._from;
            }
            set
            {
                this._from = value;
                RaisePropertyChanged("From");
            }
        }

        #endregion

        #region Commands
        /// <summary>
        /// Forwards to ViewModelBase.CloseView; CanCloseView returns true, so the command is always
        /// enabled.
        /// </summary>
        private void CloseView(object commandArg)
        {
            base.CloseView();
        }
        private bool CanCloseView(object commandArg)
        {
            return true;
        }

        /// <summary>
        /// Always true, so the load and browse commands stay enabled even while IsBusy is set.
        /// </summary>
        private bool CanLoadTraces(object commandArg)
        {
            return true;
        }

        private bool CanBrowseFiles(object commandArg)
        {
            return true;
        }
        #endregion

        #region Routed Commands

        /// <summary>
        /// Command for Open
        /// </summary>
        public DelegateCommand<object> LoadTracesCommand { get; private set; }

        /// <summary>
        /// Command for Browse Files 
        /// </summary>
        public DelegateCommand<object> BrowseFilesCommand { get; private set; }
        #endregion

        #region Methods

        /// <summary>
        /// Sets IsBusy before either path; on success it is cleared by the dispatcher action in
        /// RetrieveTraceEntriesFromCRM.
        /// </summary>
        private void LoadTraces(object commandArg)
        {
            base.IsBusy = true;

            if (this.ForceTracing)
            {
                // The message box is modal, so the refresh request is not sent until the user
                // dismisses it.
                MessageBox.Show("Tracing will be refreshed");

                // The same filters go to the server refresh. Its callback ignores the result and
                // then reads entries from CRM, so that read starts only after the refresh
                // completes.
                this._dataProvider.RetrieveTraceEntryListFromServer(
                                                         this.SelectedLevel,
                                                         this.SelectedCategory,
                                                         this.SelectedFileType,
                                                         this.SelectedTraceFile,
                                                         this.From,
                                                         this.To,
                                                         result =>
                                                         {
                                                             this.RetrieveTraceEntriesFromCRM();
                                                         });
            }
            else
            {
                // Without forced tracing the stored entries are read directly.
                this.RetrieveTraceEntriesFromCRM();
            }
        }

        /// <summary>
        /// Lets the user pick a local .log file, parses it with TraceFile, filters it by the
        /// selected category and level and shows the matches. Any exception from the dialog, the
        /// stream or the parser ends in a message box.
        /// </summary>
        private void BrowseFiles(object commandArg)
        {
            try
            {
                if (this._traceList != null)
                {
                    // The old list is cleared first, so a cancelled dialog or a file with no
                    // matching entries leaves the view empty, and the header counts none.
                    this._traceList.Clear();
                    this.HeaderInfo = string.Format(HEADER_INFO + " ({0})", this._traceList.Count);
                }
                // The filter offers only files with the .log extension.
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "Text Files (*.log)|*.log";
                // ShowDialog returns a nullable bool, so comparing with true treats both false and
                // null as a cancel.
                if (dialog.ShowDialog() == true)
                {
                    base.IsBusy = true;

                    // Only the file's name is stored, not its directory path.
                    this.BrowseFile = dialog.File.Name;

                    TraceFile traceFile = new TraceFile(dialog.File.Name);
                    // The Parse(FileStream) overload reads from this stream and never opens
                    // Filename, so the name given to the constructor is only recorded. The
                    // StreamReader inside Parse disposes the stream when reading ends.
                    traceFile.Parse(dialog.File.OpenRead());
                    // Entries holds every parsed entry in file order; header lines starting with
                    // "#" went to TraceFile.Header and are not shown.
                    IEnumerable<ParsedTraceEntry> entries = traceFile.Entries;
                    // The "All Categories" and "All Levels" entries turn the filter off. All other
                    // matches ignore case, so "Error" matches "error". Category names use "_" where
                    // the file uses ".". An entry whose header had no Category or Level field does
                    // not match that filter.
                    if (this.SelectedCategory != null && this.SelectedCategory.Name != "All Categories")
                    {
                        entries = entries.Where(entry => entry.Category != null && entry.Category.ToLower() == this.SelectedCategory.Name.Replace("_", ".").ToLower());
                    }
                    if (this.SelectedLevel != null && this.SelectedLevel.Name != "All Levels")
                    {
                        entries = entries.Where(entry => entry.Level != null && entry.Level.ToLower() == this.SelectedLevel.Name.ToLower());
                    }
                    // The filters are lazy, so Count() runs them once here and the foreach in
                    // updateAction runs them again, reading SelectedCategory and SelectedLevel at
                    // that later time. With no matches TracesList is left unchanged.
                    if (entries.Count() > 0)
                    {
                        // A new collection is built rather than refilling the cleared one, and it
                        // is published through the TracesList setter so bindings are notified.
                        this._traceList = new ObservableCollection<TraceEntry>();

                        Action updateAction = () =>
                                                  {
                                                      foreach (ParsedTraceEntry entry in entries)
                                                      {
                                                          // Copies each parsed entry into the view's
                                                          // TraceEntry type; ID and File are not set, since a
                                                          // parsed file entry carries neither.
                                                          this._traceList.Add(new TraceEntry()
                                                          {
                                                              Category = entry.Category,
                                                              Level = entry.Level,
                                                              Details = entry.Details,
                                                              Action = entry.Action,
                                                              Date = entry.Date,
                                                              Method = entry.Method,
                                                              Thread = entry.Thread,
                                                              Process = entry.Process,
                                                              Organization = entry.Organization,
                                                              User = entry.User
                                                          });
                                                      }

                                                      this.TracesList = this._traceList;
                                                      base.IsBusy = false;
                                                      this.HeaderInfo = string.Format(HEADER_INFO + " ({0})", this.TracesList.Count);
                                                  };
                        // BeginInvoke only queues the action, so the finally block clears IsBusy
                        // before the list is filled; the action clears it again when it runs.
                        this.View.Dispatcher.BeginInvoke(updateAction);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported here rather than propagated; the message carries only the
                // exception's own text.
                MessageBox.Show("An error occurred while loading the trace file. " + ex.Message);
            }
            finally
            {
                // Runs on cancel and on error as well, so the busy flag does not stay set after
                // the dialog closes.
                base.IsBusy = false;
            }
        }

        /// <summary>
        /// Reads trace entries from CRM with the current filters and replaces TracesList with the
        /// result. The provider has to put the IOrganizationService in the IAsyncResult's
        /// AsyncState, because the callback casts it back to end the call.
        /// </summary>
        private void RetrieveTraceEntriesFromCRM()
        {
            base.IsBusy = true;
            this._dataProvider.RetrieveTraceEntryList(
                                                      this.SelectedLevel,
                                                      this.SelectedCategory,
                                                      this.SelectedFileType,
                                                      this.SelectedTraceFile,
                                                      this.From,
                                                      this.To,
                                                      result =>
                                                      {
                                                          IOrganizationService orgService = (IOrganizationService)result.AsyncState;
                                                          EntityCollection traceEntries;
                                                          try
                                                          {
                                                              // EndRetrieveMultiple rethrows any error from the
                                                              // request; it is caught so the callback can report
                                                              // it and stop before touching the view.
                                                              traceEntries = orgService.EndRetrieveMultiple(result);
                                                          }
                                                          catch (Exception ex)
                                                          {
                                                              // Returning here skips the dispatcher action, so
                                                              // TracesList and HeaderInfo keep their previous
                                                              // values.
                                                              ShowServiceError("An error occurred while retrieving the traces. ", ex);
                                                              return;
                                                          }

                                                          // The collection is created in the callback but
                                                          // filled only inside the dispatcher action, on the
                                                          // view's thread.
                                                          ObservableCollection<TraceEntry> traces = new ObservableCollection<TraceEntry>();

                                                          Action updateAction = () =>
                                                          {
                                                              foreach (Entity traceEntry in traceEntries.Entities)
                                                              {
                                                                  // Each missing attribute falls back to a default:
                                                                  // Guid.Empty, string.Empty, DateTime.MinValue or a
                                                                  // null File. The level option value is turned into a
                                                                  // Levels member name, and a value with no matching
                                                                  // member yields null. Text read with "as string"
                                                                  // becomes null when the stored value is not a
                                                                  // string.
                                                                  traces.Add(new TraceEntry()
                                                                      {
                                                                          ID = traceEntry.Attributes.ContainsKey("galvivia_traceentryid") ? (Guid)traceEntry["galvivia_traceentryid"] : Guid.Empty,
                                                                          Level = traceEntry.Attributes.ContainsKey("galvivia_level") ? Enum.GetName(typeof(Levels), ((OptionSetValue)traceEntry["galvivia_level"]).Value) : string.Empty,
                                                                          Category = traceEntry.Attributes.ContainsKey("galvivia_category") ? traceEntry["galvivia_category"] as string : string.Empty,
                                                                          Date = traceEntry.Attributes.ContainsKey("galvivia_date") ? (DateTime)traceEntry["galvivia_date"] : DateTime.MinValue,
                                                                          File = traceEntry.Attributes.ContainsKey("galvivia_tracefileid") ? new Item() { Name = ((EntityReference)traceEntry["galvivia_tracefileid"]).Name, Value = ((EntityReference)traceEntry["galvivia_tracefileid"]).Id.ToString() } : null,
                                                                          Method = traceEntry.Attributes.ContainsKey("galvivia_method") ? traceEntry["galvivia_method"] as string : string.Empty,
                                                                          Organization = traceEntry.Attributes.ContainsKey("galvivia_organization") ? traceEntry["galvivia_organization"] as string : string.Empty,
                                                                          Action = traceEntry.Attributes.ContainsKey("galvivia_action") ? traceEntry["galvivia_action"] as string : string.Empty,
                                                                          Details = traceEntry.Attributes.ContainsKey("galvivia_details") ? traceEntry["galvivia_details"] as string : string.Empty,
                                                                          User = traceEntry.Attributes.ContainsKey("galvivia_user") ? traceEntry["galvivia_user"] as string : string.Empty
                                                                      });
                                                              }

                                                              // Assigning through the setter raises
                                                              // PropertyChanged for TracesList; HeaderInfo then
                                                              // shows the count, for example "Traces Viewer (0)"
                                                              // for an empty result.
                                                              this.TracesList = traces;
                                                              base.IsBusy = false;
                                                              this.HeaderInfo = string.Format(HEADER_INFO + " ({0})", traces.Count);
                                                          };

                                                          this.View.Dispatcher.BeginInvoke(updateAction);
                                                      });
        }

        /// <summary>
        /// Fills TraceFileList from CRM for the file selector; unlike the entry loads it does not
        /// change HeaderInfo.
        /// </summary>
        private void RetrieveTraceFileNames()
        {
            base.IsBusy = true;

            this._dataProvider.RetrieveTraceFileNames(
                                                      result =>
                                                      {
                                                          IOrganizationService orgService = (IOrganizationService)result.AsyncState;
                                                          EntityCollection traceFilesID;
                                                          try
                                                          {
                                                              traceFilesID = orgService.EndRetrieveMultiple(result);
                                                          }
                                                          catch (Exception ex)
                                                          {
                                                              ShowServiceError("An error occurred while retrieving the traces. ", ex);
                                                              return;
                                                          }

                                                          ObservableCollection<Item> traceFiles = new ObservableCollection<Item>();

                                                          Action updateAction = () =>
                                                          {
                                                              foreach (Entity traceFileID in traceFilesID.Entities)
                                                              {
                                                                  // Value is the entity's Id only when the
                                                                  // galvivia_tracefileid attribute came back,
                                                                  // otherwise empty. Because Item equality compares
                                                                  // Value alone, all items lacking that attribute are
                                                                  // equal to each other.
                                                                  traceFiles.Add(new Item()
                                                                      {
                                                                          Value = traceFileID.Attributes.ContainsKey("galvivia_tracefileid") ? traceFileID.Id.ToString() : string.Empty,
                                                                          Name = traceFileID.Attributes.ContainsKey("galvivia_name") ? traceFileID["galvivia_name"] as string : string.Empty,
                                                                      });
                                                              }

                                                              // Replaces the whole list, so a previous
                                                              // SelectedTraceFile is no longer one of its elements
                                                              // by reference, though it still equals any new item
                                                              // with the same Value.
                                                              this.TraceFileList = traceFiles;
                                                              base.IsBusy = false;
                                                          };

                                                          // Queued on the view's Dispatcher like the other
                                                          // loads, because the bound collection must change on
                                                          // the view's thread.
                                                          this.View.Dispatcher.BeginInvoke(updateAction);
                                                      });
        }
        #endregion
    }
}
