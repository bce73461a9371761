/*
 * Toolbar screen whose controls bind to the injected ToolbarViewModel, set as DataContext after
 * InitializeComponent builds them.
 */
using System.Windows;
using System.Windows.Controls;
using GalviVia.UI.Core.View;
using GalviVia.UI.Modules.JavaScriptConverter.ViewModels;

namespace GalviVia.UI.Modules.JavaScriptConverter.Views
{
    public partial class ToolbarView : ViewBase
    {
        public ToolbarView(ToolbarViewModel viewModel)
            : base(viewModel)
        {
            this.InitializeComponent();

            this.DataContext = viewModel;
        }
    }
}
