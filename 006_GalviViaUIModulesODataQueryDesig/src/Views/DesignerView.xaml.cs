/*
 * Code-behind that loads the designer XAML and binds it to the view model it is given.
 */
using GalviVia.UI.Core.View;
using GalviVia.UI.Modules.ODataQueryDesigner.ViewModels;

namespace GalviVia.UI.Modules.ODataQueryDesigner.Views
{
    public partial class DesignerView : ViewBase
    {
        public DesignerView(DesignerViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
            // The same instance goes to the base class, so both share one view model.
            DataContext = viewModel;
        }    }
}
