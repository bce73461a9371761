/*
 * Code-behind for the traces body view: passes the container-supplied TracesBodyViewModel to the
 * base view and sets it as the data context after InitializeComponent.
 */
using GalviVia.UI.Core.View;
using GalviVia.UI.Modules.TraceTool.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace GalviVia.UI.Modules.TraceTool.Views
{
    public partial class TracesBodyView : ViewBase
    {
        public TracesBodyView(TracesBodyViewModel viewModel)
            :base(viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }

        private void ViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            
        }
    }
}
