/*
 * Code-behind for the available tools view: receives its view model by constructor injection and
 * passes it to ViewBase before building the XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using GalviVia.UI.Core.View;
using GalviVia.UI.Modules.Configuration.ViewModels;

namespace GalviVia.UI.Modules.Configuration.Views
{
    /// <summary>
    /// View class for Available Tools
    /// </summary>
    public partial class AvailableToolsView : ViewBase
    {
        public AvailableToolsView(AvailableToolsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }       
    }
}
