/*
 * Code-behind that hands the container-supplied EntitiesViewModel to the base view and sets it as
 * DataContext for the XAML bindings.
 */
using System.Windows;
using System.Windows.Controls;
using GalviVia.UI.Core.View;
using GalviVia.UI.Modules.MetadataBrowser.ViewModels;

namespace GalviVia.UI.Modules.MetadataBrowser.Views
{
    public partial class EntitiesView : ViewBase
    {
        public EntitiesView(EntitiesViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
