using System.Windows.Controls;

namespace GalviVia.UI.Shell
{
    /// <summary>
    /// The page: the modules' toolbars in ToolbarRegion, their screens in BodyRegion.
    /// </summary>
    public partial class Shell : UserControl
    {
        public Shell()
        {
            InitializeComponent();
        }
    }
}
