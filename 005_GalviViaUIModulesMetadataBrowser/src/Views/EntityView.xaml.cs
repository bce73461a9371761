/*
 * Code-behind that binds the XAML to its EntityViewModel and forwards a chosen entity name to the
 * view model's InitialiseView; DataContext must stay an EntityViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using GalviVia.UI.Core.View;
using GalviVia.UI.Modules.MetadataBrowser.ViewModels;

namespace GalviVia.UI.Modules.MetadataBrowser.Views
{
    public partial class EntityView : ViewBase
    {
        public EntityView(EntityViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        public void SetEntityName(string EntityName)
        {
            ((EntityViewModel)DataContext).InitialiseView(EntityName);
        }
    }
}
