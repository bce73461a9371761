/*
 * Code-behind that passes a CatalogViewModel to ViewBase, then loads the view's XAML markup.
 */
using GalviVia.UI.Core.View;
using GalviVia.UI.Modules.Configuration.ViewModels;

namespace GalviVia.UI.Modules.Configuration.Views {
    public partial class CatalogView : ViewBase {
        public CatalogView(CatalogViewModel viewModel) : base(viewModel) {
            InitializeComponent();
        }
    }
}
