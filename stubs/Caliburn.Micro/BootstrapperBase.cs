// Stand-in for Caliburn.Micro, which NuGet here does not serve (UI part): starts the program on the application's Startup.
using System;
using System.Windows;

namespace Caliburn.Micro
{
    public class BootstrapperBase
    {
        protected void Initialize()
        {
            Configure();
            Application.Current.Startup += OnStartup;
        }

        protected virtual void Configure() { }

        protected virtual object GetInstance(Type _service, string _key)
        {
            return Activator.CreateInstance(_service);
        }

        protected virtual void OnStartup(object _sender, StartupEventArgs _e) { }

        /// <summary>
        /// Shows the window itself, unlike Caliburn.Micro, which resolves a window manager through
        /// GetInstance for this.
        /// </summary>
        protected void DisplayRootViewFor<TViewModel>()
        {
            var viewModel = GetInstance(typeof(TViewModel), null);
            var window = (Window)ViewLocator.LocateForModel(viewModel, null);
            ViewModelBinder.Bind(viewModel, window, null);
            window.Closed += (_sender, _e) => (viewModel as Screen)?.Deactivate(true);
            Application.Current.MainWindow = window;
            (viewModel as Screen)?.Activate();
            window.Show();
        }
    }
}
