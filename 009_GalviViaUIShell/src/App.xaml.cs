using System.Windows;

namespace GalviVia.UI.Shell
{
    public partial class App : Application
    {
        public App()
        {
            this.Startup += this.Application_Startup;
            InitializeComponent();
        }

        /// <summary>
        /// The bootstrapper shows the shell and loads the modules.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            new Bootstrapper().Run();
        }
    }
}
