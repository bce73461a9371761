/*
 * Converter screen resolved from the Unity container, which injects its view model; that model
 * becomes the binding source once InitializeComponent builds the controls.
 */
using System.Windows;
using System.Windows.Controls;
using GalviVia.UI.Core.View;
using GalviVia.UI.Modules.JavaScriptConverter.ViewModels;

namespace GalviVia.UI.Modules.JavaScriptConverter.Views
{
    public partial class JSConverterView : ViewBase
    {
        public JSConverterView(JSConverterViewModel viewModel)
            : base(viewModel)
        {
            this.InitializeComponent();

            this.DataContext = viewModel;
        }
    }
}
