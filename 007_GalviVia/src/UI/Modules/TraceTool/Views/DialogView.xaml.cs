/*
 * Code-behind for a ChildWindow whose OK and Cancel handlers set DialogResult to true or false,
 * which closes the window and reports the choice.
 */
using System.Windows;
using System.Windows.Controls;

namespace GalviVia.UI.Modules.TraceTool.Views
{
    public partial class DialogView : ChildWindow
    {
        public DialogView()
        {
            InitializeComponent();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
