/*
 * Code-behind that gives the injected ToolbarViewModel to the base view and sets it as DataContext
 * for the toolbar's bindings.
 */
using System.Windows;
using System.Windows.Controls;
using GalviVia.UI.Core.View;
using GalviVia.UI.Modules.MetadataBrowser.ViewModels;

namespace GalviVia.UI.Modules.MetadataBrowser.Views
{
    public partial class ToolbarView : ViewBase
    {
        public ToolbarView(ToolbarViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
