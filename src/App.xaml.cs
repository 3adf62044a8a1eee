namespace AdministracionConsultorio
{
    using global::Clinic.Support;
    using global::System;

    /// <summary>
    /// Provides application-specific behavior to supplement the default Application class.
    /// </summary>
    public partial class App : global::Microsoft.UI.Xaml.Application
    {
        /// <summary>
        /// Initializes the singleton application object.  This is the first line of authored code
        /// executed, and as such is the logical equivalent of main() or WinMain().
        /// </summary>
        public App()
        {
            this.InitializeComponent();
            // Forces the light theme regardless of the system setting.
            this.RequestedTheme = global::Microsoft.UI.Xaml.ApplicationTheme.Light;
        }

        /// <summary>
        /// Invoked when the application is launched.
        /// </summary>
        /// <param name="args">Details about the launch request and process.</param>
        protected override void OnLaunched(global::Microsoft.UI.Xaml.LaunchActivatedEventArgs args)
        {
            // Only one window opens at launch: activation when no valid stored licence is found,
            // otherwise login, so the main window is never reached without passing one of them.
            var acceso = new global::Clinic.Support.LicenseValidator();
            if (!acceso.HasValidLicense())
            {
                new Views.ActivacionWindow().Activate();
            }
            else
            {
                new Views.LoginWindow().Activate();
            }
        }

        /// <summary>
        /// Static slot for a window reference; nothing in this class assigns it, so it stays null
        /// until set elsewhere.
        /// </summary>
        public static global::Microsoft.UI.Xaml.Window CurrentWindow { get; set; }

    }
}
