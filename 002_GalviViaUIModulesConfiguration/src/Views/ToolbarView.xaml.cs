/*
 * Code-behind that hands a ToolbarViewModel to the base constructor, which runs before the markup
 * loads.
 */
using GalviVia.UI.Core.View;
using GalviVia.UI.Modules.Configuration.ViewModels;

namespace GalviVia.UI.Modules.Configuration.Views {
    public partial class ToolbarView : ViewBase {
        public ToolbarView(ToolbarViewModel viewModel) : base(viewModel) {
            InitializeComponent();
        }
    }
}
