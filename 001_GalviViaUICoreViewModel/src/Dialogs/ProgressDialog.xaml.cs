using System.Windows;
using System.Windows.Controls;

namespace GalviVia.UI.Core.Dialogs
{
    /// <summary>
    /// Modal window showing a message and the progress of a long operation; it can be closed only
    /// once CanClose is set.
    /// </summary>
    public partial class ProgressDialog : ChildWindow
    {
        public ProgressDialog()
        {
            InitializeComponent();
        }

        #region Properties
        public string Message
        {
            get { return uxMessage.Text; }
            set { uxMessage.Text = value; }
        }

        /// <summary>
        /// From 0 to 100.
        /// </summary>
        public double ProgressValue
        {
            get { return uxProgress.Value; }
            set { uxProgress.Value = value; }
        }

        public bool CanClose
        {
            get { return uxCloseButton.IsEnabled; }
            set
            {
                uxCloseButton.IsEnabled = value;
                HasCloseButton = value;
            }
        }
        #endregion

        public void ShowDialog()
        {
            Show();
        }

        private void uxCloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
