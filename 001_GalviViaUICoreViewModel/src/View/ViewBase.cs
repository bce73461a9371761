using System.Windows.Controls;
using GalviVia.UI.Core.ViewModel;

namespace GalviVia.UI.Core.View
{
    /// <summary>
    /// The base of every view: the view model knows its view, and is the view's DataContext.
    /// </summary>
    public class ViewBase : UserControl
    {
        #region Constructors
        public ViewBase(IViewModelBase viewModel)
        {
            viewModel.View = this;
            this.DataContext = viewModel;
        }
        #endregion
    }
}
