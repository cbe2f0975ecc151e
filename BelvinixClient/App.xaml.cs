using System.Windows;

namespace Belvinix.Client
{
    /// <summary>
    /// The program ends when its last window closes: the login and main windows each open the
    /// other before they close.
    /// </summary>
    public partial class App : Application
    {
        private readonly Bootstrapper _bootstrapper = new Bootstrapper();

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            _bootstrapper.Run(e.Args);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            _bootstrapper.Stop();
            base.OnExit(e);
        }
    }
}
