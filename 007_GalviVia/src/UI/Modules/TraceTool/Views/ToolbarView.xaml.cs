using System.Windows;
using System.Windows.Controls;

using GalviVia.UI.Core.ViewModel;
using GalviVia.UI.Core.View;
using GalviVia.UI.Modules.TraceTool.ViewModels;


namespace GalviVia.UI.Modules.TraceTool.Views
{
	public partial class ToolbarView : ViewBase
	{
		public ToolbarView(ToolbarViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();

            //Set the view's data context to the view model.
            this.DataContext = viewModel;

        }
    }
}
