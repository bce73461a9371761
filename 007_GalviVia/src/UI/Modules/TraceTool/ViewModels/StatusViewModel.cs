/*
 * Backs the trace status view. At construction it requests the current trace settings, which come
 * back as a trace action id; it then fetches that record and copies its enabled, level and
 * category attributes into TraceSettings on the view's dispatcher. The toggle command sends new
 * settings through the same provider, and a reply with a non-empty id runs that read again, so the
 * screen shows the stored state rather than what was sent. IsBusy is raised whenever a request
 * starts. The Level and Category lists are loaded lazily and bound next to SelectedLevel and
 * SelectedCategory.
 */
using System;
using System.Windows.Controls;
using GalviVia.Core.CrmSdk;
using GalviVia.UI.Core.ViewModel;
using GalviVia.UI.Modules.TraceTool.DataProviders;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using GalviVia.UI.Modules.TraceTool.Model;
using System.Windows;
using System.Collections.ObjectModel;
namespace GalviVia.UI.Modules.TraceTool.ViewModels
{
    public class StatusViewModel : ViewModelBase
    {
        private IDataProvider _dataProvider;
        /// <summary>
        /// When the injecting constructor is used, this stays null until the first successful read.
        /// TraceStatus, CanToggleTrace and CanSelectOptions each handle that null case.
        /// </summary>
        private TraceSettings _tracesettings;

        public StatusViewModel()
        {
            _tracesettings = new TraceSettings() { AccessAllowed = false };
        }
                
        /// <summary>
        /// Raises change only for itself. TraceStatus and CanSelectOptions depend on it, so code
        /// that replaces it must raise those as well, as the read callback does.
        /// </summary>
        public TraceSettings TraceSettings { get { return _tracesettings; } set { _tracesettings = value; RaisePropertyChanged("TraceSettings"); } }
        
        /// <summary>
        /// Computed from TraceSettings on every read, with no backing field. A null settings
        /// object, the state before the first read, gives the unavailable text.
        /// </summary>
        public string TraceStatus
        {
            get
            {
                string status = "";
                if (TraceSettings != null)
                {
                    status = TraceSettings.Enabled ? "Enabled" : "Disabled";
                }
                else
                {
                    status = "Trace Status is unavailable";
                }

                return status;

            }
        }
        string _selectedLevel;
        public string SelectedLevel { get { return _selectedLevel; } set { _selectedLevel = value; RaisePropertyChanged("SelectedLevel"); } }
        ObservableCollection<Item> _level;
        /// <summary>
        /// Fetched from the provider on first read and cached after that. It needs _dataProvider,
        /// which only the injecting constructor assigns.
        /// </summary>
        public ObservableCollection<Item> Level { get { if (_level == null) { _level = _dataProvider.RetrieveLevels(); } return _level; } }
        string _selectedCategory;
        public string SelectedCategory { get { return _selectedCategory; } set { _selectedCategory = value; RaisePropertyChanged("SelectedCategory"); } }
        ObservableCollection<Item> _category;
        public ObservableCollection<Item> Category { get { if (_category == null) { _category = _dataProvider.RetrieveCategories(); } return _category; } }
        public DelegateCommand<object> ToggleTraceCommand { get; private set; }
        
        public StatusViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, IUnityContainer container) : base(regionManager, eventAggregator, container)
        {
            HeaderInfo = "Trace Status";

            //Commands
            CloseViewCommand = new DelegateCommand<Object>(CloseView, CanCloseView);
            
            // Must be created before the settings request starts, because the read callback calls
            // RaiseCanExecuteChanged on this command.
            ToggleTraceCommand = new DelegateCommand<Object>(ToggleTrace, CanToggleTrace);
            // Created directly rather than resolved from the container, so using another
            // IDataProvider means changing this line.
            _dataProvider = new CRMDataProvider();
            RetrieveTraceSettings(); 
        }

        #region Common View Commands
        void CloseView(Object commandArg)
        {
            base.CloseView();
        }

        bool CanCloseView(Object commandArg)
        {
            return true;
        }
        
        #endregion
        #region Status

        /// <summary>
        /// Becomes true only after a successful read, because the settings object built in the read
        /// callback is the only place AccessAllowed is set true. A null settings object, or the
        /// initial one, yields false.
        /// </summary>
        bool CanToggleTrace(Object commandArg)
        {
            bool result = false;
            if (TraceSettings != null)
            {
                result = TraceSettings.AccessAllowed;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Level and category can be chosen only while tracing is off. This matches ToggleTrace,
        /// which sends them only when enabling.
        /// </summary>
        public bool CanSelectOptions { get { bool result = false; if (TraceSettings != null) { result = !_tracesettings.Enabled; } else { result = false; } return result; } }

        void ToggleTrace(Object commandArg)
        {
            
            IsBusy = true;
            // Sends a new object instead of editing the bound one. The view keeps showing the old
            // state until the server confirms and the re-read replaces it.
            TraceSettings settings = new TraceSettings();
            if (!TraceSettings.Enabled)
            {

                // Enabling needs both selections. For example, after a read whose record had no
                // level attribute, SelectedLevel is empty, so the toggle returns here and sends
                // nothing.
                if (String.IsNullOrEmpty(SelectedLevel) | String.IsNullOrEmpty(SelectedCategory))
                {
                    IsBusy = false;
                    return;
                }
                
                settings.Enabled = true;
                settings.Level = new Item(SelectedLevel, "");
                settings.Category = new Item(SelectedCategory, "");
            }
            else
            {
                settings.Enabled = false;
            }

            AsyncCallback actionResult = delegate(IAsyncResult resultSetTraceSettings)
            {
                try
                {
                    // The async state must be the IOrganizationService that began the call,
                    // because EndCreate on that service yields the created trace action id.
                    IOrganizationService tempService = resultSetTraceSettings.AsyncState as IOrganizationService;
                    var traceactionId = tempService.EndCreate(resultSetTraceSettings);
                    if (traceactionId != Guid.Empty)
                    {
                        // A non-empty id triggers a re-read of the settings, and that read clears
                        // IsBusy once its result is applied.
                        RetrieveTraceSettings();
                    }
                    else
                    {
                        IsBusy = false;
                    }
                }
                catch (Exception ex)
                {
                    ShowServiceError("An error occurred while changing the trace settings. ", ex);
                }
            };
            _dataProvider.SetTraceSettings(settings, actionResult);
            
        }

        /// <summary>
        /// Works through two nested callbacks. The outer one ends the provider's settings request
        /// with EndCreate, and only a non-empty id leads on to RetrieveTraceAction, whose callback
        /// reads the record.
        /// </summary>
        private void RetrieveTraceSettings()
        {
            IsBusy = true;
            AsyncCallback RetrieveCompleted = delegate(IAsyncResult resultRetrieveTraceSettings)
            {
                try
                {

                    IOrganizationService tempService = resultRetrieveTraceSettings.AsyncState as IOrganizationService;
                    var traceActionID = tempService.EndCreate(resultRetrieveTraceSettings);
                    if (traceActionID != Guid.Empty)
                    {

                        AsyncCallback actionResult = delegate(IAsyncResult resultRetrieveTraceAction)
                        {
                            IOrganizationService crmService = resultRetrieveTraceAction.AsyncState as IOrganizationService;
                            Entity result;
                            try
                            {
                                result = crmService.EndRetrieve(resultRetrieveTraceAction);
                            }
                            catch (Exception ex)
                            {
                                ShowServiceError("An error occurred while reading the trace settings. ", ex);
                                return;
                            }
                            
                            if (result != null)
                            {
                                TraceSettings settings = new TraceSettings();
                                
                                // A missing category or level attribute leaves the value null;
                                // later it becomes an empty selection. A missing enabled
                                // attribute reads as disabled.
                                settings.Category = result.Attributes.ContainsKey("galvivia_tracecategory") ? new Item(((OptionSetValue)result["galvivia_tracecategory"]).Value.ToString(), "") : null;
                                settings.Level = result.Attributes.ContainsKey("galvivia_tracelevel") ? new Item(((OptionSetValue)result["galvivia_tracelevel"]).Value.ToString(), "") : null;
                                settings.Enabled = result.Attributes.ContainsKey("galvivia_traceenabled") && (bool)result["galvivia_traceenabled"];
                                // Marks this object as the result of a successful read, which is
                                // what enables ToggleTraceCommand.
                                settings.AccessAllowed = true;
                                // Runs through the view's dispatcher, so property notifications
                                // and command state changes happen on the view's thread rather
                                // than on the thread the reply arrives on. TraceSettings is
                                // assigned first because the TraceStatus and CanSelectOptions
                                // getters read it.
                                Action settingsAction = delegate
                                {
                                    TraceSettings = settings;
                                    ToggleTraceCommand.RaiseCanExecuteChanged();
                                    RaisePropertyChanged("TraceStatus");
                                    RaisePropertyChanged("CanSelectOptions");
                                    // A null level or category becomes an empty string, which
                                    // ToggleTrace treats as not selected.
                                    SelectedLevel = TraceSettings.Level != null ? TraceSettings.Level.Value : string.Empty;
                                    SelectedCategory = TraceSettings.Category != null ? TraceSettings.Category.Value : string.Empty;
                                    IsBusy = false;
                                };
                                View.Dispatcher.BeginInvoke(settingsAction);
                            }
                        };
                        _dataProvider.RetrieveTraceAction(traceActionID, actionResult);
                        
                    }
                    else
                    {
                        // An empty id only clears the busy flag, through the dispatcher, and the
                        // previous TraceSettings stays in place.
                        View.Dispatcher.BeginInvoke(() => IsBusy = false);
                    }
                }
                catch (Exception ex)
                {
                    ShowServiceError("An error occurred while reading the trace settings. ", ex);
                }

            };
            _dataProvider.RetrieveTraceSettings(RetrieveCompleted);
        }

    #endregion
        
    }
}
