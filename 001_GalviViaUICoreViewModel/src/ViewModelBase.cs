/*
 * Abstract base for view models that raises property-change notifications for data binding and
 * holds the Prism region manager, event aggregator and Unity container, given to the constructor
 * or set later. It also tracks a busy flag and header text. CloseView removes the assigned View
 * from the "BodyRegion" region and then publishes ViewClosedEvent with it, so RegionManager,
 * EventAggregator and View must all be set before it runs.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using GalviVia.UI.Core.Events;

namespace GalviVia.UI.Core.ViewModel
{
    public abstract class ViewModelBase : IViewModelBase, INotifyPropertyChanged
    {
        #region Private Fields
        private bool _isBusy;
        private string _headerInfo;
        #endregion


        #region INotifyPropertyChanged Event Definition
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Nothing is raised when no handler is attached; the name passed must match the property
        /// name exactly, or bindings to that property will not refresh.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        private IRegionManager _regionManager;

        public IRegionManager RegionManager
        {
            get { return _regionManager; }
            set { _regionManager = value; }
        }
        private IEventAggregator _eventAggregator;

        public IEventAggregator EventAggregator
        {
            get { return _eventAggregator; }
            set { _eventAggregator = value; }
        }
        private IUnityContainer _unityContainer;

        public IUnityContainer UnityContainer
        {
            get { return _unityContainer; }
            set { _unityContainer = value; }
        }
        #region Constructors

        /// <summary>
        /// Leaves all three services null, so they must be set through the properties before
        /// CloseView is used.
        /// </summary>
        public ViewModelBase()
        {

        }

        public ViewModelBase(IRegionManager regionManager, IEventAggregator eventAggregator,
            IUnityContainer container)
        {
            EventAggregator = eventAggregator;
            RegionManager = regionManager;
            UnityContainer = container;
        }

        #endregion

        #region Public Properties
        private View.ViewBase _view;

        public View.ViewBase View
        {
            get { return _view; }
            set { _view = value; }
        }
        /// <summary>
        /// Indicates if the page is currently perfoming an async operation
        /// Any ui driven async operation should invoke this property indicating its status
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                // Raised on every set, even when the value is unchanged.
                RaisePropertyChanged("IsBusy");
            }
        }
        /// <summary>
        /// Used to display information in the header
        /// </summary>
        public string HeaderInfo
        {
            get
            {
                return _headerInfo;
            }
            set
            {
                _headerInfo = value;
                RaisePropertyChanged("HeaderInfo");
            }
        }
        private DelegateCommand<object> _closeViewCommand;
        public DelegateCommand<object> CloseViewCommand
        {
            get { return _closeViewCommand; }
            // Only derived classes can assign the command, and it stays null until they do.
            protected set { _closeViewCommand = value; }
        }
        #endregion

        #region IViewModelBase Implementation 

        public void CloseView()
        {
            IRegion bodyRegion = this.RegionManager.Regions["BodyRegion"];
            // The view leaves the region before the event is published, so subscribers never see
            // it still in the region.
            bodyRegion.Remove(this.View);
            this.EventAggregator.GetEvent<ViewClosedEvent>().Publish(this.View);
        }

        /// <summary>
        /// Shows a failed request's error (message, then the exception's message) on the UI
        /// thread and leaves the busy state; service callbacks call it off the UI thread.
        /// </summary>
        protected void ShowServiceError(string message, Exception ex)
        {
            // BeginInvoke queues the work and returns at once. MessageBox.Show blocks until the
            // box is dismissed, so IsBusy is reset only after the user closes the message.
            this.View.Dispatcher.BeginInvoke(() =>
            {
                MessageBox.Show(message + ex.Message);
                IsBusy = false;
            });
        }



        #endregion
    }
}
