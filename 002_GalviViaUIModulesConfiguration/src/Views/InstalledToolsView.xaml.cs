/*
 * Code-behind whose constructor gives ViewBase the InstalledToolsViewModel before
 * InitializeComponent loads the XAML-defined controls.
 */
using GalviVia.UI.Modules.Configuration.ViewModels;
using GalviVia.UI.Core.View;

namespace GalviVia.UI.Modules.Configuration.Views {
    public partial class InstalledToolsView : ViewBase {
        public InstalledToolsView(InstalledToolsViewModel viewModel) : base(viewModel) {
            InitializeComponent();
        }
    }
}
