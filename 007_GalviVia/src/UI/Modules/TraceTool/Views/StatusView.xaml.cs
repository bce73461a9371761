/*
 * Code-behind for the status view: hands the container-supplied StatusViewModel to the base view
 * and makes it the data context for bindings.
 */
using GalviVia.UI.Core.View;
using GalviVia.UI.Modules.TraceTool.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace GalviVia.UI.Modules.TraceTool.Views
{
    public partial class StatusView : ViewBase
    {
        public StatusView(StatusViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }
    }
}
